namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// A bundle and the files to load from it.
	/// </summary>
	public class AssetConfig
	{
		public string bundleName;
		public PhantomArrayList<AssetData> filesToLoad = new PhantomArrayList<AssetData>();

		public AssetConfig(string sBundleName)
		{
			bundleName = sBundleName;
		}

		public void AddFileToLoad(AssetData data)
		{
			filesToLoad.Add(data);
		}
	}
}
