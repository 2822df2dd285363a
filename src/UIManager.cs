using System.Collections.Generic;
using UnityEngine;

public class UIManager
{
	private static UIManager s_instance;

	/// <summary>Each control under its path: parent name, '/', own name.</summary>
	public Dictionary<string, UIControl> controls = new Dictionary<string, UIControl>();

	private UIEvent m_event;
	private int m_eventFrame;

	public static UIManager GetInstance()
	{
		if (s_instance == null)
			s_instance = new UIManager();
		return s_instance;
	}

	public void PostEvent(UIEvent p_event)
	{
		m_event = p_event;
		m_eventFrame = Time.frameCount;
	}

	/// <summary>The event posted in the current frame, the same one to every caller, else null.</summary>
	public UIEvent getEvent()
	{
		if (m_eventFrame != Time.frameCount)
			return null;
		return m_event;
	}
}
