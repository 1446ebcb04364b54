using UnityEngine;

/// <summary>
/// A readable book. The liker passes ID to the HUD, which opens the page with that index.
/// </summary>
public class Book : MonoBehaviour
{
	public int ID;
}
