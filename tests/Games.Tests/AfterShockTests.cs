using System;
using System.IO;
using System.Linq;
using Host;
using Newtonsoft.Json.Linq;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.AfterShock;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// AfterShock through its controller in the host's scene, and its math model on the shipped
	// math file (with single-id weight tables where a draw must be known).
	[Collection("Engine")]
	public class AfterShockTests : IDisposable
	{
		// The shipped strip of every reel; a stop puts strip[stop] on row 1, the centre row is 3.
		static readonly int[] strip = { 3, 8, 5, 8, 6, 8, 7, 8, 0, 8, 4, 8, 7, 8, 6, 8, 1, 8, 5, 8, 2, 8 };

		readonly HostScene m_scene;
		readonly AfterShockSlotGame m_game;

		public AfterShockTests()
		{
			m_scene = new HostScene(new StringWriter(), 7);
			Assert.True(m_scene.StartGame("AfterShock"));
			Assert.True(EngineLoop.RunUntil(() => m_scene.Slot != null && m_scene.Slot.m_bInitialized, 5));
			m_game = (AfterShockSlotGame)m_scene.Slot;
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

		WinningLineInfo Line(int payline)
		{
			return m_game.currentWinningLines.FirstOrDefault(l => l.paylineIndex == payline);
		}

		// The shipped math file with some weight tables replaced.
		static AfterShockMathModel Model(params (string key, int[] weights)[] weights)
		{
			JObject math = JObject.Parse(File.ReadAllText(Path.Combine(EngineLoop.ResourcesPath, "AfterShock", "Aftershock95.json")));
			foreach (var w in weights)
				math["Weights"][w.key] = new JArray(w.weights);
			AfterShockMathModel model = new AfterShockMathModel();
			model.LoadMath(new MathLoader(math.ToString()));
			return model;
		}

		static int[] OnlyId(int id, int count)
		{
			int[] weights = new int[count];
			weights[id] = 1;
			return weights;
		}

		[Fact]
		public void SpinLandsTheReelsAndPaysMixedSevensOnTheCentreLine()
		{
			// Centre row A, B, A (strip 0, 10, 0): no three of a kind, mixed sevens pay 10 per line bet.
			SpinTo(20, 8, 20);

			for (int reel = 0; reel < 3; reel++)
			{
				for (int row = 1; row <= 5; row++)
					Assert.Equal(strip[(m_game.iCheatSymbols[reel] + row - 1) % strip.Length], m_game.GetSymbolImageIndex(reel, row));
			}
			Assert.Equal(10, Line(0).creditsWon);
			Assert.Single(m_game.currentWinningLines);
			Assert.Equal(HostScene.STARTING_CREDITS - 5 + 10, m_game.m_iCredits);
		}

		[Fact]
		public void JackpotComboPaysTheJackpotOfItsPaylineReversed()
		{
			// Top line (payline 1) A, A, A: the jackpot at index 4 - 1; the bottom line C, C, C pays 8.
			SpinTo(21, 21, 21);

			Assert.Equal(250, Line(1).creditsWon);
			Assert.Equal(8, Line(2).creditsWon);
			Assert.Null(Line(0));

			// The same combo on the centre line (payline 0) pays the jackpot at index 4.
			SpinTo(20, 20, 20);
			Assert.Equal(500, Line(0).creditsWon);
		}

		[Fact]
		public void ReelStopsComeFromEachReelsWeightTableTwoStopsBack()
		{
			AfterShockMathModel model = Model(("MainWeightedReel1", OnlyId(5, 22)), ("MainWeightedReel2", OnlyId(0, 22)), ("MainWeightedReel3", OnlyId(21, 22)), ("RespinTriggerWeights", new[] { 1, 0 }));
			model.HandleSpinStarted(new SlotEvent(SlotEventTypes.SPIN_STARTED));

			Assert.False(model.ShouldStartAfterShockFeature());
			Assert.Equal(3, model.GetNextReelStop(0, 0));
			Assert.Equal(20, model.GetNextReelStop(0, 1));
			Assert.Equal(19, model.GetNextReelStop(0, 2));
		}

		[Fact]
		public void TriggerTablePlaysTheScriptedSequenceToItsFirstEnd()
		{
			// Sequence 1: 2487, 2994, 3042, 2028, 1014, then -1: five spins.
			AfterShockMathModel model = Model(("RespinTriggerWeights", new[] { 0, 1 }), ("Respin_5_WhichSequence", OnlyId(1, 3)));
			int[][] centres = { new[] { 1, 3, 5 }, new[] { 2, 4, 6 }, new[] { 6, 6, 6 }, new[] { 4, 4, 4 }, new[] { 2, 2, 2 } };

			for (int spin = 0; spin < 5; spin++)
			{
				model.HandleSpinStarted(new SlotEvent(SlotEventTypes.SPIN_STARTED));
				Assert.True(model.ShouldStartAfterShockFeature());
				Assert.Equal(5, model.GetNumberOfRespins());
				Assert.Equal(spin, model.GetRespinCounter());
				for (int reel = 0; reel < 3; reel++)
					Assert.Equal((centres[spin][reel] + 20) % 22, model.GetNextReelStop(0, reel));
				model.HandleSpinEnded(new SlotEvent(SlotEventTypes.SPIN_ENDED));
			}

			Assert.False(model.ShouldStartAfterShockFeature());
			Assert.Equal(0, model.GetNumberOfRespins());
			Assert.Equal(0, model.GetRespinCounter());
		}

		[Fact]
		public void CheatFlagStartsTheRespinsWhichAreFreeUntilTheFeatureClears()
		{
			AfterShockMathModel model = m_game.GetAfterShockMathModel();
			model.CheatSetAlwaysTriggerRespin(true);
			m_scene.Execute("spin");
			model.CheatSetAlwaysTriggerRespin(false);

			int respins = model.GetNumberOfRespins();
			Assert.True(model.ShouldStartAfterShockFeature());
			Assert.Equal(1, model.GetRespinCounter());
			Assert.True(m_game.m_bDoingFreeSpins);
			long credits = HostScene.STARTING_CREDITS - 5 + m_game.GetTotalWinAmount();
			Assert.Equal(credits, m_game.m_iCredits);

			// Each respin starts with the reels shaking.
			for (int i = 1; i < respins; i++)
			{
				m_game.FireAction(SlotActions.PLAY_REPEAT_BET);
				m_scene.Wait(100);
				Assert.True(((AfterShockSlotReel)m_game.slotReels[2]).IsShaking());
				m_scene.Execute("spin");
				credits += m_game.GetTotalWinAmount();
				Assert.Equal(credits, m_game.m_iCredits);
			}

			Assert.False(model.ShouldStartAfterShockFeature());
			Assert.False(m_game.m_bDoingFreeSpins);
			m_scene.Execute("spin");
			Assert.Equal(credits - 5 + m_game.GetTotalWinAmount(), m_game.m_iCredits);
		}
	}
}
