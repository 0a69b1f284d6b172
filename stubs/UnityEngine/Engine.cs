// Stand-in for the Unity engine's player loop (the engine is a host that is not rebuilt): the
// host steps frames and resets the scene; messages are found on the scripts by name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1f / 60f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingLevel;
		internal static int frame;
		internal static double time;
		internal static double realtime;

		/// <summary>
		/// Empties the scene and sets time, input, preferences, screen and records back.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			pendingLevel = null;
			frame = 0;
			time = realtime = 0;
			Time.Reset();
			Application.Reset();
			PlayerPrefs.DeleteAll();
			Screen.Reset();
			QualitySettings.currentLevel = QualityLevel.Simple;
			AudioListener.volume = 1;
			Gizmos.icons.Clear();
			Input.Reset();
			GUI.Reset();
		}

		/// <summary>
		/// One frame of 1/60 s of real time: Start, FixedUpdate and physics, Update, coroutines,
		/// OnGUI, then the destroys and the level load.
		/// </summary>
		public static void Step()
		{
			frame++;
			realtime += frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			time += Time.deltaTime;
			foreach (var behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start", null);
			}
			Broadcast("FixedUpdate");
			foreach (var body in objects.ToList().Select(o => o.rigidbody).Where(b => b != null))
			{
				body.Step(Time.deltaTime);
			}
			Broadcast("Update");
			foreach (var routine in coroutines.ToList())
			{
				// A small margin keeps sums of 1/60 from missing their due frame.
				if (frame >= routine.frame && time + 1e-6 >= routine.at)
				{
					Advance(routine);
				}
			}
			GUI.drawn.Clear();
			foreach (var behaviour in Behaviours().Where(b => b.started))
			{
				GUI.BeginOnGUI();
				Send(behaviour, "OnGUI", null);
			}
			foreach (var obj in pendingDestroy.ToList())
			{
				if (obj is GameObject gameObject)
				{
					Remove(gameObject);
				}
				else
				{
					var component = (Component)obj;
					component.gameObject.components.Remove(component);
					coroutines.RemoveAll(c => c.owner == component);
				}
			}
			pendingDestroy.Clear();
			if (pendingLevel != null)
			{
				objects.Where(o => !o.kept).ToList().ForEach(Remove);
				Application.Loaded(pendingLevel);
				pendingLevel = null;
			}
			Input.EndFrame();
		}

		static void Remove(GameObject gameObject)
		{
			objects.Remove(gameObject);
			coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Broadcast(string methodName)
		{
			foreach (var behaviour in Behaviours().Where(b => b.started))
			{
				Send(behaviour, methodName, null);
			}
		}

		/// <summary>
		/// Calls the named method with the value, or with none where it takes none; a method that
		/// returns IEnumerator runs as a coroutine of its behaviour. False when there is no such method.
		/// </summary>
		internal static bool Send(MonoBehaviour behaviour, string methodName, object value)
		{
			var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return false;
			}
			object result = null;
			try
			{
				result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			if (result is IEnumerator routine)
			{
				behaviour.StartCoroutine(routine);
			}
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Coroutine { owner = owner, body = body };
			coroutines.Add(routine);
			Advance(routine);
			return routine;
		}

		/// <summary>
		/// Runs the coroutine up to its next yield: a WaitForSeconds resumes it once that much game
		/// time has passed, any other yield on the next frame.
		/// </summary>
		static void Advance(Coroutine routine)
		{
			if (!routine.body.MoveNext())
			{
				coroutines.Remove(routine);
				return;
			}
			routine.frame = frame + 1;
			routine.at = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
		}
	}
}
