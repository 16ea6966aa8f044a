using UnityEngine;

public class StrawHouseObjectManager : MonoBehaviour
{
    public GameObject[] strawHouses;
    public int strawHouseNo;
    private float treeTimerL;
    private float treeTimerR;
    public float spawnPosL = -2.4f;
    public float spawnPosR = 2.35f;
    public float treeDelayTimerL = 1.5f;
    public float treeDelaytimerR = 1.5f;

    void Start()
    {
        treeTimerL = 0.75f;
        // The right side starts at 0.375 s, half of the left's 0.75 s, so the sides alternate.
        treeTimerR = 0.375f;
        foreach (GameObject strawHouse in strawHouses)
        {   //how many of each straws do we need? max are 2 of one kind at once on screen(test)
            PoolManager.instance.CreatePool(strawHouse, 2);
        }
    }

    // Update is called once per frame
    void Update()
    {
        treeTimerL -= Time.deltaTime;
        treeTimerR -= Time.deltaTime;

        if (treeTimerL <= 0)
        {
            // The integer Random.Range excludes 3, so the index is 0, 1 or 2. strawHouses needs at
            // least three entries.
            strawHouseNo = Random.Range(0, 3);
            // Prefab 2 stands closer in, at -2.27; the others keep spawnPosL.
            Vector3 treePos = new Vector3(spawnPosL, 8f, 0);
            if (strawHouseNo == 2) { treePos.x = -2.27f; }
            PoolManager.instance.ReuseObject(strawHouses[strawHouseNo], treePos, Quaternion.identity);

            treeTimerL = treeDelayTimerL;
        }

        if (treeTimerR <= 0)
        {
            strawHouseNo = Random.Range(0, 3);
            Vector3 treePos = new Vector3(spawnPosR, 8f, 0);
            if (strawHouseNo == 2) { treePos.x = 2.27f; }
            // Right-side straw houses are turned 180 degrees.
            PoolManager.instance.ReuseObject(strawHouses[strawHouseNo], treePos, Quaternion.Euler(0f, 0f, 180f));

            treeTimerR = treeDelaytimerR;
        }
    }
}
