// Stand-in for the Unity engine (UnityEngine.Events.UnityEvent, UnityAction): a list of listeners called by Invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> _listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			_listeners.Add(call);
		}

		/// <summary>Removes every registration of that call.</summary>
		public void RemoveListener(UnityAction call)
		{
			_listeners.RemoveAll(c => c == call);
		}

		public void RemoveAllListeners()
		{
			_listeners.Clear();
		}

		/// <summary>Calls the listeners there were when Invoke began, in the order they were added.</summary>
		public void Invoke()
		{
			foreach (UnityAction call in _listeners.ToArray())
			{
				call();
			}
		}
	}
}
