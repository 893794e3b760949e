namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// One file of a bundle to load: the key it is looked up by, its file name and its type.
	/// </summary>
	public class AssetData
	{
		public string key;
		public string file;
		public AssetType type;

		public AssetData(string name, AssetType eType) : this(name, name, eType)
		{
		}

		public AssetData(string sKey, string sFile, AssetType eType)
		{
			key = sKey;
			file = sFile;
			type = eType;
		}
	}
}
