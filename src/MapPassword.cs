/*
 * Sets each Images[i] to Icons[code[i]], so code needs at least as many entries as Images.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapPassword : MonoBehaviour
{
	public List<Image> Images;

	public List<Sprite> Icons;

	public void InjectInfo (List<int> code)
	{
		for(int i = 0; i < Images.Count; i++)
		{
			Images[i].sprite = Icons[code[i]];
		}
	}
}
