using UnityEngine;

public class UIButton : UIControl
{
	public Texture2D normalState;
	public Texture2D hitState;
	public Texture2D Display;

	void OnMouseUpAsButton()
	{
		// The event's only parameter is the button's name.
		UIEvent tapped = new UIEvent();
		tapped.param = new object[] { name };
		UIManager.GetInstance().PostEvent(tapped);
	}
}
