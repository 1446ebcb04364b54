/*
 * Upper-cases the attached Text every frame, so text set elsewhere always shows capitalised.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;

public class DMTMAYUSCULASAHUEVO : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		Text text = GetComponent<Text>();
		text.text = text.text.ToUpper();
	}
}
