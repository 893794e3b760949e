using System.Collections.Generic;

namespace Solmevio
{

// What the client knows of a game: the asset bundles it downloads before the game starts.
public class ClientSlotInfo
{
	public List<AssetInfo> assetBundles = new List<AssetInfo>();
}
}
