/*
 * Picks one reel per spin to turn wild: every clump symbol on that reel becomes 0, while other
 * reels take their clump index. GetHydraClumpSymbol reads the iWildReelID that
 * SetHydraClumpSymbols last stored. A forced reel ID of 0 or more replaces the random pick.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIsland
{
	public class AlohaIslandMathModel : HydraPhantomMathModel
	{
		public bool bShouldTrackWildReel = false;

		private const String STR_CONST_MAIN = "Main";

		private int iWildReelID;

		/// <summary>
		/// -1 means no forced reel.
		/// </summary>
		private int iForceWildReelID = -1;

		public AlohaIslandMathModel()
		{
			sReelProbKeys.Add(STR_CONST_MAIN);
		}

		public int GetForceWildReelID()
		{
			return iForceWildReelID;
		}

		public void SetForceWildReelID(int iReelID)
		{
			iForceWildReelID = iReelID;
		}

		protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			iWildReelID = (iForceWildReelID >= 0) ? iForceWildReelID : GetReelIDThatShouldTurnWild();

			if(bShouldTrackWildReel)
			{
				SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(0, 1, false, false, iWildReelID));
			}

			return null;
		}

		protected override int GetHydraClumpSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			int iSymbol;
			if(iReel == iWildReelID)
			{
				iSymbol = 0;
			}
			else
			{
				iSymbol = iClumpIndex;
			}

			return iSymbol;
		}

		public int GetReelIDThatShouldTurnWild()
		{
			// Find which reel our wilds will be sticking to.
			int iWildReel = UnityEngine.Random.Range(0, 5); // 5 reels on aloha island
			return iWildReel;
		}
	}
}
