/*
 * Deactivates its own object when it collides with anything tagged "SetInactive", leaving it idle
 * until the pool reuses it.
 */
using UnityEngine;

public class SetInactive : MonoBehaviour
{

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "SetInactive")
        {
            this.gameObject.SetActive(false);
        }

    }

}
