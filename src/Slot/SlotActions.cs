namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Player actions the dashboard and keys fire.
	/// </summary>
	public enum SlotActions
	{
		PLAY_REPEAT_BET,
		MAX_BET,
		SHOW_PAYCHART,
		SHOW_PREVIOUS_PAYCHART,
		SHOW_NEXT_PAYCHART,
		CLOSE_PAYCHARTS
	}
}
