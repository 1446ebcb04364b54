/*
 * ActivateShit toggles the time scale between 1 and 0.3; Update counts scaled time only at scale
 * 0.03 and restores scale 1 once the count passes maxAmount.
 */
using UnityEngine;
using DataY2;

public class SlowMotion : MonoBehaviour
{
	float currentAmount = 0;
	float maxAmount = 3;
	public bool slow;

	public void ActivateShit (GameObject CardFire, CameraFilterPack_FX_Drunk filter)
	{
		if (Time.timeScale == 1.0F)
			Time.timeScale = 0.3F;
		else
			Time.timeScale = 1.0F;
		// The fixed step follows the scale, so a scale of 0.3 gives 0.006 seconds.
		Time.fixedDeltaTime = 0.02F * Time.timeScale;
	}

	void Update() {

		if (Time.timeScale == 0.03f) {
			currentAmount += Time.deltaTime;
		}
		if (currentAmount > maxAmount) {
			currentAmount = 0;
			Time.timeScale = 1f;
		}

	}
}
