using UnityEngine;

/// <summary>
/// A teleporter trigger. The player walking in lands at Destiny, facing the local Euler angles in
/// Rotation.
/// </summary>
public class Portal : MonoBehaviour
{
	public GameObject Destiny;
	public Vector3 Rotation;
}
