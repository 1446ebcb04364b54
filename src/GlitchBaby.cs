/*
 * Makes a collectible that, when Grab is called, plays a quest sound, adds one to the dialogue Lua
 * variable Babies, moves itself 1000 units out of the way, shows Throneer, spawns an explosion
 * effect and raises OnGrabbed. Update separately watches its distance to referencedis.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class GlitchBaby : MonoBehaviour
{
    public delegate void HandlerGlitchBaby(GlitchBaby sender);
    public event HandlerGlitchBaby OnGrabbed;

    Vector3 _start_position;
    bool _sin;
    float _randomer;
    public GameObject Throneer;
    public bool active;

    public GameObject referencedis;
    private void Awake()
    {
        _start_position = transform.position;
        _randomer = Random.Range(5, 10);
    }
    // Update is called once per frame
    void Update()
    {
        // referencedis must be assigned, since this distance is read every frame.
        var dist = Vector3.Distance(referencedis.transform.position, transform.position);
        // Throneer, when assigned, is shown once referencedis is 100 units or more away. Nothing
        // here hides it again.
        if (dist >= 100 && Throneer != null)
        {
            Throneer.SetActive(true);
        }
    }
    public void Grab()
    {
        // Needs a scene object named OBRAZOAudio that carries OBRAZOPlayAudio; without it this
        // lookup throws before any later step runs.
        GameObject.Find("OBRAZOAudio").GetComponent<OBRAZOPlayAudio>().OBRAZOPlayQuestAdded();
        var lua_value = DialogueLua.GetVariable("Babies").AsInt;
        lua_value++;
        DialogueLua.SetVariable("Babies", lua_value);
        // Translate works in local space by default, so the move follows the object's rotation;
        // the explosion below is placed at this moved position.
        transform.Translate(1000, 0, 0);
        if (Throneer != null)
        {
            Throneer.SetActive(true);
        }
        var explosion = Instantiate(Resources.Load("Chest Explosion", typeof(GameObject))) as GameObject;
        explosion.transform.position = transform.position;
        DialogueManager.ShowAlert("CHILD RESCUED");
        if (OnGrabbed != null)
        {
            OnGrabbed(this);
        }
    }
}
