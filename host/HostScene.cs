/*
 * Keeps two tables: game name to the components that make up that game on a new "ParentObject",
 * and command word to handler. The constructor resets the engine loop, seeds Unity's random
 * generator, fills the command table and lets other parts of the class add theirs. StartGame
 * builds the game and the top bar and runs one frame. Execute splits each input line into words
 * and dispatches on the first one. Close ends the session and resets the loop. Input commands
 * press, step a frame, release and step again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
	// Does the part Unity would do: builds the scene a Unity scene would hold, sets the player's
	// starting state (the game server's part), runs the player loop and reads the typed commands.
	// Tests build the same scene through this class.
	public partial class HostScene
	{
		// Game name (its folder under src/Slot) -> what its scene holds on "ParentObject".
		static readonly SortedDictionary<string, Action<GameObject>> games = new SortedDictionary<string, Action<GameObject>>
		{
			// games register here
			{ "AfterShock", go => go.AddComponent<RENNOTIA.Foundation.Slot.Hydra.AfterShock.AfterShockGameController>() },
			{ "AliceMadTeaParty", go => go.AddComponent<RENNOTIA.Foundation.Slot.AliceMadTeaParty.AliceMadTeaPartySlotGame>().Init() },
			{ "AlohaIsland", go => go.AddComponent<RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIsland.AlohaIslandSlotGame>() },
			{ "LadyOfEgypt", go => go.AddComponent<RENNOTIA.Foundation.Slot.Hydra.SpeedSpins.LadyOfEgypt.LadyOfEgyptSlotGame>() },
			{ "BrazilianBeauty", go => go.AddComponent<RENNOTIA.Foundation.Slot.BrazilianBeauty.SDSlotBrazilianBeautyGameController>() },
			{ "SuperJackpotParty", go => go.AddComponent<RENNOTIA.Foundation.Slot.SuperJackpotParty.SDSlotSuperJackpotPartyGameController>() },
			{ "Kiss", go => go.AddComponent<RENNOTIA.Foundation.Slot.Kiss.ColossalKissSlotGame>().Init() },
			{ "ColossalWonderland", go => go.AddComponent<RENNOTIA.Foundation.Slot.ColossalWonderland.SDSlotColossalWonderlandGameController>() },
			{ "NordicSpirit", go => go.AddComponent<RENNOTIA.Foundation.Slot.NordicSpirit.NordicSpiritSlotGame>() },
			{ "Plataea", go => go.AddComponent<RENNOTIA.Foundation.Slot.Plataea.SDSlotPlataeaGameController>() },
			{ "LadyOfAthens", go => go.AddComponent<RENNOTIA.Foundation.Slot.LadyOfAthens.SDSlotLadyOfAthensGameController>() },
			{ "ReelsOfDublin", go => go.AddComponent<RENNOTIA.Foundation.Slot.ReelsOfDublin.SDSlotReelsOfDublinGameController>() },
			{ "CrystalForest", go => go.AddComponent<RENNOTIA.Foundation.Slot.CrystalForest.CrystalForestSlotGame>().Init() },
			{ "InvadersFromPlanetMoolah", go => go.AddComponent<RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah.SDSlotInvadersFromPlanetMoolahGameController>() },
			{ "Titanic", go => go.AddComponent<RENNOTIA.Foundation.Slot.Hydra.Velranex.Titanic.TitanicSlotGame>().Init() },
			{ "HotShotProgressive", go => go.AddComponent<RENNOTIA.Foundation.Slot.Hydra.HotShotProgressive.SDSlotHotShotProgressiveGameController>() },
			{ "EightyEightFortunes", go => go.AddComponent<RENNOTIA.Foundation.Slot.Hydra.Velranex.DFDC.EightyEightFortunes.SDSlotEightyEightFortunesGameController>() },
			{ "SuperRiseOfRa", go => { go.AddComponent<RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRiseOfRa.SuperRiseOfRaSlotGame>(); go.AddComponent<RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRiseOfRa.SlotSuperRiseOfRaGameController>(); } },
			{ "FireQueen", go => go.AddComponent<RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.FireQueen.SDSlotFireQueenGameController>() },
			{ "NeptunesQuest", go => go.AddComponent<RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.NeptunesQuest.SDSlotNeptunesQuestGameController>() },
			{ "GemsGemsGems", go => go.AddComponent<RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay.GemsGemsGems.SDSlotGemsGemsGemsGameController>() },
		};

		/// <summary>
		/// The table is a SortedDictionary, so names come out in alphabetical order, as `--list`
		/// prints them.
		/// </summary>
		public static IEnumerable<string> GameNames { get { return games.Keys; } }

		public readonly TextWriter Output;
		public GameObject ParentObject { get; private set; }
		/// <summary>
		/// Keyed by the first word of a line; assigning a key a second time replaces its handler.
		/// </summary>
		readonly Dictionary<string, Action<string[]>> commands = new Dictionary<string, Action<string[]>>();

		public HostScene(TextWriter output, int seed)
		{
			Output = output;
			// The loop is reset before anything steps it, so a scene starts from a fresh loop even
			// when another ran before it in the same process.
			EngineLoop.Reset();
			// The particle emitters draw from Unity's Random, so the same seed repeats their
			// draws.
			UnityEngine.Random.InitState(seed);
			commands["click"] = Click;
			commands["key"] = Key;
			commands["bar"] = Bar;
			commands["download"] = Download;
			// `wait` with no number waits 0 ms, which still runs a frame; a non-numeric argument
			// makes int.Parse throw.
			commands["wait"] = a => { Wait(a.Length > 1 ? int.Parse(a[1], CultureInfo.InvariantCulture) : 0); PrintState(); };
			commands["spin"] = Spin;
			commands["bet"] = Bet;
			commands["state"] = a => PrintState();
			commands["particles"] = Particles;
			commands["paychart"] = Paychart;
			// The bankroll and default bet are set here, before StartGame can build any game.
			SetSlotPlayerState();
			RegisterCommands();
		}

		/// <summary>
		/// Other parts of the class can implement this to add commands; with no implementation, C#
		/// drops the call.
		/// </summary>
		partial void RegisterCommands();

		public bool StartGame(string name)
		{
			Action<GameObject> build;
			// An unknown name builds nothing and leaves ParentObject as it was.
			if (!games.TryGetValue(name, out build))
				return false;
			ParentObject = new GameObject("ParentObject");
			build(ParentObject);
			// The top bar comes after the game's components because BuildTopBar looks for the
			// controller on ParentObject and skips building the bar without one.
			BuildTopBar();
			EngineLoop.Step();
			return true;
		}

		// Runs one typed command; false on `quit`.
		public bool Execute(string line)
		{
			// Spaces and tabs both split, and empty entries are dropped, so "  bet\tup " gives
			// ["bet", "up"].
			string[] args = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// A blank line is ignored and input goes on.
			if (args.Length == 0)
				return true;
			// `quit` is checked before the table, so no registered command can take its place.
			if (args[0] == "quit")
				return false;
			Action<string[]> command;
			if (commands.TryGetValue(args[0], out command))
				command(args);
			else
				Output.WriteLine("unknown command: " + args[0]);
			return true;
		}

		// Runs the player loop for the given simulated milliseconds (at least one frame).
		public void Wait(int ms)
		{
			// Milliseconds become seconds for the loop: 1500 waits 1.5 s.
			EngineLoop.RunFor(ms / 1000f);
		}

		// `click X Y`: X, Y in screen pixels from the top left (the games lay out on 1280x720).
		void Click(string[] args)
		{
			float x = float.Parse(args[1], CultureInfo.InvariantCulture);
			float y = float.Parse(args[2], CultureInfo.InvariantCulture);
			// Unity counts mouse y from the bottom, so the top-left y is flipped: on a 720-high
			// screen, y 100 becomes 620.
			EngineLoop.SetMousePosition(x, Screen.height - y);
			// The press and the release land in separate frames, so the game sees the button go
			// down and then come up.
			EngineLoop.SetMouseButton(0, true);
			EngineLoop.Step();
			EngineLoop.SetMouseButton(0, false);
			EngineLoop.Step();
			Output.WriteLine("click " + x + " " + y);
			PrintState();
		}

		void Key(string[] args)
		{
			// The key name matches case-insensitively: "space" gives KeyCode.Space; an unknown
			// name makes Enum.Parse throw.
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), args[1], true);
			EngineLoop.SetKey(key, true);
			EngineLoop.Step();
			EngineLoop.SetKey(key, false);
			EngineLoop.Step();
			// Unlike `click`, a key press does not print the slot's state.
			Output.WriteLine("key " + key);
		}

		public void Close()
		{
			// The session ends before the loop is reset.
			EndSession();
			EngineLoop.Reset();
		}
	}
}
