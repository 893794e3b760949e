namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Kinds of queued bonus tasks.
	/// </summary>
	public enum BonusRoundTasks
	{
		BONUS
	}
}
