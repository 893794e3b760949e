/*
 * Draws the retail dashboard for this slot and tunes its reel timing and asset setup on top of the
 * five-reel base game. Each render call draws the credit, total-bet and win meters. While a win is
 * showing, it also advances a timed win animation. Meter positions and the win font change with
 * free-spin state and with the length of the formatted win text. The focus hooks bind animation
 * tile maps and fonts after the base class has run its own setup. A companion controller sets two
 * static format flags when it wakes.
 */
namespace RENNOTIA.Foundation.Slot.BrazilianBeauty
{
    using UnityEngine;

    public partial class BrazilianBeautySlotGame : OBDERELFiveReelSlotGame
    {
        #region Public Enums

        /// <summary>
        /// Only one state is declared.
        /// </summary>
        public enum BrazilianBeautySlotGameStates
        {
            INITIAL_STATE
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Runs on every render call, so the win-animation frame only advances while this method is
        /// being called.
        /// </summary>
        public override void RenderCreditAndBetInformation()
        {
            // Returning here skips every meter and also stops the win-animation frame from
            // advancing.
            if (!CONFIG_ShowRetailDashboardText) return;

            // Free spins move the credit meter to a different anchor than the base game; the bet
            // and win meters move the same way below.
            if (m_bDoingFreeSpins)
            {
                creditsText.SetAnchorPosition(new PhantomPoint(0.5414063f, 0.7951389f));
            }
            else
            {
                creditsText.SetAnchorPosition(new PhantomPoint(0.4375f, 0.80277777f));
            }

            creditsText.SetText(PhantomSlotUtil.GetCreditsString(m_iCredits, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
            creditsText.Draw(null);

            if (m_bDoingFreeSpins)
            {
                betText.SetAnchorPosition(new PhantomPoint(0.6390625f, 0.7951389f));
            }
            else
            {
                betText.SetAnchorPosition(new PhantomPoint(0.57421875f, 0.80277777f));
            }

            // Only the bet meter gets this narrower horizontal scale; the credit and win meters
            // draw with a null transform.
            RenderTransform renderTransform = new RenderTransform();
            renderTransform.xScale = 0.8f;

            // The bet meter shows the total bet, not the per-line bet: for example, 5 per line on
            // 20 lines gives 100 before formatting.
            betText.SetText(PhantomSlotUtil.GetCreditsString(m_iBetPerLine * m_iPaylinesBetCount, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine));
            betText.Draw(renderTransform);

            if (bShowingWinAnimation)
            {
                // At most one frame advances per call, and only after more than 77 time units
                // since the last step. Slow calls therefore slow the animation instead of skipping
                // frames.
                if (PhantomUtil.PhantomGetTimeMS() - lastWinAnimUpdateTime > 77)
                {
                    currentWinAnimFrame++;

                    // Frames run from 0 to 12, which is 13 UV rects. After frame 12 the counter
                    // wraps to 0 and the first pass is marked finished.
                    if (currentWinAnimFrame >= 13)
                    {
                        currentWinAnimFrame = 0;
                        bWinAnimFirstLoop = false;
                    }

                    lastWinAnimUpdateTime = PhantomUtil.PhantomGetTimeMS();
                }

                // On the first pass the animation fades in with alpha = frame / 12: frame 0 is
                // invisible, frame 6 is 0.5 and frame 12 is opaque. Later loops draw at full
                // alpha. During free spins the frames keep advancing but nothing is drawn.
                if (bWinAnimFirstLoop)
                {
                    RenderTransform renderTransform1 = new RenderTransform();
                    renderTransform1.color.a = (currentWinAnimFrame / 12f);

                    if (!m_bDoingFreeSpins)
                    {
                        obderelAtlas.Draw(winAnimDrawRect, winAnimUVRects[currentWinAnimFrame], renderTransform1);
                    }
                }
                else
                {
                    if (!m_bDoingFreeSpins)
                    {
                        obderelAtlas.Draw(winAnimDrawRect, winAnimUVRects[currentWinAnimFrame], null);
                    }
                }
            }

            string winString;

            // When the offset flag is set, the offset is shown alone in the base game and added to
            // the running free-spin win during free spins. For example, an offset of 200 plus a
            // free-spin win of 50 shows 250.
            if (!bHasFreeSpinWinOffset)
            {
                if (!m_bDoingFreeSpins)
                {
                    winString = PhantomSlotUtil.GetCreditsString(m_iWinAmount, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
                }
                else
                {
                    winString = PhantomSlotUtil.GetCreditsString(m_i64FreeSpinWinAmount, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
                }
            }
            else
            {
                if (!m_bDoingFreeSpins)
                {
                    winString = PhantomSlotUtil.GetCreditsString(iFreeSpinWinOffset, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
                }
                else
                {
                    winString = PhantomSlotUtil.GetCreditsString(iFreeSpinWinOffset + m_i64FreeSpinWinAmount, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine);
                }
            }

            // The font is picked from the length of the formatted string, separators included. Up
            // to 3 characters gets the large font, 4 gets the medium and anything longer gets the
            // small; "1,250" has 5 characters and gets the small font.
            if (winString.Length <= 3)
            {
                winText.SetFont(winMeterLargeFont);
            }
            else if (winString.Length <= 4)
            {
                winText.SetFont(winMeterMediumFont);
            }
            else
            {
                winText.SetFont(winMeterSmallFont);
            }

            // During free spins the win goes through the sprite, which must be updated before it
            // is drawn, and the remaining free-spin count is shown beside it.
            if (m_bDoingFreeSpins)
            {
                winTextSprite.SetMidPosition(0.73710936f, 0.79444444f);
                winTextSprite.SetText(winString);
                winTextSprite.Update();
                winTextSprite.Draw();
                remainingFreeSpinsText.SetText(m_iNumberOfFreeSpins.ToString());
                remainingFreeSpinsText.Draw(null);
            }
            else
            {
                winText.SetAnchorPosition(new PhantomPoint(0.71054685f, 0.7777778f));
                winText.SetText(winString);
                winText.Draw(null);
            }
        }

        /// <summary>
        /// A winning wild plays this game's own wild sample.
        /// </summary>
        public override PhantomSample GetWinningWildSoundFilename()
        {
            return m_pSampleRS_WILD;
        }

        /// <summary>
        /// Adds to the base duration. The anticipation and respin extensions stack, so a respun
        /// reel during anticipation gets the base duration plus 4500.
        /// </summary>
        public override float GetReelSpinDuration(int reel)
        {
            float result = base.GetReelSpinDuration(reel);

            if (bDoingAnticipation)
            {
                result += 1500;
            }

            // The respin flag array is indexed by reel, so it must have an entry for every reel
            // number passed in.
            if (m_bDoingRespinBonus && bRespinThisReel[reel])
            {
                result += 3000;
            }

            return result;
        }

        /// <summary>
        /// Runs the base update first and then logs on every update while bDreamWorld is true.
        /// </summary>
        public override void UpdateSlot()
        {
            base.UpdateSlot();

            if (bDreamWorld)
                PhantomDebug.Log(PhantomDebug.DebugLevelEnum.TRIVIAL, "BB DreamWorld Odds: " + bDreamWorld);
        }

        /// <summary>
        /// Calls the base setup first, then binds symbol animations in three blocks: 0–10 to the
        /// basic map, 11–21 to the free-spin map and 22–32 to the respin map. This needs at least
        /// 33 animating symbols. Only indices 6, 10, 17, 21 and 31 also receive the map as the
        /// second argument.
        /// </summary>
        public override void InitAnimatingTileMapsOnFocus()
        {
            base.InitAnimatingTileMapsOnFocus();

            this.animatingSymbols[0].SetPhantomTileMap(m_pSymbolBasicAnim, null);
            this.animatingSymbols[1].SetPhantomTileMap(m_pSymbolBasicAnim, null);
            this.animatingSymbols[2].SetPhantomTileMap(m_pSymbolBasicAnim, null);
            this.animatingSymbols[3].SetPhantomTileMap(m_pSymbolBasicAnim, null);
            this.animatingSymbols[4].SetPhantomTileMap(m_pSymbolBasicAnim, null);
            this.animatingSymbols[5].SetPhantomTileMap(m_pSymbolBasicAnim, null);
            this.animatingSymbols[6].SetPhantomTileMap(m_pSymbolBasicAnim, m_pSymbolBasicAnim);
            this.animatingSymbols[7].SetPhantomTileMap(m_pSymbolBasicAnim, null);
            this.animatingSymbols[8].SetPhantomTileMap(m_pSymbolBasicAnim, null);
            this.animatingSymbols[9].SetPhantomTileMap(m_pSymbolBasicAnim, null);
            this.animatingSymbols[10].SetPhantomTileMap(m_pSymbolBasicAnim, m_pSymbolBasicAnim);

            this.animatingSymbols[11].SetPhantomTileMap(m_pSymbolFreeSpinAnim, null);
            this.animatingSymbols[12].SetPhantomTileMap(m_pSymbolFreeSpinAnim, null);
            this.animatingSymbols[13].SetPhantomTileMap(m_pSymbolFreeSpinAnim, null);
            this.animatingSymbols[14].SetPhantomTileMap(m_pSymbolFreeSpinAnim, null);
            this.animatingSymbols[15].SetPhantomTileMap(m_pSymbolFreeSpinAnim, null);
            this.animatingSymbols[16].SetPhantomTileMap(m_pSymbolFreeSpinAnim, null);
            this.animatingSymbols[17].SetPhantomTileMap(m_pSymbolFreeSpinAnim, m_pSymbolFreeSpinAnim);
            this.animatingSymbols[18].SetPhantomTileMap(m_pSymbolFreeSpinAnim, null);
            this.animatingSymbols[19].SetPhantomTileMap(m_pSymbolFreeSpinAnim, null);
            this.animatingSymbols[20].SetPhantomTileMap(m_pSymbolFreeSpinAnim, null);
            this.animatingSymbols[21].SetPhantomTileMap(m_pSymbolFreeSpinAnim, m_pSymbolFreeSpinAnim);

            this.animatingSymbols[22].SetPhantomTileMap(m_pSymbolRespinAnim, null);
            this.animatingSymbols[23].SetPhantomTileMap(m_pSymbolRespinAnim, null);
            this.animatingSymbols[24].SetPhantomTileMap(m_pSymbolRespinAnim, null);
            this.animatingSymbols[25].SetPhantomTileMap(m_pSymbolRespinAnim, null);
            this.animatingSymbols[26].SetPhantomTileMap(m_pSymbolRespinAnim, null);
            this.animatingSymbols[27].SetPhantomTileMap(m_pSymbolRespinAnim, null);
            this.animatingSymbols[28].SetPhantomTileMap(m_pSymbolRespinAnim, null);
            this.animatingSymbols[29].SetPhantomTileMap(m_pSymbolRespinAnim, null);
            this.animatingSymbols[30].SetPhantomTileMap(m_pSymbolRespinAnim, null);
            this.animatingSymbols[31].SetPhantomTileMap(m_pSymbolRespinAnim, m_pSymbolRespinAnim);
            this.animatingSymbols[32].SetPhantomTileMap(m_pSymbolRespinAnim, null);

            // Each animator is bound to its own tile map. The title-info enter and exit animators
            // share one map.
            m_pBonusBeautyAnimTilemap.SetPhantomTileMap(m_pBonusBeautyTilemap);
            m_pBonusPulseMeterAnimTilemap.SetPhantomTileMap(m_pBonusPulseMeterTilemap);
            m_pFSMessageFireAnimTilemap.SetPhantomTileMap(m_pFSMessageFireTilemap);
            m_pGlowHeartAnimTilemap.SetPhantomTileMap(m_pGlowHeartTilemap);
            m_pLightingLoopAnimTilemap.SetPhantomTileMap(m_pLightingLoopTilemap);
            m_pMeterEffectAnimTilemap.SetPhantomTileMap(m_pMeterEffectTilemap);
            m_pSunGodFlameAnimTilemap.SetPhantomTileMap(m_pSymbolBasicSunGodAnim);
            m_pTitleInfoEnterAnimTilemap.SetPhantomTileMap(m_pTitleInfoTilemap);
            m_pTitleInfoExitAnimTilemap.SetPhantomTileMap(m_pTitleInfoTilemap);

            // The loop counts are fixed at 5, 5, 4 and 5, so each array must hold at least that
            // many animators. Gems are paired one-to-one with their own tile maps.
            for (int i = 0; i < 5; i++)
            {
                m_pBeautyLandAnimTilemap[i].SetPhantomTileMap(m_pBeautyLandTilemap);
            }
            for (int i = 0; i < 5; i++)
            {
                m_pRespinFireAnimTilemap[i].SetPhantomTileMap(m_pRespinFireTilemap);
            }
            for (int i = 0; i < 4; i++)
            {
                m_pGemAnimTilemap[i].SetPhantomTileMap(m_pGemTilemap[i]);
            }
            for (int i = 0; i < 5; i++)
            {
                m_pSymbolLandAnimTilemap[i].SetPhantomTileMap(m_pSymbolLandTilemap);
            }
        }

        /// <summary>
        /// Sets this font after the base setup, so the remaining-spins text uses the dashboard
        /// credits font.
        /// </summary>
        public override void InitPhantomTextsOnFocus()
        {
            base.InitPhantomTextsOnFocus();

            remainingFreeSpinsText.SetFont(obderelDashboardCreditsFont);
        }

        /// <summary>
        /// Flushes both bundles after the base flush.
        /// </summary>
        public override void FlushAllTextures(float fTime)
        {
            base.FlushAllTextures(fTime);

            bundle1.Flush();
            bundle2.Flush();
        }

        /// <summary>
        /// Returns the fixed display name.
        /// </summary>
        public override string GetSlotName()
        {
            return "Brazilian Beauty";
        }

        #endregion
    }

    /// <summary>
    /// The attribute makes Unity add or keep a BrazilianBeautySlotGame on the same GameObject.
    /// </summary>
    [RequireComponent(typeof(BrazilianBeautySlotGame))]
    public class SDSlotBrazilianBeautyGameController : P4FSGSlotGameController<BrazilianBeautySlotGame>
    {
        /// <summary>
        /// Sets the flags after base.Awake has run. Because they are static, they apply to every
        /// instance of the game class.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            BrazilianBeautySlotGame.CONFIG_transitionCompensatesForReelOffset = true;
            BrazilianBeautySlotGame.CONFIG_usingJPSCFormat = true;
        }
    }
}
