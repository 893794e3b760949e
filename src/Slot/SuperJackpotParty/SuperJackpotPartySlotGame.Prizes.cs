using UnityEngine;

namespace RENNOTIA.Foundation.Slot.SuperJackpotParty
{
	public partial class SuperJackpotPartySlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Bonus states past the picks: the unopened presents are being revealed, then the bonus
		/// has ended and waits to be left.
		/// </summary>
		protected const int BONUS_STATE_REVEAL = 5;
		protected const int BONUS_STATE_DONE = 6;
		/// <summary>
		/// RevealAllInBonus shows its last present at 5875 ms.
		/// </summary>
		protected const float REVEAL_TIME = 6000.0f;
		protected const int WHACK_STATE_INTRO = 11;

		/// <summary>
		/// The 43 presents: credit prizes (times the total bet), the 3x multiplier (-1), the
		/// variable multiplier (-12), the dance (-2), the whack (-3) and the seven party poopers
		/// (-4 to -11, no -9), one of which ends the bonus when found outside a multiplier.
		/// </summary>
		static readonly int[] presentPrizeTable =
		{
			1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 5, 5, 5, 5, 10, 10, 20, 20,
			-1, -1, -12, -12, -2, -3, -4, -5, -6, -7, -8, -10, -11
		};

		/// <summary>
		/// Whack-a-pooper figures stand where the mallet lands on them.
		/// </summary>
		static readonly PhantomPoint[] whackPooperPositions =
		{
			new PhantomPoint(0.5703125f, 0.17222223f), new PhantomPoint(0.671875f, 0.25416666f), new PhantomPoint(0.7679688f, 0.25694445f),
			new PhantomPoint(0.5601562f, 0.41805556f), new PhantomPoint(0.78515625f, 0.41527778f), new PhantomPoint(0.675f, 0.42777777f)
		};

		private float fRevealEndTime;

		/// <summary>
		/// The disco ball stands in for the other symbols: it pays nothing itself, yet its sound
		/// plays when it lies on a winning line.
		/// </summary>
		public override int GetWildSymbol()
		{
			return 2;
		}

		//==========================================================================
		// Prizes

