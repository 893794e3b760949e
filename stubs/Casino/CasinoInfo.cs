// Stand-in for the casino's server settings (game data server, asset CDN, analytics keys): settings that point at this machine.
using UnityEngine;

public static class CasinoInfo
{
	static string s_dataServerHostName;
	static string s_mobileCdnUrl;

	// Where the game data server lives: a local folder (file://) or http://127.0.0.1:PORT; by default the folder "cdn" under the persistent data path.
	public static string DataServerHostName
	{
		get { return s_dataServerHostName ?? "file://" + Application.persistentDataPath + "/cdn"; }
		set { s_dataServerHostName = value; }
	}

	public static string DataServerAssetPath = "/assets/";

	// The partner asset CDN; by default the same local folder.
	public static string MobileCdnUrl
	{
		get { return s_mobileCdnUrl ?? "file://" + Application.persistentDataPath + "/cdn"; }
		set { s_mobileCdnUrl = value; }
	}

	public static string MobilePartnersAssetsRoot = "/partners";

	public static long UserPadding = 0;

	public static string KontagentKey = string.Empty;

	// One address serves both the secure and the plain requests here.
	public static string GetDataServerHostName(bool bSecure)
	{
		return DataServerHostName;
	}

	public static string GetDataServerAssetPath()
	{
		return DataServerAssetPath;
	}
}
