/*
 * Spawns street people and a road block. The three person prefabs each get an independent
 * countdown per roadside, and the road block has one more. Update decrements all of them by frame
 * time. When one reaches zero, the matching pooled object is placed at y 8 and that countdown
 * restarts from its delay field.
 */
using UnityEngine;

public class ManStreetObjectManager : MonoBehaviour
{
    public GameObject manYellow;
    public GameObject manBlue;
    public GameObject manGrey;
    public GameObject roadBlock;
    private float manYellowTimerL;
    private float manBlueTimerL;
    private float manGreyTimerL;
    private float manYellowTimerR;
    private float manBlueTimerR;
    private float manGreyTimerR;
    private float roadBlockTimer;
    public float spawnPosR = 2.45f;
    public float spawnPosL = -2.45f;
    public float manYellowDelayTimerL = 3f;
    public float manBlueDelayTimerL = 3f;
    public float manGreyDelayTimerL = 3f;
    public float manYellowDelayTimerR = 3f;
    public float manBlueDelayTimerR = 3f;
    public float manGreyDelayTimerR = 3f;
    public float roadBlockDelayTimer = 3f;

    void Start()
    {
        // The differing start values stagger the first spawns: on the left, blue appears at 2.7 s,
        // yellow at 3.3 s and grey at 3.37 s. With the default delays, each then repeats every 3
        // s.
        manYellowTimerL = 3.3f;
        manBlueTimerL = 2.7f;
        manGreyTimerL = 3.37f;
        manYellowTimerR = 5f;
        manBlueTimerR = 3.7f;
        manGreyTimerR = 5.5f;
        roadBlockTimer = 4.2f;
        // Both sides draw from the same pool of two per person prefab, so copies alternate between
        // sides. Yellow spawns left at 3.3 s, right at 5 s and left again at 6.3 s, which reuses
        // the first copy after 3 s.
        PoolManager.instance.CreatePool(manYellow, 2);
        PoolManager.instance.CreatePool(manBlue, 2);
        PoolManager.instance.CreatePool(manGrey, 2);
        // The road block pool holds one object, so each road block spawn moves that same object
        // back to y 8.
        PoolManager.instance.CreatePool(roadBlock, 1);
    }

    // Update is called once per frame
    void Update()
    {
        manYellowTimerL -= Time.deltaTime;
        manBlueTimerL -= Time.deltaTime;
        manGreyTimerL -= Time.deltaTime;
        manYellowTimerR -= Time.deltaTime;
        manBlueTimerR -= Time.deltaTime;
        manGreyTimerR -= Time.deltaTime;
        roadBlockTimer -= Time.deltaTime;


        if (manYellowTimerL <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosL, 8f, 0);
            PoolManager.instance.ReuseObject(manYellow, treePos, Quaternion.identity);

            manYellowTimerL = manYellowDelayTimerL;
        }

        if (manBlueTimerL <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosL, 8f, 0);
            PoolManager.instance.ReuseObject(manBlue, treePos, Quaternion.identity);

            manBlueTimerL = manBlueDelayTimerL;
        }
        if (manGreyTimerL <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosL, 8f, 0);
            PoolManager.instance.ReuseObject(manGrey, treePos, Quaternion.identity);

            manGreyTimerL = manGreyDelayTimerL;
        }

        if (manYellowTimerR <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosR, 8f, 0);
            // Right-side people are rotated around z: yellow and grey by -90°, blue by 180°.
            // Left-side people keep the identity rotation.
            PoolManager.instance.ReuseObject(manYellow, treePos, Quaternion.Euler(0f, 0f, -90f));

            manYellowTimerR = manYellowDelayTimerR;
        }

        if (manBlueTimerR <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosR, 8f, 0);
            PoolManager.instance.ReuseObject(manBlue, treePos, Quaternion.Euler(0f, 0f, 180f));

            manBlueTimerR = manBlueDelayTimerR;
        }
        if (manGreyTimerR <= 0)
        {

            Vector3 treePos = new Vector3(spawnPosR, 8f, 0);
            PoolManager.instance.ReuseObject(manGrey, treePos, Quaternion.Euler(0f, 0f, -90f));

            manGreyTimerR = manGreyDelayTimerR;
        }
        if (roadBlockTimer <= 0)
        {

            // The road block uses a fixed x of 2.5 rather than spawnPosR, so changing spawnPosR
            // does not move it.
            Vector3 treePos = new Vector3(2.5f, 8f, 0);
            PoolManager.instance.ReuseObject(roadBlock, treePos, Quaternion.identity);

            roadBlockTimer = roadBlockDelayTimer;
        }
    }
}
