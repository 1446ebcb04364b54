using UnityEngine;
using PixelCrushers.DialogueSystem;

public class GeocityTrashCan : MonoBehaviour
{
    public GameObject Package;
    public bool BlazeRunner;
    public GameObject Killthis;
    public GameObject Musicw;
    void OnTriggerEnter (Collider other)
	{
		if(!BlazeRunner && other.GetComponent<Prop>() != null)
		{
			if (other.GetComponent<Prop>().Reeciclable)
			{

            

			}
		}
		// Only the BlazeRunner can accepts a Package-tagged collider. It then destroys itself, so
		// delivery fires once. The scene needs an object named OBRAZOAudio with OBRAZOPlayAudio.
		if (BlazeRunner && other.gameObject.tag == "Package")
		{
			DialogueManager.ShowAlert("PACKAGE DELIVERED");
            Musicw.SetActive(true);
            GameObject.Find("OBRAZOAudio").GetComponent<OBRAZOPlayAudio>().ChaifuStop();
            GameObject.Find("OBRAZOAudio").GetComponent<OBRAZOPlayAudio>().OBRAZOPlayQuestAdded();
            DialogueLua.SetVariable("packagedelivered", true);
            if (Killthis != null)
            {
                Killthis.SetActive(false);
            }
            Destroy(this.gameObject);
		}
	}
}
