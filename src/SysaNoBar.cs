/*
 * Draws a top bar over a slot game: it shows credits, XP, level and an XP progress fill, and sends
 * the bar's buttons to the lobby, buy-credits, hot-offer and hide actions. Awake subscribes seven
 * slot-event handlers and registers the bar as the SlotInterface of the controller on the object
 * named "ParentObject". HandleDashInfo stores progressPercentage, currentCredits and
 * buttonsEnabled, which Update reads every frame through UpdateTopBar and which HandleButton uses
 * as a gate. The spin and auto-spin handlers share two flags, so the lobby and buy-credits buttons
 * come back only when both kinds of spinning have stopped. Most interface members are
 * auto-properties or empty bodies, and of these the class itself assigns only Enabled and Visible.
 */
using System;
using UnityEngine;
using System.Collections;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using UnityEngine.Events;
using UnityEngine.UI;
using RENNOTIA.Foundation.CALTANEX;
using RENNOTIA.Foundation.CALTANEX.DebugUtils;
using RENNOTIA.Foundation.CALTANEX.Purchasing;

/// <summary>
/// Acts both as the slot game's interface and as its dashboard, but in the code shown its real work
/// is the top bar's display and buttons.
/// </summary>
public class SysaNoBar : PhantomGame, ISGSlotGameInterface, ISlotGameDashboard
{
    /// <summary>
    /// Passed to HandleButton by the four public button handlers. Hide is the only value that is
    /// not checked against buttonsEnabled.
    /// </summary>
    private enum BarButtonType
    {
        Lobby,
        BuyCredits,
        HotOffer,
        Hide
    }

    /// <summary>
    /// Width of the progress fill at a progressPercentage of 1. For example, 0.5 gives a width of
    /// 120.
    /// </summary>
    private const float TOPBAR_MAX_WIDTH = 240;
    /// <summary>
    /// Taken off the width before halving it to get the fill's x position. A width of 120 gives
    /// (120 - 16) * 0.5 = 52.
    /// </summary>
    private const float TOPBAR_OFFSET = 16;

    public Image topBar;
    public Text xpText;
    public Text levelText;
    public Text creditsText;
    public Text hotOfferTimeText;
    public GameObject sysaNoBarHidden;

    public RectTransform progressRect;
    /// <summary>
    /// Set from PlayerInfo.XpPercentage on each DASH_INFO event and read every frame by
    /// UpdateTopBar.
    /// </summary>
    float progressPercentage;
    /// <summary>
    /// Multiplied by Time.deltaTime to give the Lerp factor. At 60 fps each frame closes about 6.7%
    /// of the remaining gap, so the fill eases toward its target.
    /// </summary>
    float progressSpeed = 4.0f;

    public RectTransform topbarRect;

    public GameObject sysaNoBuyCreditsPrefab;

    GameObject sysaNoBuyCredits;

    public GameObject sysaNoLevelUpPrefab;

    GameObject sysaNoLevelUp;

    /// <summary>
    /// showbar picks the bar's target y: -50 when true, 50 when false. currentTime adds up frame
    /// time, and once it passes 1 second showbar is set true.
    /// </summary>
    bool showbar = true;
    float currentTime = 0;
    /// <summary>
    /// Lerp rate for the top bar's slide, used the same way as progressSpeed.
    /// </summary>
    float speed = 16;

    public string imageName = string.Empty;

    public Button backToLobbyButton;
    public Button buyCreditsButton;
    public Button hotOfferButton;
    /// <summary>
    /// Stays false until the first DASH_INFO event arrives, so lobby, buy-credits and hot-offer
    /// presses do nothing before then.
    /// </summary>
    private bool buttonsEnabled = false;
    /// <summary>
    /// Last credit value shown. Zero marks "nothing shown yet", and HandleDashInfo then writes the
    /// text directly instead of counting up.
    /// </summary>
    private long currentCredits = 0;
    /// <summary>
    /// Kept separate from autoSpinActive so that the end of one spin kind does not re-enable
    /// buttons while the other is still running.
    /// </summary>
    private bool spinning;
    private bool autoSpinActive;

