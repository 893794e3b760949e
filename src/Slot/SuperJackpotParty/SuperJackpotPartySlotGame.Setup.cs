using UnityEngine;

namespace RENNOTIA.Foundation.Slot.SuperJackpotParty
{
	public partial class SuperJackpotPartySlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// After base.InitButtons, the paychart buttons are moved to this game's layout. Prev,
		/// return and next each use one rect for their mouse-over, normal and disabled states, so a
		/// button does not shift when its state changes. us, ut and uu are assigned last so they
		/// take these rects and not the ones from the base.
		/// </summary>
		public override void InitButtons()
		{
			base.InitButtons();
			paychartButtonPanelDrawRect = new PhantomRect(0.3359375f, 0.77416664f, 0.32734376f, 0.06111111f);
			paychartPrevButtonMODrawRect = new PhantomRect(0.3453125f, 0.7838889f, 0.0375f, 0.030555556f);
			paychartPrevButtonDrawRect = new PhantomRect(0.3453125f, 0.7838889f, 0.0375f, 0.030555556f);
			paychartPrevButtonDisabledDrawRect = new PhantomRect(0.3453125f, 0.7838889f, 0.0375f, 0.030555556f);
			paychartReturnButtonMODrawRect = new PhantomRect(0.4421875f, 0.78249997f, 0.11484375f, 0.033333335f);
			paychartReturnButtonDrawRect = new PhantomRect(0.4421875f, 0.78249997f, 0.11484375f, 0.033333335f);
			paychartReturnButtonDisabledDrawRect = new PhantomRect(0.4421875f, 0.78249997f, 0.11484375f, 0.033333335f);
			paychartNextButtonMODrawRect = new PhantomRect(0.61640626f, 0.7838889f, 0.0375f, 0.030555556f);
			paychartNextButtonDrawRect = new PhantomRect(0.61640626f, 0.7838889f, 0.0375f, 0.030555556f);
			paychartNextButtonDisabledDrawRect = new PhantomRect(0.61640626f, 0.7838889f, 0.0375f, 0.030555556f);
			us = paychartPrevButtonDrawRect;
			ut = paychartReturnButtonDrawRect;
			uu = paychartNextButtonDrawRect;
		}

		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();
			// Indices 0 to 4 are written directly, so partyFavorRects must already exist with at
			// least five slots, or this throws.
			partyFavorRects[0] = new PhantomRect(0.3515625f, 0.29444444f, 0.1171875f, 0.125f);
			partyFavorRects[1] = new PhantomRect(0.465625f, 0.3472222f, 0.0609375f, 0.18055555f);
			partyFavorRects[2] = new PhantomRect(0.5257813f, 0.29444444f, 0.1125f, 0.13055556f);
			partyFavorRects[3] = new PhantomRect(0.36484376f, 0.43611112f, 0.090625f, 0.119444445f);
			partyFavorRects[4] = new PhantomRect(0.53046876f, 0.4263889f, 0.103125f, 0.1388889f);
			SetupPresentPrizes();
			SetupFavorPrizes();
			InitWhackPooperAssets();
			// Loops at zero volume, so it stays silent until something raises its volume.
			newBonusMusicSample.Loop();
			newBonusMusicSample.SetVolume(0f);
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
			discoLoopSample.Loop();
			discoLoopSample.SetVolume(0f);
		}

		/// <summary>
		/// Only the two per-spin sound flags are cleared; base.ResetSpinBasedVariables is not
		/// called here.
		/// </summary>
		public override void ResetSpinBasedVariables()
		{
			balloonSoundPlayed = false;
			discoBallSoundPlayed = false;
		}

		/// <summary>
		/// Only id 0 has a name; any other id gives an empty string.
		/// </summary>
		public static string GetBonusStatsName(int iUniqueID)
		{
			switch (iUniqueID)
			{
			case 0:
				return "Free Spins";
			default:
				return string.Empty;
			}
		}

		public override void InitSymbolPays()
		{
			base.InitSymbolPays();
			// Ranks follow the last pay value below, highest first: symbol 4 (5000) is 0, symbol
			// 10 (1000) is 1, and so on down to symbol 1 (80) at 7. Symbols 2, 5 and 6 pay nothing
			// and get no rank here.
			iSymbolRank[4] = 0;
			iSymbolRank[10] = 1;
			iSymbolRank[3] = 2;
			iSymbolRank[9] = 3;
			iSymbolRank[7] = 4;
			iSymbolRank[0] = 5;
			iSymbolRank[8] = 6;
			iSymbolRank[1] = 7;
			AddSymbolPay(0, 0, 0, 10, 30, 150);
			AddSymbolPay(1, 0, 0, 5, 15, 80);
			AddSymbolPay(2, 0, 0, 0, 0, 0);
			AddSymbolPay(3, 0, 0, 30, 100, 500);
			AddSymbolPay(4, 0, 10, 100, 500, 5000);
			AddSymbolPay(5, 0, 0, 0, 0, 0);
			AddSymbolPay(6, 0, 0, 0, 0, 0);
			AddSymbolPay(7, 0, 0, 15, 40, 200);
			AddSymbolPay(8, 0, 0, 5, 20, 100);
			AddSymbolPay(9, 0, 0, 20, 80, 400);
			AddSymbolPay(10, 0, 0, 50, 300, 1000);
		}

		public override void RenderPaylineLayer()
		{
			// Set before base rendering so the highlighter draws symbols closed for this pass.
			highlighter.bForceSymbolClosed = true;
			base.RenderPaylineLayer();
		}

		public override void PlayPayingOutSound()
		{
			// Integer division, so the fraction is dropped. For example, a win of 503 at 5 per
			// line gives 100. A zero bet per line throws.
			long winMultiple = GetTotalWinAmount() / m_iBetPerLine;
			int payoutLevel = 0;
			// Maps the multiple to levels 1 to 19 through descending thresholds. For example, 100
			// is above 97, so it gives 8. 30 is 33 or less but above 25, so it gives 4. 5 gives 1.
			payoutLevel = ((winMultiple > 10000000) ? 19 : ((winMultiple > 1500) ? 18 : ((winMultiple > 1250) ? 17 : ((winMultiple > 1000) ? 16 : ((winMultiple > 800) ? 15 : ((winMultiple > 520) ? 14 : ((winMultiple > 281) ? 13 : ((winMultiple > 241) ? 12 : ((winMultiple > 201) ? 11 : ((winMultiple > 161) ? 10 : ((winMultiple > 129) ? 9 : ((winMultiple > 97) ? 8 : ((winMultiple <= 65) ? ((winMultiple <= 41) ? ((winMultiple <= 33) ? ((winMultiple <= 25) ? ((winMultiple <= 17) ? ((winMultiple > 9) ? 2 : 1) : 3) : 4) : 5) : 6) : 7)))))))))))));
			// Moves the level by one according to how close the total bet is to the maximum. For
			// example, with 20 lines at a max of 10 per line, a 150 bet is above about 133.3, so
			// it adds one.
			if (m_iBetPerLine * m_iPaylinesBetCount > m_iNumberOfPaylines * m_iMaxBetPerLine * 0.6666667f)
			{
				payoutLevel++;
			}
			else if (m_iBetPerLine * m_iPaylinesBetCount < m_iNumberOfPaylines * m_iMaxBetPerLine * 0.33333334f)
			{
				payoutLevel--;
			}
			// Clamps the adjusted level back into 1 to 19. Level 1 lowered to 0 returns to 1, and
			// level 19 raised to 20 returns to 19.
			if (payoutLevel <= 0)
			{
				payoutLevel = 1;
			}
			else if (payoutLevel > 19)
			{
				payoutLevel = 19;
			}
			// After the clamp, default is never reached. Levels 1 and 2 give no delay, and the
			// delay grows with the level up to 48000.
			switch (payoutLevel)
			{
			default:
				m_fFreeSpinsMusicFadeInDelay = 0f;
				break;
			case 1:
				m_fFreeSpinsMusicFadeInDelay = 0f;
				break;
			case 2:
				m_fFreeSpinsMusicFadeInDelay = 0f;
				break;
			case 3:
				m_fFreeSpinsMusicFadeInDelay = 450f;
				break;
			case 4:
				m_fFreeSpinsMusicFadeInDelay = 900f;
				break;
			case 5:
				m_fFreeSpinsMusicFadeInDelay = 1200f;
				break;
			case 6:
				m_fFreeSpinsMusicFadeInDelay = 1500f;
				break;
			case 7:
				m_fFreeSpinsMusicFadeInDelay = 2400f;
				break;
			case 8:
				m_fFreeSpinsMusicFadeInDelay = 2800f;
				break;
			case 9:
				m_fFreeSpinsMusicFadeInDelay = 3500f;
				break;
			case 10:
				m_fFreeSpinsMusicFadeInDelay = 3700f;
				break;
			case 11:
				m_fFreeSpinsMusicFadeInDelay = 5400f;
				break;
			case 12:
				m_fFreeSpinsMusicFadeInDelay = 6800f;
				break;
			case 13:
				m_fFreeSpinsMusicFadeInDelay = 9800f;
				break;
			case 14:
				m_fFreeSpinsMusicFadeInDelay = 15500f;
				break;
			case 15:
				m_fFreeSpinsMusicFadeInDelay = 22250f;
				break;
			case 16:
				m_fFreeSpinsMusicFadeInDelay = 28000f;
				break;
			case 17:
				m_fFreeSpinsMusicFadeInDelay = 34000f;
				break;
			case 18:
				m_fFreeSpinsMusicFadeInDelay = 39500f;
				break;
			case 19:
				m_fFreeSpinsMusicFadeInDelay = 48000f;
				break;
			}
			// The countup loop plays only for wins of at most 25 times the total bet. It picks one
			// of two samples at random. m_bPlayingCountup is set only in this branch.
			if (GetTotalWinAmount() <= 25L * m_iBetPerLine * m_iPaylinesBetCount)
			{
				if (UnityEngine.Random.Range(0, 2) == 0)
				{
					bupSample[0].Loop();
				}
				else
				{
					bupSample[1].Loop();
				}
				m_bPlayingCountup = true;
			}
			m_fCreditCounterStartTime = PhantomUtil.PhantomGetTimeMS();
			// During free spins the counter starts from the free-spin win total; otherwise it
			// starts from the credits.
			if (m_bDoingFreeSpins)
			{
				m_iCreditCounterStartValue = m_i64FreeSpinWinAmount;
			}
			else
			{
				m_iCreditCounterStartValue = m_iCredits;
			}
			m_iCreditCounterWinValue = GetTotalWinAmount();
			// Starts the fade-in clock and arms the fade, which pairs with the delay chosen above.
			m_fFreeSpinsMusicFadeInTimer = PhantomUtil.PhantomGetTimeMS();
			m_bShouldDoFreeSpinMusicFadeIn = true;
		}
	}
}
