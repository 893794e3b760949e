/*
 * Presents one slot game by combining a client record, which supplies asset bundles, with a mobile
 * record, which supplies names, category, promo flag, unlock level and premium expiry; the two
 * sprites are set from outside.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
namespace Solmevio
{

public class SlotInfo
{
    public Sprite StandardTile;
    public Sprite DuplexTile;
	private ClientSlotInfo clientInfo;
	private MobileSlotInfo mobileInfo;

	public SlotInfo(ClientSlotInfo clientInfo, MobileSlotInfo mobileInfo)
	{
		this.clientInfo = clientInfo;
		this.mobileInfo = mobileInfo;
	}

	public string AdminName { get { return mobileInfo.shortName; } }
	public string DisplayName { get { return mobileInfo.niceName; } }
    public Sprite Thumbnail
    {
        get
        {
            // Premium or classic games show the duplex tile; all others show the standard one.
            if (IsPremiumGame || Category == GameCategory.Classic)
                return DuplexTile;

            return StandardTile;   
        }
    }
	public IEnumerable<AssetInfo> Assets { get { return clientInfo.assetBundles; } }
	public GameCategory Category { get { return mobileInfo.gameCategory; } }
	public bool IsPromo { get { return mobileInfo.gameIsPromo; } }
	public int LevelUnlocked { get { return mobileInfo.levelUnlocked; } }
	public long PremiumTimeRemaining
	{
		get
		{
			var epoch = new DateTime(1970,1,1,0,0,0, DateTimeKind.Utc);
            var nowMillis = (long)(DateTime.UtcNow - epoch).TotalMilliseconds;
            // Expiry is read as Unix milliseconds; an expiry 5000 ms after now gives 5000, and a
            // passed expiry goes negative, making IsPremiumGame false.
            return mobileInfo.premiumGameExpirationTime - nowMillis;
		}
	}

	public bool PlayerOwned
	{
		get
		{
            return PlayerInfo.Level >= LevelUnlocked;
		}
	}
	public bool IsPremiumGame { get { return PremiumTimeRemaining > 0; } }

}
}
