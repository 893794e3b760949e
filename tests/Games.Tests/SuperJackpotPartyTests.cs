/*
 * Super Jackpot Party is started in a host scene, and each test waits for the game to initialise
 * before it forces the reel stops through the game's cheat fields. The tests then issue host
 * commands or fire slot actions and check the symbols, the winning lines, the credits, the bet and
 * the state changes through the present-pick bonus. Dispose closes the scene after each test.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Host;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.SuperJackpotParty;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// Super Jackpot Party through its controller in the host's scene: spins, pays, bets and the
	// present-pick bonus, with the reels stopped where the game's cheat stops put them.
	[Collection("Engine")]
	public class SuperJackpotPartyTests : IDisposable
	{
		// The game's strips (its InitReelProbs); a stop puts strip[stop] on the top row.
		static readonly int[][] strips =
		{
			new[] { 0, 9, 1, 8, 0, 1, 6, 0, 3, 1, 0, 10, 7, 1, 0, 9, 7, 8, 3, 0, 8, 1, 10, 0, 6, 1, 0, 9, 4, 7 },
			new[] { 8, 1, 10, 7, 0, 9, 1, 0, 7, 1, 8, 9, 1, 8, 3, 7, 1, 3, 7, 8, 1, 4, 9, 7, 0, 1, 8, 7, 2, 1, 7, 0 },
			new[] { 8, 9, 6, 8, 1, 7, 8, 3, 1, 8, 3, 1, 8, 7, 9, 8, 0, 9, 4, 8, 10, 1, 8, 2, 7, 8, 0, 3, 6, 0 },
			new[] { 8, 7, 9, 8, 1, 7, 8, 3, 0, 8, 7, 0, 8, 2, 10, 7, 8, 3, 1, 8, 7, 1, 0, 10, 8, 0, 1, 4, 9, 1 },
			new[] { 9, 5, 7, 3, 4, 0, 1, 3, 5, 7, 8, 10, 2, 8, 0, 9, 1, 0, 9, 5, 7, 8, 10, 1, 0, 7, 1, 8, 10, 0, 8, 3, 7, 0, 1 }
		};

		readonly HostScene m_scene;
		readonly SuperJackpotPartySlotGame m_game;

		public SuperJackpotPartyTests()
		{
			m_scene = new HostScene(new StringWriter(), 7);
			Assert.True(m_scene.StartGame("SuperJackpotParty"));
			Assert.True(EngineLoop.RunUntil(() => m_scene.Slot != null && m_scene.Slot.m_bInitialized, 5));
			m_game = (SuperJackpotPartySlotGame)m_scene.Slot;
		}

		public void Dispose()
		{
			m_scene.Close();
		}

		/// <summary>
		/// The stops apply to the next spin, which the "spin" command then plays.
		/// </summary>
		void SpinTo(params int[] stops)
		{
			m_game.iCheatSymbols = stops;
			m_game.bShouldNextSpinBeCheat = true;
			m_scene.Execute("spin");
		}

		WinningLineInfo Line(int payline)
		{
			return m_game.currentWinningLines.FirstOrDefault(l => l.paylineIndex == payline);
		}

		void ClickPresent(int i)
		{
			PhantomPoint mid = m_game.m_pBonusPresentRect[i].Center();
			// Present rects are scaled by the screen size to give click coordinates.
			// InvariantCulture keeps a '.' as the decimal point. The wait lets the pick play out.
			m_scene.Execute(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", mid.x * Screen.width, mid.y * Screen.height));
			m_scene.Wait(4000);
		}

		[Fact]
		public void SpinTakesTheBetLandsOnTheStopsAndPaysTheLine()
		{
			// Middle row 4, 4, 4, 7, 5: three jackpot symbols on line 1 pay 100 per line bet.
			SpinTo(26, 19, 16, 29, 34);

			for (int reel = 0; reel < 5; reel++)
			{
				// Row r of a reel shows strip[(stop + r) % length]. For reel 0 at stop 26, row 2
				// is index 28, symbol 4. A stop of 29 with row 3 wraps to index 2.
				for (int row = 1; row <= 3; row++)
					Assert.Equal(strips[reel][(m_game.iCheatSymbols[reel] + row) % strips[reel].Length], m_game.GetSymbolImageIndex(reel, row));
			}
			Assert.Equal(100, Line(0).creditsWon);
			Assert.Equal(3, Line(0).winningSymbolCount);
			Assert.Equal(0, m_game.m_i64CreditsToPayout);
			// The bet of 20 is one credit on each of 20 lines. CreditsToPayout at 0 shows the win
			// was fully counted into the credits.
			Assert.Equal(HostScene.STARTING_CREDITS - 20 + m_game.GetTotalWinAmount(), m_game.m_iCredits);
			Assert.Equal(m_game.m_iCredits, PlayerInfo.Credits);
		}

		[Fact]
		public void MixedSevensPayAsAnySevens()
		{
			// Middle row 9, 10, 3, 7, 5: no three of a kind, but three sevens pay 5 per line bet.
			SpinTo(29, 0, 5, 29, 34);

			Assert.Equal(5, Line(0).creditsWon);
			Assert.Equal(3, Line(0).winningSymbolCount);
		}

		[Fact]
		public void DiscoBallIsWild()
		{
			// Middle row 4, 2, 4, 7, 5.
			SpinTo(26, 26, 16, 29, 34);

			Assert.Equal(100, Line(0).creditsWon);
		}

		[Fact]
		public void BetUpRaisesTheLineBetAndTheSpinTakesIt()
		{
			m_scene.Execute("bet up");
			Assert.Equal(2, m_game.m_iBetPerLine);
			// One step up gives 2 per line, and 2 × 20 lines = 40.
			Assert.Equal(40, m_game.GetTotalBetAmount(true));

			SpinTo(0, 0, 0, 0, 0);
			Assert.Equal(HostScene.STARTING_CREDITS - 40 + m_game.GetTotalWinAmount(), m_game.m_iCredits);
		}

		[Fact]
		public void SpinWithoutCreditsForTheBetIsRefused()
		{
			// 19 is one credit short of the 20 bet.
			m_game.m_iCredits = 19;
			bool bInsufficient = false;
			SlotEventDispatcher.EventHandler onInsufficient = se => bInsufficient = true;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.INSUFFICIENT_FUNDS_BET, onInsufficient);
			m_scene.Execute("spin");
			// The listener is removed so it cannot outlive this test.
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.INSUFFICIENT_FUNDS_BET, onInsufficient);

			Assert.True(bInsufficient);
			Assert.Equal(GameStates.PLACING_BETS, m_game.m_eGameState);
			Assert.Equal(19, m_game.m_iCredits);
		}

		[Fact]
		public void SpinPressDuringTheCountUpPaysTheRestWithoutSpinning()
		{
			m_game.iCheatSymbols = new[] { 26, 19, 16, 29, 34 };
			m_game.bShouldNextSpinBeCheat = true;
			// Firing the action directly, rather than the "spin" command, leaves the count-up
			// running so that a second press can land during it.
			m_game.FireAction(SlotActions.PLAY_REPEAT_BET);
			Assert.True(EngineLoop.RunUntil(() => m_game.m_eGameState == GameStates.SHOWING_PAYOUTS, 10));
			long win = m_game.GetTotalWinAmount();
			Assert.True(m_game.m_i64CreditsToPayout > 0);

			m_game.FireAction(SlotActions.PLAY_REPEAT_BET);

			Assert.Equal(0, m_game.m_i64CreditsToPayout);
			Assert.Equal(GameStates.SHOWING_PAYOUTS, m_game.m_eGameState);
			Assert.Equal(HostScene.STARTING_CREDITS - 20 + win, m_game.m_iCredits);
			Assert.Equal(win, m_game.m_iWinAmount);
		}

		[Fact]
		public void TwoPartySixesAndAFivePlayThePresentPickToItsPayout()
		{
			// Top row 6 on reels 1 and 3, and a 5 on reel 5.
			SpinTo(5, 31, 1, 29, 0);
			Assert.Equal(GameStates.SHOWING_BONUS_TRIGGERED, m_game.m_eGameState);
			m_scene.Wait(6000);
			Assert.Equal(GameStates.DOING_BONUS, m_game.m_eGameState);
			Assert.Equal(0, m_game.GetCurrentBonusID());
			long creditsBefore = m_game.m_iCredits;

			// The first present worth more than 0 is picked. Its value times the 20 bet gives the
			// bonus win.
			int prize = Array.FindIndex(m_game.presentPrizesValues, v => v > 0);
			ClickPresent(prize);
			long bonusWin = m_game.presentPrizesValues[prize] * 20;
			Assert.Equal(bonusWin, m_game.m_i64BonusWinAmount);

			// After the present worth -4 is clicked, the test waits for the payout to finish
			// counting.
			ClickPresent(Array.IndexOf(m_game.presentPrizesValues, -4));
			Assert.True(EngineLoop.RunUntil(() => m_game.m_eGameState == GameStates.SHOWING_PAYOUTS && m_game.m_i64CreditsToPayout == 0, 30));

			// The bonus pay is stored as a winning line with paylineIndex -1.
			Assert.Equal(bonusWin, m_game.currentWinningLines.First(l => l.paylineIndex == -1).creditsWon);
			Assert.Equal(creditsBefore + m_game.GetTotalWinAmount(), m_game.m_iCredits);
			Assert.Equal(RenderStates.SHOWING_NO_BONUS, m_game.m_eRenderState);
			Assert.True(m_scene.TopBar.IsDashboardVisible);
		}
	}
}
