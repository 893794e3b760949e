namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The texture atlas the asset maps draw their sheets into; the stand-in renderer keeps no
	/// pixels, so it holds nothing.
	/// </summary>
	public class Atlas
	{
	}
}
