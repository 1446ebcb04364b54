/*
 * Holds the single target item that Store creates, pins and destroys.
 */
using UnityEngine;

public class ObjectiveStore : MonoBehaviour
{
	public GameObject Son;
}
