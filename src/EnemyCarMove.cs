/*
 * Drives an enemy car along its local up axis and switches it off shortly after it hits an object
 * tagged Player.
 */
using UnityEngine;

public class EnemyCarMove : MonoBehaviour
{
	public float speed = 8f;

    void Update()
    {
        // Cars spawn rotated 180°, so local up is down the screen.
        this.transform.Translate(Vector3.up * speed * Time.deltaTime);

    }

    private void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.tag == "Player")
        {
            StartCoroutine("DelaySetInActive");
        }

    }

    System.Collections.IEnumerator DelaySetInActive()
    {
        // Deactivation comes 0.05 s after the hit rather than inside the collision callback.
        yield return new WaitForSeconds(0.05f);
        this.gameObject.SetActive(false); // to pool

    }
}
