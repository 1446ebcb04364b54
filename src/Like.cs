/*
 * Collectible whose PickedUp call notifies OnPicked subscribers, hides its particles and collider,
 * sets the Animator "Index" to 1, moves grandchildren to the "Hand" layer and orients it to the
 * camera; Update reapplies that index each frame afterwards.
 */
using UnityEngine;


public class Like : MonoBehaviour {

    public delegate void HandlerLike(Like sender);
    public event HandlerLike OnPicked;

    public bool Acquired;
    public int ID;
    public GameObject Particles;
    private Vector3 picked_ui_pos;
    private bool _grabbed = false;
    public bool justgrabbed = false;

    public int likenumber;

    // Update is called once per frame
    void Update()
    {
        if (_grabbed)
        {
            GetComponent<Animator>().SetInteger("Index", 1);
        }
    }

    public void PickedUp()
    {
        // justgrabbed becomes true only when a handler is subscribed, while _grabbed is set either
        // way.
        if (OnPicked != null) {
            OnPicked (this);
            justgrabbed = true;
        }
        _grabbed = true;
        Particles.SetActive(false);
        GetComponent<BoxCollider>().enabled = false;
        GetComponent<Animator>().SetInteger("Index", 1);
        // Only grandchildren change layer; this object and its direct children keep theirs.
        foreach (Transform child in transform)
        {
            foreach (Transform child1 in child)
            {
                child1.gameObject.layer = LayerMask.NameToLayer("Hand");
            }
        }

        Look();
    }

    public void Die()
    {
        Destroy(gameObject);
    }

    public void Look()
    {
        // Matches the camera's orientation (its forward and up) rather than pointing at the
        // camera's position.
        transform.LookAt(transform.position + Camera.main.transform.rotation * Vector3.forward,
             Camera.main.transform.rotation * Vector3.up);
    }
}
