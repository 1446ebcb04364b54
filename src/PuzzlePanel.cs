using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A panel of a puzzle that turns through its Faces, one shown at a time; each interaction shows
/// the next face and wraps after the last. Index is the face shown.
/// </summary>
public class PuzzlePanel : MonoBehaviour
{
	public List<GameObject> Faces = new List<GameObject>();
	public int Index;

	public void Interacted()
	{
		if (this.Faces.Count > 0)
		{
			this.Index++;
			if (this.Index >= this.Faces.Count)
			{
				this.Index = 0;
			}
			for (int i = 0; i < this.Faces.Count; i++)
			{
				if (this.Faces[i] != null)
				{
					this.Faces[i].SetActive(i == this.Index);
				}
			}
		}
	}
}
