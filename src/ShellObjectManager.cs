/*
 * Spawns shells on both sides at y 8 from one pool of six. The left side first spawns at 0.25 s
 * and the right at 0.75 s, then each side spawns every 0.75 s.
 */
using UnityEngine;

public class ShellObjectManager : MonoBehaviour
{
    public GameObject Shell;
    public float treeTimerL;
    public float treeTimerR;
    public float spawnPosL = -2.4f;
    public float spawnPosR = 2.35f;
    public float treeDelayTimerL = 0.75f;
    public float treeDelaytimerR = 0.75f;

    void Start()
    {
        treeTimerL = 0.25f;
        treeTimerR = treeDelaytimerR;
        // The six copies cycle round-robin. With two spawns per 0.75 s, each copy is reused after
        // about 2.25 s.
        PoolManager.instance.CreatePool(Shell, 6);
    }

    // Update is called once per frame
    void Update()
    {
        treeTimerL -= Time.deltaTime;
        treeTimerR -= Time.deltaTime;



        if (treeTimerL <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosL, 8f, 0);
            PoolManager.instance.ReuseObject(Shell, treePos, Quaternion.identity);

            treeTimerL = treeDelayTimerL;
        }

        if (treeTimerR <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosR, 8f, 0);
            PoolManager.instance.ReuseObject(Shell, treePos, Quaternion.identity);

            treeTimerR = treeDelaytimerR;
        }
    }
}
