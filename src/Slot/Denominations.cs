namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Value of one credit in cents.
	/// </summary>
	public enum Denominations
	{
		ONE_CENT = 1
	}
}
