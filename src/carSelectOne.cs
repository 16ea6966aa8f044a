using UnityEngine;

/// <summary>
/// Holds the bodies of the player's car; index is the one shown.
/// </summary>
public class carSelectOne : MonoBehaviour
{
    public static GameObject[] characterList;
    public static int index;
    public GameObject[] cars;

    private void Awake()
    {
        characterList = cars;
    }
}
