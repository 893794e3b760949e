/*
 * Kinds of download an asset can be: an asset bundle or Ogv.
 */
namespace Solmevio
{

public enum AssetDownloadType
{
	AssetBundle,
	Ogv
}
}
