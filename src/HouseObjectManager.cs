/*
 * Spawns the house prefab on both roadsides from one shared pool of two houses. Each side has its
 * own countdown. When a countdown reaches zero, a pooled house is placed at y 8 on that side and
 * the countdown restarts from its delay.
 */
using UnityEngine;

public class HouseObjectManager : MonoBehaviour
{
    public GameObject prefabHouse;
    public UImanager UI;
    private float treeTimerL;
    private float treeTimerR;
    public float spawnPosL = -2.63f;
    public float spawnPosR = 2.65f;
    public float treeDelayTimerL = 3f;
    public float treeDelaytimerR = 3f;

    void Start()
    {
        treeTimerL = treeDelayTimerL;
        // With both delays at 3 s, the 4.5 s start makes the sides alternate: left spawns at 3, 6
        // and 9 s, right at 4.5 and 7.5 s.
        treeTimerR = 4.5f;
        PoolManager.instance.CreatePool(prefabHouse, 2);
    }

    // Update is called once per frame
    void Update()
    {
        treeTimerL -= Time.deltaTime;
        treeTimerR -= Time.deltaTime;

        

        if (treeTimerL <= 0)
        {
            
            Vector3 treePos = new Vector3(spawnPosL, 8f, 0);
            PoolManager.instance.ReuseObject(prefabHouse, treePos, Quaternion.Euler(0f, 0f, -180f));

            treeTimerL = treeDelayTimerL;
        }

        if (treeTimerR <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosR, 8f, 0);
            PoolManager.instance.ReuseObject(prefabHouse, treePos, Quaternion.identity);

            treeTimerR = treeDelaytimerR;
        }
    }
}
