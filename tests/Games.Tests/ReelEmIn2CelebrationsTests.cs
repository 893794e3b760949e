using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	// ReelEmIn2's free-spin music change on the engine clock (no game of the tree plays it).
	[Collection("Engine")]
	public class ReelEmIn2CelebrationsTests
	{
		[Fact]
		public void MusicChangeFadesTheOldTrackOutAndEndsWithTheNewOnePlaying()
		{
			EngineLoop.Reset();
			ReelEmIn2SlotCelebrations celebrations = new ReelEmIn2SlotCelebrations(false);
			PhantomSample oldMusic = new PhantomSample();
			PhantomSample newMusic = new PhantomSample();
			celebrations.SetFreeSpinsMusic(oldMusic);
			oldMusic.Loop();

			// Fade out over 500 ms, the new track from 800 ms, fading in over 300 ms.
			float fStart = PhantomUtil.PhantomGetTimeMS();
			celebrations.QueueFreeSpinMusicChange(newMusic, 500, fStart + 800, 300);
			RunUntil(celebrations, fStart + 300);
			Assert.True(oldMusic.IsPlaying());
			Assert.InRange(oldMusic.GetVolume(), 1, 99);

			RunUntil(celebrations, fStart + 700);
			Assert.False(oldMusic.IsPlaying());
			Assert.False(newMusic.IsPlaying());

			RunUntil(celebrations, fStart + 1200);
			Assert.True(newMusic.IsPlaying());
			Assert.Equal(100, newMusic.GetVolume());
			Assert.False(oldMusic.IsPlaying());
			celebrations.Destroy();
		}

		static void RunUntil(ReelEmIn2SlotCelebrations celebrations, float fTime)
		{
			while (PhantomUtil.PhantomGetTimeMS() < fTime)
			{
				EngineLoop.Step();
				celebrations.Update();
			}
		}
	}
}
