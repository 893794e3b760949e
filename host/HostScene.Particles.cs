/*
 * Plays one EFX effect in a fresh particle system, stepping the engine loop and the system
 * together while it animates, and reports how many particles are alive, summed over the system's
 * emitters.
 */
using System.Globalization;
using RENNOTIA.Foundation;
using UnityEngine;

namespace Host
{
	public partial class HostScene
	{
		// `particles NAME`: plays the EFX effect Resources/particles/NAME once, updating and drawing
		// it each frame as a game would, and prints the live particles every 250 ms until it ends.
		void Particles(string[] args)
		{
			// With no name given, the "sparkle" effect plays.
			string path = "particles/" + (args.Length > 1 ? args[1] : "sparkle");
			NewPhantomParticleSystem system = new NewPhantomParticleSystem();
			system.LoadFromEFXFileAsResource(path);
			// A load that yields no emitters stops here; such a system would have nothing to
			// animate.
			if (system.emitters.Size() == 0)
			{
				Output.WriteLine("particles: no effect " + path);
				return;
			}
			Output.WriteLine("particles " + path + ": " + system.emitters.Size() + " emitter(s), estimated " + system.GetEstimatedDuration().ToString(CultureInfo.InvariantCulture) + " ms");
			float fStartMS = PhantomUtil.PhantomGetTimeMS();
			// Setting the first report time to the start time makes the first frame always print.
			float fNextPrintMS = fStartMS;
			system.Start();
			while (system.IsAnimating())
			{
				EngineLoop.Step();
				system.Update();
				system.Draw();
				float fNowMS = PhantomUtil.PhantomGetTimeMS();
				if (fNowMS >= fNextPrintMS)
				{
					Output.WriteLine("  " + Mathf.RoundToInt(fNowMS - fStartMS) + " ms: " + AliveParticles(system) + " alive");
					// Stepping by 250 from the last due time keeps the reports on a 250 ms grid; a
					// frame that overshoots several slots prints once per frame until the schedule
					// catches up.
					fNextPrintMS += 250.0f;
				}
			}
			Output.WriteLine("  " + Mathf.RoundToInt(PhantomUtil.PhantomGetTimeMS() - fStartMS) + " ms: ended, " + AliveParticles(system) + " alive");
			system.Unload();
		}

		static int AliveParticles(NewPhantomParticleSystem system)
		{
			int iAlive = 0;
			// Emitters with no live particles add 0.
			for (int i = 0; i < system.emitters.Size(); i++)
				iAlive += system.emitters[i].particles.Size();
			return iAlive;
		}
	}
}
