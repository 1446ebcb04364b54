using UnityEngine;

/// <summary>
/// A drink for the bar minigame. The patron whose WishID equals ID is the one who wants it.
/// </summary>
public class CruiseDrink : MonoBehaviour
{
	public int ID;
}
