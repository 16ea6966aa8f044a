/*
 * Scrolls the starting road texture until score 300, then switches on the two backgrounds and
 * slides the road down; at 305 it turns on the street light and destroys itself.
 */
using UnityEngine;

public class trackMove : MonoBehaviour
{
    public float Speed = 0.9f;
    private Vector2 offset;
    Renderer renderer;

    public GameObject backgroundStreet;
    public GameObject backgroundSee;
    public UImanager UI;
    public Light lightStreet;

    void Awake()
    {
        renderer = GetComponent<Renderer>();
    }

    void Update()
    {
        if (UI.score < 300)
        {
            // The offset grows with Time.time, 0.9 texture units per second at the default Speed.
            offset = new Vector2(0, Time.time * Speed);
            renderer.material.mainTextureOffset = offset;
        }

        if (UI.score >= 300)
        {
            backgroundStreet.SetActive(true);
            backgroundSee.SetActive(true);
            transform.Translate(-Vector3.up * 9 * Time.deltaTime);
        }

        if (UI.score >= 305)
        {
            lightStreet.gameObject.SetActive(true);
            // Destroy takes effect at the end of the frame, so this frame's translate above has
            // already run.
            Destroy(this.gameObject); 
        }
    }
}
