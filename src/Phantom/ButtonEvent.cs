namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Handed to a button's handler when it fires.
	/// </summary>
	public class ButtonEvent
	{
		public int eventID;
	}
}
