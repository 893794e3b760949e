/*
 * Starts Hydra slot games, each in a host scene of its own, and checks the static flags, math
 * models and bottom-bar state their controllers set, plus the line pays of one forced FireQueen
 * spin. Play creates a scene, waits for the slot to initialise, checks the slot's type and hands
 * it to a check, then closes the scene even when an assertion throws. The flags are static, so the
 * order of the Play calls and the asserts between them decide which controller is shown to change
 * each flag.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst;
using RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.FireQueen;
using RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.NeptunesQuest;
using RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay.GemsGemsGems;
using RENNOTIA.Foundation.Slot.Hydra.HotShotProgressive;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.DFDC.EightyEightFortunes;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRiseOfRa;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// The Hydra controllers with no features of their own, each started in the host's scene.
	[Collection("Engine")]
	public class HydraControllersTests
	{
		// Starts the game in a scene of its own, runs check on it and closes the scene.
		static void Play<T>(string name, Action<T, HostScene> check) where T : HydraReelSlotGame
		{
			HostScene scene = new HostScene(new StringWriter(), 7);
			try
			{
				Assert.True(scene.StartGame(name));
				Assert.True(EngineLoop.RunUntil(() => scene.Slot != null && scene.Slot.m_bInitialized, 5));
				// Assert.IsType checks the slot's exact type and returns it cast to T.
				check(Assert.IsType<T>(scene.Slot), scene);
			}
			finally
			{
				// Closed in finally, so a failing check does not leave the scene open for the next
				// game.
				scene.Close();
			}
		}

		[Fact]
		public void EachControllerStartsItsGameWithItsFlagsAndMathModel()
		{
			// The flags start opposite to the values the later asserts expect, so each assert
			// shows which controller changed which flag.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = false;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = false;
			HydraDoubleMoneyBurstSlotGame.CONFIG_bDisplayMeters = true;
			HydraDoubleMoneyBurstSlotGame.CONFIG_bDisplayMenuButton = true;
			HydraDoubleMoneyBurstSlotGame.CONFIG_bDisplayButtonMouseOvers = true;

			Play<HotShotProgressiveSlotGame>("HotShotProgressive", (game, scene) => { });
			Play<EightyEightFortunesSlotGame>("EightyEightFortunes", (game, scene) => { });
			// Neither of the first two controllers turns dashboard paycharts on.
			Assert.False(HydraReelSlotGame.CONFIG_DashboardControlsPaycharts);

			Play<FireQueenSlotGame>("FireQueen", (game, scene) => Assert.IsType<FireQueen96Percent>(game.mathModel));
			Play<GemsGemsGemsSlotGame>("GemsGemsGems", (game, scene) => Assert.IsType<GemsGemsGems96Percent>(game.mathModel));
			Assert.True(HydraDoubleMoneyBurstSlotGame.CONFIG_bDisplayMeters);

			Play<NeptunesQuestSlotGame>("NeptunesQuest", (game, scene) => { });
			// NeptunesQuest's controller is the one shown to turn the three DoubleMoneyBurst
			// display flags off.
			Assert.False(HydraDoubleMoneyBurstSlotGame.CONFIG_bDisplayMeters);
			Assert.False(HydraDoubleMoneyBurstSlotGame.CONFIG_bDisplayMenuButton);
			Assert.False(HydraDoubleMoneyBurstSlotGame.CONFIG_bDisplayButtonMouseOvers);

			Play<SuperRiseOfRaSlotGame>("SuperRiseOfRa", (game, scene) =>
				Assert.False(scene.ParentObject.GetComponent<SlotSuperRiseOfRaGameController>().p4fBottomBar.bHelpButtonEnabled));
			// Starting SuperRiseOfRa turns both HydraReelSlotGame flags on.
			Assert.True(HydraReelSlotGame.CONFIG_DashboardControlsPaycharts);
			Assert.True(HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts);
		}

		[Fact]
		public void SpinPaysEachPaylineItsBestComboFromTheStrips()
		{
			Play<FireQueenSlotGame>("FireQueen", (game, scene) =>
			{
				// Strip 1,6,3,5,2,6,4,0,5,... : stop 6 shows 4,0,5 (rows 1-3), stop 0 shows 1,6,3 and
				// stop 14 shows 5,4,6.
				game.iCheatSymbols = new[] { 6, 6, 6, 0, 14 };
				game.bShouldNextSpinBeCheat = true;
				scene.Execute("spin");

				// Centre 0,0,0,6,4: three wilds (50) beat four 6s with wilds (10); top 4,4,4 and
				// bottom 5,5,5 pay 5 each; the two V lines pay nothing.
				Assert.Equal(new[] { 0, 1, 2 }, game.currentWinningLines.Select(l => l.paylineIndex).OrderBy(i => i));
				Assert.Equal(50, game.currentWinningLines.First(l => l.paylineIndex == 0).creditsWon);
				// 50 on the centre line plus 5 on the top line plus 5 on the bottom line gives 60.
				Assert.Equal(60, game.GetTotalWinAmount());
				// The spin costs 5 in all, and the 60 win is added to the credits.
				Assert.Equal(HostScene.STARTING_CREDITS - 5 + 60, game.m_iCredits);
			});
		}
	}
}
