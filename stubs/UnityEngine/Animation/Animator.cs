// Stand-in for the Unity engine (UnityEngine.Animator): records states, speed and parameters; fires the clip events of Resources/AnimationEvents.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1f;

		/// <summary>For the host and tests: the state last played (null before any Play).</summary>
		public string CurrentState { get; private set; }
		/// <summary>For the host and tests: every state played, in order.</summary>
		public List<string> PlayedStates { get; private set; } = new List<string>();
		/// <summary>For the host and tests: seconds into the current state (scaled time times speed).</summary>
		public float StateTime { get; private set; }
		/// <summary>For the host and tests: the parameters set so far.</summary>
		public Dictionary<string, object> Parameters { get; private set; } = new Dictionary<string, object>();

		List<(float time, string function)> pending = new List<(float, string)>();
		int generation;
		static Dictionary<string, List<(float time, string function)>> events;

		/// <summary>
		/// Enters the state and schedules its events, dropping the pending ones of the previous state. As in Unity,
		/// playing the state already playing (normalizedTime not given) does not restart it while its events are
		/// still due; once they have all fired the state counts as finished and plays again.
		/// </summary>
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			if (stateName == CurrentState && float.IsNegativeInfinity(normalizedTime) && pending.Count > 0)
				return;
			CurrentState = stateName;
			PlayedStates.Add(stateName);
			StateTime = 0f;
			generation++;
			List<(float, string)> list;
			pending = Events().TryGetValue(stateName ?? "", out list) ? new List<(float, string)>(list) : new List<(float, string)>();
		}

		/// <summary>Unity: leaves the recorder's playback mode; normal state playback goes on, so nothing to do.</summary>
		public void StopPlayback()
		{
		}

		public void SetInteger(string name, int value) { Parameters[name] = value; }
		public int GetInteger(string name) { object v; return Parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }

		/// <summary>Advances the state and sends each due event function to this object.</summary>
		void Update()
		{
			if (speed <= 0f)
				return;
			StateTime += Time.deltaTime * speed;
			int gen = generation;
			while (pending.Count > 0 && pending[0].time <= StateTime)
			{
				string function = pending[0].function;
				pending.RemoveAt(0);
				gameObject.SendMessage(function, SendMessageOptions.DontRequireReceiver);
				if (gen != generation || this == null)
					return;
			}
		}

		/// <summary>Drops the cached event data (read again on the next Play).</summary>
		internal static void ResetStatics()
		{
			events = null;
		}

		/// <summary>{"State":[{"time":0.1,"function":"Name"}],...}; a missing file means no events.</summary>
		static Dictionary<string, List<(float time, string function)>> Events()
		{
			if (events != null)
				return events;
			events = new Dictionary<string, List<(float, string)>>();
			string path = Path.Combine(AppContext.BaseDirectory, "Resources", "AnimationEvents.json");
			if (!File.Exists(path))
				return events;
			try
			{
				JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
				using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path), options))
				{
					foreach (JsonProperty state in doc.RootElement.EnumerateObject())
					{
						List<(float, string)> list = new List<(float, string)>();
						foreach (JsonElement e in state.Value.EnumerateArray())
						{
							JsonElement t;
							list.Add((e.TryGetProperty("time", out t) ? t.GetSingle() : 0f, e.GetProperty("function").GetString()));
						}
						events[state.Name] = list.OrderBy(x => x.Item1).ToList();
					}
				}
			}
			catch (Exception ex)
			{
				Debug.LogError("AnimationEvents.json: " + ex.Message);
			}
			return events;
		}
	}
}
