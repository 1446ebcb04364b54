using UnityEngine;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;

public class IlluminatiCounterLevel : MonoBehaviour
{




	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
	{

		int level = DialogueLua.GetVariable("levelillus").AsInt;
		// The text is looked up every frame, and scenes without illu_counter_text skip the update
		// silently.
		try
		{
			Text text = GameObject.Find("illu_counter_text").GetComponent<Text>();
			text.text = level.ToString();
		}
		catch
		{
			
		}
	}
}
