public class UIEvent
{
	/// <summary>Item 0 is the pressed control's name.</summary>
	public object[] param;
}
