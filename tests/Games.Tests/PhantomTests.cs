/*
 * Exercises the Phantom layer by stepping a simulated engine clock and feeding it mouse input,
 * never waiting on real time. The particle tests load the sparkle effect, count live particles
 * across its emitters after each frame, and check the counts against the effect's estimated
 * duration. The sprite tests queue actions at offsets from the current engine time, then advance
 * the clock and sample positions and fades. The button tests set the mouse position and button
 * state between steps and call the button's Update after each one.
 */
using System.IO;
using Host;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot.Hydra.TreeOfEternalFortune;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// The Phantom layer: EFX particle systems, the sprite's timed actions, buttons and the
	// TreeOfEternalFortune sprite factories, on the simulated engine clock.
	[Collection("Engine")]
	public class PhantomTests
	{
		public PhantomTests()
		{
			// xUnit builds a new instance for each test, so the shared engine loop is reset before
			// every test; the Engine collection keeps these tests from running in parallel with
			// others that use it.
			EngineLoop.Reset();
		}

		/// <summary>
		/// Sums the particle counts of all emitters, so a system with no emitters reports 0.
		/// </summary>
		static int Alive(NewPhantomParticleSystem system)
		{
			int iAlive = 0;
			for (int i = 0; i < system.emitters.Size(); i++)
				iAlive += system.emitters[i].particles.Size();
			return iAlive;
		}

		static NewPhantomParticleSystem LoadSparkle()
		{
			NewPhantomParticleSystem system = new NewPhantomParticleSystem();
			system.LoadFromEFXFileAsResource("particles/sparkle");
			return system;
		}

		// Advances one frame and updates the system as a game does.
		static void Frame(NewPhantomParticleSystem system)
		{
			EngineLoop.Step();
			system.Update();
			system.Draw();
		}

		[Fact]
		public void ParticlesCommandPlaysTheEffectToItsEnd()
		{
			StringWriter output = new StringWriter();
			HostScene scene = new HostScene(output, 1);
			scene.Execute("particles sparkle");
			scene.Close();

			string text = output.ToString();
			// The 1300 ms estimate exceeds the 500 ms emission time, so particles are still alive
			// at the 500 ms report and only reach zero when the effect ends.
			Assert.Contains("1 emitter(s), estimated 1300 ms", text);
			Assert.Contains("500 ms: ", text);
			Assert.DoesNotContain("500 ms: 0 alive", text);
			Assert.Contains("ended, 0 alive", text);
		}

		[Fact]
		public void EfxLoadFillsTheEmitter()
		{
			NewPhantomParticleSystem system = LoadSparkle();

			Assert.Equal(1, system.emitters.Size());
			NewPhantomParticleEmitter emitter = system.emitters[0];
			Assert.Equal("sparkle", emitter.emitterName);
			Assert.Equal("spark", emitter.particleFilename);
			Assert.True(emitter.bAdditive);
			Assert.True(emitter.bUseAngleSpread);
			Assert.False(emitter.bReverse);
			Assert.Equal(60f, emitter.emissionRate);
			Assert.Equal(500f, emitter.emissionDuration);
			// 33023 is 0x0080FF: the low byte is red, the next green, the third blue.
			Assert.Equal(1f, emitter.startColorMin.r);
			Assert.Equal(128f / 255f, emitter.startColorMin.g, 5);
			Assert.Equal(0f, emitter.startColorMin.b);
			Assert.Equal(1f, emitter.startColorMin.a);
			Assert.NotNull(emitter.Renderable);
			Assert.Same(emitter, emitter.Renderable.Parent);

			// The file's decimal points read the same under a locale with a decimal comma.
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				Assert.Equal(0.5f, LoadSparkle().emitters[0].emitterLocation.x);
			}
			finally
			{
				// Restored in finally so a failed assertion cannot leave later tests on the same
				// thread under the German culture.
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void SystemLivesAndStopsAfterItsDuration()
		{
			NewPhantomParticleSystem system = LoadSparkle();
			// The end time is taken before Start from the current clock plus the estimate;
			// stepping until the clock passes it should leave every particle expired.
			float fEndMS = PhantomUtil.PhantomGetTimeMS() + system.GetEstimatedDuration();
			system.Start();

			int iMostAlive = 0;
			for (int i = 0; i < 30; i++)
			{
				Frame(system);
				iMostAlive = Mathf.Max(iMostAlive, Alive(system));
			}
			Assert.True(iMostAlive >= 25);
			Assert.True(system.IsAnimating());

			while (PhantomUtil.PhantomGetTimeMS() <= fEndMS)
				Frame(system);
			Assert.False(system.IsAnimating());
			Assert.Equal(0, Alive(system));
		}

		[Fact]
		public void LoopingSystemRestartsUntilKilled()
		{
			NewPhantomParticleSystem system = LoadSparkle();
			system.SetLoopFlag(true);
			system.Start();

			// Well past the end of the first run (1300 ms at most) there are new particles.
			for (int i = 0; i < 120; i++)
				Frame(system);
			Assert.True(system.IsAnimating());
			Assert.True(Alive(system) > 0);

			system.KillAll();
			Frame(system);
			Assert.False(system.IsAnimating());
			Assert.Equal(0, Alive(system));
		}

		[Fact]
		public void UnloadDestroysTheRenderables()
		{
			NewPhantomParticleSystem system = LoadSparkle();
			// The GameObject is captured first because Unload empties the emitter list.
			GameObject renderable = system.emitters[0].Renderable.gameObject;

			system.Unload();
			// Unity destroys objects at the end of a frame, so a step is needed before the
			// destroyed object compares equal to null.
			EngineLoop.Step();

			Assert.Equal(0, system.emitters.Size());
			Assert.True(renderable == null);
		}

		[Fact]
		public void SpriteQueuedActionsLandAtTheirTimes()
		{
			PhantomSprite sprite = new PhantomSprite(new PhantomTexture(new Texture2D(64, 64)));
			sprite.SetMidPosition(0.1f, 0.1f);
			float fStart = PhantomUtil.PhantomGetTimeMS();
			// Both the move and the fade run from 100 ms to 300 ms after the start. The clock is
			// sampled at 50, 200, 350 and 550 ms: at 200 ms both are halfway, so x is 0.1 + (0.5 −
			// 0.1) / 2 = 0.3 and fade is 0.5.
			sprite.QueueMove(fStart + 100f, new PhantomPoint(0.1f, 0.1f), new PhantomPoint(0.5f, 0.3f), 200f);
			sprite.QueueFade(fStart + 100f, 0f, 200f);
			sprite.QueueVisible(fStart + 500f, false);

			EngineLoop.RunFor(0.05f);
			sprite.Update();
			Assert.Equal(0.1f, sprite.GetMidPosition().x);
			Assert.Equal(1f, sprite.GetFadeLevel());
			Assert.False(sprite.ActionsComplete());

			EngineLoop.RunFor(0.15f);
			sprite.Update();
			Assert.Equal(0.3f, sprite.GetMidPosition().x, 2);
			Assert.Equal(0.5f, sprite.GetFadeLevel(), 2);

			EngineLoop.RunFor(0.15f);
			sprite.Update();
			Assert.Equal(0.5f, sprite.GetMidPosition().x, 5);
			Assert.Equal(0.3f, sprite.GetMidPosition().y, 5);
			Assert.Equal(0f, sprite.GetFadeLevel());
			// The hide is queued for 500 ms, so at 350 ms the sprite is faded out but still
			// visible.
			Assert.True(sprite.GetVisible());
			Assert.False(sprite.ActionsComplete());

			EngineLoop.RunFor(0.2f);
			Assert.True(sprite.ActionsComplete());
			Assert.False(sprite.GetVisible());
		}

		[Fact]
		public void ButtonFiresOnAPressAndReleaseOverIt()
		{
			int iFired = 0;
			PhantomButton button = new PhantomButton(new PhantomRect(0.25f, 0.5f, 0.1f, 0.1f), new PhantomRect(0.25f, 0.5f, 0.1f, 0.1f), (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null);
			button.buttonEventHandler = e => iFired++;

			// Screen pixel 384, 396 from the top is 0.3, 0.55: inside. Unity's y is from the bottom.
			Click(button, 384f, 720f - 396f);
			Assert.Equal(1, iFired);

			// Pressed outside and released inside: no click.
			EngineLoop.SetMousePosition(10f, 10f);
			EngineLoop.SetMouseButton(0, true);
			EngineLoop.Step();
			button.Update();
			EngineLoop.SetMousePosition(384f, 720f - 396f);
			EngineLoop.SetMouseButton(0, false);
			EngineLoop.Step();
			button.Update();
			Assert.Equal(1, iFired);

			// A disabled button must ignore a full press and release inside its rect.
			button.SetEnabled(false);
			Click(button, 384f, 720f - 396f);
			Assert.Equal(1, iFired);
		}

		/// <summary>
		/// Press and release each get their own stepped frame and Update, so the button sees two
		/// separate input states.
		/// </summary>
		static void Click(PhantomButton button, float fX, float fY)
		{
			EngineLoop.SetMousePosition(fX, fY);
			EngineLoop.SetMouseButton(0, true);
			EngineLoop.Step();
			button.Update();
			EngineLoop.SetMouseButton(0, false);
			EngineLoop.Step();
			button.Update();
		}

		[Fact]
		public void TreeOfEternalFortuneFactoriesCentreInTheRect()
		{
			TreeOfEternalFortuneUtils utils = new TreeOfEternalFortuneUtils();
			PhantomRect rect = new PhantomRect(0.2f, 0.4f, 0.2f, 0.1f);

			// The rect starts at 0.2, 0.4 and is 0.2 by 0.1, so its centre is 0.3, 0.45; the last
			// argument becomes the sprite's fade level.
			PhantomSprite textureSprite = utils.CreateTextureSprite(new PhantomTexture(new Texture2D(64, 64)), rect, 0.5f);
			Assert.Equal(0.3f, textureSprite.GetMidPosition().x, 5);
			Assert.Equal(0.45f, textureSprite.GetMidPosition().y, 5);
			Assert.Equal(0.5f, textureSprite.GetFadeLevel());

			PhantomSprite fontSprite = utils.CreateFontSprite(new PhantomFont(), rect, 0.25f);
			Assert.Equal(0.3f, fontSprite.GetMidPosition().x, 5);
			Assert.Equal(0.25f, fontSprite.GetFadeLevel());
			// A font sprite is created with empty text.
			Assert.Equal(string.Empty, fontSprite.GetText());
		}
	}
}
