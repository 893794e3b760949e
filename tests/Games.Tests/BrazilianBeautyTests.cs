using System;
using System.IO;
using System.Linq;
using Host;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.BrazilianBeauty;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// Brazilian Beauty through its controller in the host's scene: a line win with the wild's
	// multiplier, the respin bonus deciding the free spins, and a free-spin round with its prize
	// meter, with the reels stopped where the game's cheat stops put them.
	[Collection("Engine")]
	public class BrazilianBeautyTests : IDisposable
	{
		readonly HostScene m_scene;
		readonly BrazilianBeautySlotGame m_game;

		public BrazilianBeautyTests()
		{
			m_scene = new HostScene(new StringWriter(), 7);
			Assert.True(m_scene.StartGame("BrazilianBeauty"));
			Assert.True(EngineLoop.RunUntil(() => m_scene.Slot != null && m_scene.Slot.m_bInitialized, 5));
			m_game = (BrazilianBeautySlotGame)m_scene.Slot;
		}

		public void Dispose()
		{
			m_scene.Close();
		}

		void SpinTo(params int[] stops)
		{
			m_game.iCheatSymbols = stops;
			m_game.bShouldNextSpinBeCheat = true;
			m_scene.Execute("spin");
		}

		// Waits for the free-spin intro's start button, which waits for a click, then clicks it.
		void StartFreeSpins()
		{
			Assert.True(EngineLoop.RunUntil(() => m_game.GetCurrentBonusID() == 3, 30));
			m_scene.Wait(12000);
			Assert.Equal(3, m_game.GetCurrentBonusID());
			m_scene.Execute("click 640 360");
			Assert.True(EngineLoop.RunUntil(() => m_game.GetCurrentBonusID() == 0, 5));
		}

		[Fact]
		public void SpinPaysItsLinesAndOneWildTriplesTheLine()
		{
			// Middle row: beauty, wild, beauty, 5, 5.
			SpinTo(21, 7, 1, 40, 42);

			WinningLineInfo line = m_game.currentWinningLines.First(l => l.paylineIndex == 0);
			Assert.Equal(3, line.winningSymbolCount);
			Assert.Equal(40 * 3, line.creditsWon);
			Assert.Equal(GameStates.SHOWING_PAYOUTS, m_game.m_eGameState);
			Assert.Equal(HostScene.STARTING_CREDITS - 20 + m_game.GetTotalWinAmount(), m_game.m_iCredits);
		}

		[Fact]
		public void ThreeSunGodsStartTheRespinWhoseReelsDecideTheFreeSpins()
		{
			// Sun gods on reels 1 to 3; reels 4 and 5 are spun again.
			SpinTo(3, 3, 6, 40, 0);
			Assert.Equal(1, m_game.GetCurrentBonusID());
			long credits = m_game.m_iCredits;

			Assert.True(EngineLoop.RunUntil(() => m_game.GetCurrentBonusID() == 3, 30));

			Assert.Equal(new[] { false, false, false, true, true }, m_game.bRespinThisReel);
			int reels = 3 + Enumerable.Range(3, 2).Count(reel => m_game.GetNumberOfSymbolsOnReel(reel, BrazilianBeautySlotGame.BRAZILIAN_BEAUTY_SYMBOL_RS_SUN_GOD, false) > 0);
			Assert.Equal(reels == 3 ? 10 : reels == 4 ? 15 : 20, m_game.m_iNumberFreeSpinsWon);
			Assert.Equal(credits, m_game.m_iCredits);
		}

		[Fact]
		public void BeautiesClimbThePrizeMeterAndTheRoundPaysItsWinPlusThePrize()
		{
			// Five sun gods: no reel is spun again, so all five qualify for 20 free spins.
			SpinTo(3, 3, 6, 6, 41);
			long credits = m_game.m_iCredits;
			// The first free spin shows a beauty on reels 1 and 2: the second one pays the meter.
			m_game.iCheatSymbols = new[] { 36, 16, 42, 40, 42 };
			m_game.bShouldNextSpinBeCheat = true;
			StartFreeSpins();
			Assert.Equal(20, m_game.m_iNumberFreeSpinsWon);

			Assert.True(EngineLoop.RunUntil(() => m_game.GetCurrentBonusID() == 2, 10));
			Assert.True(EngineLoop.RunUntil(() => m_game.GetCurrentBonusID() != 2, 30));
			Assert.Equal(40, m_game.m_iBonusCurrentPrizeValue);
			Assert.Equal(100, m_game.m_iBonusNextPrizeValue);
			Assert.Equal(2, m_game.m_iRemainingGirls);

			Assert.True(EngineLoop.RunUntil(() => m_game.m_bTransitioningOutOfFreeSpins, 600));
			long roundWin = m_game.m_i64FreeSpinWinAmount + m_game.m_iBonusCurrentPrizeValue;
			Assert.True(EngineLoop.RunUntil(() => !m_game.m_bDoingFreeSpins && m_game.m_eGameState == GameStates.SHOWING_PAYOUTS && m_game.m_i64CreditsToPayout == 0, 10));
			Assert.Equal(roundWin, m_game.GetTotalWinAmount());
			Assert.Equal(credits + roundWin, m_game.m_iCredits);

			// The next three sun gods start the respin bonus again.
			SpinTo(3, 3, 6, 40, 0);
			Assert.Equal(1, m_game.GetCurrentBonusID());
		}
	}
}
