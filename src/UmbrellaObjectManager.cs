/*
 * Spawns umbrellas at y 8 on both sides, choosing a random prefab for each spawn. The left side
 * first spawns at 0.375 s and the right at 0.75 s, then each side spawns every 0.75 s.
 */
using UnityEngine;

public class UmbrellaObjectManager : MonoBehaviour
{
    public GameObject[] umbrellas;
    public int umbrellaNo;
    private float treeTimerL;
    private float treeTimerR;
    public float spawnPosL = -2.4f;
    public float spawnPosR = 2.35f;
    public float treeDelayTimerL = 0.75f;
    public float treeDelaytimerR = 0.75f;

    void Start()
    {
        treeTimerL = 0.375f;
        treeTimerR = treeDelaytimerR;
        foreach (GameObject umbrella in umbrellas)
        {   //how many umbrellas do we need? max are 2 of one kind at once on screen(test)
            // Each umbrella prefab gets its own pool of four copies.
            PoolManager.instance.CreatePool(umbrella, 4);
        }
    }

    // Update is called once per frame
    void Update()
    {
        treeTimerL -= Time.deltaTime;
        treeTimerR -= Time.deltaTime;

        if (treeTimerL <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosL, 8f, 0);
            // Random.Range with int arguments excludes the upper bound, so only indices 0 and 1
            // are chosen. The array needs at least two entries.
            umbrellaNo = Random.Range(0, 2);
            PoolManager.instance.ReuseObject(umbrellas[umbrellaNo], treePos, Quaternion.identity);

            treeTimerL = treeDelayTimerL;
        }

        if (treeTimerR <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosR, 8f, 0);
            umbrellaNo = Random.Range(0, 2);
            PoolManager.instance.ReuseObject(umbrellas[umbrellaNo], treePos, Quaternion.identity);

            treeTimerR = treeDelaytimerR;
        }
    }
}
