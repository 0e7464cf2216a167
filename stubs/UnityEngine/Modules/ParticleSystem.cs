// Stand-in for UnityEngine.ParticleSystem and ParticleSystemRenderer: state holders; no particles are simulated.
// A played system runs for its duration of game time (plus any Simulate steps), then stops unless looping.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		private bool m_Playing;
		private float m_StartTime;
		private float m_Simulated;

		public float duration { get; set; } = 1f;
		public bool loop { get; set; }
		public bool enableEmission { get; set; } = true;

		private float Elapsed { get { return m_Playing ? Time.time - m_StartTime + m_Simulated : m_Simulated; } }

		public float time
		{
			get
			{
				float t = Elapsed;
				if (loop) return duration > 0f ? t % duration : 0f;
				return Mathf.Min(t, duration);
			}
		}

		public bool isPlaying { get { return m_Playing && (loop || Elapsed < duration); } }
		public bool isStopped { get { return !isPlaying; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			if (isPlaying) return;
			m_Playing = true;
			m_StartTime = Time.time;
			m_Simulated = 0f;
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { m_Playing = false; m_Simulated = 0f; }
		public void Simulate(float t, bool withChildren, bool restart)
		{
			if (restart) { m_StartTime = Time.time; m_Simulated = 0f; }
			m_Simulated += t;
		}
	}

	public class ParticleSystemRenderer : Renderer
	{
	}
}
