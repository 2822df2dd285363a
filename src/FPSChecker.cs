/*
 * Shows an averaged frame rate in the attached GUIText, coloured red below 10, yellow below 30 and
 * green otherwise. Start disables the script if there is no GUIText and raises quality level 0 by
 * one step. Update then averages per-frame rates over each updateInterval window.
 */
using UnityEngine;

public class FPSChecker : MonoBehaviour
{
	float	accum      = 0.0f;
	int		frames     = 0;
	float	timeleft   = 0.0f;

	private float	m_timer		= 0.0f;
	private float	m_fps		= 0.0f; 
	private int		m_lowframes	= 0;
	
	public float	updateInterval = 0.5f;
	public bool		showFPS		   = true;

	void Start()
	{
		if(!guiText)
		{
			Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;

		int level = QualitySettings.GetQualityLevel();
		if(level == 0)
			QualitySettings.IncreaseLevel();

		guiText.text = "0.00 FPS";
		m_timer = 0.0f;
	}

	void Update()
	{
		guiText.enabled = showFPS;

		// m_timer is never reset, so this only skips sampling during the first updateInterval
		// seconds.
		m_timer += Time.deltaTime;
		if(m_timer < updateInterval)
			return;

		timeleft -= Time.deltaTime;
		// Sums per-frame rates scaled by timeScale; 30 frames at 60 fps average to 60.00.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if(timeleft <= 0.0)
		{
			m_fps = accum/frames;

			if(showFPS)
			{
				guiText.text = string.Format("{0:F2} FPS", m_fps);
			}

			if(m_fps < 10)
				{
					if (showFPS)
						guiText.material.color = Color.red;
					++m_lowframes;
				
				}
				else if(m_fps < 30)
				{
					if(showFPS)
						guiText.material.color = Color.yellow;
					m_lowframes = 0;
				}
				else
				{
					if(showFPS)
						guiText.material.color = Color.green;
					m_lowframes = 0;
				}

				if(m_lowframes >= 30)		
				{
					m_lowframes = 0;
					
				}

			
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
