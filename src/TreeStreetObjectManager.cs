/*
 * Runs the street stage by spawning a tree on each side from a pool of two. The left side first
 * spawns at 1.5 s and the right at 3 s, then each side spawns every 3 s. At 598 points it hands
 * over to the sea stage.
 */
using UnityEngine;

public class TreeStreetObjectManager : MonoBehaviour
{
    public GameObject prefabTree;
    public GameObject HouseObjectManager;
    public GameObject ManStreetObjectManager;
    public GameObject UmbrellaObjectManager;
    public GameObject StrawHouseManager;
    public GameObject ShellObjectManager;
    public UImanager UI;
    public trackMove tm;
    private float treeTimerL;
    private float treeTimerR;
    public float spawnPosL = -2.43f;
    public float spawnPosR = 2.45f;
    public float treeDelayTimerL = 3f;
    public float treeDelaytimerR = 3f;

    void Start()
    {
        treeTimerL = 1.5f;
        treeTimerR = treeDelaytimerR;
        // The two copies are shared by both sides and alternate. Left spawns at 1.5 and 4.5 s and
        // right at 3 and 6 s, so each copy is moved again 3 s after it appeared.
        PoolManager.instance.CreatePool(prefabTree, 2);
    }

    // Update is called once per frame
    void Update()
    {
        treeTimerL -= Time.deltaTime;
        treeTimerR -= Time.deltaTime;

        // At 598 points the street stage ends: houses and people stop, the sea stage's spawners
        // start, and this manager disables itself.
        if (UI.score >= 598)
        {
            HouseObjectManager.gameObject.SetActive(false);
            ManStreetObjectManager.gameObject.SetActive(false);
            UmbrellaObjectManager.SetActive(true);
            StrawHouseManager.SetActive(true);
            ShellObjectManager.SetActive(true);
            this.gameObject.SetActive(false);
        }

        if (treeTimerL <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosL, 8f, 0);
            PoolManager.instance.ReuseObject(prefabTree, treePos, Quaternion.identity);

            treeTimerL = treeDelayTimerL;
        }

        if (treeTimerR <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosR, 8f, 0);
            // Right-side trees are turned 180° around z, while left-side trees keep the identity
            // rotation.
            PoolManager.instance.ReuseObject(prefabTree, treePos, Quaternion.Euler(0f, 0f, -180f));

            treeTimerR = treeDelaytimerR;
        }
    }
}
