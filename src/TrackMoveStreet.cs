/*
 * Moves and animates a street segment based on score: from 300 it sinks until y reaches 0.1, then
 * scrolls its texture while score is under 600. From 595 it shows another object, from 600 it
 * sinks again, and at 605 it enables a light and destroys itself.
 */
using UnityEngine;

public class TrackMoveStreet : MonoBehaviour
{
    public float Speed;
    Vector2 offset;
    Renderer renderer;

    public Light lightSee;

    public UImanager UI;

    public GameObject trackMoveSee;

    private void Awake()
    {
        renderer = GetComponent<Renderer>();
    }

    // Update is called once per frame
    private void Update()
    {
        if (UI.score >= 300)
        {
            if (transform.position.y > 0.1)
            {
                transform.Translate(-Vector3.up* 9 * Time.deltaTime);
            }
        }

        if (transform.position.y <= 0.1 && UI.score < 600)
        {
            // The offset is derived from total elapsed time, so the scroll position comes from the
            // clock rather than accumulating each frame.
            offset = new Vector2(0, Time.time * Speed);

            renderer.material.mainTextureOffset = offset;
        }

        if (UI.score >= 595)
        {
            trackMoveSee.gameObject.SetActive(true);
        }

        if (UI.score >= 600)
        {
            transform.Translate(-Vector3.up* 9 * Time.deltaTime);
        }

        if (UI.score >= 605)
        {
            lightSee.gameObject.SetActive(true);
            // Comes after enabling the light so the light is turned on before this object is
            // removed.
            Destroy(gameObject);
        }
    }
}
