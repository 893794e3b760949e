using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Host;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.Titanic;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// Titanic through its game component in the host's scene: its init chain builds the feature
	// sprites hidden and its info text, then it spins.
	[Collection("Engine")]
	public class TitanicTests : IDisposable
	{
		readonly HostScene m_scene;
		readonly TitanicSlotGame m_game;

		public TitanicTests()
		{
			m_scene = new HostScene(new StringWriter(), 7);
			Assert.True(m_scene.StartGame("Titanic"));
			Assert.True(EngineLoop.RunUntil(() => m_scene.Slot != null && m_scene.Slot.m_bInitialized, 5));
			m_game = (TitanicSlotGame)m_scene.Slot;
		}

		public void Dispose()
		{
			m_scene.Close();
		}

		// Every sprite field of Titanic's own, arrays flattened.
		IEnumerable<(string name, PhantomSprite sprite)> FeatureSprites()
		{
			foreach (FieldInfo field in typeof(TitanicSlotGame).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				object value = field.GetValue(m_game);
				if (field.FieldType == typeof(PhantomSprite))
					yield return (field.Name, (PhantomSprite)value);
				else if (field.FieldType == typeof(PhantomSprite[]))
				{
					foreach (PhantomSprite sprite in (PhantomSprite[])value)
						yield return (field.Name, sprite);
				}
				else if (field.FieldType == typeof(PhantomSprite[][]))
				{
					foreach (PhantomSprite[] row in (PhantomSprite[][])value)
						foreach (PhantomSprite sprite in row)
							yield return (field.Name, sprite);
				}
			}
		}

		[Fact]
		public void InitBuildsEveryFeatureSpriteHiddenRegistersTheInfotextAndSpins()
		{
			int count = 0;
			foreach (var (name, sprite) in FeatureSprites())
			{
				Assert.True(sprite != null, name);
				// Hidden: faded out, or nothing to draw yet (an empty text, no art).
				Assert.True(sprite.GetFadeLevel() == 0 || (sprite.GetText() == "" && sprite.GetWidth() == 0), name);
				count++;
			}
			// 51 single sprites; arrays: 3 overlays x 5 reels, 3 x 3 drawing pictures and 9 checkmarks,
			// 3 x 10 safe credits, 10 underlays, 3 cover-ups, 3 prizes, 5 cheats, 2 x 25 pickup buttons.
			Assert.Equal(185, count);
			Assert.Equal(10, m_game.pSprites_SafeCreditBlobs.Length);
			Assert.Equal(5, m_game.pSprites_M_FullReelWildsOverlays.Length);

			// The banner at layout entry 11, registered twice.
			Assert.IsType<SpecialEventInfotext>(m_game.pInfoText);
			Assert.Equal(2, m_game.pInfoText.pSprites.Size());
			PhantomSprite banner = m_game.pInfoText.pSprites[0];
			Assert.Same(banner, m_game.pInfoText.pSprites[1]);
			PhantomPoint mid = m_game.pAssetMap_Titanic.pCoords.GetMidPoint(11);
			Assert.Equal(mid.x, banner.GetMidPosition().x, 4);
			Assert.Equal(mid.y, banner.GetMidPosition().y, 4);

			m_scene.Execute("spin");
			Assert.Equal(1, m_game.m_iSpinCount);
			Assert.Equal(HostScene.STARTING_CREDITS - 5 + m_game.GetTotalWinAmount(), m_game.m_iCredits);
		}

		[Fact]
		public void BannerStepsOneTileAsEachEntrysTurnEnds()
		{
			PhantomSprite banner = m_game.pInfoText.pSprites[0];
			Assert.Equal(0, banner.GetCurrentTile());
			m_scene.Wait(5500);
			Assert.Equal(1, banner.GetCurrentTile());
			m_scene.Wait(5000);
			Assert.Equal(2, banner.GetCurrentTile());
		}
	}
}
