using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// Invaders from the Planet Moolah through its controller in the host's scene: line pays, the
	// cascade that removes winning symbols and refills from the strip, and the chain of four that
	// awards free spins, with the reels stopped where the game's cheat stops put them.
	[Collection("Engine")]
	public class InvadersFromPlanetMoolahTests : IDisposable
	{
		// What the reels showed and what the spin's pays held each time a payout started.
		class Payout
		{
			public long win;
			public int[,] reels = new int[5, 4];
			public List<WinningLineInfo> lines;
		}

		readonly HostScene m_scene;
		readonly InvadersFromPlanetMoolahSlotGame m_game;
		readonly List<Payout> m_payouts = new List<Payout>();

		public InvadersFromPlanetMoolahTests()
		{
			m_scene = new HostScene(new StringWriter(), 7);
			Assert.True(m_scene.StartGame("InvadersFromPlanetMoolah"));
			Assert.True(EngineLoop.RunUntil(() => m_scene.Slot != null && m_scene.Slot.m_bInitialized, 5));
			m_game = (InvadersFromPlanetMoolahSlotGame)m_scene.Slot;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, OnPayout);
		}

		public void Dispose()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.PAYOUT, OnPayout);
			m_scene.Close();
		}

		void OnPayout(SlotEvent se)
		{
			Payout p = new Payout { win = ((SlotEventPayout)se).winAmount, lines = m_game.currentWinningLines.ToList() };
			for (int reel = 0; reel < 5; reel++)
			{
				for (int row = 1; row <= 3; row++)
					p.reels[reel, row] = m_game.GetSymbolImageIndex(reel, row);
			}
			m_payouts.Add(p);
		}

		// The symbol at a strip stop: a reel stopped there holds it just above its top row.
		static int StripSymbol(int reel, int stop)
		{
			int[] strip = InvadersFromPlanetMoolahSlotGame.BASE_REEL_STRIPS[reel];
			return InvadersFromPlanetMoolahSlotGame.STRIP_VALUE_SYMBOLS[strip[(stop + strip.Length) % strip.Length]];
		}

		void SpinTo(params int[] stops)
		{
			m_game.iCheatSymbols = stops;
			m_game.bShouldNextSpinBeCheat = true;
			m_scene.Execute("spin");
		}

		bool RunUntilSpinEnds()
		{
			return EngineLoop.RunUntil(() => !m_game.m_bNeedToCheckPayoutStatus && !m_game.m_bDoingFreeSpins && m_game.GetCurrentBonusID() < 0
				&& (m_game.m_eGameState == GameStates.PLACING_BETS || m_game.m_eGameState == GameStates.SHOWING_PAYOUTS), 600);
		}

		[Fact]
		public void ThreeOfAKindOnTheMiddleLinePaysItsLine()
		{
			// Middle row 6, 6, 6, 3, 12.
			SpinTo(9, 13, 36, 30, 36);
			Assert.True(RunUntilSpinEnds());

			WinningLineInfo line = m_payouts[0].lines.Single();
			Assert.Equal(0, line.paylineIndex);
			Assert.Equal(3, line.winningSymbolCount);
			// Three 6s pay 5 per credit bet on the line; the game starts at 5 a line on 20 lines.
			Assert.Equal(5 * 5, line.creditsWon);
			Assert.Equal(6, m_payouts[0].reels[2, 2]);
			Assert.Equal(HostScene.STARTING_CREDITS - 100 + 25, m_game.m_iCredits);
			Assert.Equal(1, m_game.GetConsecutiveCollapseCount());
		}

		[Fact]
		public void ThreeLeadingWildsPayAsTheBaseGameWild()
		{
			// Middle row wild, wild, wild, 6, 12: three wilds pay more than four 6s.
			SpinTo(15, 10, 31, 12, 36);
			Assert.True(RunUntilSpinEnds());

			WinningLineInfo line = m_payouts[0].lines.Single(l => l.paylineIndex == 0);
			Assert.Equal(3, line.winningSymbolCount);
			Assert.Equal(50 * 5, line.creditsWon);
			Assert.True(line.IsWinningSymbolType(InvadersFromPlanetMoolahSlotGame.PLANET_MOOLAH_SYMBOL_WILD_A));
		}

		[Fact]
		public void CascadeRefillsTheRemovedCellsFromTheStripAndPaysAgain()
		{
			// Three 9s on line 13 (rows 3, 2, 2, 2, 3): the line's cells are removed, what lay above
			// drops, the strip entry above each reel refills its top row (a wild on reel 1), and
			// three 7s pay on lines 4 (rows 1, 2, 3) and 15 (rows 3, 2, 3).
			int[] stops = { 30, 35, 28, 31, 27 };
			SpinTo(stops);
			Assert.True(RunUntilSpinEnds());

			Assert.Equal(new long[] { 4 * 5, 10 * 5, 0 }, m_payouts.Select(p => p.win).ToArray());
			Assert.Equal(12, m_payouts[0].lines.Single().paylineIndex);
			Assert.Equal(new[] { 3, 14 }, m_payouts[1].lines.Select(l => l.paylineIndex));
			int[,] before = m_payouts[0].reels;
			int[,] after = m_payouts[1].reels;
			// Reel 1 lost row 3, reels 2 and 3 row 2: the rows above drop one and row 1 refills.
			int[] removedRow = { 3, 2, 2 };
			for (int reel = 0; reel < 3; reel++)
			{
				Assert.Equal(StripSymbol(reel, stops[reel]), after[reel, 1]);
				for (int row = 1; row < removedRow[reel]; row++)
					Assert.Equal(before[reel, row], after[reel, row + 1]);
			}
			Assert.Equal(HostScene.STARTING_CREDITS - 100 + 70, m_game.m_iCredits);
			Assert.Equal(2, m_game.GetConsecutiveCollapseCount());
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ChainOfFourAwardsSevenFreeSpinsWhoseTotalLandsInCredits(bool bRetrigger)
		{
			// Every reel in its run of people: every line pays, four cascades in a row.
			SpinTo(7, 7, 7, 7, 7);
			Assert.True(EngineLoop.RunUntil(() => m_game.m_eGameState == GameStates.DOING_BONUS && m_game.GetCurrentBonusID() == 0, 600));
			Assert.Equal(4, m_payouts.Count(p => p.win > 0));
			long credits = m_game.m_iCredits;

			// The intro waits for a click.
			m_scene.Wait(3000);
			Assert.Equal(0, m_game.GetCurrentBonusID());
			m_scene.Execute("click 640 400");
			Assert.True(m_game.m_bDoingFreeSpins);
			Assert.Equal(7, m_game.m_iNumberOfFreeSpins);
			// A first free spin that cascades four times too retriggers: the laser bonus adds spins.
			m_game.iCheatSymbols = new[] { 7, 7, 7, 7, 7 };
			m_game.bShouldNextSpinBeCheat = bRetrigger;

			long roundWin = -1;
			SlotEventDispatcher.EventHandler onEnded = se => roundWin = ((SlotEventFreeSpinsEnded)se).freeSpinsWin;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, onEnded);
			if (bRetrigger)
				Assert.True(EngineLoop.RunUntil(() => m_game.GetCurrentBonusID() == 4, 600));
			Assert.True(RunUntilSpinEnds());
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, onEnded);
			Assert.Equal(0, m_game.m_iNumberOfFreeSpins);
			Assert.True(roundWin > 0);
			Assert.Equal(roundWin, m_game.currentWinningLines.Single(l => l.paylineIndex == -1).creditsWon);
			Assert.Equal(credits + roundWin, m_game.m_iCredits);
		}

		[Fact]
		public void BetPressesDuringFreeSpinsLeaveTheBetTheRoundWasWonAt()
		{
			SpinTo(7, 7, 7, 7, 7);
			Assert.True(EngineLoop.RunUntil(() => m_game.m_eGameState == GameStates.DOING_BONUS && m_game.GetCurrentBonusID() == 0, 600));
			long credits = m_game.m_iCredits;
			m_scene.Wait(3000);
			m_scene.Execute("click 640 400");

			// The game's own bet-down handler and max bet, between free spins.
			m_scene.Execute("bet down");
			m_scene.Execute("bet max");
			Assert.Equal(100, m_game.GetTotalBetAmount(true));
			long roundWin = -1;
			SlotEventDispatcher.EventHandler onEnded = se => roundWin = ((SlotEventFreeSpinsEnded)se).freeSpinsWin;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, onEnded);
			Assert.True(RunUntilSpinEnds());
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, onEnded);
			Assert.Equal(100, m_game.GetTotalBetAmount(true));
			Assert.Equal(credits + roundWin, m_game.m_iCredits);

			// Once the round has paid, the bet changes again.
			m_scene.Execute("bet down");
			Assert.Equal(25, m_game.GetTotalBetAmount(true));
		}

		[Fact]
		public void BetButtonsStepTheTotalBetThroughItsLevels()
		{
			Assert.Equal(100, m_game.GetTotalBetAmount(true));
			m_scene.Execute("bet down");
			Assert.Equal(25, m_game.GetTotalBetAmount(true));
			m_scene.Execute("bet down");
			Assert.Equal(5, m_game.GetTotalBetAmount(true));
			m_scene.Execute("bet up");
			m_scene.Execute("bet up");
			Assert.Equal(100, m_game.GetTotalBetAmount(true));
			// The 25-line level is capped at the game's 20 lines.
			m_scene.Execute("bet up");
			Assert.Equal(20, m_game.m_iPaylinesBetCount);
		}

		[Fact]
		public void HelpButtonOpensThePayChartsAndReturnClosesThemSoMaxBetWorksAgain()
		{
			m_scene.Execute("bet down");
			m_scene.Execute("click 320 570");
			Assert.Equal(RenderStates.SHOWING_PAYCHARTS, m_game.m_eRenderState);
			m_scene.Execute("click 960 570");
			Assert.Equal(25, m_game.GetTotalBetAmount(true));

			// Next page, then return.
			m_scene.Execute("click 842 591");
			Assert.Equal(1, m_game.m_iCurrentPaychartIndex);
			m_scene.Execute("click 639 573");
			Assert.Equal(RenderStates.SHOWING_NO_BONUS, m_game.m_eRenderState);

			m_scene.Execute("click 960 570");
			Assert.Equal(m_game.GetMaxBet(), m_game.GetTotalBetAmount(true));
		}
	}
}
