/*
 * Handles a weapon pickup. Acquired enables an object, moves a marker away, clears a Dialogue
 * System variable, swaps the material and the UI icon, and then destroys the pickup.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;
using UnityEngine.UI;

public class WeaponPickup : MonoBehaviour
{
    public enum WeaponType
    {
        Liker, Katana, CreditCard, Pointer, RanbowCamera, Bookmarker, EyeOFTruth, BulletTime, Illuminati
    }

    public GameObject ActivateOnGrab;
    public Material ReplaceTex;
    public MeshRenderer Mesh;
    public Sprite ReplaceIcon;
    public Image Icon;

    public WeaponType Type;

    public string Variable;

    public GameObject MArker;

    public void Acquired()
    {
        if (ActivateOnGrab != null)
            ActivateOnGrab.SetActive(true);

        // Translate uses the marker's local space by default, moving it 1990 units on x and y.
        if (MArker != null)
            MArker.transform.Translate(1990, 1990, 0);

        DialogueLua.SetVariable(Variable, false);

        // Mesh must be assigned whenever ReplaceTex is set.
        if(ReplaceTex!= null)
            Mesh.material = ReplaceTex;

        if (ReplaceIcon != null)
            Icon.sprite = ReplaceIcon;

        // Destroying the pickup runs last, after all the swaps.
        Destroy(this.gameObject);
    }
}
