/*
 * Spawns pooled pedestrians at the right and left edges (x ±2.45, y 8) on two independent
 * countdowns, 5.6 s and 2.8 s by default. Before each spawn check, a countdown that comes within
 * 0.1 of the matching tree timer in tom is restarted. A pedestrian is therefore not released while
 * its timer sits near tom's timer for that side.
 */
using UnityEngine;
 
public class ManObjectManager : MonoBehaviour
{

    public GameObject prefabManR;
    public GameObject prefabManL;
    private float manTimerR;
    private float manTimerL;
    public TreeObjectManager tom;
    public float spawnPosR = 2.45f;
    public float spawnPosL = -2.45f;

    public float manDelayTimerR = 5.6f;
    public float manDelayTimerL = 2.8f;



    // Use this for initialization
    void Start()
    {
        manTimerR = manDelayTimerR;
        manTimerL = manDelayTimerL;

        PoolManager.instance.CreatePool(prefabManR, 1);
        PoolManager.instance.CreatePool(prefabManL, 1);

    }

    // Update is called once per frame
    void Update()
    {

        manTimerR -= Time.deltaTime;
        manTimerL -= Time.deltaTime;

        SpawnManRight();
        SpawnManLeft();


    }

    private void SpawnManRight()
    {
        // For example, manTimerR at 1.05 with tom.treeTimerR at 1.0 falls inside the band and goes
        // back to 5.6. This check runs before the zero check, so a restart can also cancel a spawn
        // that was due.
        if (manTimerR < tom.treeTimerR + 0.1f && manTimerR > tom.treeTimerR - 0.1f)
        {
            manTimerR = manDelayTimerR;
        }
        if (manTimerR <= 0)
        {
            Vector3 spawnManPositionR = new Vector3(spawnPosR, 8.0f, 0);
            // Spawned with identity rotation, unlike cars, so ManMove's downward translate moves
            // it down the screen.
            PoolManager.instance.ReuseObject(prefabManR, spawnManPositionR, Quaternion.identity);

            manTimerR = manDelayTimerR;
        }

    }

    private void SpawnManLeft()
    {
        if (manTimerL < tom.treeTimerL + 0.1f && manTimerL > tom.treeTimerL - 0.1f)
        {
            manTimerL = manDelayTimerL;
        }
        if (manTimerL <= 0)
        {
            Vector3 spawnManPositionL = new Vector3(spawnPosL, 8.0f, 0);
            PoolManager.instance.ReuseObject(prefabManL, spawnManPositionL, Quaternion.identity);

            manTimerL = manDelayTimerL;
        }
    }
}
