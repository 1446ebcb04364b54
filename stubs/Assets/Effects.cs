// Stand-ins for the camera-effect and scenery packages the game only switches (Camera Filter Pack, Amplify Occlusion, fracturing, SWS path walker).
using UnityEngine;

/// <summary>Drunk screen wobble; the game only switches it on and off.</summary>
public class CameraFilterPack_FX_Drunk : MonoBehaviour
{
}

/// <summary>Glitch screen effect; the game only switches it on and off.</summary>
public class CameraFilterPack_FX_Glitch1 : MonoBehaviour
{
}

/// <summary>Underwater dream distortion; the game only switches it on and off.</summary>
public class CameraFilterPack_Distortion_Dream2 : MonoBehaviour
{
}

/// <summary>Ambient occlusion on the camera; the game only switches it on and off.</summary>
public class AmplifyOcclusionEffect : MonoBehaviour
{
}

/// <summary>An object that breaks into pieces; Explode records each break.</summary>
public class FracturedObject : MonoBehaviour
{
	/// <summary>How many times Explode was called.</summary>
	public int Explosions;

	public void Explode(Vector3 position, float force)
	{
		Explosions++;
		Debug.Log("Fractured: " + name + " exploded with force " + force);
	}
}

namespace SWS
{
	/// <summary>Walker along a path; the game only sets the waypoint it starts from.</summary>
	public class navMove : MonoBehaviour
	{
		public int startPoint;
	}
}
