/*
 * Moves a pedestrian along its local negative up axis and switches it off 0.05 s after it hits an
 * object tagged Player.
 */
using UnityEngine;
public class ManMove : MonoBehaviour
{
	public float speed = 9f;

	void Update()
	{
		// Pedestrians spawn with identity rotation, so this moves straight down the screen, at 9
		// units per second by default.
		transform.Translate(-Vector3.up * speed * Time.deltaTime);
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
        yield return new WaitForSeconds(0.05f);
        this.gameObject.SetActive(false); // to pool

    }
}
