using UnityEngine;

public class UILabel : UIControl
{
	/// <summary>
	/// A font name as text, not a Font; tests compare it by name.
	/// </summary>
	public string font;
	public string Value;
	public TextAnchor alignment;
	public Color fontColor;
}
