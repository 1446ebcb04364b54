// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes registered by the host in build order, loaded at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }

		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static Scene active = new Scene { name = "", buildIndex = -1 };
		internal static Scene? pending;

		public static Scene GetActiveScene() { return active; }

		public static void LoadScene(string sceneName) { pending = new Scene { name = sceneName, buildIndex = scenes.FindIndex(s => s.name == sceneName) }; }

		public static void LoadScene(int sceneBuildIndex)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
			{
				Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pending = new Scene { name = scenes[sceneBuildIndex].name, buildIndex = sceneBuildIndex };
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			LoadScene(sceneBuildIndex);
			return new AsyncOperation();
		}

		public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) { return new AsyncOperation(); }

		// End of frame: what is not kept with DontDestroyOnLoad goes, the scene becomes active and is built if the host registered it.
		internal static void LoadPending()
		{
			if (pending == null)
				return;
			Scene scene = pending.Value;
			pending = null;
			foreach (GameObject go in World.Live)
				if (go.transform.parent == null && !go.keptOnLoad)
					World.DestroyNow(go);
			active = scene;
			Time.levelLoadedAt = Time.time;
			Host.Write("Scene loaded: " + scene.name);
			Action build = scene.buildIndex >= 0 ? scenes[scene.buildIndex].build : null;
			if (build != null)
				Host.Build(build);
		}
	}
}
