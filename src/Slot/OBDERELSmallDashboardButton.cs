namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A small dashboard button (an arrow) drawn from the cabinet atlas beside its label.
	/// </summary>
	public class OBDERELSmallDashboardButton : PhantomButton
	{
		public PhantomPoint labelPosition;

		public OBDERELSmallDashboardButton(PhantomTexture atlas, PhantomPoint label, PhantomRect drawRect, PhantomRect uvRect)
			: base(drawRect, drawRect, atlas, uvRect, uvRect)
		{
			labelPosition = label;
		}
	}
}