    /// <summary>
    /// Runs one easing step before the first Update.
    /// </summary>
    void Start()
    {
        UpdateTopBar();
    }

    /// <summary>
    /// Every handler added here is removed in OnDestroy with the same event type and method. A new
    /// subscription needs a matching removal there.
    /// </summary>
    public override void Awake()
    {
        SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DASH_INFO, HandleDashInfo);
        SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.INSUFFICIENT_FUNDS_BET, OnInsufficientFundsForSpin);
        SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CASH_OUT, HandleCashOut);
        SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_SERVER_STARTED, OnSpinServerStarted);
        SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_SERVER_ENDED, OnSpinServerEnded);
        SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.AUTO_SPIN_STARTED, OnAutoSpinStarted);
        SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.AUTO_SPIN_ENDED, OnAutoSpinEnded);

        // GameObject.Find returns null when no object has this name, and the cast yields null when
        // the component is missing. Either case makes the next line throw a
        // NullReferenceException.
        ISGSlotGameController slotController = GameObject.Find("ParentObject").GetComponent(typeof(ISGSlotGameController)) as ISGSlotGameController;
        slotController.SlotInterface = this;

        // Enabled and Visible are the only interface properties the class assigns.
        Enabled = true;
        Visible = true;
    }

    void OnDestroy()
    {
        SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DASH_INFO, HandleDashInfo);
        SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.INSUFFICIENT_FUNDS_BET, OnInsufficientFundsForSpin);
        SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CASH_OUT, HandleCashOut);
        SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_SERVER_STARTED, OnSpinServerStarted);
        SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_SERVER_ENDED, OnSpinServerEnded);
        SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.AUTO_SPIN_STARTED, OnAutoSpinStarted);
        SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.AUTO_SPIN_ENDED, OnAutoSpinEnded);
    }

    /// <summary>
    /// Re-enables the buttons only if auto-spin has ended too. The hot-offer button is never made
    /// non-interactable by these handlers.
    /// </summary>
    private void OnSpinServerEnded(SlotEvent se)
    {
        spinning = false;
        if (!autoSpinActive)
        {
            backToLobbyButton.interactable = true;
            buyCreditsButton.interactable = true;
        }
    }

    private void OnSpinServerStarted(SlotEvent se)
    {
        spinning = true;
        backToLobbyButton.interactable = false;
        buyCreditsButton.interactable = false;
    }

    /// <summary>
    /// Opens the buy-credits view without checking buttonsEnabled, unlike the buy-credits button.
    /// </summary>
    private void OnInsufficientFundsForSpin(SlotEvent se)
    {
        SysaNoBuyCredits.Show();
    }

    private void OnAutoSpinStarted(SlotEvent se)
    {
        autoSpinActive = true;
        backToLobbyButton.interactable = false;
        buyCreditsButton.interactable = false;
    }

    /// <summary>
    /// Mirrors OnSpinServerEnded: the buttons come back only if no server spin is still in
    /// progress.
    /// </summary>
    private void OnAutoSpinEnded(SlotEvent se)
    {
        autoSpinActive = false;
        if (!spinning)
        {
            backToLobbyButton.interactable = true;
            buyCreditsButton.interactable = true;
        }
    }

    /// <summary>
    /// The cast assumes every DASH_INFO event is a SlotEventDashInfo; any other type throws
    /// InvalidCastException.
    /// </summary>
    void HandleDashInfo(SlotEvent e)
    {
        SlotEventDashInfo dashInfoEvent = (SlotEventDashInfo)e;
        // Example: going from 500 to 800 counts up from the shown text to 800. Going from 0 to 800
        // writes "800" formatted at once. An unchanged value leaves the text alone.
        if (currentCredits != dashInfoEvent.creditsInMachine)
        {
            if (currentCredits > 0)
            {
                NumericalTextAccumulator.Create(creditsText, creditsText.text, dashInfoEvent.creditsInMachine, true);
            }
            else
            {
                // Don't accumulate from zero, because that looks jarring.
                creditsText.text = CALTANEXStringUtils.FormatCreditsString(dashInfoEvent.creditsInMachine);
            }

            // Set it, because the accumulator uses strings to add up to what we care about.
            currentCredits = dashInfoEvent.creditsInMachine;
        }

        // XP, level and progress are refreshed from PlayerInfo on every event, even when the
        // credits did not change.
        xpText.text = PlayerInfo.XPLevelRelative.ToString("n0");
        levelText.text = PlayerInfo.Level.ToString();
        this.progressPercentage = PlayerInfo.XpPercentage;
        // All three must hold: input is enabled, the dash is being drawn, and no server response
        // is pending.
        buttonsEnabled = dashInfoEvent.buttonInputEnabled && dashInfoEvent.drawingDash && !StaticClient.GetWaitingForServerResponse();
    }

    void Update()
    {
        UpdateTopBar();
    }

    /// <summary>
    /// Vector3.Lerp and Vector2.Lerp clamp their factor to 1, so a long frame (deltaTime of 0.25 or
    /// more at speed 4) snaps the fill straight to its target.
    /// </summary>
    void UpdateTopBar()
    {
        float width = this.progressPercentage * TOPBAR_MAX_WIDTH;
        // The z of 100 is dropped because anchoredPosition is a Vector2. At 0.5 progress the
        // target is x = 52 with a width of 120.
        progressRect.anchoredPosition = Vector3.Lerp(progressRect.anchoredPosition, new Vector3((width - TOPBAR_OFFSET) * 0.5f, 0f, 100), Time.deltaTime * progressSpeed);
        progressRect.sizeDelta = Vector2.Lerp(progressRect.sizeDelta, new Vector2(width, 44), Time.deltaTime * progressSpeed);

        // The hot-offer countdown is polled every frame, not driven by events.
        UpdateHotOfferButton();

        currentTime += Time.deltaTime;
        if (currentTime > 1)
        {
            showbar = true;
        }

        if (showbar)
        {
            // Only y is eased toward its target; x is kept as it is.
            topbarRect.anchoredPosition = Vector2.Lerp(topbarRect.anchoredPosition, new Vector3(topbarRect.anchoredPosition.x, -50), Time.deltaTime * speed);
        }
        else
        {
            topbarRect.anchoredPosition = Vector2.Lerp(topbarRect.anchoredPosition, new Vector3(topbarRect.anchoredPosition.x, 50), Time.deltaTime * speed);
        }
    }

    /// <summary>
    /// Shows the button with the formatted countdown while more than zero seconds remain, and hides
    /// it at zero or below. The string is formatted even when it is not shown.
    /// </summary>
    public void UpdateHotOfferButton()
    {
        long timeLeft = HotOfferManager.SecondsRemaining;
        string timeFormatted = CALTANEXStringUtils.ShortFormStringFromSeconds(timeLeft);
        if (timeLeft > 0)
        {
            hotOfferButton.gameObject.SetActive(true);
            hotOfferTimeText.text = timeFormatted;
        }
        else
        {
            hotOfferButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Swaps the bar for the hidden placeholder and turns cheats on. SysaNoBarHidden.ShowSysaNoBar
    /// undoes all three steps.
    /// </summary>
    public void HideSysaNoBar()
    {
        GameObject P4FTopBar = topBar.gameObject;
        P4FTopBar.SetActive(false);
        sysaNoBarHidden.SetActive(true);
        DebugManager.SetCheatEnabled(true);
    }

    /// <summary>
    /// Does not load the lobby itself. The lobby is loaded only in HandleCashOut, which runs when a
    /// CASH_OUT event arrives.
    /// </summary>
    public void LoadSysaNoLobby()
    {
        SlotEventDoCashout cashoutRequestEvent = new SlotEventDoCashout();
        SlotEventDispatcher.Broadcast(cashoutRequestEvent);
    }

    /// <summary>
    /// Destroying the bar's object calls OnDestroy, which removes all seven listeners.
    /// </summary>
    void HandleCashOut(SlotEvent se) // se.type == CASH_OUT
    {
        // show log out loading screen and unload slot
        SysaNoLoading.LoadLobby();
        Destroy(gameObject);
    }

    public void HandleBuyCreditsButton()
    {
        this.HandleButton(BarButtonType.BuyCredits);
    }

    public void HandleLobbyButton()
    {
        this.HandleButton(BarButtonType.Lobby);
    }

    public void HandleHotOfferButton()
    {
        this.HandleButton(BarButtonType.HotOffer);
    }

    public void HandleHideButton()
    {
        this.HandleButton(BarButtonType.Hide);
    }

    /// <summary>
    /// Presses made while buttonsEnabled is false are dropped without feedback. Hide always goes
    /// through.
    /// </summary>
    void HandleButton(BarButtonType button)
    {
        switch (button)
        {
            case BarButtonType.Lobby:
                if (buttonsEnabled)
                {
                    LoadSysaNoLobby();
                }
                break;

            case BarButtonType.BuyCredits:
                if (buttonsEnabled)
                {
                    SysaNoBuyCredits.Show();
                }
                break;

            case BarButtonType.HotOffer:
                if (buttonsEnabled)
                {
                    HotOfferManager.ShowHotOfferIfActive();
                }
                break;

            case BarButtonType.Hide:
                this.HideSysaNoBar();
                break;
        }
    }

    /// <summary>
    /// These interface properties are not assigned anywhere in this class, so they read as their
    /// type defaults (zero, false or null).
    /// </summary>
    public long DefaultBet
    {
        get;
        private set;
    }

    public long[] BetAmounts
    {
        get;
        private set;
    }

    public long Bankroll
    {
        get;
        private set;
    }

    public long BetPerLine
    {
        get;
        private set;
    }

    public bool IsMinBet
    {
        get;
        private set;
    }

    public bool IsDefaultBet
    {
        get;
        private set;
    }

    public bool IsMaxBet
    {
        get;
        private set;
    }

    public long TotalBet
    {
        get;
        private set;
    }

    public long WinAmount
    {
        get;
        private set;
    }

    public int PlayedPaylines
    {
        get;
        private set;
    }

    public int TotalPaylines
    {
        get;
        private set;
    }

    public bool IsDoingFreeSpins
    {
        get;
        private set;
    }

    public int FreeSpinsRemaining
    {
        get;
        private set;
    }

    public string LeftMessage
    {
        get;
        private set;
    }

    public string CenterMessage
    {
        get;
        private set;
    }

    public string RightMessage
    {
        get;
        private set;
    }

    public bool DashboardEnabled
    {
        get;
        private set;
    }

    public bool IsAutoSpinning
    {
        get;
        private set;
    }

    public int AutoSpinsRemaining
    {
        get;
        private set;
    }

    public bool IsViewingPaycharts
    {
        get;
        private set;
    }

    public bool IsSpinning
    {
        get;
        private set;
    }

    public bool IsSpinInProgress
    {
        get;
        private set;
    }

    public bool IsDoingSkillStop
    {
        get;
        private set;
    }

    public bool UseBonusDashboard
    {
        get;
        set;
    }

    public bool IsDashboardVisible
    {
        get;
        set;
    }

    public bool EnableDuringPaychartViewing
    {
        get;
        private set;
    }

    public bool CheatsEnabled
    {
        get;
        set;
    }

    /// <summary>
    /// These interface methods have empty bodies, so calls from the slot controller have no effect
    /// here.
    /// </summary>
    public void InsertMoney(long bankroll)
    {
    }

    public void Spin()
    {
    }

    public void AutoSpin(int count = -1)
    {
    }

    public void StopAutoSpinning()
    {
    }

    public void PauseAutoSpinning()
    {
    }

    public void RestartAutoSpinning()
    {
    }

	public void ShowHelp()
	{
	}

    public void PreviousHelpPage()
    {
    }

	public void HideHelp()
	{
	}

    public void NextHelpPage()
    {
    }

    public void CashOut()
    {
    }

    public void ToggleCashMode()
    {
    }

    public void IncrementBet()
	{
	}

    public void DecrementBet()
    {
    }

    public void IncrementPaylines()
    {
    }

    public void DecrementPayline()
    {
    }

    public void MaxBet()
    {
    }

    public ISGSlotGameInterfaceState State
    {
        get;
        private set;
    }

    public ISGSlotGameInterfaceSpinState SpinState
    {
        get;
        private set;
    }

    public SlotGame Slot
    {
        get;
        private set;
    }

    public SGSlotGameInfo Info
    {
        get;
        private set;
    }

    public bool IsLoaded
    {
        get;
        private set;
    }

    public float LoadProgress
    {
        get;
        private set;
    }

    public bool Enabled
    {
        get;
        set;
    }

    public bool Visible
    {
        get;
        set;
    }

    public long AccumulatedPayout
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceState, ISGSlotGameInterfaceState> OnStateChanged
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceSpinState> OnSpinStateChanged
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface> OnLoadStarted
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface, float> OnLoadProgress
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface, Exception> OnLoadException
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface> OnLoaded
    {
        get;
        private set;
    }
    
    public UnityEvent<long> OnBankrollUpdated
    {
        get;
        private set;
    }

    public UnityEvent<long> OnBetPerLineUpdated
    {
        get;
        private set;
    }

    public UnityEvent<long> OnTotalBetUpdated
    {
        get;
        private set;
    }

    public UnityEvent<long> OnWinAmountUpdated
    {
        get;
        private set;
    }

    public UnityEvent<int> OnPlayedPaylinesUpdated
    {
        get;
        private set;
    }

    public UnityEvent<int> OnTotalPaylinesUpdated
    {
        get;
        private set;
    }

    public UnityEvent<bool> OnIsDoingFreeSpinsUpdated
    {
        get;
        private set;
    }

    public UnityEvent<int> OnFreeSpinsRemainingUpdated
    {
        get;
        private set;
    }

    public UnityEvent<string> OnLeftMessageUpdated
    {
        get;
        private set;
    }

    public UnityEvent<string> OnCenterMessageUpdated
    {
        get;
        private set;
    }

    public UnityEvent<string> OnRightMessageUpdated
    {
        get;
        private set;
    }

    public UnityEvent<bool> OnDashboardEnabledUpdated
    {
        get;
        private set;
    }

    public UnityEvent<bool> OnIsAutoSpinningUpdated
    {
        get;
        private set;
    }

    public UnityEvent<int> OnAutoSpinsRemainingUpdated
    {
        get;
        private set;
    }

    public UnityEvent<bool> OnIsViewingPaychartsUpdated
    {
        get;
        private set;
    }

    public UnityEvent<bool> OnIsSpinningUpdated
    {
        get;
        private set;
    }

    public UnityEvent<bool> OnIsSpinInProgressUpdated
    {
        get;
        private set;
    }

    public UnityEvent<bool> OnIsDoingSkillStopUpdated
    {
        get;
        private set;
    }

    public UnityEvent<bool> OnIsDashboardVisibleUpdated
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface> OnSpinStarted
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface> OnSpinEnded
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface, SlotLinePay> OnLinePayout
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface, SlotScatterPay> OnScatterPayout
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface, SlotPayout> OnPayout
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface, UnityAction<bool>> OnDoSubmitSpin
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface> OnInsufficentFunds
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface> OnCashoutRequest
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface> OnCashoutResponse
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface, long> OnSpecialAward
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface> OnSpecialAwardAcknowledged
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface> OnBonusStarted
    {
        get;
        private set;
    }

    public UnityEvent<ISGSlotGameInterface> OnBonusEnded
    {
        get;
        private set;
    }

    /// <summary>
    /// Returns null rather than an enumerator, and the default arguments are not read.
    /// </summary>
    public IEnumerator DoLoad(SGSlotGameInfo info, long bankroll = 10000000000L, long bet = 100000L, long[] betAmounts = null)
    {
        return null;
    }

    public void SetBetPerLineAmounts(long[] denominations, long defaultBet)
    {
    }

    /// <summary>
    /// Always returns true, telling the slot to handle input itself.
    /// </summary>
    public bool ShouldSlotHandleInput()
    {
        return true;
    }

    /// <summary>
    /// Returns null, like DoLoad.
    /// </summary>
    public IEnumerator DoUnload()
    {
        return null;
    }

    public void AcknowledgeSpecialAward()
    {
    }
}
