/*
 * Spawns pooled enemy cars on a countdown whose length and chance of a pair both depend on
 * UI.score. Awake loads the car prefabs, and Start registers each one with PoolManager. After
 * that, each Update ticks carTimer down and lets SpawnOneCar or SpawnTwoCarsAtSameTime act when it
 * runs out, then rerolls the delay and trims the history lists. spawnTwoCars carries the hand-off:
 * SpawnOneCar may set it, and the next expiry then spawns a pair instead of a single car.
 * used_numbers holds recently chosen prefab indices so they are not picked again, and xPositions
 * holds rounded x values of single spawns so the next one lands on the other side.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarObjectManager : MonoBehaviour
{

    /// <summary>
    /// Filled in Awake; the indices into this list are what used_numbers records.
    /// </summary>
    public List<GameObject> m_objects;
    public List<int> used_numbers;
    public float carDelayTimer = 1f;
    private int carNo;
    private int RandomSpawnNo;
    private float carTimer;
    float maxPos = 1.6f;
    /// <summary>
    /// SpawnOneCar reads its last entry, so it needs at least one value before the first spawn.
    /// </summary>
    public List<int> xPositions;
    private bool spawnOnRightSide;
    private bool spawnOnLeftSide;
    private bool spawnTwoCars;
    private float notSpawnPositionMin;
    private float notSpawnPositionMax;
    private float newMinPosition;
    private float newMaxPosition;
    public UImanager UI;

    private void Awake()
    {
        // LoadAll returns every GameObject asset under a Resources/PrefabsCars folder.
        Object[] loadedCars = Resources.LoadAll("PrefabsCars", typeof(GameObject));
        foreach (GameObject car in loadedCars)
        {
            m_objects.Add(car);
        }
    }


    void Start()
    {
        carTimer = carDelayTimer;
        foreach (GameObject car in m_objects)
        {
            PoolManager.instance.CreatePool(car, 1);
        }

    }

    // Update is called once per frame
    void Update()
    {
        carTimer -= Time.deltaTime;

        // When SpawnOneCar fires it resets carTimer to at least 0.4, so the pair call below cannot
        // also fire in the same frame.
        SpawnOneCar();
        SpawnTwoCarsAtSameTime();


        // Rerolled every frame, so a spawn uses the last delay drawn before it.
        ChangeDelayTimer();
        // Once a list reaches 10 entries only the newest 5 are kept: with 10 entries,
        // RemoveRange(0, 5) drops the oldest 5.
        if (used_numbers.Count >= 10)
        {
            used_numbers.RemoveRange(0, used_numbers.Count - 5);
        }

        if (xPositions.Count >= 10)
        {
            xPositions.RemoveRange(0, xPositions.Count - 5);
        }
    }

    public void SpawnOneCar()
    {
        if (carTimer <= 0 && spawnTwoCars == false)
        {
            // The side is chosen opposite the last single spawn: 0 or below sends the car right,
            // above 0 sends it left, so exactly one flag is set.
            int last_position = xPositions[xPositions.Count - 1];

            if (last_position <= 0)
            {
                spawnOnRightSide = true;
            }
            if (last_position > 0)
            {
                spawnOnLeftSide = true;
            }

            // Keeps one unit of gap either side of the previous position. For example, a last
            // value of -1 draws newMaxPosition from Random.Range(0, 1.6); a draw of 1.2 is stored
            // as 1.
            notSpawnPositionMin = last_position - 1f;
            notSpawnPositionMax = last_position + 1f;
            newMinPosition = Random.Range(-maxPos, notSpawnPositionMin);
            newMaxPosition = Random.Range(notSpawnPositionMax, maxPos);
            int spawnNewCarPositionMin = Mathf.RoundToInt(newMinPosition);
            int spawnNewCarPositionMax = Mathf.RoundToInt(newMaxPosition);


            // Only the rounded x is stored; the car itself spawns at the unrounded value.
            if (spawnOnLeftSide == true) { xPositions.Add(spawnNewCarPositionMin); }
            if (spawnOnRightSide == true) { xPositions.Add(spawnNewCarPositionMax); }

            carNo = Random.Range(0, m_objects.Count);
            // Draws again until the index is not among the recent picks in used_numbers.
            while (used_numbers.Contains(carNo))
            {
                carNo = Random.Range(0, m_objects.Count);
            }
            used_numbers.Add(carNo);

            if (spawnOnLeftSide == true)
            {
                // Cars appear at y 8 rotated 180° about z, so EnemyCarMove's local up points down
                // the screen.
                Vector3 leftSpawnPosition = new Vector3(newMinPosition, 8, 0);
                PoolManager.instance.ReuseObject(m_objects[carNo], leftSpawnPosition, Quaternion.Euler(0, 0, 180));
                spawnOnLeftSide = false;
            }
            if (spawnOnRightSide == true)
            {
                Vector3 rightSpawnPosition = new Vector3(newMaxPosition, 8, 0);
                PoolManager.instance.ReuseObject(m_objects[carNo], rightSpawnPosition, Quaternion.Euler(0, 0, 180));
                spawnOnRightSide = false;
            }

            carTimer = carDelayTimer;


            // Later blocks override earlier ones, so the highest threshold reached wins.
            // Random.Range excludes its upper int bound, so a score of 250 draws 0–2 and gives a
            // one-in-three chance of a pair, while 800 and up gives one in five.
            if (UI.score <= 100)
            {
                RandomSpawnNo = Random.Range(0, 10);
            }
            if (UI.score >= 101)
            {
                RandomSpawnNo = Random.Range(0, 7);
            }
            if (UI.score >= 200)
            {
                RandomSpawnNo = Random.Range(0, 3);
            }
            if (UI.score >= 300)
            {
                RandomSpawnNo = Random.Range(0, 7);
            }
            if (UI.score >= 800)
            {
                RandomSpawnNo = Random.Range(0, 5);
            }

            // The pair is spawned on the next timer expiry, not in this call.
            if (RandomSpawnNo == 1)
            {
                spawnTwoCars = true;
            }
        }
    }

    public void SpawnTwoCarsAtSameTime()
    {
        if (carTimer <= 0 && spawnTwoCars == true)
        {
            Vector3 positionCarR;
            float min;
            float max;
            Vector3 positionCarL;

            positionCarR = new Vector3(Random.Range(0.7f, maxPos), 8, 0);
            max = maxPos;
            min = -maxPos;

            if (positionCarR.x >= 0)
            {
                // Keeps the cars at least 2.3 apart: with the right car at x 1.0, the left car's x
                // lies between -1.6 and -1.3.
                max = positionCarR.x - 2.3f;
            }
            else
            {
                min = positionCarR.x + 2.3f;
            }

            positionCarL = new Vector3(Random.Range(min, max), 8, 0);
            carNo = Random.Range(0, m_objects.Count);
            while (used_numbers.Contains(carNo))
            {
                carNo = Random.Range(0, m_objects.Count);
            }

            used_numbers.Add(carNo);
            PoolManager.instance.ReuseObject(m_objects[carNo], positionCarR, Quaternion.Euler(0, 0, 180));

            // By now used_numbers holds the first car's index, so the second draw can never give
            // both cars the same prefab.
            int carNo1 = Random.Range(0, m_objects.Count);
            while (used_numbers.Contains(carNo1))
            {
                carNo1 = Random.Range(0, m_objects.Count);
            }

            used_numbers.Add(carNo1);
            PoolManager.instance.ReuseObject(m_objects[carNo1], positionCarL, Quaternion.Euler(0, 0, 180));

            // Pair spawns add nothing to xPositions, so the next single spawn still reads the last
            // single position.
            spawnTwoCars = false;

            carTimer = carDelayTimer;

        }
    }

    public void ChangeDelayTimer()
    {
        // The checks run in rising order and each later match overwrites the earlier one. The
        // upper bound shrinks from 0.8 to 0.6 while 0.4 stays the lower bound.
        if (UI.score >= 0)
        {
            carDelayTimer = Random.Range(0.4f, 0.8f);
        }
        if (UI.score >= 50)
        {
            carDelayTimer = Random.Range(0.4f, 0.78f);
        }

        if (UI.score >= 100)
        {
            carDelayTimer = Random.Range(0.4f, 0.75f);
        }
        if (UI.score >= 200)
        {
            carDelayTimer = Random.Range(0.4f, 0.7f);
        }

        if (UI.score >= 600)
        {
            carDelayTimer = Random.Range(0.4f, 0.65f);
        }
 
        if (UI.score >= 800)
        {
            carDelayTimer = Random.Range(0.4f, 0.6f);
        }
   
    }
}
