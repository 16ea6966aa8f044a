using UnityEngine;

/// <summary>
/// The menu music, kept across scene loads. A second copy, made when the first scene loads again,
/// removes itself.
/// </summary>
public class MenuSound : MonoBehaviour
{
    public static MenuSound Instance;

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
