// Stand-in for the Unity engine's frame loop, which scripts never call: the console start runs
// frames through it and holds a key or the mouse button down for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();

		/// <summary>
		/// Empties the scene and the clock, as loading a new scene does.
		/// </summary>
		public static void Clear()
		{
			GameObject.all.Clear();
			invokes.Clear();
			Time.time = 0;
		}

		/// <summary>
		/// Holds the key down for the next frame, with the mouse at the given screen point.
		/// </summary>
		public static void Press(KeyCode key, Vector3 mousePosition)
		{
			Input.held = key;
			Input.mousePosition = mousePosition;
		}

		/// <summary>
		/// Start once for each enabled behaviour before its first Update, Update on the enabled
		/// behaviours of active objects, then the Invokes that fell due.
		/// </summary>
		public static void RunFrame(float seconds)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in GameObject.all)
				if (gameObject.activeSelf)
					foreach (Component component in gameObject.components)
						if (component is MonoBehaviour behaviour && behaviour.enabled)
							behaviours.Add(behaviour);
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Message("Start");
				}
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour != null && behaviour.gameObject.activeSelf && behaviour.enabled)
					behaviour.Message("Update");
			int next;
			while ((next = invokes.FindIndex(call => call.due <= Time.time)) >= 0)
			{
				(float due, MonoBehaviour target, string method) call = invokes[next];
				invokes.RemoveAt(next);
				if (call.target != null)
					call.target.Message(call.method);
			}
			Input.held = null;
		}
	}
}
