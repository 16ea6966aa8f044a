/*
 * Runs the first stage by spawning trees on both sides from a pool of twelve, shortening the spawn
 * delay as the score rises. At 298 points it activates the street spawners, then deactivates the
 * ManObjectManager object and itself.
 */
using UnityEngine;

public class TreeObjectManager : MonoBehaviour
{
    public GameObject prefabTree;
    public GameObject TreeStreetObjectManager;
    public GameObject HouseObjectManager;
    public GameObject ManStreetObjectManager;
    public GameObject ManObjectManager;
    public UImanager UI;
    public float treeTimerL;
    public float treeTimerR;
    public float spawnPosL = -2.43f;
    public float spawnPosR = 2.45f;
    public float treeDelayTimerL = 1;
    public float treeDelaytimerR = 1;

    void Start()
    {
        treeTimerL = 0.5f;
        treeTimerR = treeDelaytimerR;
        PoolManager.instance.CreatePool(prefabTree, 12);
    }

    // Update is called once per frame
    void Update()
    {
        treeTimerL -= Time.deltaTime;
        treeTimerR -= Time.deltaTime;

        if (UI.score >= 298)
        {
            TreeStreetObjectManager.SetActive(true);
            HouseObjectManager.SetActive(true);
            ManStreetObjectManager.SetActive(true);
            ManObjectManager.gameObject.SetActive(false);
            this.gameObject.SetActive(false);
        }

        // These checks run in order, so from 200 points the second one overwrites the first. At
        // 250 points both delays end as 1/3 s, which gives three trees per second on each side. A
        // new delay only takes effect when a running countdown next resets.
        if (UI.score >= 100)
        {
            treeDelayTimerL = 0.5f;
            treeDelaytimerR = 0.5f;
        }
        if (UI.score >= 200)
        {
            treeDelayTimerL = 1f / 3f;
            treeDelaytimerR = 1f / 3f;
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
            PoolManager.instance.ReuseObject(prefabTree, treePos, Quaternion.identity);

            treeTimerR = treeDelaytimerR;
        }
    }
}
