using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreeMover : MonoBehaviour
{
    [SerializeField]
    public float speed = 9f;

    // Update is called once per frame
    void Update()
    {
        // Moves down at speed units per second, so the scroll rate does not depend on frame rate.
        // World space, so objects spawned turned on one side move down too.
        transform.Translate(-Vector3.up * speed * Time.deltaTime, Space.World);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            StartCoroutine("DelaySetInActive");
        }

    }
    /// <summary>
    /// The 0.05 s delay hides the tree shortly after the hit instead of at once, and the pool can
    /// later reuse it.
    /// </summary>
    IEnumerator DelaySetInActive()
    {
        yield return new WaitForSeconds(0.05f);
        this.gameObject.SetActive(false);
    }
}
