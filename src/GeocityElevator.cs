/*
 * Teleports Player to Destiny's current position whenever Ascend is called.
 */
using UnityEngine;

public class GeocityElevator : MonoBehaviour
{
	public GameObject Player;
	public GameObject Destiny;

	public void Ascend()
	{
		Player.transform.position = Destiny.transform.position;
	}
}
