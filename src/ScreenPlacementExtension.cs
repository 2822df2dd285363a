/*
 * Places a transform at one of nine screen anchors. The overloads for GameObject and Transform
 * fill in Camera.main and a zero offset when these are omitted, and all of them forward to
 * DoScreenPlacement. That method converts a screen point to world space at the target's current
 * depth and writes the result to its position.
 */
using UnityEngine;

public static class ScreenPlacementExtension 
{
	public static void ScreenPlacement(this GameObject target, ScreenPosition position)
	{ target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main); }
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera)
	{ target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera); }
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge)
	{ target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main); }
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{ target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera); }
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position)
	{ target.transform.DoScreenPlacement(position, Vector2.zero, Camera.main); }
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera)
	{ target.transform.DoScreenPlacement(position, Vector2.zero, renderingCamera); }
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge)
	{ target.transform.DoScreenPlacement(position, pixelsFromEdge, Camera.main); }
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{ target.transform.DoScreenPlacement(position, pixelsFromEdge, renderingCamera); }
	
	private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		Vector3 finalPosition = Vector3.zero;
		// ScreenToWorldPoint takes depth measured from the camera; here it is the world z gap
		// between target and camera, so a camera at -10 and a target at 0 give 10.
		float zDistance       = -renderingCamera.transform.position.z + target.position.z;
		
		// Offsets point inward. x counts from the left or right edge, and rightward from the
		// centre column. y counts down from the top in the upper and middle rows, and up from the
		// bottom in the lower row. Screen.width/2 is integer division, so a width of 481 gives
		// 240.
		switch (position) 
		{
		case ScreenPosition.UpperLeft:
			finalPosition = renderingCamera.ScreenToWorldPoint( new Vector3(pixelsFromEdge.x, Screen.height-pixelsFromEdge.y, zDistance) );
			break;
		case ScreenPosition.UpperMiddle:
			finalPosition = renderingCamera.ScreenToWorldPoint( new Vector3(Screen.width/2+pixelsFromEdge.x, Screen.height-pixelsFromEdge.y, zDistance) );
			break;
		case ScreenPosition.UpperRight:
			finalPosition = renderingCamera.ScreenToWorldPoint( new Vector3(Screen.width-pixelsFromEdge.x, Screen.height-pixelsFromEdge.y, zDistance) );
			break;
		case ScreenPosition.Left:
			finalPosition = renderingCamera.ScreenToWorldPoint( new Vector3(pixelsFromEdge.x, Screen.height/2-pixelsFromEdge.y, zDistance) );
			break;
		case ScreenPosition.Middle:
			finalPosition = renderingCamera.ScreenToWorldPoint( new Vector3(Screen.width/2+pixelsFromEdge.x, Screen.height/2-pixelsFromEdge.y, zDistance) );
			break;
		case ScreenPosition.Right:
			finalPosition = renderingCamera.ScreenToWorldPoint( new Vector3(Screen.width-pixelsFromEdge.x, Screen.height/2-pixelsFromEdge.y, zDistance) );
			break;
		case ScreenPosition.LowerLeft:
			finalPosition = renderingCamera.ScreenToWorldPoint( new Vector3(pixelsFromEdge.x, pixelsFromEdge.y, zDistance) );
			break;
		case ScreenPosition.LowerMiddle:
			finalPosition = renderingCamera.ScreenToWorldPoint( new Vector3(Screen.width/2+pixelsFromEdge.x, pixelsFromEdge.y, zDistance) );
			break;
		case ScreenPosition.LowerRight:
			finalPosition = renderingCamera.ScreenToWorldPoint( new Vector3(Screen.width-pixelsFromEdge.x, pixelsFromEdge.y, zDistance) );
			break;
		}
		
		// An enum value not listed in the switch leaves finalPosition at the world origin.
		target.transform.position = finalPosition;
	}
}
