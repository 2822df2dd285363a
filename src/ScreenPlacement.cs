/*
 * Each frame pins this object to a screen anchor through the object named "UI Camera", using a
 * pixel offset authored for 480x320 and rescaled once in Start.
 */
using UnityEngine;

public class ScreenPlacement : MonoBehaviour 
{
	public ScreenPosition	position;
	public Vector2			pixelOffset;
	
	private Camera	m_uiCamera;
	private float	m_baseWidth = 480.0f;
	private float	m_baseHeight = 320.0f;
	
	void Start () 
	{		
		m_uiCamera = GameObject.Find("UI Camera").GetComponent<Camera>();
		pixelOffset = new Vector2(pixelOffset.x * Screen.width/m_baseWidth, pixelOffset.y * Screen.height/m_baseHeight);
	}
	
	void Update () 
	{	
		transform.ScreenPlacement(position, pixelOffset, m_uiCamera); 
	}
}
