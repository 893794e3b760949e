using System;
using System.IO;
using System.Linq;
using Host;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIsland;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// AlohaIsland through the host's scene: its wild reel, its paylines and its celebrations.
	[Collection("Engine")]
	public class AlohaIslandTests : IDisposable
	{
		readonly HostScene m_scene;
		readonly AlohaIslandSlotGame m_game;

		public AlohaIslandTests()
		{
			m_scene = new HostScene(new StringWriter(), 7);
			Assert.True(m_scene.StartGame("AlohaIsland"));
			Assert.True(EngineLoop.RunUntil(() => m_scene.Slot != null && m_scene.Slot.m_bInitialized, 5));
			m_game = (AlohaIslandSlotGame)m_scene.Slot;
		}

		public void Dispose()
		{
			m_scene.Close();
		}

		// The stop that puts symbol on the centre row (row 2) of the reel.
		int CentreStop(int reel, int symbol)
		{
			int[] strip = m_game.mathModel.GetReelStrip(0, reel);
			return (Array.IndexOf(strip, symbol) - 1 + strip.Length) % strip.Length;
		}

		[Fact]
		public void ForcedWildReelTurnsThatReelWildInThePaidLine()
		{
			const int HULA = AlohaIslandSlotEnums.SYMBOL_HULA;
			const int J = AlohaIslandSlotEnums.SYMBOL_J;
			HydraReelSet reelSet = m_game.pListReelSets.At(0);
			float fFirstX = reelSet.GetSymbol(0, 2).GetMidPosition().x;
			float fLastX = reelSet.GetSymbol(4, 2).GetMidPosition().x;

			// Centre row: hula, hula, J, hula, J; reel 3 (index 2) forced wild.
			m_game.GetAlohaIslandMathModel().SetForceWildReelID(2);
			m_game.iCheatSymbols = new[] { CentreStop(0, HULA), CentreStop(1, HULA), CentreStop(2, J), CentreStop(3, HULA), CentreStop(4, J) };
			m_game.bShouldNextSpinBeCheat = true;
			m_scene.Execute("spin");

			for (int row = 1; row <= 3; row++)
				Assert.Equal(AlohaIslandSlotEnums.SYMBOL_WILD, m_game.GetSymbolImageIndex(2, row));
			Assert.Equal(2, m_game.iWildReel);
			// Four of a kind with the wild: its pay, and the four symbols that made it.
			WinningLineInfo centre = m_game.currentWinningLines.First(l => l.paylineIndex == 0);
			Assert.Equal(200, centre.creditsWon);
			Assert.Equal(4, centre.winningSymbolCount);
			// Drawing the line's wings leaves the symbols where they are.
			Assert.Equal(fFirstX, reelSet.GetSymbol(0, 2).GetMidPosition().x);
			Assert.Equal(fLastX, reelSet.GetSymbol(4, 2).GetMidPosition().x);
		}

		[Fact]
		public void WinOverBetPicksTheCelebrationLevelWhichCountsUpForItsDuration()
		{
			HydraSlotCelebrations celebrations = m_game.GetCelebrations();
			Assert.Equal(0, celebrations.GetPayoutThreshold(9, 0));
			Assert.Equal(2, celebrations.GetPayoutThreshold(8, 10));
			// The levels end at level 7; the empty ones above it are never picked.
			Assert.Equal(7, celebrations.GetPayoutThreshold(9, 90000000));

			// 30 on a bet of 9: level 3 zooms in for 200 ms + 50, then counts up for 3500 ms.
			SlotEventDispatcher.Broadcast(new SlotEventPayout(30, 9, 1, false, false, true));
			Assert.Equal(3, celebrations.iCurrentCelebrationLevel);
			PhantomSample countup = m_game.pAssetMap_AlohaIsland.pSample_Celebration_Large;
			PhantomSample trailing = m_game.pAssetMap_AlohaIsland.pSample_Celebration_Trailing;
			Assert.True(countup.IsPlaying());
			CreditAccumulator win = celebrations.GetWinAccumulator();

			m_scene.Wait(3650);
			Assert.True(win.IsAdjusting());
			Assert.InRange(win.GetCurrentValue(), 1, 29);
			Assert.False(trailing.IsPlaying());

			// Counted up: the loop fades out and the trailing sample follows.
			m_scene.Wait(350);
			Assert.False(win.IsAdjusting());
			Assert.Equal(30, win.GetCurrentValue());
			Assert.False(countup.IsPlaying());
			Assert.True(trailing.IsPlaying());
		}
	}
}
