/*
 * Every test instance builds its own host scene and closes it in Dispose. Start<T> launches a game
 * by name, waits up to five seconds and casts it to the colossal-reels type. Cheat only arms the
 * stops; a scene "spin" command or a PLAY_REPEAT_BET action then runs the spin. The Kiss tests
 * follow the payout through its insta-spin, count-up, play-press and big-win paths. The
 * ColossalWonderland tests check a math-model pay and paychart paging through the scene's external
 * commands.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.ColossalWonderland;
using RENNOTIA.Foundation.Slot.Kiss;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// The colossal-reels games in the host's scene: Kiss (its game component alone) with its any
	// pays and count-up, and ColossalWonderland through its controller, paged from outside.
	[Collection("Engine")]
	public class ColossalTests : IDisposable
	{
		/// <summary>
		/// This field initializer runs for each test, because xUnit creates a new class instance
		/// per test, so no scene is shared.
		/// </summary>
		readonly HostScene m_scene = new HostScene(new StringWriter(), 7);

		public void Dispose()
		{
			m_scene.Close();
		}

		T Start<T>(string name) where T : OBDERELColossalReelsSlotGame
		{
			Assert.True(m_scene.StartGame(name));
			Assert.True(EngineLoop.RunUntil(() => m_scene.Slot != null && m_scene.Slot.m_bInitialized, 5));
			return (T)m_scene.Slot;
		}

		static void Cheat(SlotGame game, params int[] stops)
		{
			game.iCheatSymbols = stops;
			game.bShouldNextSpinBeCheat = true;
		}

		static WinningLineInfo Line(SlotGame game, int payline)
		{
			return game.currentWinningLines.FirstOrDefault(l => l.paylineIndex == payline);
		}

		// Kiss stops with the middle row 0, 1, 2, 15, 11: three of the 0..3 group.
		static readonly int[] KissAnyHighStops = { 18, 16, 17, 29, 29 };

		[Fact]
		public void KissSymbolsThatCountAsTheLineSymbolCompleteAnAnyPay()
		{
			ColossalKissSlotGame game = Start<ColossalKissSlotGame>("Kiss");
			Cheat(game, KissAnyHighStops);
			m_scene.Execute("spin");

			// On these reels row 2 is the middle row.
			Assert.Equal(new[] { 0, 1, 2, 15, 11 }, Enumerable.Range(0, 5).Select(r => game.GetSymbolImageIndex(r, 2)));
			Assert.Equal(3, Line(game, 0).winningSymbolCount);
			Assert.Equal(game.GetAnySymbolPay(0, 3), Line(game, 0).creditsWon);
			// The fixed 25 is checked as well as the table lookup, so a change to the any-pay
			// value shows up here.
			Assert.Equal(25, Line(game, 0).creditsWon);
			Assert.Equal(HostScene.STARTING_CREDITS - 20 + game.GetTotalWinAmount(), game.m_iCredits);
			Assert.Equal(game.m_iCredits, PlayerInfo.Credits);
		}

		[Fact]
		public void KissInstaSpinsPayTheWholeWinAtOnce()
		{
			ColossalKissSlotGame game = Start<ColossalKissSlotGame>("Kiss");
			// After max bet a spin costs 200 credits, as the credit check below uses.
			game.DoMaxBet();
			game.bInstaSpinsEnabled = true;
			Cheat(game, KissAnyHighStops);
			game.FireAction(SlotActions.PLAY_REPEAT_BET);
			EngineLoop.Step();
			// Two frames are enough with insta spins: the whole win is already paid and nothing is
			// left to count up.
			EngineLoop.Step();

			// At this win and bet the count-up would run 900 ms.
			Assert.Equal(900f, game.m_fFreeSpinsMusicFadeInDelay);
			Assert.Equal(0, game.m_i64CreditsToPayout);
			Assert.Equal(HostScene.STARTING_CREDITS - 200 + game.GetTotalWinAmount(), game.m_iCredits);
			Assert.Equal(game.GetTotalWinAmount(), game.m_iWinAmount);
			Assert.False(game.payoutMusic.IsPlaying());
		}

		[Fact]
		public void KissCountsUpOverTimeAndAPlayPressPaysTheRest()
		{
			ColossalKissSlotGame game = Start<ColossalKissSlotGame>("Kiss");
			game.DoMaxBet();
			Cheat(game, KissAnyHighStops);
			game.FireAction(SlotActions.PLAY_REPEAT_BET);
			Assert.True(EngineLoop.RunUntil(() => game.m_eGameState == GameStates.SHOWING_PAYOUTS, 10));
			m_scene.Wait(300);
			long win = game.GetTotalWinAmount();
			// Partway through the count-up, some credits have been paid and some are still owed.
			Assert.InRange(game.m_i64CreditsToPayout, 1, win - 1);
			Assert.True(game.payoutMusic.IsPlaying());

			// A second press during payout pays the rest at once and stops the payout music, but
			// leaves the game showing payouts.
			game.FireAction(SlotActions.PLAY_REPEAT_BET);

			Assert.Equal(0, game.m_i64CreditsToPayout);
			Assert.Equal(GameStates.SHOWING_PAYOUTS, game.m_eGameState);
			Assert.Equal(HostScene.STARTING_CREDITS - 200 + win, game.m_iCredits);
			Assert.Equal(game.m_iCredits, PlayerInfo.Credits);
			Assert.False(game.payoutMusic.IsPlaying());
		}

		[Fact]
		public void KissBigWinCountsUpUnderTheBigWinMusicAndEndsWithItsStinger()
		{
			ColossalKissSlotGame game = Start<ColossalKissSlotGame>("Kiss");
			// Five wilds on the middle row: 1000 per line bet, 50 times the total bet.
			Cheat(game, 14, 11, 13, 11, 11);
			game.FireAction(SlotActions.PLAY_REPEAT_BET);
			Assert.True(EngineLoop.RunUntil(() => game.m_eGameState == GameStates.SHOWING_PAYOUTS, 10));

			Assert.True(game.bShowingBigWin);
			Assert.Equal(14500f, game.m_fFreeSpinsMusicFadeInDelay);
			Assert.True(game.pSample_Biggest_Big_Win.IsPlaying());
			Assert.True(EngineLoop.RunUntil(() => game.m_i64CreditsToPayout == 0, 20));
			Assert.False(game.pSample_Biggest_Big_Win.IsPlaying());
			// When the count-up ends, the big-win loop stops and a stinger plays in its place.
			Assert.True(game.pSampleBigWinStinger3.IsPlaying());
			Assert.Equal(HostScene.STARTING_CREDITS - 20 + game.GetTotalWinAmount(), game.m_iCredits);
		}

		[Fact]
		public void ColossalWonderlandPaysFromItsMathModel()
		{
			ColossalWonderlandSlotGame game = Start<ColossalWonderlandSlotGame>("ColossalWonderland");
			Assert.NotNull(game.mathModel);
			// Middle row 1, 1, 0 (wild), 4, 5.
			Cheat(game, 23, 4, 11, 23, 23);
			m_scene.Execute("spin");

			Assert.Equal(3, Line(game, 0).winningSymbolCount);
			Assert.Equal(50, Line(game, 0).creditsWon);
			Assert.Equal(HostScene.STARTING_CREDITS - 20 + game.GetTotalWinAmount(), game.m_iCredits);
		}

		[Fact]
		public void ColossalWonderlandPagesItsPaychartsFromTheExternalEventsUntilDestroyed()
		{
			ColossalWonderlandSlotGame game = Start<ColossalWonderlandSlotGame>("ColossalWonderland");
			m_scene.Execute("paychart next");
			Assert.Equal(RenderStates.SHOWING_PAYCHARTS, game.m_eRenderState);
			Assert.Equal(0, game.m_iCurrentPaychartIndex);
			m_scene.Execute("paychart next");
			Assert.Equal(1, game.m_iCurrentPaychartIndex);
			// The status line counts pages from 1, so index 1 shows as page 2 of 8.
			Assert.Contains("paycharts page 2/8", m_scene.SlotLine());
			m_scene.Execute("paychart prev");
			Assert.Equal(0, game.m_iCurrentPaychartIndex);
			m_scene.Execute("paychart close");
			Assert.Equal(RenderStates.SHOWING_NO_BONUS, game.m_eRenderState);

			UnityEngine.Object.Destroy(m_scene.ParentObject.GetComponent<SDSlotColossalWonderlandGameController>());
			// The destroyed controller only takes effect after a frame has run. After that,
			// "paychart next" no longer reaches the game, so the render state stays unchanged.
			EngineLoop.Step();
			m_scene.Execute("paychart next");
			Assert.Equal(RenderStates.SHOWING_NO_BONUS, game.m_eRenderState);
		}
	}
}
