/*
 * Holds an enter string and an exit string, with no behaviour.
 */
using UnityEngine;
using UnityEngine.Events;

public class DMTPLAYWISE : MonoBehaviour
{
	public string wwiseenter;
	public string wwiseexit;
}
