/*
 * Holds a frame-by-frame sprite player, IrregularTilemap, in which each frame has its own texture
 * and draw point. It also holds the fields for the bonus-round sprites, tilemaps, fonts and asset
 * bundles, plus overrides that connect them. With IrregularTilemap, a caller adds frames, starts a
 * run, then calls Update each tick to advance by wall-clock milliseconds and Draw to render the
 * current frame. DoingAction reports busy while a run or a timed dummy action is in progress.
 * InitPhantomSpritesOnFocus calls the base setup and then binds each sprite to its texture,
 * tilemap or font. FlushAllTextures flushes the base textures and then the four bundles.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.SuperJackpotParty
{
	/// <summary>
	/// This class contains all the logic for Velranex's Super Jackpot Party.
	/// </summary>
	public partial class SuperJackpotPartySlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// This is the base animation skeleton for all the casino games.
		/// This skeleton can be modified and new animations can be added
		/// to make a more customized game.
		/// </summary>
		public enum SuperJackpotPartySlotGameStates
		{
			/// <summary>
			/// The enum's single member, INITIAL_STATE, has the value 0.
			/// </summary>
			INITIAL_STATE,
		}

		#region IrregularTilemap
		/// <summary>
		/// Keeps two lists, one of textures and one of draw points, that are read together at the
		/// same index. Timing uses PhantomUtil.PhantomGetTimeMS, so every time value in this class
		/// is in milliseconds.
		/// </summary>
		public class IrregularTilemap
		{
			/// <summary>
			/// Frame textures, in play order; Draw reads pal_drawPoints at the same index.
			/// </summary>
			private PhantomArrayList<PhantomTexture> pal_frames = new PhantomArrayList<PhantomTexture>();
			/// <summary>
			/// Draw positions matching pal_frames index for index; AddFrame keeps the two lists the
			/// same length.
			/// </summary>
			private PhantomArrayList<PhantomPoint> pal_drawPoints = new PhantomArrayList<PhantomPoint>();
			/// <summary>
			/// Index into both lists. Nothing here bounds-checks it, so it must stay in range
			/// whenever Draw runs while visible.
			/// </summary>
			private int i_currentFrame;
			/// <summary>
			/// Frame a non-looping run rests on once it reaches the last index; it does not shorten
			/// the run.
			/// </summary>
			private int i_endFrame;
			/// <summary>
			/// Milliseconds between frame advances.
			/// </summary>
			private float f_timePerFrame;
			/// <summary>
			/// Time of the last frame advance. StartAnimation does not reset it.
			/// </summary>
			private float f_lastFrameChangeTime;
			/// <summary>
			/// Written by StartAnimation; the only read is the log call there.
			/// </summary>
			private float f_startTime;
			/// <summary>
			/// Duration of the current dummy action, in milliseconds.
			/// </summary>
			private float f_dummyActionTimeLength;
			private float f_dummyActionStartTime;
			private bool b_loop;
			private bool b_animating;
			private bool b_visible;
			/// <summary>
			/// True while a DummyAction timer is running; Update clears it.
			/// </summary>
			private bool b_doingDummyAction;

			public IrregularTilemap()
			{
				this.i_currentFrame = 0;
				this.i_endFrame = 0;
				this.b_loop = false;
				// 1 / 16 * 1000 = 62.5 ms per frame.
				f_timePerFrame = 1.0f / 16.0f * 1000.0f;  // 16 frames per second / convert to miliseconds
				this.b_visible = false;
				this.f_dummyActionTimeLength = 0.0f;
				// Because StartAnimation leaves this value alone, a run started long after
				// construction or after the last advance moves on at the first Update, without
				// holding the start frame for 62.5 ms.
				this.f_lastFrameChangeTime = PhantomUtil.PhantomGetTimeMS();
			}

			/// <summary>
			/// Moves at most one frame per call. If 200 ms have passed since the last change, it
			/// still advances a single frame and restarts the clock, so a slow caller slows the
			/// animation instead of skipping frames.
			/// </summary>
			public void Update()
			{
				if (b_animating)
				{
					// True only once strictly more than f_timePerFrame has passed, i.e. more than
					// 62.5 ms with the default.
					if ((PhantomUtil.PhantomGetTimeMS() - f_timePerFrame) > f_lastFrameChangeTime)
					{
						i_currentFrame++;

						if (b_loop)
						{
							// Wraps with modulo. With 4 frames, index 3 becomes 4 and then 0, so a
							// looping run never stops by itself.
							i_currentFrame = i_currentFrame % pal_frames.Size();
						}
						else if (i_currentFrame >= pal_frames.Size() - 1)
						{
							// The end test is against the last index, not i_endFrame. With 5
							// frames, startFrame 0 and endFrame 2, the run shows 0, 1, 2, 3; when
							// the index reaches 4 it jumps to 2 and stops. With the default end
							// frame, 4 is kept.
							i_currentFrame = i_endFrame;
							StopAnimation();
						}

						// Takes a fresh time stamp instead of adding f_timePerFrame, so late
						// updates push all later frames back.
						f_lastFrameChangeTime = PhantomUtil.PhantomGetTimeMS();
					}
				}

				// The dummy timer runs whether or not a frame animation is playing. It ends once
				// more than f_dummyActionTimeLength ms have passed since DummyAction.
				if (this.b_doingDummyAction)
				{
					if (f_dummyActionStartTime + f_dummyActionTimeLength < PhantomUtil.PhantomGetTimeMS())
					{
						this.b_doingDummyAction = false;
					}
				}
			}

			/// <summary>
			/// Renders nothing while invisible. When visible, both lists must be non-empty and
			/// i_currentFrame valid for both.
			/// </summary>
			public void Draw()
			{
				if (b_visible)
				{
					pal_frames[i_currentFrame].DrawMid(pal_drawPoints[i_currentFrame], null);
				}
			}

			public void SetVisible(bool vis)
			{
				this.b_visible = vis;
			}

			public bool GetVisible()
			{
				return this.b_visible;
			}

			/// <summary>
			/// Does not check the index or change the animating flag or timing. A running animation
			/// continues from the new frame on the next advance.
			/// </summary>
			public void SetCurrentFrame(int frame)
			{
				this.i_currentFrame = frame;
			}

			public int GetCurrentFrame()
			{
				return this.i_currentFrame;
			}

			/// <summary>
			/// True while either a frame run or a dummy timer is active, so callers can wait on one
			/// flag for both.
			/// </summary>
			public bool DoingAction()
			{
				return b_animating || b_doingDummyAction;
			}

			/// <summary>
			/// Appends to both lists together, keeping texture and point at the same index.
			/// </summary>
			public void AddFrame(PhantomTexture newFrame, PhantomPoint drawPoint)
			{
				pal_frames.Add(newFrame);
				pal_drawPoints.Add(drawPoint);
			}

			/// <summary>
			/// Inserts into both lists at the same index, shifting later frames and points up by
			/// one together.
			/// </summary>
			public void AddFrame(PhantomTexture newFrame, PhantomPoint drawPoint, int index)
			{
				pal_frames.Insert(index, newFrame);
				pal_drawPoints.Insert(index, drawPoint);
			}

			/// <summary>
			/// Drops the first point and appends the new one, without touching the frames. After
			/// it, frame i uses the point that was at i + 1, and the last frame uses drawPoint.
			/// </summary>
			public void ReplacePoint(PhantomPoint drawPoint)
			{
				pal_drawPoints.RemoveAt(0);
				pal_drawPoints.Add(drawPoint);
			}

			/// <summary>
			/// Swaps in empty lists but leaves the frame index, visibility and animation flags
			/// unchanged. Frames must be added again before a visible Draw or a running Update.
			/// </summary>
			public void Clear()
			{
				pal_frames = new PhantomArrayList<PhantomTexture>();
				pal_drawPoints = new PhantomArrayList<PhantomPoint>();
			}

			/// <summary>
			/// Plays from frame 0 and rests on the last frame without looping. The end index is
			/// taken from the current frame count, so frames must be added first.
			/// </summary>
			public void StartAnimation(float startTime)
			{
				StartAnimation(startTime, 0, pal_frames.Size() - 1, false);
			}

			/// <summary>
			/// Same as the first overload but starts at startFrame. There is no check that it is
			/// below the frame count.
			/// </summary>
			public void StartAnimation(float startTime, int startFrame)
			{
				StartAnimation(startTime, startFrame, pal_frames.Size() - 1, false);
			}

			public void StartAnimation(float startTime, int startFrame, int endFrame)
			{
				StartAnimation(startTime, startFrame, endFrame, false);
			}

			/// <summary>
			/// Uses the last index as the end frame. The value matters only if loop is false.
			/// </summary>
			public void StartAnimation(float startTime, int startFrame, bool loop)
			{
				StartAnimation(startTime, startFrame, pal_frames.Size() - 1, loop);
			}

			public void StartAnimation(float startTime, int startFrame, int endFrame, bool loop)
			{
				f_startTime = startTime;

				// For whatever reason, we are not using the start time
				PhantomDebug.Log(PhantomDebug.DebugLevelEnum.NONE, "This value is not used " + this.f_startTime);

				// Frame timing continues from the last recorded change, which is not reset here.
				this.i_currentFrame = startFrame;
				this.i_endFrame = endFrame;
				this.b_loop = loop;
				// Once this is set, Update drives the run. StopAnimation or reaching the last
				// index clears it.
				this.b_animating = true;
			}

			/// <summary>
			/// Freezes on the current frame. Visibility and the dummy timer are unaffected.
			/// </summary>
			public void StopAnimation()
			{
				this.b_animating = false;
			}

			/// <summary>
			/// Makes DoingAction report busy for lengthOfTime ms without changing any frame.
			/// Calling it again restarts the timer with the new length.
			/// </summary>
			public void DummyAction(float lengthOfTime)
			{
				b_doingDummyAction = true;
				f_dummyActionTimeLength = lengthOfTime;
				f_dummyActionStartTime = PhantomUtil.PhantomGetTimeMS();
			}
		}	// End of IrregularTilemap
		#endregion  // IrregularTilemap

		protected const int WHACK_STATE_SELECTING = 12;
		protected const int WHACK_STATE_TRANS_OUT = 13;

		/// <summary>
		/// Wrapped in a new PhantomTexture each time InitPhantomSpritesOnFocus runs, and then given
		/// to DimCube.
		/// </summary>
		private Texture2D textureDimCube;

		/// <summary>
		/// These three sprites receive textures only in reduced-graphics mode.
		/// </summary>
		private PhantomSprite psTiffany;
		private PhantomSprite psJohn;
		private PhantomSprite psJordy;

		/// <summary>
		/// Used only in reduced-graphics mode, as the textures for the matching pSprite_ character
		/// sprites.
		/// </summary>
		private PhantomTexture pTextureAlien;
		private PhantomTexture pTextureBoss;
		private PhantomTexture pTextureCop;
		private PhantomTexture pTextureNerd;
		private PhantomTexture pTexturePunk;

		private PhantomSprite pSprite_Alien;
		private PhantomSprite pSprite_Boss;
		private PhantomSprite pSprite_Cop;
		private PhantomSprite pSprite_Nerd;
		private PhantomSprite pSprite_Punk;


		// Level 14 Stuff

		protected PhantomTileMap
			m_pPartyGuyAnimTilemap,
			m_pPartyHornAnimTilemap;

		protected PhantomSprite psPartyGuyAnim;

		// Level 15 Stuff
		protected PhantomSprite
			m_pBalloonMassSprite,

			m_pPartyPickemBackgroundSprite,

			m_pPartyRoomSprite;

		protected PhantomTileMap
			m_pInfoBannerTilemap;

		/// <summary>
		/// In reduced-graphics mode, sprites 1 and 2 both get the banner tilemap. Otherwise only
		/// m_pInfoBannerSprite does.
		/// </summary>
		protected PhantomSprite
			m_pInfoBannerSprite,
			m_pInfoBannerSprite1,
			m_pInfoBannerSprite2;

		protected PhantomTileMap
			m_pBillyPartyTilemap,
			m_pCindyPartyTilemap,
			m_pJohnPartyTilemap,
			m_pTiffanyPartyTilemap,
			m_pJordyPartyTilemap;

		/// <summary>
		/// Billy and Cindy get their tilemaps in every mode. John, Jordy and Tiffany get theirs
		/// only outside reduced-graphics mode.
		/// </summary>
		protected PhantomSprite
			m_pBillyPartySprite,
			m_pCindyPartySprite,
			m_pJohnPartySprite,
			m_pTiffanyPartySprite,
			m_pJordyPartySprite;

		// Level 16 Stuff
		protected PhantomFont
			FavorFont;

		protected PhantomFont
			m_pPresentFont,
			m_pPresentFontGray,
			m_pDanceFont;

		protected PhantomSprite
			pSprite_Alien_Icon,
			pSprite_Alien_Icon_Gray,
			pSprite_Boss_Icon,
			pSprite_Boss_Icon_Gray,
			pSprite_Cop_Icon,
			pSprite_Cop_Icon_Gray,
			pSprite_Dance_Bonus,
			pSprite_Dance_Bonus_Gray,
			pSprite_Multiplier_Bonus,
			pSprite_Multiplier_Bonus_Grey,
			pSprite_Nerd_Icon,
			pSprite_Nerd_Icon_Gray,
			pSprite_Nun_Icon,
			pSprite_Nun_Icon_Gray,
			pSprite_PartyFavorHat,
			pSprite_PartyFavorHatGray,
			pSprite_PartyFavorHorn,
			pSprite_PartyFavorHornGray,
			pSprite_PartyFavorNoise,
			pSprite_PartyFavorNoiseGray,
			pSprite_PartyFavorPopper,
			pSprite_PartyFavorPopperGray,
			pSprite_PartyFavorTickler,
			pSprite_PartyFavorTicklerGray,
			pSprite_PartySaver,
			pSprite_PartySavorGray,
			pSprite_Party_Crowd_Surprised_Frame,
			pSprite_Partybkgrnd,
			m_pPartyFavorBackgroundSprite,

			pSprite_Punk_Icon,
			pSprite_Punk_Icon_Gray,
			pSprite_Serg_Icon,
			pSprite_Serg_Icon_Gray,
			pSprite_Whack_Pooper,
			pSprite_Whack_Pooper_Gray,
			pSprite_Whack_Pooper_Yellow,
			pSprite_Worker_Icon,
			pSprite_Worker_Icon_Gray;

		// Multiplier bonus textures
		protected PhantomSprite
			p10x_Sprite,
			p3x_Sprite,
			p5X_Sprite,
			m_pMultiplierBonusBackgroundSprite,
			MultPickText,
			DimCube;

		/// <summary>
		/// In reduced-graphics mode this field is pointed at the pSprite_Alien object itself.
		/// Otherwise it keeps its own object and is bound to the first pooper tilemap.
		/// </summary>
		protected PhantomSprite
			m_pPooperPersonSprite;

		protected PhantomSprite
			m_pDancePartyBackgroundSprite,
			m_pDancePartyMeterSprite,
			m_pDancePartyCounterSprite,
			m_pBonusTotalBetSprite,
			m_pBonusCreditsWonSprite;

		/// <summary>
		/// The logo sprite is replaced by a new object on each InitPhantomSpritesOnFocus, while the
		/// other sprites here are updated in place.
		/// </summary>
		protected PhantomSprite
			m_pGameLogoSprite,
			creditsTextSprite,
			winTextSprite;

		// New Character Animations
		protected PhantomTileMap
			ptmDanceArmUpAnim,
			ptmDanceCabbagePatchAnim,
			ptmDanceChinAnim,
			ptmDanceHeadAnim,
			ptmDanceOuchAnim,
			ptmDancePoseAnim,
			ptmDanceRunningAnim,
			ptmDancetongueAnim,
			ptmDanceSpinAnim,
			ptmExitFromWapAnim,
			ptmGetReadyAnim,
			ptmGetWapBoardAnim,
			ptmIntroAnim,
			ptmPushFavorBoardAnim,
			ptmSurpriseAnim,
			ptmSurpriseBumpingAnim,
			ptmThrowsMalletAnim,
			ptmUpAnim;

		protected PhantomSprite
			psDanceArmUpAnim,
			psDanceCabbagePatchAnim,
			psDanceChinAnim,
			psDanceHeadAnim,
			psDanceOuchAnim,
			psDancePoseAnim,
			psDanceRunningAnim,
			psDancetongueAnim,
			psDanceSpinAnim,
			psExitFromWapAnim,
			psGetReadyAnim,
			psGetWapBoardAnim,
			psIntroAnim,
			psPushFavorBoardAnim,
			psSurpriseAnim,
			psSurpriseBumpingAnim,
			psThrowsMalletAnim,
			psUpAnim;

		// Lights out animation
		protected PhantomSprite psLightsOut;

		/// <summary>
		/// The four bundles are flushed in FlushAllTextures after the base flush, so all four must
		/// be assigned by then.
		/// </summary>
		private PhantomAssetBundle bundle1;
		private PhantomAssetBundle bundle2;
		private PhantomAssetBundle bundle3;
		private PhantomAssetBundle bundle4;

		/// <summary>
		/// Indexes 0 and 1 are both bound to the same horn tilemap.
		/// </summary>
		protected PhantomSprite[] psPartyHornAnim;

		// Level 15 - sprites
		protected PhantomSprite[] m_pTransitionLettersSprite;

		protected PhantomSprite[] m_pExtraBalloonSprite;

		// Level 16 - sprites
		protected PhantomTileMap[] m_pBonusPresentTilemap;
		/// <summary>
		/// InitPhantomSpritesOnFocus writes indexes 0 to 42, so this array needs at least 43
		/// entries and m_pBonusPresentTilemap at least 4.
		/// </summary>
		protected PhantomSprite[] m_pBonusPresentSprite;

		/// <summary>
		/// Paired with presentPrizesSpritesGrey. The font loop walks this array's length and
		/// indexes the grey array too, so the grey array must be at least as long.
		/// </summary>
		protected PhantomSprite[] presentPrizesSprites;
		protected PhantomSprite[] presentPrizesSpritesGrey;

		/// <summary>
		/// Only index 0 is read in this file.
		/// </summary>
		protected PhantomTileMap[] m_pPooperAnimationTilemap;

		/// <summary>
		/// Calls the base setup first, then binds each sprite. Most are changed through setters, so
		/// those sprite objects must already exist; only m_pGameLogoSprite is newly created.
		/// CONFIG_useReducedGraphics chooses between static textures and animated tilemaps for
		/// several sprites.
		/// </summary>
		public override void InitPhantomSpritesOnFocus()
		{
			base.InitPhantomSpritesOnFocus();

			// Names for the four present tilemap indexes. The sprites below, from 42 down to 0,
			// each take one of them in a fixed order, so neighbouring presents use different
			// animations.
			int anim0 = 0, anim1 = 1, anim2 = 2, anim3 = 3;

			this.m_pBonusPresentSprite[42].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[41].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim1]);
			this.m_pBonusPresentSprite[40].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[39].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[38].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[37].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim1]);
			this.m_pBonusPresentSprite[36].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[35].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[34].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[33].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim1]);
			this.m_pBonusPresentSprite[32].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[31].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[30].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim1]);
			this.m_pBonusPresentSprite[29].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim0]);
			this.m_pBonusPresentSprite[28].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[27].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[26].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim1]);
			this.m_pBonusPresentSprite[25].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[24].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim1]);
			this.m_pBonusPresentSprite[23].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim0]);
			this.m_pBonusPresentSprite[22].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[21].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[20].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim1]);
			this.m_pBonusPresentSprite[19].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim0]);
			this.m_pBonusPresentSprite[18].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim0]);
			this.m_pBonusPresentSprite[17].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[16].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[15].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim1]);
			this.m_pBonusPresentSprite[14].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim0]);
			this.m_pBonusPresentSprite[13].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[12].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim0]);
			this.m_pBonusPresentSprite[11].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[10].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim0]);
			this.m_pBonusPresentSprite[9].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[8].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim0]);
			this.m_pBonusPresentSprite[7].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[6].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[5].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[4].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[3].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[2].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);
			this.m_pBonusPresentSprite[1].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim3]);
			this.m_pBonusPresentSprite[0].SetPhantomTileMap(this.m_pBonusPresentTilemap[anim2]);

			// The credits text and winTextSprite, at the end of this method, share the dashboard
			// credits font.
			this.creditsTextSprite.SetFont(this.obderelDashboardCreditsFont);

			this.DimCube.SetPhantomTexture(new PhantomTexture(textureDimCube));

			this.MultPickText.SetFont(this.FavorFont);

			this.m_pBalloonMassSprite.SetPhantomTexture(this.m_pBalloonMassTexture);

			this.m_pBillyPartySprite.SetPhantomTileMap(this.m_pBillyPartyTilemap);

			this.m_pBonusCreditsWonSprite.SetFont(this.payInfoFont);
			this.m_pBonusTotalBetSprite.SetFont(this.payInfoFont);

			this.m_pCindyPartySprite.SetPhantomTileMap(this.m_pCindyPartyTilemap);

			this.m_pDancePartyBackgroundSprite.SetPhantomTexture(this.m_pDancePartyBackgroundTexture);

			this.m_pDancePartyCounterSprite.SetFont(this.m_pDanceFont);

			this.m_pDancePartyMeterSprite.SetPhantomTexture(this.m_pDancePartyMeterTexture);

			// The loop runs to the sprite array's length, so m_pExtraBalloonTexture must have at
			// least that many entries.
			for (int i = 0; i < this.m_pExtraBalloonSprite.Length; i++)
			{
				this.m_pExtraBalloonSprite[i].SetPhantomTexture(this.m_pExtraBalloonTexture[i]);
			}

			this.m_pGameLogoSprite = new PhantomSprite(this.m_pGameLogoTexture);

			// Reduced mode puts the banner tilemap on two sprites and gives John, Jordy and
			// Tiffany static textures. Full mode puts the banner on one sprite and gives those
			// three animated tilemaps.
			if (CONFIG_useReducedGraphics)
			{
				this.m_pInfoBannerSprite1.SetPhantomTileMap(this.m_pInfoBannerTilemap);
				this.m_pInfoBannerSprite2.SetPhantomTileMap(this.m_pInfoBannerTilemap);

				psTiffany.SetPhantomTexture(ptTiffany);
				psJohn.SetPhantomTexture(ptJohn);
				psJordy.SetPhantomTexture(ptJordy);
			}
			else
			{
				this.m_pInfoBannerSprite.SetPhantomTileMap(this.m_pInfoBannerTilemap);

				this.m_pJohnPartySprite.SetPhantomTileMap(this.m_pJohnPartyTilemap);
				this.m_pJordyPartySprite.SetPhantomTileMap(this.m_pJordyPartyTilemap);
				this.m_pTiffanyPartySprite.SetPhantomTileMap(this.m_pTiffanyPartyTilemap);
			}

			this.m_pMultiplierBonusBackgroundSprite.SetPhantomTexture(this.pNextPickBox_Texture);

			this.m_pPartyFavorBackgroundSprite.SetPhantomTexture(this.pTexture_PickAPartyFavor);
			this.m_pPartyPickemBackgroundSprite.SetPhantomTexture(this.m_pPartyPickemBackgroundTexture);
			this.m_pPartyRoomSprite.SetPhantomTexture(this.m_pPartyRoomTexture);

			// In reduced mode, assigning pSprite_Alien makes both fields refer to one sprite, so
			// later changes through either field apply to both.
			if (CONFIG_useReducedGraphics)
			{
				this.pSprite_Alien.SetPhantomTexture(this.pTextureAlien);
				this.pSprite_Boss.SetPhantomTexture(this.pTextureBoss);
				this.pSprite_Cop.SetPhantomTexture(this.pTextureCop);
				this.pSprite_Nerd.SetPhantomTexture(this.pTextureNerd);
				this.pSprite_Punk.SetPhantomTexture(this.pTexturePunk);
				this.m_pPooperPersonSprite = pSprite_Alien; // Could be anyone--point here is just to make them NOT null
			}
			else
			{
				this.m_pPooperPersonSprite.SetPhantomTileMap(this.m_pPooperAnimationTilemap[0]);  // Could be anyone--point here is just to make them NOT null
			}

			// As with the balloons, the texture array must be at least as long as the sprite
			// array.
			for (int i = 0; i < this.m_pTransitionLettersSprite.Length; i++)
			{
				this.m_pTransitionLettersSprite[i].SetPhantomTexture(this.m_pTransitionLettersTexture[i]);
			}

			this.p10x_Sprite.SetPhantomTexture(this.p10x_Texture);
			this.p3x_Sprite.SetPhantomTexture(this.p3x_Texture);
			this.p5X_Sprite.SetPhantomTexture(this.p5X_Texture);

			this.psDanceArmUpAnim.SetPhantomTileMap(this.ptmDanceArmUpAnim);
			this.psDanceCabbagePatchAnim.SetPhantomTileMap(this.ptmDanceCabbagePatchAnim);
			this.psDanceChinAnim.SetPhantomTileMap(this.ptmDanceChinAnim);
			this.psDanceHeadAnim.SetPhantomTileMap(this.ptmDanceHeadAnim);
			this.psDanceOuchAnim.SetPhantomTileMap(this.ptmDanceOuchAnim);
			this.psDancePoseAnim.SetPhantomTileMap(this.ptmDancePoseAnim);
			this.psDanceRunningAnim.SetPhantomTileMap(this.ptmDanceRunningAnim);
			this.psDanceSpinAnim.SetPhantomTileMap(this.ptmDanceSpinAnim);
			this.psDancetongueAnim.SetPhantomTileMap(this.ptmDancetongueAnim);
			this.psExitFromWapAnim.SetPhantomTileMap(this.ptmExitFromWapAnim);
			this.psGetReadyAnim.SetPhantomTileMap(this.ptmGetReadyAnim);
			this.psGetWapBoardAnim.SetPhantomTileMap(this.ptmGetWapBoardAnim);
			this.psIntroAnim.SetPhantomTileMap(this.ptmIntroAnim);
			this.psLightsOut.SetPhantomTexture(this.ptLightsOut);
			this.psPartyGuyAnim.SetPhantomTileMap(this.m_pPartyGuyAnimTilemap);

			// Both horn sprites are given the one horn tilemap object.
			psPartyHornAnim[0].SetPhantomTileMap(this.m_pPartyHornAnimTilemap);
			psPartyHornAnim[1].SetPhantomTileMap(this.m_pPartyHornAnimTilemap);

			// The normal and grey prize sprites at each index get the present font and its gray
			// version.
			for (int i = 0; i < this.presentPrizesSprites.Length; i++)
			{
				this.presentPrizesSprites[i].SetFont(m_pPresentFont);
				this.presentPrizesSpritesGrey[i].SetFont(m_pPresentFontGray);
			}

			this.pSprite_Alien_Icon.SetPhantomTexture(this.pTexture_Alien_Icon);
			this.pSprite_Alien_Icon_Gray.SetPhantomTexture(this.pTexture_Alien_Icon_Gray);
			this.pSprite_Boss_Icon.SetPhantomTexture(this.pTexture_Boss_Icon);
			this.pSprite_Boss_Icon_Gray.SetPhantomTexture(this.pTexture_Boss_Icon_Gray);
			this.pSprite_Cop_Icon.SetPhantomTexture(this.pTexture_Cop_Icon);
			this.pSprite_Cop_Icon_Gray.SetPhantomTexture(this.pTexture_Cop_Icon_Gray);
			this.pSprite_Dance_Bonus.SetPhantomTexture(this.pTexture_Dance_Bonus);
			this.pSprite_Dance_Bonus_Gray.SetPhantomTexture(this.pTexture_Dance_Bonus_Gray);
			this.pSprite_Multiplier_Bonus.SetPhantomTexture(this.pTexture_Multiplier_Bonus);
			this.pSprite_Multiplier_Bonus_Grey.SetPhantomTexture(this.pTexture_Multiplier_Bonus_Grey);
			this.pSprite_Nerd_Icon.SetPhantomTexture(this.pTexture_Nerd_Icon);
			this.pSprite_Nerd_Icon_Gray.SetPhantomTexture(this.pTexture_Nerd_Icon_Gray);
			this.pSprite_Nun_Icon.SetPhantomTexture(this.pTexture_Nun_Icon);
			this.pSprite_Nun_Icon_Gray.SetPhantomTexture(this.pTexture_Nun_Icon_Gray);
			this.pSprite_Partybkgrnd.SetPhantomTexture(this.pTexture_Partybkgrnd);
			this.pSprite_PartyFavorHat.SetPhantomTexture(this.pTexture_PartyFavorHat);
			this.pSprite_PartyFavorHatGray.SetPhantomTexture(this.pTexture_PartyFavorHatGray);
			this.pSprite_PartyFavorHorn.SetPhantomTexture(this.pTexture_PartyFavorHorn);
			this.pSprite_PartyFavorHornGray.SetPhantomTexture(this.pTexture_PartyFavorHornGray);
			this.pSprite_PartyFavorNoise.SetPhantomTexture(this.pTexture_PartyFavorNoise);
			this.pSprite_PartyFavorNoiseGray.SetPhantomTexture(this.pTexture_PartyFavorNoiseGray);
			this.pSprite_PartyFavorPopper.SetPhantomTexture(this.pTexture_PartyFavorPopper);
			this.pSprite_PartyFavorPopperGray.SetPhantomTexture(this.pTexture_PartyFavorPopperGray);
			this.pSprite_PartyFavorTickler.SetPhantomTexture(this.pTexture_PartyFavorTickler);
			this.pSprite_PartyFavorTicklerGray.SetPhantomTexture(this.pTexture_PartyFavorTicklerGray);
			this.pSprite_PartySaver.SetPhantomTexture(this.pTexture_PartySaver);
			this.pSprite_PartySavorGray.SetPhantomTexture(this.pTexture_PartySavorGray);
			this.pSprite_Party_Crowd_Surprised_Frame.SetPhantomTexture(this.pTexture_Party_Crowd_Surprised_Frame);
			this.pSprite_Punk_Icon.SetPhantomTexture(this.pTexture_Punk_Icon);
			this.pSprite_Punk_Icon_Gray.SetPhantomTexture(this.pTexture_Punk_Icon_Gray);
			this.pSprite_Serg_Icon.SetPhantomTexture(this.pTexture_Serg_Icon);
			this.pSprite_Serg_Icon_Gray.SetPhantomTexture(this.pTexture_Serg_Icon_Gray);
			this.pSprite_Whack_Pooper.SetPhantomTexture(this.pTexture_Whack_Pooper);
			this.pSprite_Whack_Pooper_Gray.SetPhantomTexture(this.pTexture_Whack_Pooper_Gray);
			this.pSprite_Whack_Pooper_Yellow.SetPhantomTexture(this.pTexture_Whack_Pooper_Yellow);
			this.pSprite_Worker_Icon.SetPhantomTexture(this.pTexture_Worker_Icon);
			this.pSprite_Worker_Icon_Gray.SetPhantomTexture(this.pTexture_Worker_Icon_Gray);

			this.psPushFavorBoardAnim.SetPhantomTileMap(this.ptmPushFavorBoardAnim);
			this.psSurpriseAnim.SetPhantomTileMap(this.ptmSurpriseAnim);
			this.psSurpriseBumpingAnim.SetPhantomTileMap(this.ptmSurpriseBumpingAnim);
			this.psThrowsMalletAnim.SetPhantomTileMap(this.ptmThrowsMalletAnim);
			this.psUpAnim.SetPhantomTileMap(this.ptmUpAnim);

			this.winTextSprite.SetFont(obderelDashboardCreditsFont);
		}

		/// <summary>
		/// Adds nothing to the base behaviour.
		/// </summary>
		public override void KillAllParticleSystems()
		{
			base.KillAllParticleSystems();
		}

		/// <summary>
		/// The base flush runs first, then the four bundles in order. An unassigned bundle would
		/// throw and skip the bundles after it.
		/// </summary>
		public override void FlushAllTextures(float fTime)
		{
			base.FlushAllTextures(fTime);

			bundle1.Flush();
			bundle2.Flush();
			bundle3.Flush();
			bundle4.Flush();
		}

		/// <summary>
		/// GetSlotName function returns the name of the game as a string.
		/// </summary>
		/// <returns>The name of the game.</returns>
		public override string GetSlotName()
		{
			// Returns a fixed display name that does not depend on any settings.
			return "Super Jackpot Party";
		}
	}
}
