using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scores the campoints in view while the camera is out (the screen controller switches this
/// object on only then). Every frame, Award is n*n for the n untaken campoints within Range in
/// front of the main camera, so 3 in view are worth 9. Cleanse takes those n after a photo.
/// </summary>
public class CampointController : MonoBehaviour
{
	public float Range;
	public int Award;

	private List<Campoint> _in_view = new List<Campoint>();

	void Update()
	{
		this.Scan();
	}

	/// <summary>
	/// Switched off, it holds nothing in view.
	/// </summary>
	void OnDisable()
	{
		this._in_view.Clear();
		this.Award = 0;
	}

	/// <summary>
	/// In front means a positive dot product of the camera forward with the direction to the
	/// campoint; the distance is measured from the camera.
	/// </summary>
	void Scan()
	{
		this._in_view.Clear();
		Camera cam = Camera.main;
		if (cam != null)
		{
			Campoint[] all = FindObjectsOfType(typeof(Campoint)) as Campoint[];
			for (int i = 0; i < all.Length; i++)
			{
				if (!all[i].Taken)
				{
					Vector3 direction = all[i].transform.position - cam.transform.position;
					if (Vector3.Dot(cam.transform.forward, direction) > 0f && direction.magnitude <= this.Range)
					{
						this._in_view.Add(all[i]);
					}
				}
			}
		}
		this.Award = this._in_view.Count * this._in_view.Count;
	}

	/// <summary>
	/// Takes the campoints counted in the last Award: each raises OnPhoto and says Goodbye. Award
	/// is then 0.
	/// </summary>
	public void Cleanse()
	{
		List<Campoint> taken = new List<Campoint>(this._in_view);
		this._in_view.Clear();
		for (int i = 0; i < taken.Count; i++)
		{
			if (taken[i] != null)
			{
				taken[i].OnCaptured();
			}
		}
		this.Award = 0;
	}
}
