/*
 * Schedules and draws this slot game's bonus presentation and main screen. A dance clip is shown
 * by fading one of nine dance sprites in and the other eight out at a given time, and lookup
 * methods give each clip's length and frame span. StartBalloonTransition queues timed moves, fades
 * and sounds against the current clock. RenderBalloonTransition must then be called each frame to
 * update and draw those sprites inside the reel-plate area. RevealAllInBonus and ResetBonusAssets
 * work on the same 5 party-favor and 43 present sprite arrays: the first greys out items still at
 * fade level 0 on a 125 ms stagger, and the second returns them to their starting state. The
 * remaining overrides pick the dashboard message, randomize reel spin durations, draw and handle
 * the paychart screen, route mouse and key input to FireAction, and fix the draw order of the reel
 * screen layers.
 */
using UnityEngine;
using System;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.SuperJackpotParty
{
    public partial class SuperJackpotPartySlotGame : OBDERELFiveReelSlotGame
    {
        /// <summary>
        /// Overriding with an empty body keeps the base class's reel-plate button drawing from
        /// running for this game.
        /// </summary>
        public override void RenderReelPlateButtons()
        {
            // NO CAB BUTTONS!
        }

        /// <summary>
        /// Every branch queues, at the same time danceTimer, a fade to 0 on the eight dance sprites
        /// the clip does not use and a fade to 1 on the one it does. It then queues that sprite's
        /// tile-map animation from the same time, so only one dance sprite is left visible. Clip
        /// numbers run 0 to 8; any other value queues nothing and leaves the current dance showing.
        /// Adding a clip means adding a fade-out line for its sprite to every existing branch, plus
        /// matching cases in GetDanceLengthTime and GetDanceClipStartFrame.
        /// </summary>
        public void PlayDanceClip(int clipNumber, float danceTimer)
        {
            // The animation calls differ only in the sprite and the third argument, which is 16,
            // 19, 8, 6, 15, 9, 30, 8 and 3 for clips 0 to 8, all at 16.0f.
            if (clipNumber == 0)
            {
                psDanceCabbagePatchAnim.QueueFade(danceTimer, 0, 0);
                psDanceChinAnim.QueueFade(danceTimer, 0, 0);
                psDanceHeadAnim.QueueFade(danceTimer, 0, 0);
                psDanceOuchAnim.QueueFade(danceTimer, 0, 0);
                psDancePoseAnim.QueueFade(danceTimer, 0, 0);
                psDanceRunningAnim.QueueFade(danceTimer, 0, 0);
                psDancetongueAnim.QueueFade(danceTimer, 0, 0);
                psDanceSpinAnim.QueueFade(danceTimer, 0, 0);

                psDanceArmUpAnim.QueueFade(danceTimer, 1, 0);
                // The fade-in and the animation start share danceTimer, so the sprite's animation
                // begins at the moment it is made visible.
                psDanceArmUpAnim.QueueTileMapAnimation(danceTimer, 0, 16, 16.0f);
            }
            else if (clipNumber == 1)
            {
                psDanceArmUpAnim.QueueFade(danceTimer, 0, 0);
                psDanceChinAnim.QueueFade(danceTimer, 0, 0);
                psDanceHeadAnim.QueueFade(danceTimer, 0, 0);
                psDanceOuchAnim.QueueFade(danceTimer, 0, 0);
                psDancePoseAnim.QueueFade(danceTimer, 0, 0);
                psDanceRunningAnim.QueueFade(danceTimer, 0, 0);
                psDancetongueAnim.QueueFade(danceTimer, 0, 0);
                psDanceSpinAnim.QueueFade(danceTimer, 0, 0);

                psDanceCabbagePatchAnim.QueueFade(danceTimer, 1, 0);
                psDanceCabbagePatchAnim.QueueTileMapAnimation(danceTimer, 0, 19, 16.0f);
            }
            else if (clipNumber == 2)
            {
                psDanceArmUpAnim.QueueFade(danceTimer, 0, 0);
                psDanceCabbagePatchAnim.QueueFade(danceTimer, 0, 0);
                psDanceHeadAnim.QueueFade(danceTimer, 0, 0);
                psDanceOuchAnim.QueueFade(danceTimer, 0, 0);
                psDancePoseAnim.QueueFade(danceTimer, 0, 0);
                psDanceRunningAnim.QueueFade(danceTimer, 0, 0);
                psDancetongueAnim.QueueFade(danceTimer, 0, 0);
                psDanceSpinAnim.QueueFade(danceTimer, 0, 0);

                psDanceChinAnim.QueueFade(danceTimer, 1, 0);
                psDanceChinAnim.QueueTileMapAnimation(danceTimer, 0, 8, 16.0f);
            }
            else if (clipNumber == 3)
            {
                psDanceArmUpAnim.QueueFade(danceTimer, 0, 0);
                psDanceCabbagePatchAnim.QueueFade(danceTimer, 0, 0);
                psDanceChinAnim.QueueFade(danceTimer, 0, 0);
                psDanceOuchAnim.QueueFade(danceTimer, 0, 0);
                psDancePoseAnim.QueueFade(danceTimer, 0, 0);
                psDanceRunningAnim.QueueFade(danceTimer, 0, 0);
                psDancetongueAnim.QueueFade(danceTimer, 0, 0);
                psDanceSpinAnim.QueueFade(danceTimer, 0, 0);

                psDanceHeadAnim.QueueFade(danceTimer, 1, 0);
                psDanceHeadAnim.QueueTileMapAnimation(danceTimer, 0, 6, 16.0f);
            }
            else if (clipNumber == 4)
            {
                psDanceArmUpAnim.QueueFade(danceTimer, 0, 0);
                psDanceCabbagePatchAnim.QueueFade(danceTimer, 0, 0);
                psDanceChinAnim.QueueFade(danceTimer, 0, 0);
                psDanceHeadAnim.QueueFade(danceTimer, 0, 0);
                psDancePoseAnim.QueueFade(danceTimer, 0, 0);
                psDanceRunningAnim.QueueFade(danceTimer, 0, 0);
                psDancetongueAnim.QueueFade(danceTimer, 0, 0);
                psDanceSpinAnim.QueueFade(danceTimer, 0, 0);

                psDanceOuchAnim.QueueFade(danceTimer, 1, 0);
                psDanceOuchAnim.QueueTileMapAnimation(danceTimer, 0, 15, 16.0f);
            }
            else if (clipNumber == 5)
            {
                psDanceArmUpAnim.QueueFade(danceTimer, 0, 0);
                psDanceCabbagePatchAnim.QueueFade(danceTimer, 0, 0);
                psDanceChinAnim.QueueFade(danceTimer, 0, 0);
                psDanceHeadAnim.QueueFade(danceTimer, 0, 0);
                psDanceOuchAnim.QueueFade(danceTimer, 0, 0);
                psDanceRunningAnim.QueueFade(danceTimer, 0, 0);
                psDancetongueAnim.QueueFade(danceTimer, 0, 0);
                psDanceSpinAnim.QueueFade(danceTimer, 0, 0);

                psDancePoseAnim.QueueFade(danceTimer, 1, 0);
                psDancePoseAnim.QueueTileMapAnimation(danceTimer, 0, 9, 16.0f);
            }
            else if (clipNumber == 6)
            {
                psDanceArmUpAnim.QueueFade(danceTimer, 0, 0);
                psDanceCabbagePatchAnim.QueueFade(danceTimer, 0, 0);
                psDanceChinAnim.QueueFade(danceTimer, 0, 0);
                psDanceHeadAnim.QueueFade(danceTimer, 0, 0);
                psDanceOuchAnim.QueueFade(danceTimer, 0, 0);
                psDancePoseAnim.QueueFade(danceTimer, 0, 0);
                psDancetongueAnim.QueueFade(danceTimer, 0, 0);
                psDanceSpinAnim.QueueFade(danceTimer, 0, 0);

                psDanceRunningAnim.QueueFade(danceTimer, 1, 0);
                psDanceRunningAnim.QueueTileMapAnimation(danceTimer, 0, 30, 16.0f);
            }
            else if (clipNumber == 7)
            {
                psDanceArmUpAnim.QueueFade(danceTimer, 0, 0);
                psDanceCabbagePatchAnim.QueueFade(danceTimer, 0, 0);
                psDanceChinAnim.QueueFade(danceTimer, 0, 0);
                psDanceHeadAnim.QueueFade(danceTimer, 0, 0);
                psDanceOuchAnim.QueueFade(danceTimer, 0, 0);
                psDancePoseAnim.QueueFade(danceTimer, 0, 0);
                psDanceRunningAnim.QueueFade(danceTimer, 0, 0);
                psDanceSpinAnim.QueueFade(danceTimer, 0, 0);

                psDancetongueAnim.QueueFade(danceTimer, 1, 0);
                psDancetongueAnim.QueueTileMapAnimation(danceTimer, 0, 8, 16.0f);
            }
            else if (clipNumber == 8)
            {
                psDanceArmUpAnim.QueueFade(danceTimer, 0, 0);
                psDanceCabbagePatchAnim.QueueFade(danceTimer, 0, 0);
                psDanceChinAnim.QueueFade(danceTimer, 0, 0);
                psDanceHeadAnim.QueueFade(danceTimer, 0, 0);
                psDanceOuchAnim.QueueFade(danceTimer, 0, 0);
                psDancePoseAnim.QueueFade(danceTimer, 0, 0);
                psDanceRunningAnim.QueueFade(danceTimer, 0, 0);
                psDancetongueAnim.QueueFade(danceTimer, 0, 0);

                psDanceSpinAnim.QueueFade(danceTimer, 1, 0);
                psDanceSpinAnim.QueueTileMapAnimation(danceTimer, 0, 3, 16.0f);


                // A second pass of the spin animation is queued behind the first, at 9 * (1000.0f
                // / 48) = 9 * 20.8333 = 187.5 after danceTimer and at 8.0f instead of 16.0f. The
                // spin clip is therefore the only one that queues two animation entries.
                psDanceSpinAnim.QueueTileMapAnimation(danceTimer + 9 * (1000.0f/ (16*3)), 0, 3, 8.0f);
            }
        }

        /// <summary>
        /// Fixed table of per-clip durations for clips 0 to 8. Nothing derives it from the values
        /// PlayDanceClip passes, so a changed clip needs its entry here updated by hand. For
        /// example, clip 6 returns 1875.0f, the longest, and clip 8 returns 375.0f, the shortest.
        /// </summary>
        public float GetDanceLengthTime(int clipNumber)
        {
            if (clipNumber == 0)
            {
                return 1000.0f;
            }
            else if (clipNumber == 1)
            {
                return 1250.0f;
            }
            else if (clipNumber == 2)
            {
                return 562.5f;
            }
            else if (clipNumber == 3)
            {
                return 437.5f;
            }
            else if (clipNumber == 4)
            {
                return 1000.0f;
            }
            else if (clipNumber == 5)
            {
                return 625.0f;
            }
            else if (clipNumber == 6)
            {
                return 1875.0f;
            }
            else if (clipNumber == 7)
            {
                return 562.5f;
            }
            else if (clipNumber == 8)
            {
                return 375.0f;
            }

            // Any clip number outside 0 to 8, negatives included, gets a length of zero.
            return 0.0f;
        }

        /// <summary>
        /// Each case gives the first frame of a clip within one shared frame sequence. Clip 9 has
        /// no dance in PlayDanceClip; its start of 177 only closes clip 8's span. Consecutive
        /// starts give spans of 16, 38, 16, 12, 29, 18, 30, 15 and 3 frames for clips 0 to 8.
        /// </summary>
        public int GetDanceClipStartFrame(int clipNumber)
        {
            switch (clipNumber)
            {
                case 0:
                    return 0;
                case 1:
                    return 16;
                case 2:
                    return 54;
                case 3:
                    return 70;
                case 4:
                    return 82;
                case 5:
                    return 111;
                case 6:
                    return 129;
                case 7:
                    return 159;
                case 8:
                    return 174;
                case 9:
                    return 177;
            }

            // Numbers outside 0 to 9, negatives included, return 1.
            return 1;
        }

        public int GetDanceClipEndFrame(int clipNumber)
        {
            // The end frame is one before the next clip's start, inclusive: clip 1 gives 54 - 1 =
            // 53, so its frames are 16 through 53. For clip 9, the lookup of 10 falls to the
            // default 1, giving 0.
            return GetDanceClipStartFrame(clipNumber+1)-1;
        }

        /// <summary>
        /// Queues the whole transition in one call, with every time an offset from the current
        /// clock. Letters move in from 2 s, the balloon mass rises from 2 s to 8 s, extra balloons
        /// start within the first 4 s, and letters leave from 6 s. RenderBalloonTransition must run
        /// each frame for any of it to appear.
        /// </summary>
        public void StartBalloonTransition()
        {
            // Fade levels go to 1 at once; the queued moves below start each letter at y -0.5 and
            // each balloon at y 1.5, outside the 0-to-1 range the other fixed positions here use.
            m_pBalloonMassSprite.SetFadeLevel(1.0f);
            for (int i = 0; i < 8; i++)
            {
                m_pExtraBalloonSprite[i].SetFadeLevel(1.0f);
            }
            for (int i = 0; i < 12; i++)
            {
                m_pTransitionLettersSprite[i].SetFadeLevel(1.0f);
            }

            // Letters 0 to 6 and letters 7 to 11 form two staggered groups. The first group's
            // starts step by 125 ms from 2.0 s to 2.75 s, and the second group's from 2.125 s to
            // 2.625 s. Each letter keeps its x and moves from y -0.5 to its own resting y over
            // 1000 ms.
            m_pTransitionLettersSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2, new PhantomPoint(0.26835936f, -0.5f), new PhantomPoint(0.26835936f, -0.027083334f), 1000.00f);
            m_pTransitionLettersSprite[1].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2.125f, new PhantomPoint(0.35625f, -0.5f), new PhantomPoint(0.35625f, 0.07083333f), 1000.00f);
            m_pTransitionLettersSprite[2].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2.25f, new PhantomPoint(0.43515626f, -0.5f), new PhantomPoint(0.43515626f, 0.14652778f), 1000.00f);
            m_pTransitionLettersSprite[3].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2.375f, new PhantomPoint(0.5097656f, -0.5f), new PhantomPoint(0.5097656f, 0.08055556f), 1000.00f);
            m_pTransitionLettersSprite[4].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2.5f, new PhantomPoint(0.5726563f, -0.5f), new PhantomPoint(0.5726563f, 0.084027775f), 1000.00f);
            m_pTransitionLettersSprite[5].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2.625f, new PhantomPoint(0.65664065f, -0.5f), new PhantomPoint(0.65664065f, 0.15625f), 1000.00f);
            m_pTransitionLettersSprite[6].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2.75f, new PhantomPoint(0.7445313f, -0.5f), new PhantomPoint(0.7445313f, 0.10138889f), 1000.00f);
            m_pTransitionLettersSprite[7].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2.125f, new PhantomPoint(0.3292969f, -0.5f), new PhantomPoint(0.3292969f, 0.19652778f), 1000.00f);
            m_pTransitionLettersSprite[8].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2.25f, new PhantomPoint(0.40820312f, -0.5f), new PhantomPoint(0.40820312f, 0.16944444f), 1000.00f);
            m_pTransitionLettersSprite[9].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2.375f, new PhantomPoint(0.4875f, -0.5f), new PhantomPoint(0.4875f, 0.23402777f), 1000.00f);
            m_pTransitionLettersSprite[10].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2.5f, new PhantomPoint(0.5796875f, -0.5f), new PhantomPoint(0.5796875f, 0.21111111f), 1000.00f);
            m_pTransitionLettersSprite[11].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2.625f, new PhantomPoint(0.6734375f, -0.5f), new PhantomPoint(0.6734375f, 0.21111111f), 1000.00f);

            // The balloon mass travels from y 1.5 to -0.75 over 1000 * 6 = 6000 ms starting at 2
            // s, so it is in motion until 8 s; its sound is queued on the same sprite for the same
            // moment.
            m_pBalloonMassSprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 2, new PhantomPoint(0.5f, 1.5f), new PhantomPoint(0.5f, -0.75f), 1000 * 6);
            m_pBalloonMassSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 1000 * 2, balloonsUpSample, false);

            // Each extra balloon draws three independent random values: an x in [0, 1] kept for
            // its whole path, a duration of 4000 plus up to 2000 ms, and a start up to 4000 ms
            // from now. For example, draws of 0.3, 0.5 and 0.25 give x 0.3, a 5000 ms flight and a
            // start 1000 ms from now.
            for (int i = 0; i < 8; i++)
            {
                float fXPos = UnityEngine.Random.Range(0.0f, 1.0f);
                // The balloon is placed at y 1.5 right away because its move can start up to 4 s
                // later, and until then the sprite is already drawn at full fade.
                m_pExtraBalloonSprite[i].SetMidPosition(fXPos, 1.5f);
                float fDuration = 1000 * 4 + UnityEngine.Random.Range(0.0f, 1.0f) * 1000 * 2;
                float fStartTime = PhantomUtil.PhantomGetTimeMS() + UnityEngine.Random.Range(0.0f, 1.0f) * 1000 * 4;

                m_pExtraBalloonSprite[i].QueueMove(fStartTime, new PhantomPoint(fXPos, 1.5f), new PhantomPoint(fXPos, -0.5f), fDuration);
            }

            // Bonus music is faded in with the balloon rise only when its volume is non-zero.
            if (newBonusMusicSample.GetVolume() != 0)
            {
                m_pBalloonMassSprite.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS() + 1000 * 2, 1000, newBonusMusicSample, true);
            }

            // Exit moves mirror the entry moves 4 s later. Each letter starts from its resting
            // point at 6 s plus the same stagger and returns to y -0.5 over 1000 ms, so the last
            // letter, starting at 6.75 s, is gone by 7.75 s. These start points repeat the entry
            // targets above, so editing one set means editing the other to keep each letter's path
            // continuous.
            m_pTransitionLettersSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6, new PhantomPoint(0.26835936f, -0.027083334f), new PhantomPoint(0.26835936f, -0.5f), 1000.00f);
            m_pTransitionLettersSprite[1].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6.125f, new PhantomPoint(0.35625f, 0.07083333f), new PhantomPoint(0.35625f, -0.5f), 1000.00f);
            m_pTransitionLettersSprite[2].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6.25f, new PhantomPoint(0.43515626f, 0.14652778f), new PhantomPoint(0.43515626f, -0.5f), 1000.00f);
            m_pTransitionLettersSprite[3].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6.375f, new PhantomPoint(0.5097656f, 0.08055556f), new PhantomPoint(0.5097656f, -0.5f), 1000.00f);
            m_pTransitionLettersSprite[4].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6.5f, new PhantomPoint(0.5726563f, 0.084027775f), new PhantomPoint(0.5726563f, -0.5f), 1000.00f);
            m_pTransitionLettersSprite[5].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6.625f, new PhantomPoint(0.65664065f, 0.15625f), new PhantomPoint(0.65664065f, -0.5f), 1000.00f);
            m_pTransitionLettersSprite[6].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6.75f, new PhantomPoint(0.7445313f, 0.10138889f), new PhantomPoint(0.7445313f, -0.5f), 1000.00f);
            m_pTransitionLettersSprite[7].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6.125f, new PhantomPoint(0.3292969f, 0.19652778f), new PhantomPoint(0.3292969f, -0.5f), 1000.00f);
            m_pTransitionLettersSprite[8].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6.25f, new PhantomPoint(0.40820312f, 0.16944444f), new PhantomPoint(0.40820312f, -0.5f), 1000.00f);
            m_pTransitionLettersSprite[9].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6.375f, new PhantomPoint(0.4875f, 0.23402777f), new PhantomPoint(0.4875f, -0.5f), 1000.00f);
            m_pTransitionLettersSprite[10].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6.5f, new PhantomPoint(0.5796875f, 0.21111111f), new PhantomPoint(0.5796875f, -0.5f), 1000.00f);
            m_pTransitionLettersSprite[11].QueueMove(PhantomUtil.PhantomGetTimeMS() + 1000 * 6.625f, new PhantomPoint(0.6734375f, 0.21111111f), new PhantomPoint(0.6734375f, -0.5f), 1000.00f);


        }

        /// <summary>
        /// Called every frame while the transition runs; each sprite's Update is called here before
        /// its Draw, and all drawing is clipped to the reel plate rectangle, so anything outside it
        /// is cut off.
        /// </summary>
        public void RenderBalloonTransition()
        {
            // The rectangle is the reel plate's centre minus half its width and height. For
            // example, a centre of (0.5, 0.4) and a size of 0.8 by 0.6 give a rect starting at
            // (0.1, 0.1), 0.8 wide and 0.6 high.
            DrawUtils.SetClipRect(new PhantomRect(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).x - SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType) / 2.0f,
                    SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType).y - SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType) / 2.0f,
                    SlotUtilityFunctions.GetReelPlateDrawWidth(m_eSlotType),
                    SlotUtilityFunctions.GetReelPlateDrawHeight(m_eSlotType)));

            // Draw order puts the balloon mass at the back, extra balloons over it and letters on
            // top.
            m_pBalloonMassSprite.Update();
            m_pBalloonMassSprite.Draw();
            for (int i = 0; i < 8; i++)
            {
                m_pExtraBalloonSprite[i].Update();
                m_pExtraBalloonSprite[i].Draw();
            }

            for (int i = 0; i < 12; i++)
            {
                m_pTransitionLettersSprite[i].Update();
                m_pTransitionLettersSprite[i].Draw();
            }

            // The clip rect is cleared before returning so later rendering is not confined to the
            // reel plate.
            DrawUtils.UnSetClipRect();
        }

        /// <summary>
        /// Greys out every party favor and present whose sprite is still at fade level 0, one per
        /// 125 ms slot, with a disco loop playing over the sequence until 8 s. Presents are greyed
        /// in the order given by indexes, not in array order.
        /// </summary>
        public void RevealAllInBonus()
        {
            int i = 0;
            // Two entries are the constants WHACK_STATE_SELECTING and WHACK_STATE_TRANS_OUT, used
            // here as present indexes, so their values decide which presents those two slots
            // reach.
            int[] indexes = new int[] {0, 7, 19, 20, 21, 22, 23, 24, 25, 1, 8, 26, 27, 28, 29, 30, 31, 32, 2, 9, 33, 34, 3, 10, 35,
                            36, 4, 11, 37, 38, 5, WHACK_STATE_SELECTING, 39, 40, 6, WHACK_STATE_TRANS_OUT, 14, 15, 16, 17, 18, 41, 42};

            // Favor i's grey sprite fades in at 125 * i ms, so the favors take slots 0 to 4 (0 to
            // 500 ms). Each plays a random one of popSample[0], [1] or [2], since Random.Range
            // with int bounds excludes 3.
            for (i = 0; i < 5; i++)
            {
                if (partyFavorSprites[i].GetFadeLevel() == 0.0f)
                {
                    partyFavorSpritesGrey[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 125 * i, 1.0f, 0.0f);
                    m_pPartyPickemBackgroundSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 125 * i, popSample[UnityEngine.Random.Range(0, 3)]);
                }
            }
            // The disco loop starts fading in at 125 * 5 = 625 ms, the slot after the last favor,
            // and fades out over 500 ms from 6000 + 2000 = 8000 ms.
            m_pPartyPickemBackgroundSprite.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS() + 125 * 5, 125, discoLoopSample, true, 100);
            m_pPartyPickemBackgroundSprite.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS() + 1000 * 6 + 1000 * 2, 500, discoLoopSample, false);

            // Presents follow in slots i + 5, so entry 0 of indexes greys at 625 ms and entry 42
            // at 125 * 47 = 5875 ms, before the disco loop fades out.
            for (i = 0; i < 43; i++)
            {
                // Values -2 and -3 queue a fade on one shared grey sprite,
                // pSprite_Dance_Bonus_Gray or pSprite_Whack_Pooper_Gray, instead of a per-present
                // one, so several such presents queue several fades on the same sprite.
                if (presentPrizesValues[indexes[i]] == -2)
                {
                    if (presentPrizesSprites[indexes[i]].GetFadeLevel() == 0)
                    {
                        pSprite_Dance_Bonus_Gray.QueueFade(PhantomUtil.PhantomGetTimeMS() + 125 * (i + 5), 0.0f, 1.0f, 0.0f);
                    }
                }
                else if (presentPrizesValues[indexes[i]] == -3)
                {
                    if (presentPrizesSprites[indexes[i]].GetFadeLevel() == 0)
                    {
                        pSprite_Whack_Pooper_Gray.QueueFade(PhantomUtil.PhantomGetTimeMS() + 125 * (i + 5), 0.0f, 1.0f, 0.0f);
                    }
                }
                else
                {
                    // All other values fade in the grey sprite at the same index as the present.
                    if (presentPrizesSprites[indexes[i]].GetFadeLevel() == 0)
                    {
                        presentPrizesSpritesGrey[indexes[i]].QueueFade(PhantomUtil.PhantomGetTimeMS() + 125 * (i + 5), 1.0f, 0.0f);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the bonus sprites back to their starting state: all five favors and 43 presents and
        /// their grey copies hidden, each present sprite on tile 0 and unrotated, both character
        /// sprites on tile 0, and the party room fully shown at its home position. The loop counts
        /// match those in RevealAllInBonus, which walks the same 5 favors and 43 presents.
        /// </summary>
        protected void ResetBonusAssets()
        {
            for (int i = 0; i < 5; i++)
            {
                partyFavorSprites[i].SetFadeLevel(0.0f);
                partyFavorSpritesGrey[i].SetFadeLevel(0.0f);
            }

            for (int i = 0; i < 43; i++)
            {
                presentPrizesSprites[i].SetFadeLevel(0.0f);
                presentPrizesSpritesGrey[i].SetFadeLevel(0.0f);
                m_pBonusPresentSprite[i].SetCurrentTile(0);
                m_pBonusPresentSprite[i].SetRotation(0.0f);
            }

            m_pBillyPartySprite.SetCurrentTile(0);
            m_pCindyPartySprite.SetCurrentTile(0);

            m_pPartyRoomSprite.SetFadeLevel(1.0f);
            m_pPartyRoomSprite.SetMidPosition(0.5f, 0.405555555f);
        }

        /// <summary>
        /// Sets the message in two passes each frame. The first depends on the game state; then,
        /// while GetCurrentBonusID() returns 0, a second SetMessageText call follows, chosen by
        /// bonus conditions in priority order, and the text is re-anchored.
        /// </summary>
        public override void RenderDashboardInformationText()
        {
            // The payout text is only read when there is at least one winning line to index into;
            // states not listed get an empty message.
            if (m_eGameState == GameStates.SHOWING_PAYOUTS && currentWinningLines.Size() >= 1)
            {
                SetMessageText(currentWinningLines[m_iCurrentWinningLineIndex].text, currentWinningLines[m_iCurrentWinningLineIndex].payboxColor);
            }
            else if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
            {
                SetMessageText("BONUS!", new PhantomColor(1, 1, 1, 1));
            }
            else if (m_eGameState == GameStates.SPINNING_REELS)
            {
                SetMessageText("Good Luck!", new PhantomColor(1, 1, 1, 1));
            }
            else
            {
                SetMessageText(String.Empty, new PhantomColor(1, 1, 1, 1));
            }

            // Checks run top to bottom, so an unfinished multiplier background animation wins over
            // a pending whack selection. The present-picking messages appear only once the pickem
            // background has no actions left and is fully faded in.
            if (GetCurrentBonusID() == 0)
            {
                if (!m_pMultiplierBonusBackgroundSprite.ActionsComplete())
                {
                    SetMessageText("Multiplier Bonus!", new PhantomColor(1, 1, 0, 1));
                }
                else if (m_bWaitingOnWhackSelection && m_iWhackPicksRemaining > 0)
                {
                    SetMessageText("Whack-A-Pooper!", new PhantomColor(1, 1, 0, 1));
                }
                else if (m_pPartyFavorBackgroundSprite.GetFadeLevel() == 1.0f && m_pPartyPickemBackgroundSprite.ActionsComplete())
                {
                    SetMessageText("Select A Party Favor", new PhantomColor(1, 1, 0, 1));
                }
                else if (bonusState == 1)
                {
                    SetMessageText("Dance Bonus!", new PhantomColor(1, 1, 0, 1));
                }
                else if (m_pPartyPickemBackgroundSprite.ActionsComplete() && m_pPartyPickemBackgroundSprite.GetFadeLevel() == 1 &&
                         iRemainingMultiplierPicks1 > 0 && m_iPresentMultiplier1 > 1)
                {
                    // With iRemainingMultiplierPicks1 at 2 and m_iPresentMultiplier1 at 3, this
                    // shows "Pick For 3x!". A multiplier of 1 or no remaining picks falls through
                    // to "Pick Any Present!".
                    SetMessageText("Pick For " + m_iPresentMultiplier1 + "x!", new PhantomColor(1, 1, 0, 1));
                }
                else if (m_pPartyPickemBackgroundSprite.ActionsComplete() && m_pPartyPickemBackgroundSprite.GetFadeLevel() == 1)
                {
                    SetMessageText("Pick Any Present!", new PhantomColor(1, 1, 0, 1));
                }
                else
                {
                    SetMessageText(String.Empty, new PhantomColor(1, 1, 1, 1));
                }
                // The anchor is set every frame, one position for bonus 0 and another otherwise,
                // so a change of bonus ID moves the text without extra state.
                obderelMessageCenterText.SetAnchorPosition(0.440625f, 0.80694443f);
            }
            else
            {
                obderelMessageCenterText.SetAnchorPosition(0.490625f, 0.6875f);
            }
        }

        /// <summary>
        /// Builds a per-reel spin time from a random base plus fixed extras, drawn fresh on every
        /// call.
        /// </summary>
        public override float GetReelSpinDuration(int reel)
        {
            float fSpinTime = 0;

            // The int Range gives 0 to 99: 0-59 (60%) gives 125, 60-89 (30%) a value from 125 to
            // 200 inclusive since 201 is excluded, and 90-99 (10%) gives 200.
            int iNumber = UnityEngine.Random.Range(0, 100);

            if (iNumber < 60)
            {
                fSpinTime = 125;
            }
            else if (iNumber < 90)
            {
                fSpinTime = 0 + UnityEngine.Random.Range(125, 201);
            }
            else
            {
                fSpinTime = 200;
            }

            // The extras stack: 3000 for a reel flagged for slowdown, 1500 when anticipation is on
            // and 1000 for reel 0. For example, reel 0 with a draw of 95 and anticipation on
            // returns 200 + 1500 + 1000 = 2700.
            if (slotReels[reel].bDoingReelSlowDown)
            {
                fSpinTime += 3000;
            }
            if (bDoingAnticipation)
            {
                fSpinTime += 1500;
            }
            if (reel == 0)
            {
                fSpinTime += 1000;
            }

            return fSpinTime;
        }


        /// <summary>
        /// Draws only while paycharts are showing. Index 0 to 7 selects one of eight chart images
        /// centred on the reel plate, and any other index draws no chart. The button panel is then
        /// drawn with a hover highlight, and a left-button release over a highlighted area fires
        /// the matching action.
        /// </summary>
        public override void RenderPaycharts()
        {
            if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
            {
                switch (m_iCurrentPaychartIndex)
                {
                    case 0:
                        payglass1Drawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                        break;
                    case 1:
                        payglass2Drawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                        break;
                    case 2:
                        payglass3Drawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                        break;
                    case 3:
                        payglass4Drawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                        break;
                    case 4:
                        payglass5Drawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                        break;
                    case 5:
                        payglass6Drawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                        break;
                    case 6:
                        payglass7Drawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                        break;
                    case 7:
                        payglass8Drawable.DrawMid(SlotUtilityFunctions.GetReelPlateMidCoord(m_eSlotType));
                        break;
                }

                paychartButtonPanelDrawable.Draw(paychartButtonPanelDrawRect, paychartButtonPanelUVRect);

                PhantomPoint pp = PhantomUtil.GetCurrentMouseCoord();

                // The three area tests form an else-if chain, so only the first area containing
                // the pointer is highlighted or acted on.
                if (us.Contains(pp) == true)
                {
                    paychartButtonPanelDrawable.Draw(paychartPrevButtonMODrawRect, paychartPrevButtonMOUVRect);
                    if (Input.GetMouseButtonUp(0))
                    {
                        FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
                    }
                }
                else if (ut.Contains(pp) == true)
                {
                    paychartButtonPanelDrawable.Draw(paychartReturnButtonMODrawRect, paychartReturnButtonMOUVRect);
                    if (Input.GetMouseButtonUp(0))
                    {
                        FireAction(SlotActions.CLOSE_PAYCHARTS);
                    }
                }
                else if (uu.Contains(pp) == true)
                {
                    paychartButtonPanelDrawable.Draw(paychartNextButtonMODrawRect, paychartNextButtonMOUVRect);
                    if (Input.GetMouseButtonUp(0))
                    {
                        FireAction(SlotActions.SHOW_NEXT_PAYCHART);
                    }
                }
            }
        }

        /// <summary>
        /// Runs every frame. The bet and play buttons update only with no bonus showing, cheat
        /// input is always handled, and the M key fires MAX_BET in any state.
        /// </summary>
        public override void HandleInput()
        {
            if (m_eRenderState == RenderStates.SHOWING_NO_BONUS)
            {
                collectButton.Update();
                linesPlayedPlusButton.Update();
                creditsPerLinePlusButton.Update();
                obderelMaxBetButton.Update();
                obderelRepeatBetButton.Update();
                obderelPlayButton.Update();
                linesPlayedMinusButton.Update();
                creditsPerLineMinusButton.Update();
            }

            HandleCheatInput();

            if (m_eRenderState == RenderStates.SHOWING_BONUS)
            {
                HandleBonusInput();
            }
            else if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                // During free spins, outside the bonus and paychart screens, a left-button release
                // anywhere on screen fires PLAY_REPEAT_BET.
                if (m_bDoingFreeSpins == true)
                {
                    if (Input.GetMouseButtonUp(0))
                    {
                        FireAction(SlotActions.PLAY_REPEAT_BET);
                    }
                }
            }

            if (Input.GetKeyUp(KeyCode.M))
            {
                FireAction(SlotActions.MAX_BET);
            }

            if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
            {
                if (Input.GetKeyUp(KeyCode.Comma))
                {
                    // Comma steps back, or closes the paycharts from index 0 since there is no
                    // earlier chart; period always asks for the next one.
                    if (m_iCurrentPaychartIndex != 0)
                    {
                        FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
                    }
                    else
                    {
                        FireAction(SlotActions.CLOSE_PAYCHARTS);
                    }
                }
                if (Input.GetKeyUp(KeyCode.Period))
                {
                    FireAction(SlotActions.SHOW_NEXT_PAYCHART);
                }
            }

            if (m_eGameState == GameStates.PLACING_BETS || m_eGameState == GameStates.SHOWING_PAYOUTS)
            {
                // Clicking this fixed rectangle opens the paycharts only while placing bets or
                // showing payouts, and only if they are not already open.
                if (PhantomUtil.CreateRectFromCenterCoord(0.39296874f, 0.7361111f, 0.059375f, 0.08194444f).Contains(PhantomUtil.GetCurrentMouseCoord()) == true && Input.GetMouseButtonUp(0))
                {
                    if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
                    {
                        FireAction(SlotActions.SHOW_PAYCHART);
                    }
                }
            }
        }

        public override void RenderCreditAndBetInformation()
        {
            // Credits, win, total bet and line bet all go through GetCreditsString with the same
            // flags from CONFIG_usingCredits, while the line count below is shown as a plain
            // integer.
            creditsTextSprite.SetText(PhantomSlotUtil.GetCreditsString(m_iCredits, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
            creditsTextSprite.Update();
            creditsTextSprite.Draw();

            winTextSprite.SetText(PhantomSlotUtil.GetCreditsString(m_iWinAmount, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
            winTextSprite.Update();
            winTextSprite.Draw();

            // Total bet is bet per line times lines played; for example, 5 per line on 20 lines
            // shows 100.
            long totalBet = m_iBetPerLine * m_iPaylinesBetCount;

            betText.SetAnchorPosition(0.61328125f, 0.7361111f);
            betText.SetText(PhantomSlotUtil.GetCreditsString(totalBet, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
            betText.Draw();

            lineBetText.SetAnchorPosition(0.5390625f, 0.7361111f);
            lineBetText.SetText(PhantomSlotUtil.GetCreditsString(m_iBetPerLine, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
            lineBetText.Draw();

            linesPlayedText.SetAnchorPosition(0.4625f, 0.7361111f);
            linesPlayedText.SetText(m_iPaylinesBetCount.ToString());
            linesPlayedText.Draw();
        }

        /// <summary>
        /// Call order is draw order: plate, case and buttons first, then symbols, logo and banners,
        /// then paylines, then credit and bet text and the dashboard message, with the game overlay
        /// last on top. Moving a call changes what covers what.
        /// </summary>
        public void RenderReelStuff()
        {
            RenderReelPlateLayer();
            RenderCaseDenomination();
            RenderSlotCaseButtons();

            RenderPreSymbolLayer();

            RenderSymbolsLayer();
            RenderSavedSymbolsLayer();
            RenderSymbolOverlayLayer();

            RenderGameLogoAndInfoBanners();

            RenderPaylineLayer();
            RenderPaylineOverlayLayer();

            RenderCreditAndBetInformation();

            RenderDashboardInformationText();

            RenderSkittles();

            RenderGameOverlay();
        }
    }
}
