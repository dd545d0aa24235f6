using UnityEngine;
using UnityEngine.UI;

namespace JalveLix
{
	/// <summary>
	/// Shows the average frame rate over each m_updateInterval window as text with one decimal
	/// place.
	/// </summary>
	public class FpsDisplay : MonoBehaviour
	{
		[SerializeField]
		private Text m_textField;

		public float m_updateInterval = 0.5f;

		private float m_accum; // FPS accumulated over the interval
		private int m_frames; // Frames drawn over the interval
		private float m_timeleft; // Left time for current interval
		private float m_timeScale; // current timescale

		void Start()
		{
			// The time scale is read once, so later changes to Time.timeScale are not reflected.
			m_timeScale = Time.timeScale;
			m_timeleft = m_updateInterval;
		}

		void Update()
		{
			float deltaTime = Time.deltaTime;
			m_timeleft -= deltaTime;
			// Time.deltaTime is scaled, so scale divided by delta gives the real rate. For
			// example, 1 / 0.02 s gives 50.
			m_accum += (m_timeScale / deltaTime);
			++m_frames;

			if (m_timeleft <= 0.0)
			{
				// This averages the per-frame rates rather than dividing frames by elapsed time.
				m_textField.text = (m_accum / m_frames).ToString("F1");

				m_timeleft = m_updateInterval;
				m_accum = 0.0f;
				m_frames = 0;
			}
		}
	}
}
