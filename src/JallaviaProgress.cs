using UnityEngine;
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using UnityEngine.UI;
using PixelCrushers.Wrappers;

public class JallaviaProgress : MonoBehaviour
{
	public Slider Slide;

	public Text Title;

	public Text Count;

	public Image Badge;

	public List<Sprite> Badges;


    /// <summary>
    /// Held here but not read by any method of this class.
    /// </summary>
    private int _basic = 400;

	void Awake()
	{
	}

	/// <summary>
	/// Empty body: calls from JallaviaUI do not change the progress widgets.
	/// </summary>
	public void UpdateCredential(int likes)
	{
	}

    
}
