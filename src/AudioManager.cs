using UnityEngine;

/// <summary>
/// Holds the car's engine sound, which UImanager stops on pause and plays again on resume and revive.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public AudioSource carSound;
}
