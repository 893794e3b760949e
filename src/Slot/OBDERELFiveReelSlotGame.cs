using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A five-reel slot in the OBDEREL cabinet: its dashboard buttons (lines, bet per line, max
	/// bet, repeat bet and play), the meters and message text, and the pay charts.
	/// </summary>
	public abstract class OBDERELFiveReelSlotGame : FiveReelSlotGame
	{
		// Dashboard buttons, left to right under the meters (screen fractions, y downwards).
		const float BUTTON_Y = 0.8611111f;
		const float BUTTON_W = 0.0625f;
		const float BUTTON_H = 0.0833333f;
		public static readonly PhantomPoint COLLECT_BUTTON_MID = new PhantomPoint(0.2f, BUTTON_Y);
		public static readonly PhantomPoint LINES_MINUS_BUTTON_MID = new PhantomPoint(0.3f, BUTTON_Y);
		public static readonly PhantomPoint LINES_PLUS_BUTTON_MID = new PhantomPoint(0.375f, BUTTON_Y);
		public static readonly PhantomPoint BET_MINUS_BUTTON_MID = new PhantomPoint(0.45f, BUTTON_Y);
		public static readonly PhantomPoint BET_PLUS_BUTTON_MID = new PhantomPoint(0.525f, BUTTON_Y);
		public static readonly PhantomPoint MAX_BET_BUTTON_MID = new PhantomPoint(0.625f, BUTTON_Y);
		public static readonly PhantomPoint REPEAT_BET_BUTTON_MID = new PhantomPoint(0.725f, BUTTON_Y);
		public static readonly PhantomPoint PLAY_BUTTON_MID = new PhantomPoint(0.825f, BUTTON_Y);

		public PhantomButton collectButton;
		public PhantomButton linesPlayedPlusButton;
		public PhantomButton linesPlayedMinusButton;
		public PhantomButton creditsPerLinePlusButton;
		public PhantomButton creditsPerLineMinusButton;
		public PhantomButton obderelMaxBetButton;
		public PhantomButton obderelRepeatBetButton;
		public PhantomButton obderelPlayButton;
		// The cabinet's other buttons: denomination (ur), menu, bet down and up, and the win
		// meter's credits or cash toggle.
		public OBDERELBigDashboardButton ur;
		public PhantomButton menuButton;
		public OBDERELSmallDashboardButton decreaseBetButton;
		public OBDERELSmallDashboardButton increaseBetButton;
		public PhantomButton winAreaCreditsOrCashToggleButton;
		public PhantomRect winAreaCashCreditsToggleRect = new PhantomRect(0.6f, 0.65f, 0.2f, 0.08f);
		/// <summary>
		/// The cabinet's button art, one atlas; buttons draw regions of it.
		/// </summary>
		public PhantomTexture obderelAtlas;
		public PhantomSample mousePressSample;
		public PhantomSample mouseReleaseSample;
		public PhantomSample mouseOverSample;
		public static bool drawDenom = false;
		public static bool denomFixedAtOneCent = true;
		/// <summary>
		/// Set while the game takes no dashboard input.
		/// </summary>
		public bool bInputDisabled;

		public PhantomFont obderelDashboardCreditsFont;
		public PhantomFont payInfoFont;
		public PhantomText betText;
		public PhantomText lineBetText;
		public PhantomText linesPlayedText;
		public PhantomText obderelMessageCenterText;
		public PhantomText bigWinText;
		public PhantomText creditsText;
		public PhantomText winText;
		// The pay boxes drawn round a winning symbol.
		public Texture2D obderelInnerPayboxTexture;
		public Texture2D obderelOuterPayboxTexture;
		public PhantomTexture obderelInnerPaybox;
		public PhantomTexture obderelOuterPaybox;
		public PhantomText obderelMessageStrokeText;

		// Meters: credits, win (its font by the win's length) and the free spins left.
		public static bool CONFIG_ShowRetailDashboardText = true;
		public PhantomText remainingFreeSpinsText;
		public PhantomFont winMeterLargeFont;
		public PhantomFont winMeterMediumFont;
		public PhantomFont winMeterSmallFont;
		public SkittleRenderer skittleRenderer = new SkittleRenderer();

		// The dashboard art: the denomination shown (the one-cent sign or one of the 17
		// denominations' rects) and the 13 frames of the win animation.
		public PhantomTexture largeOneCent;
		public Denominations[] denomValues = new Denominations[17];
		public PhantomRect[] denomDrawRects = new PhantomRect[17];
		public PhantomRect[] denomUVRects = new PhantomRect[17];
		public PhantomRect winAnimDrawRect = new PhantomRect(0, 0, 1, 1);
		public PhantomRect[] winAnimUVRects = new PhantomRect[13];
		public float lastWinAnimUpdateTime;

		// Pay charts: eight pages and a panel with previous, return and next buttons.
		public PhantomTexture payglass1Drawable;
		public PhantomTexture payglass2Drawable;
		public PhantomTexture payglass3Drawable;
		public PhantomTexture payglass4Drawable;
		public PhantomTexture payglass5Drawable;
		public PhantomTexture payglass6Drawable;
		public PhantomTexture payglass7Drawable;
		public PhantomTexture payglass8Drawable;
		public PhantomTexture paychartButtonPanelDrawable;
		public PhantomRect paychartButtonPanelDrawRect;
		public PhantomRect paychartButtonPanelUVRect = new PhantomRect(0, 0, 1, 1);
		public PhantomRect paychartPrevButtonDrawRect;
		public PhantomRect paychartPrevButtonMODrawRect;
		public PhantomRect paychartPrevButtonDisabledDrawRect;
		public PhantomRect paychartPrevButtonMOUVRect = new PhantomRect(0, 0, 1, 1);
		public PhantomRect paychartReturnButtonDrawRect;
		public PhantomRect paychartReturnButtonMODrawRect;
		public PhantomRect paychartReturnButtonDisabledDrawRect;
		public PhantomRect paychartReturnButtonMOUVRect = new PhantomRect(0, 0, 1, 1);
		public PhantomRect paychartNextButtonDrawRect;
		public PhantomRect paychartNextButtonMODrawRect;
		public PhantomRect paychartNextButtonDisabledDrawRect;
		public PhantomRect paychartNextButtonMOUVRect = new PhantomRect(0, 0, 1, 1);
		public PhantomRect paychartPrevButtonEnabledDrawRect;
		public PhantomRect paychartReturnButtonEnabledDrawRect;
		public PhantomRect paychartNextButtonEnabledDrawRect;
		public PhantomRect paychartPrevButtonDisabledUVRect = new PhantomRect(0, 0, 1, 1);
		public PhantomRect paychartReturnButtonDisabledUVRect = new PhantomRect(0, 0, 1, 1);
		public PhantomRect paychartNextButtonDisabledUVRect = new PhantomRect(0, 0, 1, 1);
		/// <summary>
		/// Where the pay chart pages are drawn.
		/// </summary>
		public PhantomRect paychartDrawRect;
		/// <summary>
		/// Hit regions of the pay chart previous, return and next buttons.
		/// </summary>
		public PhantomRect us;
		public PhantomRect ut;
		public PhantomRect uu;

		/// <summary>
		/// The message shown in the dashboard's centre.
		/// </summary>
		public string m_sMessageText = string.Empty;

		/// <summary>
		/// Cabinet settings a controller may change: whether the pay charts draw the slot behind
		/// them, whether the help screens use a sub-region, and whether the retail dashboard
		/// buttons show.
		/// </summary>
		public static bool drawSlotInPaycharts = true;
		public static bool useHelpScreenSubRegion = false;
		public static bool CONFIG_ShowRetailDashboardButtons = true;

		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
			paychartButtonPanelDrawable = new PhantomTexture(new Texture2D(256, 32));
			obderelAtlas = new PhantomTexture(new Texture2D(512, 512));
			obderelInnerPayboxTexture = new Texture2D(136, 114);
			obderelOuterPayboxTexture = new Texture2D(136, 114);
		}

		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();
			obderelDashboardCreditsFont = new PhantomFont();
			payInfoFont = new PhantomFont();
		}

		/// <summary>
		/// The big-win, credits and win meter texts; games set their fonts and places.
		/// </summary>
		public override void InitPhantomTexts()
		{
			base.InitPhantomTexts();
			bigWinText = new PhantomText(payInfoFont);
			creditsText = new PhantomText(obderelDashboardCreditsFont);
			winText = new PhantomText(obderelDashboardCreditsFont);
			largeOneCent = new PhantomTexture(new Texture2D(64, 64));
		}

		public override void InitButtons()
		{
			base.InitButtons();
			collectButton = CreateDashboardButton(COLLECT_BUTTON_MID, null);
			linesPlayedMinusButton = CreateDashboardButton(LINES_MINUS_BUTTON_MID, e => DoBetOneLessPayline());
			linesPlayedPlusButton = CreateDashboardButton(LINES_PLUS_BUTTON_MID, e => { if (OkToFireBetOnePayline()) DoBetOnePayline(); });
			creditsPerLineMinusButton = CreateDashboardButton(BET_MINUS_BUTTON_MID, HandleDecreaseBetButton);
			creditsPerLinePlusButton = CreateDashboardButton(BET_PLUS_BUTTON_MID, HandleIncreaseBetButton);
			obderelMaxBetButton = CreateDashboardButton(MAX_BET_BUTTON_MID, e => FireAction(SlotActions.MAX_BET));
			obderelRepeatBetButton = CreateDashboardButton(REPEAT_BET_BUTTON_MID, e => FireAction(SlotActions.PLAY_REPEAT_BET));
			obderelPlayButton = CreateDashboardButton(PLAY_BUTTON_MID, e => FireAction(SlotActions.PLAY_REPEAT_BET));
			obderelPlayButton.SetKeybind(KeyCode.Space);
			obderelMaxBetButton.SetKeybind(KeyCode.M);

			obderelDashboardCreditsFont = new PhantomFont();
			payInfoFont = new PhantomFont();
			betText = new PhantomText(obderelDashboardCreditsFont);
			lineBetText = new PhantomText(obderelDashboardCreditsFont);
			linesPlayedText = new PhantomText(obderelDashboardCreditsFont);
			obderelMessageCenterText = new PhantomText(obderelDashboardCreditsFont);
			obderelMessageStrokeText = new PhantomText(obderelDashboardCreditsFont);
			remainingFreeSpinsText = new PhantomText(obderelDashboardCreditsFont);
			winMeterLargeFont = new PhantomFont();
			winMeterMediumFont = new PhantomFont();
			winMeterSmallFont = new PhantomFont();
		}

		PhantomButton CreateDashboardButton(PhantomPoint mid, PhantomButton.ButtonEventHandler handler)
		{
			PhantomRect rect = PhantomUtil.CreateRectFromCenterCoord(mid.x, mid.y, BUTTON_W, BUTTON_H);
			PhantomButton button = new PhantomButton(rect, rect, (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null);
			button.buttonEventHandler = handler;
			return button;
		}

		public override void HandleInput()
		{
			if (m_eRenderState == RenderStates.SHOWING_BONUS)
			{
				HandleBonusInput();
				return;
			}
			if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
			{
				HandlePaychartInput();
				return;
			}
			if (m_eRenderState != RenderStates.SHOWING_NO_BONUS)
				return;
			UpdateButtons();
		}

		public virtual void UpdateButtons()
		{
			// A free-spin or respin round keeps the bet that won it: until it has paid, the bet
			// buttons are greyed out, as the games' SetCaseButtonsEnabled grey them by this flag.
			bInputDisabled = m_bDoingFreeSpins || m_bFreeSpinsTriggered;
			creditsPerLinePlusButton.SetEnabled(!bInputDisabled);
			creditsPerLineMinusButton.SetEnabled(!bInputDisabled);
			collectButton.Update();
			linesPlayedPlusButton.Update();
			linesPlayedMinusButton.Update();
			creditsPerLinePlusButton.Update();
			creditsPerLineMinusButton.Update();
			obderelMaxBetButton.Update();
			obderelRepeatBetButton.Update();
			obderelPlayButton.Update();
		}

		/// <summary>
		/// Buttons a game puts on its reel plate; they update after the dashboard's.
		/// </summary>
		public virtual void UpdateReelPlateButtons()
		{
		}

		/// <summary>
		/// Enables or disables the spin and bet buttons.
		/// </summary>
		protected virtual void SetCaseButtonsEnabled(bool bEnabled)
		{
			obderelMaxBetButton.SetEnabled(bEnabled);
			obderelRepeatBetButton.SetEnabled(bEnabled);
			obderelPlayButton.SetEnabled(bEnabled);
		}

		//==========================================================================
		// Button handlers

		/// <summary>
		/// Steps to the next denomination (back to the first after the last).
		/// </summary>
		public void HandleDenomButton(ButtonEvent e)
		{
			if (!CanChangeBet())
				return;
			Denominations[] denoms = (Denominations[])System.Enum.GetValues(typeof(Denominations));
			m_eCurrentDenomination = denoms[(System.Array.IndexOf(denoms, m_eCurrentDenomination) + 1) % denoms.Length];
			BroadcastDashInfo();
		}

		public void HandleCashOutButtonEvent(ButtonEvent e)
		{
			SlotEventDispatcher.Broadcast(new SlotEventDoCashout());
		}

		public void HandleBetPerLineMinusButtonEvent(ButtonEvent e)
		{
			DoBetOneLessCreditPerLine();
		}

		public void HandleBetPerLineButtonEvent(ButtonEvent e)
		{
			DoBetOneMoreCreditPerLine();
		}

		public virtual void HandleDecreaseBetButton(ButtonEvent e)
		{
			DoBetOneLessCreditPerLine();
		}

		public virtual void HandleIncreaseBetButton(ButtonEvent e)
		{
			DoBetOneMoreCreditPerLine();
		}

		public void HandleMenuButton(ButtonEvent e)
		{
			FireAction(m_eRenderState == RenderStates.SHOWING_PAYCHARTS ? SlotActions.CLOSE_PAYCHARTS : SlotActions.SHOW_PAYCHART);
		}

		public void HandlePlayRepeatBetButtonEvent(ButtonEvent e)
		{
			FireAction(SlotActions.PLAY_REPEAT_BET);
		}

		public void HandleMaxBetButtonEvent(ButtonEvent e)
		{
			FireAction(SlotActions.MAX_BET);
		}

		/// <summary>
		/// The win meter shows credits or cash.
		/// </summary>
		public void HandleCreditsOrCashButtonEvent(ButtonEvent e)
		{
			CONFIG_usingCredits = !CONFIG_usingCredits;
		}

		public virtual void SetMessageText(string text, PhantomColor color)
		{
			m_sMessageText = text;
			obderelMessageCenterText.SetText(text);
			obderelMessageCenterText.SetColor(color);
			obderelMessageStrokeText.SetText(text);
		}

		public virtual void SetMessagePosition(float x, float y)
		{
			obderelMessageCenterText.SetAnchorPosition(x, y);
			obderelMessageStrokeText.SetAnchorPosition(x, y);
		}

		/// <summary>
		/// Whether the lines-plus button may add a payline.
		/// </summary>
		public virtual bool OkToFireBetOnePayline()
		{
			return true;
		}

		//==========================================================================
		// Retail dashboard: reel plate art, paylines, sounds and the pay charts

		public bool showingPaycharts;
		public bool storyboardOn;
		public Texture2D reelPlateTexture;
		public Texture2D freeSpinReelPlateTexture;
		public Texture2D obderelPaylineTexture = new Texture2D(16, 16);
		public Texture2D obderelPaylineSurroundTexture = new Texture2D(14, 24);
		public PhantomTexture obderelPayline;
		public PhantomTexture obderelPaylineSurround;
		public PhantomTileMap obderelPaylineAnimationTileMap;
		public PhantomSprite playButtonParticleSprite = new PhantomSprite();

		public PhantomSample m_pMenuButtonSound = new PhantomSample();
		public PhantomSample m_pMenuNextButtonSound = new PhantomSample();
		public PhantomSample m_pMenuPreviousButtonSound = new PhantomSample();
		public PhantomSample m_pMenuExitButtonSound = new PhantomSample();
		public PhantomSample m_pDenomSound = new PhantomSample();
		public PhantomSample maxBetSample = new PhantomSample();
		public PhantomSample m_pSlotCounterLoop = new PhantomSample();
		public PhantomSample m_pSampleSmallPay = new PhantomSample();
		public PhantomSample m_pSampleWinningWild = new PhantomSample();
		public PhantomSample m_pSampleWinningSymbol = new PhantomSample();
		public PayoutMusic payoutMusic = new PayoutMusic();
		/// <summary>
		/// A voice a line count, for the bet buttons.
		/// </summary>
		public PhantomSample[] lineSamples = new PhantomSample[20];

		public int m_iLastCounterLoopPlayedIndex;
		public int m_iLastSmallPayPlayedIndex;
		public int m_nBonusTriggerSoundsPlayed;
		public bool m_bNeedToPlayWinningWildSound;
		public string m_strEncouragementText = string.Empty;

		/// <summary>
		/// The line voices and the reel plates drawn from the loaded art.
		/// </summary>
		public override void InitAllOtherAssets()
		{
			base.InitAllOtherAssets();
			for (int i = 0; i < lineSamples.Length; i++)
				lineSamples[i] = new PhantomSample();
			if (reelPlateTexture != null)
				reelPlateDrawable = new PhantomTexture(reelPlateTexture);
			if (freeSpinReelPlateTexture != null)
				freeSpinReelPlateDrawable = new PhantomTexture(freeSpinReelPlateTexture);
		}

		public SlotTypes GetSlotType()
		{
			return m_eSlotType;
		}

		public virtual int GetSymbolCount()
		{
			return symbolPays.Count;
		}

		/// <summary>
		/// The highest symbol id in play.
		/// </summary>
		public virtual int GetLastSymbol()
		{
			return GetSymbolCount() - 1;
		}

		/// <summary>
		/// The message shown while the reels spin.
		/// </summary>
		public virtual string GetEncouragementText()
		{
			return "Good Luck!";
		}

		public virtual void StopAttractMode()
		{
		}

		public bool OkToFireMaxBet()
		{
			return CanChangeBet() && !m_bNeedToCheckPayoutStatus;
		}

		public bool OkToFireCashOut()
		{
			return m_eGameState == GameStates.PLACING_BETS && !m_bNeedToCheckPayoutStatus;
		}

		public bool OkToShowOrChangePaychart()
		{
			return m_eGameState == GameStates.PLACING_BETS && !m_bNeedToCheckPayoutStatus;
		}

		public virtual bool bOkToStartBonus()
		{
			return true;
		}

		public virtual void DoShowNextPaychart()
		{
			FireAction(SlotActions.SHOW_NEXT_PAYCHART);
		}

		public virtual void DoShowPreviousPaychart()
		{
			FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
		}

		/// <summary>
		/// A click on the pay charts' previous, return or next button.
		/// </summary>
		void HandlePaychartInput()
		{
			if (!Input.GetMouseButtonUp(0) || us == null)
				return;
			PhantomPoint mouse = PhantomUtil.GetCurrentMouseCoord();
			if (us.Contains(mouse))
				DoShowPreviousPaychart();
			else if (uu.Contains(mouse))
				DoShowNextPaychart();
			else if (ut.Contains(mouse))
			{
				m_pMenuExitButtonSound.Play();
				FireAction(SlotActions.CLOSE_PAYCHARTS);
				showingPaycharts = false;
			}
		}

		public virtual PhantomSample GetFreeSpinMusicSoundFilename()
		{
			return null;
		}

		public virtual PhantomSample GetSlotSoundFilename(SoundTypes eSoundType)
		{
			return null;
		}

		public virtual void ContinueFreeSpinMusic()
		{
			if (m_pSampleFreeSpinMusic != null && !m_pSampleFreeSpinMusic.IsPlaying())
				m_pSampleFreeSpinMusic.Loop();
		}

		public PhantomArrayList<WinningLineInfo> GetWinningPaylines()
		{
			PhantomArrayList<WinningLineInfo> lines = new PhantomArrayList<WinningLineInfo>();
			for (int i = 0; i < currentWinningLines.Size(); i++)
			{
				if (currentWinningLines[i].paylineIndex >= 0)
					lines.Add(currentWinningLines[i]);
			}
			return lines;
		}

		// Set when a spin starts and read by no step of the payout tasks.
		public bool m_bFilledPrepayoutBonusQueueThisSpin;
		public bool m_bFilledPostpayoutBonusQueueThisSpin;
	}
}
