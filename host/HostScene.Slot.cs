using System;
using System.Globalization;
using System.Text;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using UnityEngine;

namespace Host
{
	// The five-reel slots: the player's starting bankroll (the game server's part) and the commands
	// `spin`, `bet up|down|max` and `state`, each through the game's own dashboard input.
	public partial class HostScene
	{
		public const long STARTING_CREDITS = 10000;

		// CrystalForest's reel-plate max bet button (the maxOffset of its InitButtons).
		static readonly PhantomPoint CRYSTAL_FOREST_MAX_BET_MID = new PhantomPoint(0.7265625f, 0.7638889f);

		// The longest a spin may take to land and pay (simulated seconds).
		const float SPIN_TIMEOUT = 60;

		// The game server's part: the bankroll the player brings to the machine.
		static void SetSlotPlayerState()
		{
			PlayerInfo.Credits = STARTING_CREDITS;
			// The cabinet's default bet per line; a game's controller may set its own.
			FiveReelSlotGame.CONFIG_defaultBetPerLine = 1;
		}

		public OBDERELFiveReelSlotGame Slot
		{
			get { return ParentObject != null ? ParentObject.GetComponent<OBDERELFiveReelSlotGame>() : null; }
		}

		// Runs frames until the game has loaded.
		bool WaitForSlot()
		{
			return Slot != null && EngineLoop.RunUntil(() => Slot.m_bInitialized, 10);
		}

		// `spin`: presses the play button, then runs frames until the reels have landed and the win
		// has counted up, or a bonus has been triggered.
		void Spin(string[] args)
		{
			if (!WaitForSlot())
			{
				Output.WriteLine("spin: no slot");
				return;
			}
			OBDERELFiveReelSlotGame slot = Slot;
			EngineLoop.RunUntil(() => slot.m_i64CreditsToPayout == 0, SPIN_TIMEOUT);
			int iSpins = slot.m_iSpinCount;
			ClickAt(OBDERELFiveReelSlotGame.PLAY_BUTTON_MID);
			if (slot.m_eGameState == GameStates.SPINNING_REELS || slot.m_iSpinCount != iSpins)
			{
				EngineLoop.RunUntil(() => slot.m_eGameState != GameStates.SPINNING_REELS
					&& (slot.m_eGameState != GameStates.SHOWING_PAYOUTS || slot.m_i64CreditsToPayout == 0), SPIN_TIMEOUT);
				Output.WriteLine("spin");
				ReportCreditsChange();
			}
			else
			{
				Output.WriteLine("spin: not taken");
			}
			PrintState();
		}

		// `bet up|down|max`: presses the bet-per-line plus or minus button, or the max bet key M (on
		// CrystalForest, which binds no key to it, its reel-plate max bet button).
		void Bet(string[] args)
		{
			string what = args.Length > 1 ? args[1] : "";
			if (!WaitForSlot())
			{
				Output.WriteLine("bet: no slot");
				return;
			}
			switch (what)
			{
				case "up": ClickAt(OBDERELFiveReelSlotGame.BET_PLUS_BUTTON_MID); break;
				case "down": ClickAt(OBDERELFiveReelSlotGame.BET_MINUS_BUTTON_MID); break;
				case "max": if (Slot is RENNOTIA.Foundation.Slot.CrystalForest.CrystalForestSlotGame) ClickAt(CRYSTAL_FOREST_MAX_BET_MID); else PressKey(KeyCode.M); break;
				default: Output.WriteLine("bet up|down|max"); return;
			}
			Output.WriteLine("bet " + what);
			PrintState();
		}

		// A press and release at a point of the game's layout (fractions of the screen, y downwards).
		void ClickAt(PhantomPoint point)
		{
			EngineLoop.SetMousePosition(point.x * Screen.width, Screen.height - point.y * Screen.height);
			EngineLoop.SetMouseButton(0, true);
			EngineLoop.Step();
			EngineLoop.SetMouseButton(0, false);
			EngineLoop.Step();
		}

		void PressKey(KeyCode key)
		{
			EngineLoop.SetKey(key, true);
			EngineLoop.Step();
			EngineLoop.SetKey(key, false);
			EngineLoop.Step();
		}

		// The slot's state line: game state, the visible symbols reel by reel (top row first),
		// credits, bet, win, free spins and bonus.
		public string SlotLine()
		{
			OBDERELFiveReelSlotGame slot = Slot;
			if (slot == null || !slot.m_bInitialized)
				return "slot: loading";
			StringBuilder sb = new StringBuilder();
			sb.Append("state ").Append(slot.m_eGameState).Append("  reels");
			for (int iReel = 0; iReel < slot.m_iNumberOfReels; iReel++)
			{
				sb.Append(iReel == 0 ? " " : " | ");
				for (int iRow = 1; iRow <= VisibleRows(slot); iRow++)
					sb.Append(iRow > 1 ? "," : "").Append(slot.GetSymbolImageIndex(iReel, iRow));
			}
			sb.Append("  credits ").Append(slot.m_iCredits);
			sb.Append("  bet ").Append(slot.m_iBetPerLine).Append("x").Append(slot.m_iPaylinesBetCount).Append("=").Append(slot.GetTotalBetAmount(true));
			sb.Append("  win ").Append(slot.m_iWinAmount + slot.m_i64CreditsToPayout);
			sb.Append("  free spins ").Append(slot.m_bDoingFreeSpins ? "on, " + slot.m_iNumberOfFreeSpins + " left, won " + slot.m_i64FreeSpinWinAmount : "off");
			sb.Append(BrazilianBeautyLine(slot));
			sb.Append("  bonus ").Append(slot.GetCurrentBonusID() < 0 ? "none" : slot.GetCurrentBonusID() + " won " + slot.m_i64BonusWinAmount);
			if (slot.m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
				sb.Append("  paycharts page ").Append(slot.m_iCurrentPaychartIndex + 1).Append("/").Append(slot.m_iNumberOfPaycharts);
			sb.Append(HydraLine(slot));
			if (slot is RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah.InvadersFromPlanetMoolahSlotGame)
				sb.Append("  chain ").Append(((RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah.InvadersFromPlanetMoolahSlotGame)slot).GetConsecutiveCollapseCount());
			if (slot.m_sMessageText.Length > 0)
				sb.Append("  \"").Append(slot.m_sMessageText).Append("\"");
			return sb.ToString();
		}

		void PrintState()
		{
			if (Slot != null)
				Output.WriteLine(SlotLine());
		}
	}
}
