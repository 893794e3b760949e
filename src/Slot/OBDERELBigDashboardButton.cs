namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A large dashboard button drawn from the cabinet atlas, with its label drawn at a point
	/// (moved by the label offset).
	/// </summary>
	public class OBDERELBigDashboardButton : PhantomButton
	{
		public PhantomPoint labelPosition;
		public PhantomRect labelOffset = new PhantomRect(0, 0, 0, 0);

		public OBDERELBigDashboardButton(PhantomTexture atlas, PhantomPoint label, PhantomRect drawRect, PhantomRect uvRect)
			: base(drawRect, drawRect, atlas, uvRect, uvRect)
		{
			labelPosition = label;
		}

		public void SetLabelOffset(PhantomRect offset)
		{
			labelOffset = offset;
		}
	}
}
