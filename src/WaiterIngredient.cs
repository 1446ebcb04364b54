/*
 * Models a throwable ingredient that Reset returns to its starting position and rotation. Buy
 * moves it from OnTable to OnWait and Cook from OnWait to OnCook, and each fires its event. Both
 * do nothing while active is false, which WaiterGame sets during its reset pause.
 */
using UnityEngine;

public class WaiterIngredient : MonoBehaviour
{

    enum State { OnTable, OnWait, OnCook }

    public int ID;
    private Vector3 _start_position;
    private State _state;

    public event HandlerIngredient OnBuy;
    
    public event HandlerIngredient OnCook;

    public bool active;
    public delegate void HandlerIngredient(WaiterIngredient sender);

    public Quaternion rot;
    // Use this for initialization
    void Awake()

    {
        // Rotation and position are captured before Reset runs, so Reset restores the pose the
        // object was placed with.
        rot = transform.rotation;
        active = true;
        _start_position = transform.position;
        Reset();
    }

    

    public void Buy()
    {
        if (active)
        {
            if (_state == State.OnTable)
            {
                _state = State.OnWait;
                // The state advances even with no OnBuy listener, but the body is frozen and
                // aligned only when a listener exists.
                if (OnBuy != null)
                {
                    OnBuy(this);
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    GetComponent<Rigidbody>().velocity = Vector3.zero;
                    GetComponent<ThrowObjects.Holdable>().enabled = false;
                    transform.rotation = rot;

                }
            }
        }
    }

    public void Cook()
    {
        if (active)
        {
            if (_state == State.OnWait)
            {
                _state = State.OnCook;
                if(OnCook != null)
                {
                    OnCook(this);
                }
            }
        }
    }

    public void Reset()
    {
        // Undoes the freeze from Buy, making the body dynamic and holdable again.
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
        gameObject.GetComponent<ThrowObjects.Holdable>().enabled = true;
        transform.position = _start_position;
        _state = State.OnTable;
        GetComponent<BoxCollider>().enabled = true;
        active = true;
        transform.rotation = rot;
    }
    


}
