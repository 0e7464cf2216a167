// Stand-in for UnityEngine.Animator: a state holder (no animation runs); parameters and the last played state are kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		private readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();

		public float speed { get; set; } = 1f;
		public string currentStateName { get; private set; }

		public void Play(string stateName) { currentStateName = stateName; }
		public void Play(string stateName, int layer) { currentStateName = stateName; }
		/// <summary>
		/// The trigger stays set until ResetTrigger. In Unity a transition consumes a trigger, but
		/// no transition runs here.
		/// </summary>
		public void SetTrigger(string name) { m_Parameters[name] = true; }
		public void ResetTrigger(string name) { m_Parameters.Remove(name); }
		public void SetBool(string name, bool value) { m_Parameters[name] = value; }
		public bool GetBool(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetInteger(string name, int value) { m_Parameters[name] = value; }
		public int GetInteger(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		public void SetFloat(string name, float value) { m_Parameters[name] = value; }
		public float GetFloat(string name) { object v; return m_Parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
	}
}
