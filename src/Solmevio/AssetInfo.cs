/*
 * One downloadable asset: its name, its download kind and its version.
 */
namespace Solmevio
{

public class AssetInfo
{
	public string name;
	public AssetDownloadType type;
	public AssetVersion version;
}
}
