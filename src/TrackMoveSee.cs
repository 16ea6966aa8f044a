/*
 * Brings a second scrolling track into view by score. From 300 it slides down towards y 10.45, and
 * between 305 and 595 it is switched off. From 600 it slides down to y 0.1, after which its
 * texture scrolls with time.
 */
using UnityEngine;

public class TrackMoveSee : MonoBehaviour
{
    public float Speed;
    private Vector2 offset;
    Renderer renderer;
    public UImanager UI;

    void Awake()
    {
        renderer = GetComponent<Renderer>();
    }


    void Update()
    {
        if (UI.score >= 300)
        {

            if (this.transform.position.y > 10.45)
            {
                transform.Translate(-Vector3.up * 9 * Time.deltaTime);
            }
        }

        if (UI.score >= 305 && UI.score < 595)
        {
            // An inactive object gets no Update calls, so the checks for 600 only run once
            // something else reactivates it.
            this.gameObject.SetActive(false);
        }

        if (UI.score >= 600)
        {
            if (this.transform.position.y > 0.1)
            {
                transform.Translate(-Vector3.up * 9 * Time.deltaTime);
            }
        }

        if (this.transform.position.y <= 0.1)
        {
            // The offset is computed from Time.time rather than accumulated, so the scroll
            // position depends only on elapsed time.
            offset = new Vector2(0, Time.time * Speed);
            renderer.material.mainTextureOffset = offset;
        }
    }
}
