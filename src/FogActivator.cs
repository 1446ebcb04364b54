#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using UnityEngine.Events;
using DarkTonic.MasterAudio;
using PixelCrushers.DialogueSystem;

/// <summary>
/// Holds a single flag and no behaviour of its own, so whatever reads Activate decides what it
/// means.
/// </summary>
public class FogActivator : MonoBehaviour
{
	public bool Activate;
}
