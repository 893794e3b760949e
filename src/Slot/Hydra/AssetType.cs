namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// What an asset file of a bundle is loaded as.
	/// </summary>
	public enum AssetType
	{
		Text,
		Audio,
		Json
	}
}
