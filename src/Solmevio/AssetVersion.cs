/*
 * An asset's version in three integer parts: major, minor and build.
 */
namespace Solmevio
{

public class AssetVersion
{
	public int major;
	public int minor;
	public int build;
}
}
