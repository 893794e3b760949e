/*
 * Starts several five-reel games in the host's scene, forces their reel stops through the game's
 * cheat fields, and checks line pays, free-spin strips, mystery-symbol draws and the static flags
 * each controller sets. Start closes the scene a test opened before, so one test can switch games,
 * and Dispose closes the last one. SpinTo issues the spin, and the tests read the result straight
 * after it without running the engine loop. The Engine collection keeps its tests from running in
 * parallel, which matters because several of them set and check static fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.LadyOfAthens;
using RENNOTIA.Foundation.Slot.NordicSpirit;
using RENNOTIA.Foundation.Slot.Plataea;
using RENNOTIA.Foundation.Slot.ReelsOfDublin;
using RENNOTIA.Foundation.Slot.RobinHood;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// NordicSpirit, Plataea, LadyOfAthens and ReelsOfDublin in the host's scene, with the reels
	// stopped where the cheat stops put them (a stop puts strip[stop] just above the top row), and the
	// RobinHood reel beside a plain one.
	[Collection("Engine")]
	public class FiveReelGamesTests : IDisposable
	{
		/// <summary>
		/// Replaced by each Start call and null until the first one, which is why Start and Dispose
		/// check it.
		/// </summary>
		HostScene m_scene;
		FiveReelSlotGame m_game;

		void Start(string name)
		{
			// Closing the previous scene before opening a new one lets one test play two games in
			// turn.
			if (m_scene != null)
				m_scene.Close();
			m_scene = new HostScene(new StringWriter(), 7);
			Assert.True(m_scene.StartGame(name));
			// Waits up to 5 for the controller to create and initialise its slot, and m_game is
			// used only after this passes.
			Assert.True(EngineLoop.RunUntil(() => m_scene.Slot != null && m_scene.Slot.m_bInitialized, 5));
			m_game = m_scene.Slot;
		}

		public void Dispose()
		{
			if (m_scene != null)
				m_scene.Close();
		}

		void SpinTo(params int[] stops)
		{
			// bShouldNextSpinBeCheat makes the next spin land on these stops. The array is stored
			// as passed.
			m_game.iCheatSymbols = stops;
			m_game.bShouldNextSpinBeCheat = true;
			m_scene.Execute("spin");
		}

		WinningLineInfo Line(int payline)
		{
			// Returns null when the payline did not win, so a missing win fails at the caller's
			// creditsWon with a null reference.
			return m_game.currentWinningLines.FirstOrDefault(l => l.paylineIndex == payline);
		}

		static SlotReel[] NewReels(FiveReelSlotGame game)
		{
			// Five standalone reels, indexed 0 to 4, that a math model can fill with strips
			// without touching the game's own reels.
			return Enumerable.Range(0, 5).Select(i => new SlotReel(i, 1, game)).ToArray();
		}

		[Fact]
		public void NordicSpiritPaysAForcedLine()
		{
			Start("NordicSpirit");
			// Middle row 8, 8, 8, 17, 13: three 8s pay 50 per line bet.
			SpinTo(0, 0, 64, 57, 57);

			Assert.Equal(50, Line(0).creditsWon);
			Assert.Equal(3, Line(0).winningSymbolCount);
			Assert.Equal(HostScene.STARTING_CREDITS - 20 + m_game.GetTotalWinAmount(), m_game.m_iCredits);
		}

		[Fact]
		public void NordicSpiritScattersAwardFreeSpinsOnTheFreeSpinStripsAndRetrigger()
		{
			Start("NordicSpirit");
			NordicSpirit96Percent model = new NordicSpirit96Percent();
			// The model writes its free-spin strips and its base strips into separate fresh reels,
			// which gives the expected strips for each phase.
			SlotReel[] freeSpinReels = NewReels(m_game);
			model.SetFreeSpinReelProbs(freeSpinReels);
			SlotReel[] baseReels = NewReels(m_game);
			model.SetReelProbs(baseReels);

			// One 42 on the top row of reels 1 to 3.
			SpinTo(10, 43, 57, 57, 57);
			Assert.True(m_game.m_bDoingFreeSpins);
			Assert.Equal(10, m_game.m_iNumberOfFreeSpins);
			long credits = m_game.m_iCredits;

			// The free spin is not paid for, plays on the free-spin strips and its four 42s add 25.
			SpinTo(25, 20, 28, 40, 64);
			for (int iReel = 0; iReel < 5; iReel++)
				Assert.Equal(freeSpinReels[iReel].reelStrip, m_game.slotReels[iReel].reelStrip);
			Assert.Equal(4, m_game.GetTotalNumberOfSymbolsOnReels(42));
			// Ten spins were awarded, this spin used one, and the four 42s add 25: 10 - 1 + 25 =
			// 34.
			Assert.Equal(34, m_game.m_iNumberOfFreeSpins);
			// Only the win is added, because no bet is taken for a free spin.
			Assert.Equal(credits + m_game.GetTotalWinAmount(), m_game.m_iCredits);

			// After the last free spin the base strips come back and spins are paid again.
			m_game.m_iNumberOfFreeSpins = 1;
			SpinTo(0, 0, 64, 64, 64);
			Assert.False(m_game.m_bDoingFreeSpins);
			credits = m_game.m_iCredits;
			SpinTo(0, 0, 64, 57, 57);
			// The strips are compared on a base spin, after the round has ended.
			Assert.Equal(baseReels[0].reelStrip, m_game.slotReels[0].reelStrip);
			Assert.Equal(credits - 20 + m_game.GetTotalWinAmount(), m_game.m_iCredits);
		}

		[Fact]
		public void PlataeaDrawsItsMysterySymbolIntoItsStripSlotsEverySpin()
		{
			Start("Plataea");
			Plataea game = (Plataea)m_game;
			HashSet<int> drawn = new HashSet<int>();
			for (int i = 0; i < 8; i++)
			{
				m_scene.Execute("spin");
				// Each spin draws the mystery symbol from 8 to 17 and writes it into strip stops 3
				// to 10 of reel 0.
				Assert.InRange(game.m_iMysterySymbol, 8, 17);
				for (int iStop = 3; iStop <= 10; iStop++)
					Assert.Equal(game.m_iMysterySymbol, m_game.slotReels[0].reelStrip[iStop]);
				drawn.Add(game.m_iMysterySymbol);
			}
			// More than one distinct value across eight spins shows that a new symbol is drawn per
			// spin.
			Assert.True(drawn.Count > 1);

			// Three 42s start free spins, whose strips draw the mystery symbol from 143 to 152.
			SpinTo(1, 28, 32, 46, 46);
			Assert.Equal(10, m_game.m_iNumberOfFreeSpins);
			m_scene.Execute("spin");
			// During free spins the symbol comes from 143 to 152 and fills stops 4 to 10 of reel
			// 0.
			Assert.InRange(game.m_iMysterySymbol, 143, 152);
			for (int iStop = 4; iStop <= 10; iStop++)
				Assert.Equal(game.m_iMysterySymbol, m_game.slotReels[0].reelStrip[iStop]);
		}

		[Fact]
		public void LadyOfAthensAndReelsOfDublinPayAForcedLine()
		{
			Start("LadyOfAthens");
			// Middle row 1, 1, 0, 0, 8: four 1s with wilds pay 200 per line bet.
			SpinTo(18, 3, 1, 5, 19);
			Assert.Equal(200, Line(0).creditsWon);
			Assert.Equal(4, Line(0).winningSymbolCount);

			Start("ReelsOfDublin");
			// Middle row 1, 1, 1, 0, 2 on mechanical reels, which settle on their stops.
			SpinTo(19, 3, 0, 4, 19);
			// Mechanical reels must end exactly on the requested positions.
			Assert.Equal(new[] { 19, 3, 0, 4, 19 }, m_game.slotReels.Select(r => r.iReelPosition));
			Assert.Equal(100, Line(0).creditsWon);
		}

		[Fact]
		public void ControllersSetTheirFlagsAndMathModels()
		{
			// Each static starts opposite to what the controller should leave, so the asserts
			// after Start show that the controller set it. The values persist after the test.
			OBDERELFiveByFourHhsrSlotGame.ActivateHHSROnMaxBet = false;
			OBDERELFiveByFourSlotGame.CONFIG_NeedToDisplayMenuButtons = true;
			Start("Plataea");
			Assert.True(OBDERELFiveByFourHhsrSlotGame.ActivateHHSROnMaxBet);
			Assert.False(OBDERELFiveByFourSlotGame.CONFIG_NeedToDisplayMenuButtons);
			Assert.IsType<PlataeaMathObderel94Percent>(((Plataea)m_game).mathModel);

			Start("LadyOfAthens");
			Assert.IsType<LadyOfAthens96Percent>(((LadyOfAthensSlotGame)m_game).mathModel);

			ReelsOfDublinSlotGame.ActivateHHSROnMaxBet = false;
			OBDERELMechanicalFiveReelSlotGame.drawSlotInPaycharts = true;
			OBDERELMechanicalFiveReelSlotGame.drawReelsInPaycharts = false;
			OBDERELMechanicalFiveReelSlotGame.useHelpScreenSubRegion = false;
			OBDERELMechanicalFiveReelSlotGame.bHotHotFeatureActive = false;
			Start("ReelsOfDublin");
			Assert.True(ReelsOfDublinSlotGame.ActivateHHSROnMaxBet);
			Assert.False(OBDERELMechanicalFiveReelSlotGame.drawSlotInPaycharts);
			Assert.True(OBDERELMechanicalFiveReelSlotGame.drawReelsInPaycharts);
			Assert.True(OBDERELMechanicalFiveReelSlotGame.useHelpScreenSubRegion);
			Assert.True(OBDERELMechanicalFiveReelSlotGame.bHotHotFeatureActive);
		}

		[Fact]
		public void RobinHoodReelRunsOneStopFurtherPastItsStopThanThePlainReel()
		{
			Start("NordicSpirit");
			// Strip 0 to 9, so each position equals its symbol.
			int[] strip = Enumerable.Range(0, 10).ToArray();
			SlotReel plain = new SlotReel(0, 10, m_game);
			SlotReel robinHood = new RobinHoodSlotReel(0, 10, m_game);
			foreach (SlotReel reel in new[] { plain, robinHood })
			{
				reel.InitReelStrip(strip, strip.Length);
				reel.bAlwaysAdjustWhenStopping = true;
				reel.SpinReel(PhantomUtil.PhantomGetTimeMS(), 500, 4, ReelSpinDirections.FORWARDS);
			}

			// The test calls Update itself after advancing the engine clock. At this point the
			// RobinHood reel is one stop past the plain one and still spinning.
			EngineLoop.RunFor(0.6f);
			plain.Update();
			robinHood.Update();
			Assert.Equal(5, plain.iReelPosition);
			Assert.Equal(6, robinHood.iReelPosition);
			Assert.True(robinHood.bSpinning);

			// After another 0.2 both reels show 4, the stop, and the RobinHood reel has stopped
			// spinning.
			EngineLoop.RunFor(0.2f);
			plain.Update();
			robinHood.Update();
			Assert.Equal(4, plain.iReelPosition);
			Assert.Equal(4, robinHood.iReelPosition);
			Assert.False(robinHood.bSpinning);
		}
	}
}
