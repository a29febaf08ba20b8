// Stand-in for the engine's host loop: the scene and prefab tables that the host fills in, and Frame, which runs
// Start, Update and the coroutines of the active objects, as one frame of the engine would.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
		}

		/// <summary>
		/// Scene name to the builder that makes its objects.
		/// </summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

		/// <summary>
		/// Resources path to a function making a new inactive prefab.
		/// </summary>
		public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();

		internal static readonly List<GameObject> Objects = new List<GameObject>();

		static readonly List<Routine> _routines = new List<Routine>();
		static float _clock;

		public static void Frame(float deltaTime, params KeyCode[] keys)
		{
			_clock += deltaTime;
			Time.deltaTime = deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			Input.keys = keys;

			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in Objects)
			{
				if (gameObject.activeSelf)
					behaviours.AddRange(gameObject.Behaviours());
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && Live(behaviour))
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.started && Live(behaviour))
					behaviour.Call("Update");
			}
			foreach (Routine routine in _routines.ToArray())
			{
				if (routine.owner.gameObject._destroyed)
					_routines.Remove(routine);
				else if (_clock > routine.resumeAt)
					Step(routine);
			}
		}

		static bool Live(MonoBehaviour behaviour)
		{
			return behaviour.gameObject.activeSelf && !behaviour.gameObject._destroyed;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			_routines.Add(routine);
			Step(routine);
		}

		/// <summary>
		/// Runs the routine to its next yield; a WaitForSeconds holds it that long, anything else one frame.
		/// </summary>
		static void Step(Routine routine)
		{
			if (!routine.steps.MoveNext())
			{
				_routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeAt = _clock + (wait == null ? 0f : wait.seconds);
		}
	}
}
