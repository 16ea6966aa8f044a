using UnityEngine;

/// <summary>
/// Steers the player's car with the horizontal axis, and ends the run on the car's first hit.
/// </summary>
public class carController : MonoBehaviour
{
    public Collider2D PlayerCollider;
    public Rigidbody2D PlayerRb;
    public GameObject car;
    public UImanager UI;
    public float speed = 5f;
    // Keeps the car on the screen, with the roadside objects at about 2.45 still in reach.
    public float maxPos = 2.5f;

    // Update is called once per frame
    void Update()
    {
        if (!UI.gameOver)
        {
            float x = car.transform.position.x + Input.GetAxis("Horizontal") * speed * Time.deltaTime;
            car.transform.position = new Vector3(Mathf.Clamp(x, -maxPos, maxPos), car.transform.position.y, 0);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only the first hit of a run counts. The car may spin until Revive freezes it again.
        if (!UI.gameOver)
        {
            PlayerRb.freezeRotation = false;
            UI.gameOverActivated();
        }
    }
}
