/*
 * Each test starts Alice's Mad Tea Party in a new host scene and waits up to five simulated
 * seconds for it to initialize; Dispose turns the two static bonus-forcing flags back off, because
 * static values outlive the test instance and would force bonuses in later tests of the "Engine"
 * collection. SpinTo arms the cheat stops and runs one spin. Click sends a pick to the scene, and
 * WaitForBonus and WaitForPayout drive the engine loop until the game reaches the state that the
 * asserts need.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Host;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.AliceMadTeaParty;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// Alice's Mad Tea Party through its game component in the host's scene: a paying spin, the Mad
	// Hatter teacup pick and the Queen card pick, with the reels stopped where the cheat stops put
	// them and the bonus forced by the game's test settings.
	[Collection("Engine")]
	public class AliceMadTeaPartyTests : IDisposable
	{
		readonly HostScene m_scene;
		readonly AliceMadTeaPartySlotGame m_game;

		public AliceMadTeaPartyTests()
		{
			m_scene = new HostScene(new StringWriter(), 5);
			Assert.True(m_scene.StartGame("AliceMadTeaParty"));
			Assert.True(EngineLoop.RunUntil(() => m_scene.Slot != null && m_scene.Slot.m_bInitialized, 5));
			m_game = (AliceMadTeaPartySlotGame)m_scene.Slot;
		}

		public void Dispose()
		{
			AliceMadTeaPartySlotGame.CONFIG_TestMadHatterBonus = false;
			AliceMadTeaPartySlotGame.CONFIG_TestQueenBonus = false;
			m_scene.Close();
		}

		void SpinTo(params int[] stops)
		{
			m_game.iCheatSymbols = stops;
			m_game.bShouldNextSpinBeCheat = true;
			m_scene.Execute("spin");
		}

		void Click(PhantomPoint mid, int waitMS)
		{
			// PhantomPoint coordinates are fractions of the screen, so they are scaled to pixels:
			// (0.5, 0.25) on a 1280 by 720 screen becomes "click 640 180". The invariant culture
			// keeps '.' as the decimal point, so the scene can read the command in any culture.
			m_scene.Execute(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", mid.x * Screen.width, mid.y * Screen.height));
			m_scene.Wait(waitMS);
		}

		void WaitForBonus(int bonusID)
		{
			// A forced bonus is checked right after the spin, while the trigger is still on show.
			// Only then is the loop run, for up to 10 seconds, into DOING_BONUS.
			Assert.Equal(GameStates.SHOWING_BONUS_TRIGGERED, m_game.m_eGameState);
			Assert.Equal(bonusID, m_game.GetCurrentBonusID());
			Assert.True(EngineLoop.RunUntil(() => m_game.m_eGameState == GameStates.DOING_BONUS, 10));
		}

		void WaitForPayout()
		{
			// A payout is finished once the game shows payouts and has nothing left to count up.
			Assert.True(EngineLoop.RunUntil(() => m_game.m_eGameState == GameStates.SHOWING_PAYOUTS && m_game.m_i64CreditsToPayout == 0, 60));
		}

		long BonusLine()
		{
			// The bonus win is booked as a winning line with payline index -1. First throws if
			// there is none.
			return m_game.currentWinningLines.First(l => l.paylineIndex == -1).creditsWon;
		}

		[Fact]
		public void SpinPaysThreeCakesOnTheMiddleLine()
		{
			m_game.bTestBaseGameOnly = true;
			// Middle row 7, 7, 7, 6, 7: three cakes pay 10 per line bet.
			SpinTo(9, 8, 4, 21, 21);

			WinningLineInfo line = m_game.currentWinningLines.First(l => l.paylineIndex == 0);
			Assert.Equal(10, line.creditsWon);
			Assert.Equal(3, line.winningSymbolCount);
			Assert.Equal(0, m_game.m_i64CreditsToPayout);
			// The spin costs 20 credits, and the line's 10 is included in the total win.
			Assert.Equal(HostScene.STARTING_CREDITS - 20 + m_game.GetTotalWinAmount(), m_game.m_iCredits);
		}

		[Fact]
		public void MadHatterPaysTheDiamondTimesTheCupcakeMultiplier()
		{
			AliceMadTeaPartySlotGame.CONFIG_TestMadHatterBonus = true;
			m_scene.Execute("bet up");
			SpinTo(0, 0, 0, 0, 0);
			WaitForBonus(OBDERELSlotUtils.MAD_HATTER_BONUS);
			m_scene.Wait(2000);

			// Three cupcakes raise the multiplier to 3, then a diamond ends the pick.
			int[] cupcakes = Enumerable.Range(0, 10).Where(i => m_game.pList_MadHatterPrizes[i] == 0).Take(3).ToArray();
			foreach (int cup in cupcakes)
				Click(m_game.pPoints_MadHatterButtonCoords[cup], 2000);
			Assert.Equal(3, m_game.iMadHatterMultiplier);
			int diamond = Enumerable.Range(0, 10).First(i => m_game.pList_MadHatterPrizes[i] == 1);
			// No wait is needed here, because WaitForPayout runs the loop.
			Click(m_game.pPoints_MadHatterButtonCoords[diamond], 0);
			// The factor 2 comes from the bet raised by "bet up", and 3 is the multiplier from the
			// three cupcakes. A diamond worth 5 would pay 30.
			long bonusWin = m_game.pList_MadHatterPrizeValues[diamond] * 2 * 3;
			WaitForPayout();

			Assert.Equal(bonusWin, BonusLine());
			Assert.Equal(RenderStates.SHOWING_NO_BONUS, m_game.m_eRenderState);
		}

		[Fact]
		public void MadHatterSeventhCupcakeRevealsTheRabbitAtTenTimes()
		{
			AliceMadTeaPartySlotGame.CONFIG_TestMadHatterBonus = true;
			SpinTo(0, 0, 0, 0, 0);
			WaitForBonus(OBDERELSlotUtils.MAD_HATTER_BONUS);
			m_scene.Wait(2000);

			// Every cupcake is clicked. The rabbit is never clicked, yet the payout arrives, so
			// the last cupcake ends the pick by itself and pays the rabbit's value times 10.
			foreach (int cup in Enumerable.Range(0, 10).Where(i => m_game.pList_MadHatterPrizes[i] == 0).ToArray())
				Click(m_game.pPoints_MadHatterButtonCoords[cup], 2000);
			int rabbit = Enumerable.Range(0, 10).First(i => m_game.pList_MadHatterPrizes[i] == 2);
			WaitForPayout();

			Assert.Equal(10, m_game.iMadHatterMultiplier);
			Assert.Equal(m_game.pList_MadHatterPrizeValues[rabbit] * 10, BonusLine());
		}

		[Fact]
		public void QueenTurnsThePickedSuitWildForThisSpinOnly()
		{
			AliceMadTeaPartySlotGame.CONFIG_TestQueenBonus = true;
			// Rows 8,5,9 | 9,3,11 | 8,2,12 | 11,6,9 | 8,7,10 hold every suit.
			SpinTo(0, 21, 1, 21, 21);
			// These are rows 1 to 3 of all five reels, saved before the bonus so they can be
			// compared afterwards.
			int[][] before = Enumerable.Range(0, 5).Select(r => Enumerable.Range(1, 3).Select(row => m_game.GetSymbolImageIndex(r, row)).ToArray()).ToArray();
			WaitForBonus(OBDERELSlotUtils.QUEENS_BONUS);
			m_scene.Wait(6000);

			int card = 2;
			Click(m_game.pPoints_QueenCardCoords[card], 0);
			WaitForPayout();

			// The card's suit is turned into a symbol id by its enum name. Both enums must
			// therefore use the same member names.
			int suitSymbol = (int)Enum.Parse(typeof(AliceMadTeaPartySlotGame.symbols), ((AliceMadTeaPartySlotGame.QueenBonusCardSuits)m_game.pList_QueenCardSuit[card]).ToString());
			for (int reel = 0; reel < 5; reel++)
			{
				for (int row = 1; row <= 3; row++)
					Assert.Equal(before[reel][row - 1] == suitSymbol ? 0 : before[reel][row - 1], m_game.GetSymbolImageIndex(reel, row));
			}
			// This guards against an empty check: at least one cell must have held the suit.
			Assert.Contains(suitSymbol, before.SelectMany(r => r));
			Assert.Equal(m_game.pList_QueenPrizes[card], BonusLine());

			AliceMadTeaPartySlotGame.CONFIG_TestQueenBonus = false;
			m_game.bTestBaseGameOnly = true;
			SpinTo(0, 21, 1, 21, 21);
			// With the flag off, the same stops show the original symbols again. The wild suit did
			// not carry over to the next spin.
			Assert.Equal(before, Enumerable.Range(0, 5).Select(r => Enumerable.Range(1, 3).Select(row => m_game.GetSymbolImageIndex(r, row)).ToArray()).ToArray());
		}
	}
}
