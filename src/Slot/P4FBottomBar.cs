namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The bar under a slot game, with its help button.
	/// </summary>
	public class P4FBottomBar
	{
		public bool bHelpButtonEnabled = true;

		public void SetHelpButtonEnabled(bool bEnabled)
		{
			bHelpButtonEnabled = bEnabled;
		}
	}
}
