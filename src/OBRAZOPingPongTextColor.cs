/*
 * Fades a Text from Color1 to Color2 and back.
 */
using UnityEngine;
using UnityEngine.UI;

public class OBRAZOPingPongTextColor : MonoBehaviour {

	public Color Color1;
	public Color Color2;

	void FixedUpdate () {
		// At 4.5 seconds PingPong gives 1.5, so lerp is 0.5; a full cycle lasts 6 seconds.
		float lerp = Mathf.PingPong(Time.time, 3f) / 3f;
		this.GetComponent<Text>().color = Color.Lerp(Color1, Color2, lerp);
	}
}