		/// <summary>
		/// Shuffles the prizes into the presents, labels them and starts a new bonus from plain
		/// picks at 1x.
		/// </summary>
		protected void SetupPresentPrizes()
		{
			PhantomArrayList<int> prizes = new PhantomArrayList<int>();
			for (int i = 0; i < presentPrizeTable.Length; i++)
				prizes.Add(presentPrizeTable[i]);
			prizes.Shuffle();
			long totalBet = m_iBetPerLine * m_iPaylinesBetCount;
			for (int i = 0; i < 43; i++)
			{
				presentPrizesValues[i] = prizes[i];
				string text = GetPresentPrizeText(prizes[i], totalBet);
				presentPrizesSprites[i].SetText(text);
				presentPrizesSprites[i].SetFadeLevel(0.0f);
				presentPrizesSprites[i].SetXScale(1.0f);
				presentPrizesSprites[i].SetMidPosition(m_pBonusPresentPosition[i]);
				presentPrizesSpritesGrey[i].SetText(text);
				presentPrizesSpritesGrey[i].SetFadeLevel(0.0f);
				presentPrizesSpritesGrey[i].SetXScale(1.0f);
				presentPrizesSpritesGrey[i].SetMidPosition(m_pBonusPresentPosition[i]);
			}
			bonusState = 0;
			bonusSubState = 0;
			m_iPresentMultiplier1 = 1;
			m_iPresentMultiplier2 = 1;
			iRemainingMultiplierPicks1 = 0;
			iRemainingMultiplierPicks2 = 0;
			m_iDanceWinnings = 0;
			m_iWhackWinnings = 0;
			m_bWaitingOnWhackSelection = false;
			m_pBonusTotalBetSprite.SetText(PhantomSlotUtil.GetCreditsString(totalBet, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
			m_pBonusCreditsWonSprite.SetText(PhantomSlotUtil.GetCreditsString(0, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
		}

		string GetPresentPrizeText(int value, long totalBet)
		{
			if (value > 0)
				return PhantomSlotUtil.GetCreditsString(totalBet * value, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
			switch (value)
			{
			case -1:
				return "3X";
			case -12:
				return "MULTIPLIER";
			case -2:
				return "DANCE";
			case -3:
				return "WHACK";
			default:
				return "POOPER";
			}
		}

		/// <summary>
		/// The party favours, in the order of their rects, start each bonus hidden, colour and grey
		/// alike.
		/// </summary>
		protected void SetupFavorPrizes()
		{
			partyFavorSprites = new PhantomSprite[] { pSprite_PartyFavorNoise, pSprite_PartyFavorHat, pSprite_PartyFavorPopper, pSprite_PartyFavorTickler, pSprite_PartyFavorHorn };
			partyFavorSpritesGrey = new PhantomSprite[] { pSprite_PartyFavorNoiseGray, pSprite_PartyFavorHatGray, pSprite_PartyFavorPopperGray, pSprite_PartyFavorTicklerGray, pSprite_PartyFavorHornGray };
			for (int i = 0; i < 5; i++)
			{
				partyFavorSprites[i].SetFadeLevel(0.0f);
				partyFavorSpritesGrey[i].SetFadeLevel(0.0f);
			}
			m_pPartyFavorBackgroundSprite.SetFadeLevel(0.0f);
		}

		/// <summary>
		/// The whack board, its meter with picks and win, the mallet and the six figures with
		/// their prizes, all hidden until a whack present is picked.
		/// </summary>
		protected void InitWhackPooperAssets()
		{
			m_pWhackBackgroundSprite = new PhantomSprite(m_pWhackBackgroundTexture);
			m_pWhackBackgroundSprite.SetMidPosition(0.5f, 0.40555555f);
			m_pWhackBackgroundSprite.SetFadeLevel(0.0f);
			m_pWhackMeterSprite = new PhantomSprite(m_pWhackMeterTexture);
			m_pWhackMeterSprite.SetMidPosition(0.5f, 0.7270833f);
			m_pWhackMeterSprite.SetFadeLevel(0.0f);
			m_pWhackMeterPicksSprite = new PhantomSprite("3", m_pDanceFont);
			m_pWhackMeterPicksSprite.SetMidPosition(0.4f, 0.7270833f);
			m_pWhackMeterPicksSprite.SetFadeLevel(0.0f);
			m_pWhackMeterWinSprite = new PhantomSprite("0", m_pDanceFont);
			m_pWhackMeterWinSprite.SetMidPosition(0.6f, 0.7270833f);
			m_pWhackMeterWinSprite.SetFadeLevel(0.0f);
			m_pWhackMalletSprite = new PhantomSprite(m_pWhackMalletTilemap);
			m_pWhackMalletSprite.SetMidPosition(0.559375f, 0.41944444f);
			m_pWhackMalletSprite.SetFadeLevel(0.0f);
			m_pExtraWhackSprite = new PhantomSprite(m_pExtraWhackTexture);
			m_pExtraWhackSprite.SetFadeLevel(0.0f);
			for (int i = 0; i < 6; i++)
			{
				m_pWhackPooperSprite[i] = new PhantomSprite(m_pWhackPooperTilemap[i]);
				m_pWhackPooperSprite[i].SetMidPosition(whackPooperPositions[i]);
				m_pWhackPooperSprite[i].SetFadeLevel(0.0f);
				m_pWhackPrizeSprite[i] = new PhantomSprite(string.Empty, m_pPresentFont);
				m_pWhackPrizeSprite[i].SetMidPosition(whackPooperPositions[i].x, whackPooperPositions[i].y - 0.1f);
				m_pWhackPrizeSprite[i].SetFadeLevel(0.0f);
			}
		}

		/// <summary>
		/// Puts up all six figures with fresh prizes (1 to 5 times the total bet) and hides the
		/// extra whack behind one of them.
		/// </summary>
		protected void SetupNewWhackPick()
		{
			long totalBet = m_iBetPerLine * m_iPaylinesBetCount;
			m_iBonusWhackLocation = Random.Range(0, 6);
			for (int i = 0; i < 6; i++)
			{
				m_iWhackPrizeValue[i] = totalBet * Random.Range(1, 6);
				m_pWhackPrizeSprite[i].SetText(PhantomSlotUtil.GetCreditsString(m_iWhackPrizeValue[i], m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
				m_pWhackPrizeSprite[i].SetFadeLevel(0.0f);
				m_pWhackPooperSprite[i].SetCurrentTile(0);
				m_pWhackPooperSprite[i].SetScale(1.0f);
				m_pWhackPooperSprite[i].SetFadeLevel(1.0f);
			}
			m_pExtraWhackSprite.SetFadeLevel(0.0f);
			m_bWaitingOnWhackSelection = true;
		}

		/// <summary>
		/// The whack is over (its winnings are in the bonus win): the meter shows them and the
		/// board leaves.
		/// </summary>
		protected void SetWhackWinAmount()
		{
			m_pWhackMeterWinSprite.SetText(PhantomSlotUtil.GetCreditsString(m_iWhackWinnings, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
			float fNow = PhantomUtil.PhantomGetTimeMS();
			m_pWhackBackgroundSprite.QueueFade(fNow + 1000, 0.0f, 250);
			m_pWhackMeterSprite.QueueFade(fNow + 1000, 0.0f, 250);
			m_pWhackMeterPicksSprite.QueueFade(fNow + 1000, 0.0f, 250);
			m_pWhackMeterWinSprite.QueueFade(fNow + 1000, 0.0f, 250);
			m_pExtraWhackSprite.SetFadeLevel(0.0f);
			for (int i = 0; i < 6; i++)
			{
				m_pWhackPooperSprite[i].SetFadeLevel(0.0f);
				m_pWhackPrizeSprite[i].QueueFade(fNow + 1000, 0.0f, 250);
			}
			if (CONFIG_useReducedGraphics)
				WhackMalletIrrTilemap.SetVisible(false);
			else
				m_pWhackMalletSprite.SetFadeLevel(0.0f);
			m_iWhackWinnings = 0;
			bonusSubState = WHACK_STATE_TRANS_OUT;
		}

		//==========================================================================
		// Bonus flow past the picks

		/// <summary>
		/// Moves the bonus on where no pick does: the whack board comes up after the mallet is
		/// thrown, the dance hands back to the picks when it has played, and a pooper found
		/// outside a multiplier (or the last present) reveals the rest and ends the bonus.
		/// </summary>
		void UpdateBonusProgress()
		{
			float fNow = PhantomUtil.PhantomGetTimeMS();
			if (bonusState == 2 && bonusSubState == WHACK_STATE_INTRO && psGetWapBoardAnim.ActionsComplete() && psThrowsMalletAnim.ActionsComplete())
			{
				m_iWhackWinnings = 0;
				m_pWhackBackgroundSprite.SetFadeLevel(1.0f);
				m_pWhackMeterSprite.SetFadeLevel(1.0f);
				m_pWhackMeterPicksSprite.SetText(m_iWhackPicksRemaining.ToString());
				m_pWhackMeterPicksSprite.SetFadeLevel(1.0f);
				m_pWhackMeterWinSprite.SetText(PhantomSlotUtil.GetCreditsString(0, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
				m_pWhackMeterWinSprite.SetFadeLevel(1.0f);
				if (CONFIG_useReducedGraphics)
					WhackMalletIrrTilemap.SetVisible(true);
				else
					m_pWhackMalletSprite.SetFadeLevel(1.0f);
				bonusSubState = WHACK_STATE_SELECTING;
			}
			else if (bonusState == 1 && m_pDancePartyBackgroundSprite.ActionsComplete())
			{
				bonusState = (iRemainingMultiplierPicks1 > 0 && m_iPresentMultiplier1 > 1) ? 3 : 0;
			}
			else if ((bonusState == 4 || ((bonusState == 0 || bonusState == 3) && !AnyPresentUnopened())) && BonusSpritesIdle())
			{
				RevealAllInBonus();
				fRevealEndTime = fNow + REVEAL_TIME;
				bonusState = BONUS_STATE_REVEAL;
			}
			else if (bonusState == BONUS_STATE_REVEAL && fNow >= fRevealEndTime)
			{
				bonusState = BONUS_STATE_DONE;
				CheckPayoutStatus();
			}
		}

		bool AnyPresentUnopened()
		{
			for (int i = 0; i < 43; i++)
			{
				if (presentPrizesSprites[i].GetFadeLevel() == 0.0f)
					return true;
			}
			return false;
		}

		bool BonusSpritesIdle()
		{
			for (int i = 0; i < 43; i++)
			{
				if (!m_pBonusPresentSprite[i].ActionsComplete() || !presentPrizesSprites[i].ActionsComplete())
					return false;
			}
			return m_pPooperPersonSprite.ActionsComplete() && m_pBonusCreditsWonSprite.ActionsComplete();
		}

		/// <summary>
		/// Steps and draws the pick board, its presents and prizes, the meters, and whichever of the
		/// multiplier, dance and whack is running; then moves the bonus on.
		/// </summary>
		public override void RenderBonusRound()
		{
			if (GetCurrentBonusID() != 0)
				return;
			UpdateAndDraw(m_pPartyPickemBackgroundSprite);
			UpdateAndDraw(m_pPartyRoomSprite);
			UpdateAndDraw(m_pBillyPartySprite);
			UpdateAndDraw(m_pCindyPartySprite);
			if (CONFIG_useReducedGraphics)
			{
				UpdateAndDraw(psTiffany);
				UpdateAndDraw(psJohn);
				UpdateAndDraw(psJordy);
			}
			else
			{
				UpdateAndDraw(m_pTiffanyPartySprite);
				UpdateAndDraw(m_pJohnPartySprite);
				UpdateAndDraw(m_pJordyPartySprite);
			}
			for (int i = 0; i < 43; i++)
			{
				UpdateAndDraw(m_pBonusPresentSprite[i]);
				UpdateAndDraw(presentPrizesSpritesGrey[i]);
				UpdateAndDraw(presentPrizesSprites[i]);
			}
			UpdateAndDraw(pSprite_Dance_Bonus_Gray);
			UpdateAndDraw(pSprite_Whack_Pooper_Gray);
			for (int i = 0; i < 5; i++)
			{
				UpdateAndDraw(partyFavorSpritesGrey[i]);
				UpdateAndDraw(partyFavorSprites[i]);
			}
			UpdateAndDraw(m_pBonusTotalBetSprite);
			UpdateAndDraw(m_pBonusCreditsWonSprite);

			UpdateAndDraw(m_pMultiplierBonusBackgroundSprite);
			if (bonusState == 3)
			{
				MultPickText.SetText(iRemainingMultiplierPicks1.ToString());
				UpdateAndDraw(MultPickText);
				UpdateAndDraw(m_iPresentMultiplier1 >= 10 ? p10x_Sprite : (m_iPresentMultiplier1 >= 5 ? p5X_Sprite : p3x_Sprite));
			}
			UpdateAndDraw(psGetReadyAnim);
			UpdateAndDraw(psExitFromWapAnim);
			UpdateAndDraw(psSurpriseBumpingAnim);
			UpdateAndDraw(psSurpriseAnim);

			UpdateAndDraw(m_pDancePartyBackgroundSprite);
			if (bonusState == 1)
			{
				UpdateAndDraw(m_pDancePartyMeterSprite);
				UpdateAndDraw(m_pDancePartyCounterSprite);
				UpdateAndDraw(psDanceArmUpAnim);
				UpdateAndDraw(psDanceCabbagePatchAnim);
				UpdateAndDraw(psDanceChinAnim);
				UpdateAndDraw(psDanceHeadAnim);
				UpdateAndDraw(psDanceOuchAnim);
				UpdateAndDraw(psDancePoseAnim);
				UpdateAndDraw(psDanceRunningAnim);
				UpdateAndDraw(psDanceSpinAnim);
				UpdateAndDraw(psDancetongueAnim);
			}

			UpdateAndDraw(psGetWapBoardAnim);
			UpdateAndDraw(psThrowsMalletAnim);
			UpdateAndDraw(m_pWhackBackgroundSprite);
			UpdateAndDraw(m_pWhackMeterSprite);
			UpdateAndDraw(m_pWhackMeterPicksSprite);
			UpdateAndDraw(m_pWhackMeterWinSprite);
			for (int i = 0; i < 6; i++)
			{
				UpdateAndDraw(m_pWhackPooperSprite[i]);
				UpdateAndDraw(m_pWhackPrizeSprite[i]);
			}
			UpdateAndDraw(m_pExtraWhackSprite);
			if (CONFIG_useReducedGraphics)
			{
				WhackMalletIrrTilemap.Update();
				WhackMalletIrrTilemap.Draw();
			}
			else
			{
				UpdateAndDraw(m_pWhackMalletSprite);
			}

			UpdateBonusProgress();
		}

		static void UpdateAndDraw(PhantomSprite sprite)
		{
			sprite.Update();
			sprite.Draw();
		}
	}
}
