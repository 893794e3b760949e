using System;
using System.IO;
using System.Linq;
using Host;
using Newtonsoft.Json.Linq;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.SpeedSpins.LadyOfEgypt;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// LadyOfEgypt through the host's scene, on its shipped math file with single-id weight tables
	// where a draw must be known.
	[Collection("Engine")]
	public class LadyOfEgyptTests : IDisposable
	{
		const int BONUS = LadyOfEgyptSlotEnums.SYMBOL_BONUS;

		readonly HostScene m_scene;
		readonly LadyOfEgyptSlotGame m_game;

		public LadyOfEgyptTests()
		{
			m_scene = new HostScene(new StringWriter(), 7);
			Assert.True(m_scene.StartGame("LadyOfEgypt"));
			Assert.True(EngineLoop.RunUntil(() => m_scene.Slot != null && m_scene.Slot.m_bInitialized, 5));
			m_game = (LadyOfEgyptSlotGame)m_scene.Slot;
		}

		public void Dispose()
		{
			m_scene.Close();
		}

		void LoadMath(params (string key, int id, int count)[] onlyIds)
		{
			JObject math = JObject.Parse(File.ReadAllText(Path.Combine(EngineLoop.ResourcesPath, "LadyOfEgypt", "LadyOfEgypt96.json")));
			foreach (var w in onlyIds)
			{
				int[] weights = new int[w.count];
				weights[w.id] = 1;
				math["Weights"][w.key] = new JArray(weights);
			}
			m_game.mathModel.LoadMath(new MathLoader(math.ToString()));
		}

		// A main-game stop showing the bonus on the centre row of reels 1 to 3 and none on 4 and 5.
		void SpinThreeBonusSymbols()
		{
			int[] stops = new int[5];
			for (int reel = 0; reel < 5; reel++)
			{
				int[] strip = m_game.mathModel.GetReelStrip(0, reel);
				stops[reel] = reel < 3
					? (Array.IndexOf(strip, BONUS) - 1 + strip.Length) % strip.Length
					: Enumerable.Range(0, strip.Length).First(s => Enumerable.Range(s, 3).All(i => strip[i % strip.Length] != BONUS));
			}
			m_game.iCheatSymbols = stops;
			m_game.bShouldNextSpinBeCheat = true;
			m_scene.Execute("spin");
		}

		WinningLineInfo Pay(string text)
		{
			return m_game.currentWinningLines.FirstOrDefault(l => l.text.StartsWith(text));
		}

		[Fact]
		public void WildMaskTurnsReelsWildOnlyInTheFreeSpinReelSet()
		{
			// Mask 00101: reels 1 and 3.
			LoadMath(("WildReels", 5, 32));
			SpinThreeBonusSymbols();

			// Main game: the mask is drawn but the bonus symbols stay; they pay 2 x the bet of 9.
			Assert.Equal(5, m_game.GetLadyOfEgyptMathClass().GetWildReels());
			Assert.Equal(BONUS, m_game.GetSymbolImageIndex(0, 2));
			Assert.Equal(BONUS, m_game.GetSymbolImageIndex(2, 2));
			Assert.Equal(18, Pay("Scatter pays").creditsWon);
			Assert.Null(Pay("Expanded"));
			Assert.True(m_game.m_bDoingFreeSpins);
			Assert.Equal(8, m_game.m_iNumberOfFreeSpins);

			// Free spin: reels 1 and 3 are all wild, the others keep their strips; two wild reels
			// pay the expanded pay 5 x the bet.
			long credits = m_game.m_iCredits;
			m_scene.Execute("spin");
			Assert.Equal(1, m_game.iCurrentReelSet);
			for (int row = 1; row <= 3; row++)
			{
				Assert.Equal(LadyOfEgyptSlotEnums.SYMBOL_WILD, m_game.GetSymbolImageIndex(0, row));
				Assert.Equal(LadyOfEgyptSlotEnums.SYMBOL_WILD, m_game.GetSymbolImageIndex(2, row));
				Assert.NotEqual(LadyOfEgyptSlotEnums.SYMBOL_WILD, m_game.GetSymbolImageIndex(1, row));
			}
			Assert.Equal(45, Pay("Expanded wilds pay").creditsWon);
			Assert.Equal(7, m_game.m_iNumberOfFreeSpins);
			Assert.Equal(credits + m_game.GetTotalWinAmount(), m_game.m_iCredits);
		}

		[Fact]
		public void EveryReelWildWinsTheProgressivePrizeOfTheDrawnLevel()
		{
			LoadMath(("WildReels", 31, 32), ("ProgLevel", 1, 3));
			SpinThreeBonusSymbols();
			Assert.Null(Pay("Progressive"));

			m_scene.Execute("spin");
			Assert.Equal(1000, Pay("Progressive pays").creditsWon);
			Assert.Equal(450, Pay("Expanded wilds pay").creditsWon);
			// Every line is five wilds, paid as the best five of a kind.
			Assert.Equal(9, m_game.currentWinningLines.Count(l => l.paylineIndex >= 0 && l.creditsWon == 1000));
		}
	}
}
