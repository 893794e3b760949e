using System;
using System.IO;
using Host;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.CrystalForest;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// Crystal Forest as the host's scene holds it (the game component alone): cascades, the run
	// of collapses that awards free spins, the retrigger and the end of free spins, with the reels
	// stopped where the game's cheat stops put them.
	[Collection("Engine")]
	public class CrystalForestTests : IDisposable
	{
		// Stops whose board pays four lines of three (20) and none after its refill, and stops whose
		// board collapses four times in a row (60 in all).
		static readonly int[] oneCollapse = { 27, 29, 23, 12, 5 };
		static readonly int[] fourCollapses = { 27, 27, 33, 27, 22 };

		readonly HostScene m_scene;
		readonly CrystalForestSlotGame m_game;

		public CrystalForestTests()
		{
			m_scene = new HostScene(new StringWriter(), 7);
			Assert.True(m_scene.StartGame("CrystalForest"));
			Assert.True(EngineLoop.RunUntil(() => m_scene.Slot != null && m_scene.Slot.m_bInitialized, 5));
			m_game = (CrystalForestSlotGame)m_scene.Slot;
		}

		public void Dispose()
		{
			m_scene.Close();
		}

		void SetCheatStops(int[] stops)
		{
			m_game.iCheatSymbols = (int[])stops.Clone();
			m_game.bShouldNextSpinBeCheat = true;
		}

		// Spins to the stops and runs until the cascade has ended and its win has been paid.
		void SpinTo(int[] stops)
		{
			SetCheatStops(stops);
			m_scene.Execute("spin");
			Assert.True(EngineLoop.RunUntil(() => Settled(), 60));
		}

		bool Settled()
		{
			return (m_game.m_eGameState == GameStates.PLACING_BETS || m_game.m_eGameState == GameStates.SHOWING_PAYOUTS)
				&& m_game.m_i64CreditsToPayout == 0;
		}

		void AssertBoard(int[][] board)
		{
			for (int reel = 0; reel < 5; reel++)
			{
				for (int row = 1; row <= 3; row++)
					Assert.Equal(board[reel][row - 1], m_game.GetSymbolImageIndex(reel, row));
			}
		}

		// Plays the cascade that awards free spins, until the round has started.
		void TriggerFreeSpins()
		{
			SpinTo(fourCollapses);
			Assert.True(EngineLoop.RunUntil(() => m_game.m_bDoingFreeSpins && !m_game.m_bFreeSpinsTriggered && Settled(), 30));
		}

		[Fact]
		public void WinRemovesItsSymbolsAndRefillsThemFromTheStrip()
		{
			SetCheatStops(oneCollapse);
			m_scene.Execute("spin");
			// Landed: snowflakes and frogs across the top three reels on lines 7, 8, 9 and 22.
			AssertBoard(new[] { new[] { 10, 11, 10 }, new[] { 10, 3, 13 }, new[] { 11, 10, 11 }, new[] { 11, 7, 4 }, new[] { 10, 12, 5 } });
			Assert.True(EngineLoop.RunUntil(() => Settled(), 60));

			// Reel 0 lost all three, refilled from the three strip stops above; reel 1 kept its
			// snow queen and wild, which dropped below two new symbols; reel 2 kept only its frog.
			AssertBoard(new[] { new[] { 11, 8, 9 }, new[] { 5, 11, 3 }, new[] { 4, 5, 10 }, new[] { 11, 7, 4 }, new[] { 10, 12, 5 } });
			Assert.Equal(24, m_game.slotReels[0].iReelPosition);
			Assert.Equal(4, m_game.currentWinningLines.Size());
			Assert.Equal(20, m_game.GetTotalWinAmount());
			Assert.Equal(HostScene.STARTING_CREDITS - 25 + 20, m_game.m_iCredits);
			Assert.False(m_game.m_bDoingFreeSpins);
		}

		[Fact]
		public void ReelPlateMaxBetAndMenuKeyWork()
		{
			m_scene.Execute("click 930 550");
			Assert.Equal(m_game.m_iMaxBetPerLine, m_game.m_iBetPerLine);
			m_scene.Execute("key Period");
			Assert.Equal(RenderStates.SHOWING_PAYCHARTS, m_game.m_eRenderState);
		}

		[Fact]
		public void RunOfFourCollapsesAwardsSevenFreeSpins()
		{
			int iFreeSpinsStarted = 0;
			SlotEventDispatcher.EventHandler onStarted = se => iFreeSpinsStarted++;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, onStarted);
			TriggerFreeSpins();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, onStarted);

			Assert.Equal(1, iFreeSpinsStarted);
			Assert.Equal(7, m_game.m_iNumberOfFreeSpins);
			Assert.Equal(1, m_game.m_iLastFreeSpinsID);
			Assert.Equal(HostScene.STARTING_CREDITS - 25 + 60, m_game.m_iCredits);
			Assert.Equal(0, m_game.m_i64FreeSpinWinAmount);
		}

		[Fact]
		public void RunOfFourCollapsesInFreeSpinsAddsSevenMore()
		{
			TriggerFreeSpins();
			long iCredits = m_game.m_iCredits;
			SetCheatStops(fourCollapses);
			m_scene.Execute("spin");
			// A free spin takes no bet and plays the free-spin symbols (base + 14).
			AssertBoard(new[] { new[] { 24, 25, 24 }, new[] { 19, 25, 24 }, new[] { 15, 24, 23 }, new[] { 23, 23, 22 }, new[] { 20, 25, 23 } });
			Assert.Equal(6, m_game.m_iNumberOfFreeSpins);
			Assert.True(EngineLoop.RunUntil(() => m_game.GetCurrentBonusID() == 4, 30));
			Assert.True(EngineLoop.RunUntil(() => Settled(), 30));

			Assert.Equal(13, m_game.m_iNumberOfFreeSpins);
			Assert.Equal(60, m_game.m_i64FreeSpinWinAmount);
			Assert.Equal(iCredits + 60, m_game.m_iCredits);
		}

		[Fact]
		public void EndOfFreeSpinsPaysTheTallyAndReturnsToTheBaseGame()
		{
			TriggerFreeSpins();
			long iCreditsBefore = m_game.m_iCredits;
			int[][] baseBoard = new int[5][];
			for (int reel = 0; reel < 5; reel++)
				baseBoard[reel] = new[] { m_game.m_SavedReels[reel].slotSymbolTypes[1], m_game.m_SavedReels[reel].slotSymbolTypes[2], m_game.m_SavedReels[reel].slotSymbolTypes[3] };
			long iEndedWin = -1;
			SlotEventDispatcher.EventHandler onEnded = se => iEndedWin = ((SlotEventFreeSpinsEnded)se).freeSpinsWin;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, onEnded);
			SpinTo(oneCollapse);
			while (m_game.m_iNumberOfFreeSpins > 0)
			{
				m_scene.Execute("spin");
				Assert.True(EngineLoop.RunUntil(() => Settled(), 60));
			}
			Assert.True(m_game.m_bDoingFreeSpins);
			Assert.True(EngineLoop.RunUntil(() => !m_game.m_bDoingFreeSpins, 10));
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, onEnded);

			Assert.Equal(0, m_game.m_iNumberOfFreeSpins);
			Assert.True(m_game.m_i64FreeSpinWinAmount >= 20);
			Assert.Equal(m_game.m_i64FreeSpinWinAmount, iEndedWin);
			Assert.Equal(iCreditsBefore + m_game.m_i64FreeSpinWinAmount, m_game.m_iCredits);
			AssertBoard(baseBoard);

			// The base game takes bets again.
			long iCreditsAfter = m_game.m_iCredits;
			SpinTo(oneCollapse);
			Assert.Equal(iCreditsAfter - 25 + 20, m_game.m_iCredits);
		}
	}
}
