/*
 * Drives the bonus step of a five-reel cascading slot game, in which winning symbols are removed
 * by colored lasers or beamed up by their reel. The step announces or adds free spins, plays cow
 * animations, or clears the symbols that winning paylines touch. InitBonus chooses a branch from
 * GetCurrentBonusID(). It shares iConsecutiveCollapse with the rest of the class: the counter
 * rises once per cascade bonus and is spent and reset when free spins are awarded. The five
 * Fire*Laser helpers and BeamThisSymbol are called from the cascade branch, and every removal is
 * timed against the same 437.5 ms laser arrival point.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah
{
    public partial class InvadersFromPlanetMoolahSlotGame : OBDERELFiveReelSlotGame
    {
        /// <summary>
        /// Chooses its work by bonus ID. ID 0 starts free spins and ID 4 adds to them; both return
        /// early. Any other ID evaluates payouts, then ID 2 animates cows and ID 3 removes the
        /// winning symbols. When bInstaSpinsEnabled is set, sounds and queued animations are
        /// skipped and the outcome is applied at once.
        /// </summary>
        public override void InitBonus()
        {
            // The base class setup runs before any of this game's bonus handling, on every path.
            base.InitBonus();
            // Bonus ID 0 turns free spins on and spends the accumulated collapse count.
            if (GetCurrentBonusID() == 0)
            {
                // In InstaSpin mode there is no intro, sound or label. The counter is reset, free
                // spins are flagged and payouts are checked at once, and the visual path below is
                // skipped.
                if (bInstaSpinsEnabled)
                {
                    iConsecutiveCollapse = 0;
                    m_bDoingFreeSpins = true;
                    CheckPayoutStatus();
                    return;
                }
                // Starts the intro sound, fades in a looping bonus sound over 500 ms, and shows
                // the transition button at tile 0 with full opacity.
                m_pFSIntro.Play();
                m_pBonusTimpLoop.SetFadeIn(500f);
                m_pTransitionButtonSprite.SetCurrentTile(0);
                m_pTransitionButtonSprite.SetFadeLevel(1f);
                // The label sits in the lower part of the screen here, while ID 4 places the same
                // sprite higher, at 0.411.
                m_pBonusTriggerFontSprite.SetMidPosition(0.5f, 0.29722223f);
                // Maps the collapse count to a label text: 4 gives "7 y", 5 gives "10 y", 6 gives
                // "15 y", 7 gives "25 y" and 8 gives "50 y". For a count below 4 no case matches,
                // and the sprite keeps whatever text it last had.
                switch (iConsecutiveCollapse)
                {
						case 4:
							m_pBonusTriggerFontSprite.SetText("7 y");
							break;
						case 5:
							m_pBonusTriggerFontSprite.SetText("10 y");
							break;
						case 6:
							m_pBonusTriggerFontSprite.SetText("15 y");
							break;
						case 7:
							m_pBonusTriggerFontSprite.SetText("25 y");
							break;
						case 8:
							m_pBonusTriggerFontSprite.SetText("50 y");
							break;
                }
                // Any count above 8 is capped at the same text as 8. For example, a count of 11
                // still shows "50 y".
                if (iConsecutiveCollapse > 8)
                {
							m_pBonusTriggerFontSprite.SetText("50 y");
                }
                m_pBonusTriggerFontSprite.SetFadeLevel(1f);
                // The counter is reset only after the label has been chosen from it, so that the
                // next run of cascades starts counting from zero.
                iConsecutiveCollapse = 0;
                m_bDoingFreeSpins = true;
                return;
            }
            // Bonus ID 4 adds spins to m_iNumberOfFreeSpins. Unlike ID 0, it does not set
            // m_bDoingFreeSpins or check payouts.
            if (GetCurrentBonusID() == 4)
            {
                if (!bInstaSpinsEnabled)
                {
                    // Random.Range(0, 2) returns 0 or 1, so each of the two announcer sounds plays
                    // half the time.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        m_pAnnouncer2.Play();
                    }
                    else
                    {
                        m_pAnnouncer3.Play();
                    }
                    m_pBonusTriggerFontSprite.SetMidPosition(0.5f, 0.41111112f);
                    // Queues a 2500 ms dummy action on the label's action queue, starting at the
                    // current time.
                    m_pBonusTriggerFontSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2500f);
                    // Uses the same count-to-text mapping as ID 0, but with "x" texts, so the text
                    // matches the amounts added below wherever those amounts are literals.
                    switch (iConsecutiveCollapse)
                    {
						case 4:
							m_pBonusTriggerFontSprite.SetText("7 x");
							break;
						case 5:
							m_pBonusTriggerFontSprite.SetText("10 x");
							break;
						case 6:
							m_pBonusTriggerFontSprite.SetText("15 x");
							break;
						case 7:
							m_pBonusTriggerFontSprite.SetText("25 x");
							break;
						case 8:
							m_pBonusTriggerFontSprite.SetText("50 x");
							break;
                    }
                    if (iConsecutiveCollapse > 8)
                    {
                        m_pBonusTriggerFontSprite.SetText("50 x");
                    }
                }
                // Adds spins by collapse count. For example, a count of 4 adds 7 and a count of 8
                // adds 50, while counts 5 to 7 add the values of the named constants. A count
                // below 4 adds nothing, but the counter is still reset below.
                switch (iConsecutiveCollapse)
                {
                    case 4:
                        m_iNumberOfFreeSpins += 7;
                        break;
                    case 5:
                        m_iNumberOfFreeSpins += PLANET_MOOLAH_SYMBOL_MAILBOX;
                        break;
                    case 6:
                        m_iNumberOfFreeSpins += PLANET_MOOLAH_SYMBOL_WILD_C;
                        break;
                    case 7:
                        m_iNumberOfFreeSpins += PLANET_MOOLAH_SYMBOL_FS_MILK;
                        break;
                    case 8:
                        m_iNumberOfFreeSpins += 50;
                        break;
                }
                // As with the label, any count above 8 adds the same 50 as a count of 8.
                if (iConsecutiveCollapse > 8)
                {
                    m_iNumberOfFreeSpins += 50;
                }
                // The label becomes visible only outside InstaSpin mode, which matches the text
                // that was set only in that mode.
                if (!bInstaSpinsEnabled)
                {
                    m_pBonusTriggerFontSprite.SetFadeLevel(1f);
                }
                // The count is spent here. Returning keeps ID 4 away from the payout and cascade
                // code below.
                iConsecutiveCollapse = 0;
                return;
            }
            // From here on, the code runs for bonus IDs other than 0 and 4. Payouts are evaluated
            // before the ID 2 and ID 3 branches, and the ID 3 branch then asks
            // DoesAWinningPaylineTouchSymbolSpot which grid spots to clear.
            ClearWinningLines();
            DoPaylinePayouts();
            // Bonus ID 2 clears the symbol-switch flag and, outside InstaSpin mode, plays cow
            // animations.
            if (GetCurrentBonusID() == 2)
            {
                bDoingCollapseSymbolSwitch = false;
                if (!bInstaSpinsEnabled)
                {
                    // Each of the five cows is checked on its own. A cow plays its own frame range
                    // from its tile map only if CowWillRemoveSymbol reports true for that cow's
                    // index.
                    if (CowWillRemoveSymbol(0))
                    {
                        m_pAlienCowSprite[0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, PLANET_MOOLAH_SYMBOL_FS_GUY, 16f);
                    }
                    if (CowWillRemoveSymbol(1))
                    {
                        m_pAlienCowSprite[1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 44, 53, 16f);
                    }
                    if (CowWillRemoveSymbol(2))
                    {
                        m_pAlienCowSprite[2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 91, 104, 16f);
                    }
                    if (CowWillRemoveSymbol(3))
                    {
                        m_pAlienCowSprite[3].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 163, 179, 16f);
                    }
                    if (CowWillRemoveSymbol(4))
                    {
                        m_pAlienCowSprite[4].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 203, 211, 16f);
                    }
                }
            }
            // Bonus ID 3 is the cascade step: it counts the collapse, then hides or beams up every
            // symbol that a winning payline touches.
            if (GetCurrentBonusID() == 3)
            {
                // A big-win sprite still showing is removed by clearing its queue and playing
                // frames 0 to 8 backwards. The flag is cleared even in InstaSpin mode.
                if (bShowingBigWin && !bInstaSpinsEnabled)
                {
                    MoolahBigWinSprite.ClearActionsQueue();
                    MoolahBigWinSprite.QueueBackwardsTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 8, 16f);
                }
                bShowingBigWin = false;
                // Each cascade bonus adds one to the streak that bonus IDs 0 and 4 later spend.
                // For example, four cascades in a row leave 4, which maps to the "7" texts and the
                // 7-spin award.
                iConsecutiveCollapse++;
                // The third collapse plays its hit sound and restarts the ramp sound. Calling Stop
                // before Play restarts the ramp from the top instead of layering it.
                if (iConsecutiveCollapse == 3 && !bInstaSpinsEnabled)
                {
                    m_pIPM3rdTrigHit.Play();
                    m_pIPM3rdTrigRamp.Stop();
                    m_pIPM3rdTrigRamp.Play();
                }
                // From the fourth collapse on, the ramp is stopped and the siren is restarted as a
                // loop, so repeated collapses do not stack several sirens.
                if (iConsecutiveCollapse >= 4 && !bInstaSpinsEnabled)
                {
                    m_pIPM4thTrigHit.Play();
                    m_pIPM3rdTrigRamp.Stop();
                    m_pIPM4thTrigSiren.Stop();
                    m_pIPM4thTrigSiren.Loop();
                }
                bDoingCollapseSymbolSwitch = false;
                // Every cascade sprite is reset to full opacity, its grid position and its current
                // tile before any removal, so sprites faded out in an earlier cascade show again.
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        m_pCascadeSymbolSprite[i, j].SetFadeLevel(1f);
                        // Reel rows are 1 to 3 while the sprite array rows are 0 to 2, hence j + 1
                        // here and l - 1 further down.
                        m_pCascadeSymbolSprite[i, j].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType));
                        m_pCascadeSymbolSprite[i, j].SetCurrentTile(GetCascadeSymbolTile(i, j + 1));
                    }
                }
                // One flag per reel. A reel with several beamed symbols is still flagged only
                // once, so SetReelToBeamUp runs at most once for each reel.
                bool[] bReelsToBeamUp = new bool[5];
                bCollapsedSymbols = false;
                bool bLaserFired = false;
                // InstaSpin walks all 15 spots in reel-then-row order and hides every
                // winning-touched symbol at once. Both outcomes of BeamThisSymbol hide the sprite;
                // only the beam outcome also flags the reel.
                if (bInstaSpinsEnabled)
                {
                    for (int k = 0; k < 5; k++)
                    {
                        for (int l = 1; l <= 3; l++)
                        {
                            if (DoesAWinningPaylineTouchSymbolSpot(k, l, false))
                            {
                                if (BeamThisSymbol(k, l))
                                {
                                    bReelsToBeamUp[k] = true;
                                    m_pCascadeSymbolSprite[k, l - 1].SetFadeLevel(0f);
                                }
                                else
                                {
                                    m_pCascadeSymbolSprite[k, l - 1].SetFadeLevel(0f);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The animated path splits the 15 spots into five colored groups of three,
                    // with one group per cow. Green covers (2,1), (0,2) and (4,3), and each of the
                    // 15 reel/row spots appears in exactly one group. A beamable symbol flags its
                    // reel instead of being shot.
                    if (DoesAWinningPaylineTouchSymbolSpot(2, 1, false))
                    {
                        if (BeamThisSymbol(2, 1))
                        {
                            bReelsToBeamUp[2] = true;
                        }
                        else
                        {
                            // The laser's move begins 187.5 ms after now and lasts 250 ms, so it
                            // arrives at 437.5 ms. The symbol fade (125 ms) and the blast
                            // animation are queued for that same moment so the hit lines up with
                            // the arrival.
                            FireGreenLaser(0);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[2, 0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[2, 0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, 8, PLANET_MOOLAH_SYMBOL_WILD_C, 16f);
                        }
                    }
                    if (DoesAWinningPaylineTouchSymbolSpot(0, 2, false))
                    {
                        if (BeamThisSymbol(0, 2))
                        {
                            bReelsToBeamUp[0] = true;
                        }
                        else
                        {
                            FireGreenLaser(1);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[0, 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[0, 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, 8, PLANET_MOOLAH_SYMBOL_WILD_C, 16f);
                        }
                    }
                    if (DoesAWinningPaylineTouchSymbolSpot(4, 3, false))
                    {
                        if (BeamThisSymbol(4, 3))
                        {
                            bReelsToBeamUp[4] = true;
                        }
                        else
                        {
                            FireGreenLaser(2);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[4, 2].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[4, 2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, 8, PLANET_MOOLAH_SYMBOL_WILD_C, 16f);
                        }
                    }
                    // The cow animation plays once if any spot in its group was shot, no matter
                    // how many were shot.
                    if (bLaserFired)
                    {
                        m_pAlienCowSprite[0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), PLANET_MOOLAH_SYMBOL_FS_GUY, 43, 16f);
                    }
                    // The flag is reset between groups so that one cow's animation never triggers
                    // the next cow's.
                    bLaserFired = false;
                    // The purple group covers (0,1), (3,2) and (1,3) and is paired with cow 1. For
                    // (0,1) the laser is fired after its fade is queued, but all of these
                    // timestamps are measured from the current time, so the timing is the same.
                    if (DoesAWinningPaylineTouchSymbolSpot(0, 1, false))
                    {
                        if (BeamThisSymbol(0, 1))
                        {
                            bReelsToBeamUp[0] = true;
                        }
                        else
                        {
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[0, 0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[0, 0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, PLANET_MOOLAH_SYMBOL_FS_CHICKEN, PLANET_MOOLAH_SYMBOL_FS_WILD_C, 16f);
                            FirePurpleLaser(0);
                        }
                    }
                    if (DoesAWinningPaylineTouchSymbolSpot(3, 2, false))
                    {
                        if (BeamThisSymbol(3, 2))
                        {
                            bReelsToBeamUp[3] = true;
                        }
                        else
                        {
                            FirePurpleLaser(1);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[3, 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[3, 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, PLANET_MOOLAH_SYMBOL_FS_CHICKEN, PLANET_MOOLAH_SYMBOL_FS_WILD_C, 16f);
                        }
                    }
                    if (DoesAWinningPaylineTouchSymbolSpot(1, 3, false))
                    {
                        if (BeamThisSymbol(1, 3))
                        {
                            bReelsToBeamUp[1] = true;
                        }
                        else
                        {
                            FirePurpleLaser(2);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[1, 2].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[1, 2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, PLANET_MOOLAH_SYMBOL_FS_CHICKEN, PLANET_MOOLAH_SYMBOL_FS_WILD_C, 16f);
                        }
                    }
                    // Cow 1 animates only when a purple laser fired.
                    if (bLaserFired)
                    {
                        m_pAlienCowSprite[1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 53, 90, 16f);
                    }
                    bLaserFired = false;
                    // The yellow group covers (1,1), (2,2) and (0,3) and is paired with cow 2. It
                    // uses the same 437.5 ms hit timing with a different blast frame range.
                    if (DoesAWinningPaylineTouchSymbolSpot(1, 1, false))
                    {
                        if (BeamThisSymbol(1, 1))
                        {
                            bReelsToBeamUp[1] = true;
                        }
                        else
                        {
                            FireYellowLaser(0);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[1, 0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[1, 0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, PLANET_MOOLAH_SYMBOL_COUNT, 39, 16f);
                        }
                    }
                    if (DoesAWinningPaylineTouchSymbolSpot(2, 2, false))
                    {
                        if (BeamThisSymbol(2, 2))
                        {
                            bReelsToBeamUp[2] = true;
                        }
                        else
                        {
                            FireYellowLaser(1);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[2, 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[2, 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, PLANET_MOOLAH_SYMBOL_COUNT, 39, 16f);
                        }
                    }
                    if (DoesAWinningPaylineTouchSymbolSpot(0, 3, false))
                    {
                        if (BeamThisSymbol(0, 3))
                        {
                            bReelsToBeamUp[0] = true;
                        }
                        else
                        {
                            FireYellowLaser(2);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[0, 2].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[0, 2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, PLANET_MOOLAH_SYMBOL_COUNT, 39, 16f);
                        }
                    }
                    // Cow 2 animates only when a yellow laser fired.
                    if (bLaserFired)
                    {
                        m_pAlienCowSprite[2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 104, 126, 16f);
                    }
                    bLaserFired = false;
                    // The red group covers (4,1), (1,2) and (3,3) and is paired with cow 3.
                    if (DoesAWinningPaylineTouchSymbolSpot(4, 1, false))
                    {
                        if (BeamThisSymbol(4, 1))
                        {
                            bReelsToBeamUp[4] = true;
                        }
                        else
                        {
                            FireRedLaser(0);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[4, 0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[4, 0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, 16, PLANET_MOOLAH_SYMBOL_FS_TRAILER, 16f);
                        }
                    }
                    if (DoesAWinningPaylineTouchSymbolSpot(1, 2, false))
                    {
                        if (BeamThisSymbol(1, 2))
                        {
                            bReelsToBeamUp[1] = true;
                        }
                        else
                        {
                            FireRedLaser(1);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[1, 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[1, 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, 16, PLANET_MOOLAH_SYMBOL_FS_TRAILER, 16f);
                        }
                    }
                    if (DoesAWinningPaylineTouchSymbolSpot(3, 3, false))
                    {
                        if (BeamThisSymbol(3, 3))
                        {
                            bReelsToBeamUp[3] = true;
                        }
                        else
                        {
                            FireRedLaser(2);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[3, 2].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[3, 2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, 16, PLANET_MOOLAH_SYMBOL_FS_TRAILER, 16f);
                        }
                    }
                    // Cow 3 animates only when a red laser fired.
                    if (bLaserFired)
                    {
                        m_pAlienCowSprite[3].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 179, 202, 16f);
                    }
                    bLaserFired = false;
                    // The blue group covers (3,1), (4,2) and (2,3) and is paired with cow 4. Its
                    // blast uses frames 0 to 7.
                    if (DoesAWinningPaylineTouchSymbolSpot(3, 1, false))
                    {
                        if (BeamThisSymbol(3, 1))
                        {
                            bReelsToBeamUp[3] = true;
                        }
                        else
                        {
                            FireBlueLaser(0);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[3, 0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[3, 0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, 0, 7, 16f);
                        }
                    }
                    if (DoesAWinningPaylineTouchSymbolSpot(4, 2, false))
                    {
                        if (BeamThisSymbol(4, 2))
                        {
                            bReelsToBeamUp[4] = true;
                        }
                        else
                        {
                            FireBlueLaser(1);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[4, 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[4, 1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, 0, 7, 16f);
                        }
                    }
                    if (DoesAWinningPaylineTouchSymbolSpot(2, 3, false))
                    {
                        if (BeamThisSymbol(2, 3))
                        {
                            bReelsToBeamUp[2] = true;
                        }
                        else
                        {
                            FireBlueLaser(2);
                            bLaserFired = true;
                            m_pCascadeSymbolSprite[2, 2].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 125f);
                            m_pLaserBlastSprite[2, 2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 437.5f, 0, 7, 16f);
                        }
                    }
                    // Cow 4 animates only when a blue laser fired.
                    if (bLaserFired)
                    {
                        m_pAlienCowSprite[4].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 211, 249, 16f);
                    }
                    // Reels flagged by any group are beamed up only after all five groups are
                    // processed, one call per reel.
                    for (int i = 0; i < 5; i++)
                    {
                        if (bReelsToBeamUp[i])
                        {
                            SetReelToBeamUp(i);
                        }
                    }
                }
            }
            // The winning lines are cleared again once the spot checks above have read them. This
            // runs for every bonus ID except 0 and 4.
            ClearWinningLines();
        }

        /// <summary>
        /// Decides whether a symbol at a grid spot is beamed up by its reel rather than shot by a
        /// laser. The row follows the reels' 1-to-3 numbering.
        /// </summary>
        public bool BeamThisSymbol(int reel, int row)
        {
            // The result is true when the symbol ID is 1 to 5 or one of the listed wild and FS
            // constants. Any other ID returns false, and that symbol gets a laser.
            if (slotReels[reel].GetReelSymbol(row) == 3 || slotReels[reel].GetReelSymbol(row) == 2 || slotReels[reel].GetReelSymbol(row) == 5 ||
                slotReels[reel].GetReelSymbol(row) == 4 || slotReels[reel].GetReelSymbol(row) == 1 || slotReels[reel].GetReelSymbol(row) == PLANET_MOOLAH_SYMBOL_WILD_A ||
                slotReels[reel].GetReelSymbol(row) == PLANET_MOOLAH_SYMBOL_WILD_B || slotReels[reel].GetReelSymbol(row) == PLANET_MOOLAH_SYMBOL_WILD_C || slotReels[reel].GetReelSymbol(row) == PLANET_MOOLAH_SYMBOL_FS_DOG ||
                slotReels[reel].GetReelSymbol(row) == PLANET_MOOLAH_SYMBOL_FS_GAL || slotReels[reel].GetReelSymbol(row) == PLANET_MOOLAH_SYMBOL_FS_GUY || slotReels[reel].GetReelSymbol(row) == PLANET_MOOLAH_SYMBOL_FS_OLDLADY ||
                slotReels[reel].GetReelSymbol(row) == PLANET_MOOLAH_SYMBOL_FS_OLDMAN || slotReels[reel].GetReelSymbol(row) == PLANET_MOOLAH_SYMBOL_FS_WILD_A || slotReels[reel].GetReelSymbol(row) == PLANET_MOOLAH_SYMBOL_FS_WILD_B ||
                slotReels[reel].GetReelSymbol(row) == PLANET_MOOLAH_SYMBOL_FS_WILD_C)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Plays one laser shot for the green group. Only laserNum values 0 to 2 move a sprite; any
        /// other value still plays the sound but shows nothing.
        /// </summary>
        public void FireGreenLaser(int laserNum)
        {
            // Picks one of two sounds, each with a one-in-two chance, so repeated shots vary.
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                m_pBonusLaser1.Play();
            }
            else
            {
                m_pBonusLaser2.Play();
            }
            // Each case resets the sprite to tile 0 and full opacity before queuing, so a sprite
            // faded out by an earlier shot is visible again.
            if (laserNum == 0)
            {
                m_pGreenLaserSprite[0].SetCurrentTile(0);
                m_pGreenLaserSprite[0].SetFadeLevel(1f);
                m_pGreenLaserSprite[0].SetMidPosition(0.34f, 0.21f);
                // The frame animation starts now. The move from the start point to the target
                // begins at 187.5 ms and takes 250 ms, and the sprite fades over 62.5 ms from
                // 437.5 ms, so it is gone by 500 ms. InitBonus queues the symbol's removal at that
                // same 437.5 ms arrival.
                m_pGreenLaserSprite[0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pGreenLaserSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.44f, 0.3f), 250f);
                m_pGreenLaserSprite[0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
            // Green shot 1 travels straight down the screen, since its x stays at 0.28 and only y
            // changes.
            if (laserNum == 1)
            {
                m_pGreenLaserSprite[1].SetCurrentTile(0);
                m_pGreenLaserSprite[1].SetFadeLevel(1f);
                m_pGreenLaserSprite[1].SetMidPosition(0.28f, 0.24f);
                m_pGreenLaserSprite[1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pGreenLaserSprite[1].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.28f, 0.41f), 250f);
                m_pGreenLaserSprite[1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
            // Green shot 2 takes the longest path, from (0.39, 0.3) to (0.62, 0.59).
            if (laserNum == 2)
            {
                m_pGreenLaserSprite[2].SetCurrentTile(0);
                m_pGreenLaserSprite[2].SetFadeLevel(1f);
                m_pGreenLaserSprite[2].SetMidPosition(0.39f, 0.3f);
                m_pGreenLaserSprite[2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pGreenLaserSprite[2].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.62f, 0.59f), 250f);
                m_pGreenLaserSprite[2].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
        }

        /// <summary>
        /// Plays one laser shot for the purple group, using the same timing as the green one and
        /// its own pair of sounds. A laserNum outside 0 to 2 plays only the sound.
        /// </summary>
        public void FirePurpleLaser(int laserNum)
        {
            // The sound choice is 50/50 between the third and fourth laser sounds.
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                m_pBonusLaser3.Play();
            }
            else
            {
                m_pBonusLaser4.Play();
            }
            if (laserNum == 0)
            {
                m_pPurpleLaserSprite[0].SetCurrentTile(0);
                m_pPurpleLaserSprite[0].SetFadeLevel(1f);
                m_pPurpleLaserSprite[0].SetMidPosition(0.37f, 0.24f);
                m_pPurpleLaserSprite[0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pPurpleLaserSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.3f, 0.32f), 250f);
                m_pPurpleLaserSprite[0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
            if (laserNum == 1)
            {
                m_pPurpleLaserSprite[1].SetCurrentTile(0);
                m_pPurpleLaserSprite[1].SetFadeLevel(1f);
                m_pPurpleLaserSprite[1].SetMidPosition(0.45f, 0.24f);
                m_pPurpleLaserSprite[1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pPurpleLaserSprite[1].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.55f, 0.41f), 250f);
                m_pPurpleLaserSprite[1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
            // Purple shot 2 moves only vertically, from y 0.29 to y 0.54 at x 0.4.
            if (laserNum == 2)
            {
                m_pPurpleLaserSprite[2].SetCurrentTile(0);
                m_pPurpleLaserSprite[2].SetFadeLevel(1f);
                m_pPurpleLaserSprite[2].SetMidPosition(0.4f, 0.29f);
                m_pPurpleLaserSprite[2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pPurpleLaserSprite[2].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.4f, 0.54f), 250f);
                m_pPurpleLaserSprite[2].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
        }

        /// <summary>
        /// Plays one laser shot for the yellow group, with the same 187.5 ms move start, 250 ms
        /// travel and 62.5 ms fade as the other colors.
        /// </summary>
        public void FireYellowLaser(int laserNum)
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                m_pBonusLaser5.Play();
            }
            else
            {
                m_pBonusLaser6.Play();
            }
            if (laserNum == 0)
            {
                m_pYellowLaserSprite[0].SetCurrentTile(0);
                m_pYellowLaserSprite[0].SetFadeLevel(1f);
                m_pYellowLaserSprite[0].SetMidPosition(0.48f, 0.21f);
                m_pYellowLaserSprite[0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pYellowLaserSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.43f, 0.31f), 250f);
                m_pYellowLaserSprite[0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
            // Yellow shot 1 stays at x 0.5 and drops from y 0.25 to y 0.4.
            if (laserNum == 1)
            {
                m_pYellowLaserSprite[1].SetCurrentTile(0);
                m_pYellowLaserSprite[1].SetFadeLevel(1f);
                m_pYellowLaserSprite[1].SetMidPosition(0.5f, 0.25f);
                m_pYellowLaserSprite[1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pYellowLaserSprite[1].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.5f, 0.4f), 250f);
                m_pYellowLaserSprite[1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
            if (laserNum == 2)
            {
                m_pYellowLaserSprite[2].SetCurrentTile(0);
                m_pYellowLaserSprite[2].SetFadeLevel(1f);
                m_pYellowLaserSprite[2].SetMidPosition(0.45f, 0.3f);
                m_pYellowLaserSprite[2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pYellowLaserSprite[2].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.33f, 0.55f), 250f);
                m_pYellowLaserSprite[2].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
        }

        /// <summary>
        /// Plays one laser shot for the red group. Its start points sit at x 0.55 to 0.63, and its
        /// sounds are the seventh and eighth laser sounds.
        /// </summary>
        public void FireRedLaser(int laserNum)
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                m_pBonusLaser7.Play();
            }
            else
            {
                m_pBonusLaser8.Play();
            }
            if (laserNum == 0)
            {
                m_pRedLaserSprite[0].SetCurrentTile(0);
                m_pRedLaserSprite[0].SetFadeLevel(1f);
                m_pRedLaserSprite[0].SetMidPosition(0.63f, 0.21f);
                m_pRedLaserSprite[0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pRedLaserSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.7f, 0.29f), 250f);
                m_pRedLaserSprite[0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
            if (laserNum == 1)
            {
                m_pRedLaserSprite[1].SetCurrentTile(0);
                m_pRedLaserSprite[1].SetFadeLevel(1f);
                m_pRedLaserSprite[1].SetMidPosition(0.55f, 0.25f);
                m_pRedLaserSprite[1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pRedLaserSprite[1].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.45f, 0.42f), 250f);
                m_pRedLaserSprite[1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
            if (laserNum == 2)
            {
                m_pRedLaserSprite[2].SetCurrentTile(0);
                m_pRedLaserSprite[2].SetFadeLevel(1f);
                m_pRedLaserSprite[2].SetMidPosition(0.61f, 0.29f);
                m_pRedLaserSprite[2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pRedLaserSprite[2].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.6f, 0.55f), 250f);
                m_pRedLaserSprite[2].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
        }

        /// <summary>
        /// Plays one laser shot for the blue group. Its start points sit furthest right, at x 0.67
        /// to 0.71, and it uses the same queue timing.
        /// </summary>
        public void FireBlueLaser(int laserNum)
        {
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                m_pBonusLaser9.Play();
            }
            else
            {
                m_pBonusLaser10.Play();
            }
            if (laserNum == 0)
            {
                m_pBlueLaserSprite[0].SetCurrentTile(0);
                m_pBlueLaserSprite[0].SetFadeLevel(1f);
                m_pBlueLaserSprite[0].SetMidPosition(0.68f, 0.22f);
                m_pBlueLaserSprite[0].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pBlueLaserSprite[0].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.63f, 0.27f), 250f);
                m_pBlueLaserSprite[0].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
            // Blue shot 1 keeps x at 0.71 and moves from y 0.25 to y 0.42.
            if (laserNum == 1)
            {
                m_pBlueLaserSprite[1].SetCurrentTile(0);
                m_pBlueLaserSprite[1].SetFadeLevel(1f);
                m_pBlueLaserSprite[1].SetMidPosition(0.71f, 0.25f);
                m_pBlueLaserSprite[1].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pBlueLaserSprite[1].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.71f, 0.42f), 250f);
                m_pBlueLaserSprite[1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
            if (laserNum == 2)
            {
                m_pBlueLaserSprite[2].SetCurrentTile(0);
                m_pBlueLaserSprite[2].SetFadeLevel(1f);
                m_pBlueLaserSprite[2].SetMidPosition(0.67f, 0.3f);
                m_pBlueLaserSprite[2].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 6, 16f);
                m_pBlueLaserSprite[2].QueueMove(PhantomUtil.PhantomGetTimeMS() + 187.5f, new PhantomPoint(0.56f, 0.54f), 250f);
                m_pBlueLaserSprite[2].QueueFade(PhantomUtil.PhantomGetTimeMS() + 437.5f, 1f, 0f, 62.5f);
            }
        }
    }
}
