namespace RENNOTIA.Foundation.Slot.Hydra
{
	public static class AssetMapHelper
	{
		/// <summary>
		/// Registers the sprite-sheet JSON files prefix1 to prefixN.
		/// </summary>
		public static void AddJsonFilesToAssetConfig(AssetConfig config, string prefix, int count)
		{
			for (int i = 1; i <= count; i++)
				config.AddFileToLoad(new AssetData(prefix + i, AssetType.Json));
		}

		/// <summary>
		/// The frame names prefix01, prefix02, ... prefixNN.
		/// </summary>
		public static string[] CreateStringArrayForAsset(string prefix, int count)
		{
			string[] names = new string[count];
			for (int i = 0; i < count; i++)
				names[i] = prefix + (i + 1).ToString("00");
			return names;
		}
	}
}
