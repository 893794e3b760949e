/*
 * Draws and advances the bonus rounds of a five-reel slot game, including a cascade round in which
 * symbols that are not fully shown are replaced and the remaining ones drop down. RenderBonusRound
 * and UpdateBonus both branch on GetCurrentBonusID(). For IDs 2 and 3 they draw the plain reel
 * stack from RenderReelStuff; for 0 and 4 they add darkening sprites and trigger graphics. For ID
 * 3, UpdateBonus works in two passes gated by bCollapsedSymbols. The first queues moves for the
 * 5x3 m_pCascadeSymbolSprite grid. Once every move is done, the second copies the grid into
 * slotReels, queues payouts and picks the next bonus or free spins. RenderSymbolsLayer reads the
 * same grid and bDoingCollapseSymbolSwitch, so sprites in motion are drawn in place of the reel
 * symbols.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Runtime;

namespace RENNOTIA.Foundation.Slot.InvadersFromPlanetMoolah
{
	public partial class InvadersFromPlanetMoolahSlotGame : OBDERELFiveReelSlotGame {
		// Helper function for DoingBonusState
		public override void RenderBonusRound()
		{
			// The base drawing runs first; each ID branch below then adds its own layers on top of
			// it, in call order.
			base.RenderBonusRound();

			// IDs 2 and 3 need only the standard reel stack, so they share RenderReelStuff; an ID
			// matched by none of these tests adds nothing after the base call.
			if (GetCurrentBonusID() == 2)
				RenderReelStuff();
			if (GetCurrentBonusID() == 3)
				RenderReelStuff();
			if (GetCurrentBonusID() == 0)
			{
				// The ID 0 layer stack matches RenderReelStuff up to the payline overlay. The
				// darken sprite, the three meters and the trigger font sprite are then drawn after
				// the reels and paylines and before the credit text and HUD.
				RenderReelPlateLayer();
				RenderCaseDenomination();
				RenderGameLogoAndInfoBanners();
				RenderSlotCaseButtons();
				RenderPreSymbolLayer();
				RenderSymbolsLayer();
				RenderSavedSymbolsLayer();
				RenderSymbolOverlayLayer();
				RenderPaylineLayer();
				RenderPaylineOverlayLayer();
				
				// Update is called before Draw every frame, so the sprite's queued actions and
				// fade advance only while this bonus is being rendered.
				m_pReelDarkenSprite.Update();
				m_pReelDarkenSprite.Draw();
				
				// The positions are fixed mid points; the null argument is passed through
				// unchanged to each DrawMid call.
				m_pReelPlateFSCreditMeterTexture.DrawMid(0.3f, 0.75f, null);
				m_pReelPlateFSBetMeterTexture.DrawMid(0.725f, 0.75f, null);
				m_pReelPlateFSWinMeterTexture.DrawMid(0.725f, 0.8f, null);				
				
				m_pBonusTriggerFontSprite.Update();
				m_pBonusTriggerFontSprite.Draw();
				
				RenderCreditAndBetInformation();
				RenderDashboardInformationText();
				RenderSkittles();
				RenderGameOverlay();
			}
			
			// ID 4 darkens the symbols rather than the reels and moves the trigger sprite to a
			// fixed spot before drawing it.
			if (GetCurrentBonusID() == 4)
			{
				RenderReelPlateLayer();
				RenderCaseDenomination();
				RenderGameLogoAndInfoBanners();
				RenderSlotCaseButtons();
				RenderPreSymbolLayer();
				RenderSymbolsLayer();
				RenderSavedSymbolsLayer();
				RenderSymbolOverlayLayer();
				RenderPaylineLayer();
				RenderPaylineOverlayLayer();
				m_pSymbolDarkenSprite.Update();
				m_pSymbolDarkenSprite.Draw();
				
				// The position is set again every frame, so whatever position the sprite had
				// before this bonus began is overridden here.
				m_pBonusTriggerFontSprite.SetMidPosition(0.5f, 0.33888888f);
				m_pBonusTriggerFontSprite.Update();
				m_pBonusTriggerFontSprite.Draw();
				
				// The text is drawn only once the sprite's fade level is exactly 1.0, so it stays
				// hidden while the sprite is still fading in. A new PhantomText is built every
				// frame this holds.
				if (m_pBonusTriggerFontSprite.GetFadeLevel() == 1.0f)
				{
					// The literal string is drawn in the trigger font, centred on both axes at the
					// given anchor.
					PhantomText triggerText = new PhantomText(m_pBonusTriggerFont);
					triggerText.SetText("y");
					triggerText.SetCenterAligned();
					triggerText.SetMiddleAligned();
					triggerText.SetAnchorPosition(0.5f, 0.5388889f);
					triggerText.Draw(null);
				}
				
				RenderCreditAndBetInformation();
				RenderDashboardInformationText();
				RenderSkittles();
				RenderGameOverlay();
			}
		}


		/// <summary>
		/// Draws the saved copy of the reels. A reel in state NOT_FADING is skipped entirely, so
		/// saved symbols appear only while their reel is fading in or out, or in some other
		/// non-NOT_FADING state.
		/// </summary>
		public override void RenderSavedSymbolsLayer()
		{   
			int r = 0, s = 0;
			float x = 0, y = 0;
			RenderTransform renderColorTransform = new RenderTransform();
			for( r = 0; r < m_iNumberOfReels; r++ ) {
				// Each reel is read through six symbol slots, 0 to 5. Only slots 1 through
				// GetSlotRowCount count as onscreen for animation.
				for ( s = 0; s < 6; s++ ) {
					if( ( m_SavedReels[r].iFadeState == ReelFadeStates.NOT_FADING ) || 
						( m_SavedReels[r].slotSymbolAnimStates[s] == SymbolAnimStates.INVISIBLE ) ) {
						continue;
					}

					// Alpha is the elapsed share of the fade. For example, with fFadeLength 500
					// and 250 ms since fFadeTimer, FADE_IN gives 0.5 and FADE_OUT gives 1 - 0.5 =
					// 0.5. Once the fade time has passed, the value leaves the 0 to 1 range and is
					// clamped below.
					if( m_SavedReels[r].iFadeState == ReelFadeStates.FADE_IN ) {
						renderColorTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - m_SavedReels[r].fFadeTimer) / m_SavedReels[r].fFadeLength;
					} else if( m_SavedReels[r].iFadeState == ReelFadeStates.FADE_OUT ) {
						renderColorTransform.color.a = 1.0f - ((PhantomUtil.PhantomGetTimeMS() - m_SavedReels[r].fFadeTimer) / m_SavedReels[r].fFadeLength);
					} else { // No fade state.
						renderColorTransform.color.a = 1.0f;
					}

					// Make sure the color modulation value stays within [0,1]
					if( renderColorTransform.color.a > 1.0f ) {
						renderColorTransform.color.a = 1.0f;
					} else if( renderColorTransform.color.a < 0.0f ) {
						renderColorTransform.color.a = 0.0f;
					}

					// Determine the position of the symbol sprite.
					PhantomPoint position = SlotUtilityFunctions.GetSymbolMidPosition(r, s, m_eSlotType);
					x = position.x;
					// fCurrentYOffset shifts the whole reel vertically, so every symbol on a saved
					// reel moves together.
					y = position.y + m_SavedReels[r].fCurrentYOffset;
					// An animating symbol is passed to RenderSymbolAnimation, which takes its fade
					// and y offset from slotReels for this reel, not from m_SavedReels.
					if( ( m_SavedReels[r].slotSymbolAnimStates[s] == SymbolAnimStates.ANIMATING )
						&& ( s >= 1 && s <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) ) ) {
						// Draw the symbol animation only on the onscreen symbols.
						RenderSymbolAnimation(m_SavedReels[r].slotSymbolTypes[s], r, s);
					} else {
						// Only draw the non-animating symbols.
						DrawUtils.SetClipRect(SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType));
						// Static symbols are drawn with the animate flag false and are clipped to
						// the reel window, which hides the off-screen slots 0 and 5.
						animatingSymbols[m_SavedReels[r].slotSymbolTypes[s]].DrawMid(x, y, false, renderColorTransform);						
						DrawUtils.UnSetClipRect();
					}
				}
			}
		}
		
		/// <summary>
		/// The shared layer stack for bonus IDs 2 and 3, in back-to-front call order. It draws the
		/// reels, symbols, saved symbols and paylines, then the credit, dashboard, skittle and
		/// overlay layers with nothing in between.
		/// </summary>
		public void RenderReelStuff()
		{
			RenderReelPlateLayer();
			RenderCaseDenomination();
			RenderGameLogoAndInfoBanners();
			RenderSlotCaseButtons();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSavedSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderSkittles();
			RenderGameOverlay();
		}
		
		// Helper function for DoingBonusState
		public override void UpdateBonus()
		{
			// The base update runs first; each branch below only decides when to call
			// CheckPayoutStatus or when to start the next cascade step.
			base.UpdateBonus();
			int iTempVarA = 0;
			int iTempVarB = 0;
			// ID 4 waits for the trigger font sprite's queued actions to finish, then hides it and
			// all eight bonus meter tiles before checking payouts.
			if (GetCurrentBonusID() == 4)
			{
				if (m_pBonusTriggerFontSprite.ActionsComplete())
				{	
						m_pBonusTriggerFontSprite.SetFadeLevel(0.0f);
						for (iTempVarA = 0; iTempVarA < 8; iTempVarA++)
						{
							m_pBonusMeterTilesSprite[iTempVarA].SetFadeLevel(0.0f);								
						}
						
						CheckPayoutStatus();
				}
			}
			// ID 2 ends once all five alien cow sprites have no queued actions left. Until then,
			// CheckPayoutStatus is not called from here.
			if (GetCurrentBonusID() == 2)
			{
				bool bAllDone = true;
				for (iTempVarA = 0; iTempVarA < 5; iTempVarA++)
				{
					if (!m_pAlienCowSprite[iTempVarA].ActionsComplete())
						bAllDone = false;
				}
				if (bAllDone)
					CheckPayoutStatus();
			}

			// ID 3 is the cascade. Nothing moves on until all twelve laser sprites (three of each
			// colour) and all fifteen cascade sprites have finished their queued actions.
			if (GetCurrentBonusID() == 3)
			{
				bool bAllDone = true;

				for (iTempVarA = 0; iTempVarA < 3; iTempVarA++)
				{
					if (!m_pGreenLaserSprite[iTempVarA].ActionsComplete())
						bAllDone = false;
					if (!m_pPurpleLaserSprite[iTempVarA].ActionsComplete())
						bAllDone = false;
					if (!m_pYellowLaserSprite[iTempVarA].ActionsComplete())
						bAllDone = false;
					if (!m_pRedLaserSprite[iTempVarA].ActionsComplete())
						bAllDone = false;
				}
				
				for (iTempVarA = 0; iTempVarA < 5; iTempVarA++)
				{
					for (iTempVarB = 0; iTempVarB < 3; iTempVarB++)
					{
						if (!m_pCascadeSymbolSprite[iTempVarA, iTempVarB].ActionsComplete())
						{
							bAllDone = false;
						}
					}
				}	
				
				// The first pass runs once per cascade step. It sets bCollapsedSymbols so the next
				// frame on which everything is done goes to the commit pass instead.
				// bDoingCollapseSymbolSwitch stops RenderSymbolsLayer from drawing reel symbols
				// while the sprites are in motion.
				if (bAllDone && !bCollapsedSymbols)
				{
					
					bDoingCollapseSymbolSwitch = true;
					bCollapsedSymbols = true;
					
					for (iTempVarA = 0; iTempVarA < 5; iTempVarA++)
					{
						for (iTempVarB = 0; iTempVarB < 3; iTempVarB++)
						{
							// A fade level of exactly 1.0 marks a symbol that stays. Its drop is
							// the number of fully hidden (fade 0.0) cells below it in the same
							// column. For example, row 0 with rows 1 and 2 both at 0.0 gets
							// extraDrop 2 and moves to reel row 0+1+2 = 3.
							if (m_pCascadeSymbolSprite[iTempVarA, iTempVarB].GetFadeLevel() == 1.0f)
							{
								PhantomPoint cascadeEnd;
								
								int extraDrop = 0;
								if (iTempVarB == 1)
								{
									if (m_pCascadeSymbolSprite[iTempVarA, 2].GetFadeLevel() == 0.0f)
									{
										extraDrop++;
									}
								}
								else if (iTempVarB == 0)
								{
									if (m_pCascadeSymbolSprite[iTempVarA, 1].GetFadeLevel() == 0.0f)
									{
										extraDrop++;
									}
									if (m_pCascadeSymbolSprite[iTempVarA, 2].GetFadeLevel() == 0.0f)
									{
										extraDrop++;
									}
								}
								
								// Cascade row b corresponds to reel row b+1, because reel row 0 is
								// the off-screen slot above the visible rows.
								cascadeEnd = SlotUtilityFunctions.GetSymbolMidPosition(iTempVarA, iTempVarB + 1 + extraDrop, m_eSlotType);
			
								if (!bInstaSpinsEnabled)
								{
									// The move starts 500 ms from now. The dummy action after it
									// keeps ActionsComplete false for another 2000 ms, which holds
									// the commit pass back until the pause ends.
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].QueueMoveAtSpeed(PhantomUtil.PhantomGetTimeMS() + 500, cascadeEnd, 0.10f * 10);
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 500, 2 * 1000);
								}
								else
								{
									// With insta spins on, the sprite jumps straight to its target
									// and gets no queued actions, so the commit pass can run on
									// the next update.
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetMidPosition(cascadeEnd);
								}
							}
							
							else
							{
								
								// Any cell not at fade 1.0 is refilled with the strip symbol at
								// the reel's current position. The reel position is then set to
								// GetReelPosition(-1), so the next refill in this column reads a
								// different strip entry.
								int currentTile = 0;
								currentTile = slotReels[iTempVarA].iReelStrip[slotReels[iTempVarA].GetReelPosition(0)];
								
								slotReels[iTempVarA].SetReelPosition(slotReels[iTempVarA].GetReelPosition(-1));
										
								// The strip value is mapped to a tile index, with named constants
								// for some cases and bare tile numbers for others. A strip value
								// outside 0 to 31 leaves the sprite's tile unchanged.
								switch (currentTile)
								{
									case 0:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_GUY);
									break;
									
									case 1:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_MILK);
									break;
									
									case 2:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_DOG);
									break;
									
									case 3:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_OLDMAN);
									break;
									
									case 4:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_CHICKEN);
									break;

									case 5:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_OLDLADY);
									break;

									case 6:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_GAL);
									break;

									case 7:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_SHACK);
									break;
									
									case 8:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(16);
									break;

									case 9:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_TRAILER);
									break;

									case 10:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_FARM);
									break;

									case 11:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_MAILBOX);
									break;

									case 12:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_TRUCK);
									break;

									case 13:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_WILD_B);
									break;
									
									case 14:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_WILD_C);
									break;
									
									case 15:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_FS_WILD_A);
									break;
									
									case 16:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(5);
									break;
									
									case 17:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(9);
									break;
									
									case 18:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(3);
									break;

									case 19:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(1);
									break;

									case 20:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(8);
									break;

									case 21:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(4);
									break;

									case 22:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(2);
									break;
									
									case 23:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_SHACK);
									break;
									
									case 24:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(0);
									break;
									
									case 25:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(7);
									break;
									
									case 26:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(6);
									break;

									case 27:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_MAILBOX);
									break;
									
									case 28:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_TRUCK);
									break;

									case 29:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_WILD_A);
									break;

									case 30:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_WILD_B);
									break;

									case 31:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetCurrentTile(PLANET_MOOLAH_SYMBOL_WILD_C);
									break;

								}

								// The refill target counts from 1, one for this cell plus one for
								// each cell below it in the column that is not at fade 1.0. Row 2
								// always gets 1. Row 0 with rows 1 and 2 both replaced gets 3.
								int extraDrop = 1;
								
								if (iTempVarB == 0)
								{
									if (m_pCascadeSymbolSprite[iTempVarA, 1].GetFadeLevel() != 1.0f)
									{
										extraDrop++;
									}
									if (m_pCascadeSymbolSprite[iTempVarA, 2].GetFadeLevel() != 1.0f)
									{
										extraDrop++;
									}
								}
								else if (iTempVarB == 1)
								{
									if (m_pCascadeSymbolSprite[iTempVarA, 2].GetFadeLevel() != 1.0f)
									{
										extraDrop++;
									}
								}
								
								// This sets a start height of -0.25 times extraDrop, and the
								// switch below then overrides it for extraDrop 1 to 3. The start
								// is higher for smaller drops: 1 gives y -0.65, 2 gives -0.40 and
								// 3 gives -0.15, all in the column's x.
								m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(iTempVarA, 0, m_eSlotType).x, -0.25f * extraDrop);
								switch(extraDrop)
								{
									case 1:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(iTempVarA, 0, m_eSlotType).x, -0.15f + -0.50f);
									break;
									case 2:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(iTempVarA, 0, m_eSlotType).x, -0.15f + -0.25f);
									break;
									case 3:
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(iTempVarA, 0, m_eSlotType).x, -0.15f + 0.0f);
									break;
								}
								
								
								// The new symbol lands on reel row extraDrop. With the counting
								// above, new symbols fill the top rows in reverse order of their
								// index in the column.
								PhantomPoint cascadeEnd = SlotUtilityFunctions.GetSymbolMidPosition(iTempVarA, extraDrop, m_eSlotType);
				
								// The fade level is set to 1.0 before the move, so once the commit
								// pass runs the refilled cell counts as a staying symbol.
								m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetFadeLevel(1.0f);
				
								if (!bInstaSpinsEnabled)
								{
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].QueueMoveAtSpeed(PhantomUtil.PhantomGetTimeMS() + 500, cascadeEnd, 0.10f * 10);
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 500, 2 * 1000);
								}
								else
								{
									m_pCascadeSymbolSprite[iTempVarA, iTempVarB].SetMidPosition(cascadeEnd);
								}
								
							}
						}
					}
				}
				else if (bAllDone && bCollapsedSymbols)
				{
					// The commit pass matches each sprite's final y exactly against the mid points
					// of reel rows 1, 2 and 3. A sprite at none of those heights writes to row 0,
					// because iSymbolCaseMidPos keeps its initial 0.
					for (iTempVarA = 0; iTempVarA < 5; iTempVarA++)
					{
						for (iTempVarB = 0; iTempVarB < 3; iTempVarB++)
						{	
							int iSymbolCaseMidPos = 0;
							if (m_pCascadeSymbolSprite[iTempVarA, iTempVarB].GetMidPosition().y == 
								(SlotUtilityFunctions.GetSymbolMidPosition(iTempVarA, 1, m_eSlotType)).y)
								iSymbolCaseMidPos = 1;
							if (m_pCascadeSymbolSprite[iTempVarA, iTempVarB].GetMidPosition().y == 
								(SlotUtilityFunctions.GetSymbolMidPosition(iTempVarA, 2, m_eSlotType)).y)
								iSymbolCaseMidPos = 2;
							if (m_pCascadeSymbolSprite[iTempVarA, iTempVarB].GetMidPosition().y == 
								(SlotUtilityFunctions.GetSymbolMidPosition(iTempVarA, 3, m_eSlotType)).y)
								iSymbolCaseMidPos = 3;
						
							
							// The reel symbol is taken from GetCascadeSymbol, not from the tile
							// set above. The payline checks that follow read the updated
							// slotReels.
							slotReels[iTempVarA].SetSymbolType(iSymbolCaseMidPos, GetCascadeSymbol(iTempVarA, iTempVarB));
						}
					}
					// Clearing the switch lets RenderSymbolsLayer draw the reel symbols again on
					// the next frame.
					bDoingCollapseSymbolSwitch = false;

					// A payout task with payline and scatter payouts is queued for the collapsed
					// reels before the wins are computed here.
					BonusInformation collapsePayouts = new BonusInformation();
					collapsePayouts.eTaskType = BonusRoundTasks.PAYOUT;
					collapsePayouts.bAddPaylinePayoutsEvent = true;
					collapsePayouts.bAddScatterPayoutsEvent = true;
					collapsePayouts.m_bUsePayoutTaskQueue = true;
					
					GetRelevantTaskQueue().Add(collapsePayouts);
					
					DoPaylinePayouts();
					
					// A win queues another bonus with unique ID 3, the same ID value this branch
					// checks, with no delay and no payline info shown.
					if (GetTotalWinAmount() > 0)
					{						
						BonusInformation planetMoolahBonus = new BonusInformation();
						planetMoolahBonus.eTaskType = BonusRoundTasks.BONUS;
						planetMoolahBonus.iUniqueID = 3;
						planetMoolahBonus.fTimeToShowTriggered = 0.0f;
						planetMoolahBonus.m_bUsePayoutTaskQueue = false;
						planetMoolahBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
						planetMoolahBonus.bNeedsToShowPaylineInfo = false;					
		
						AddBonusToQueue(planetMoolahBonus, GetRelevantTaskQueue());
					}
					else
					{					
						// With no win, the collapse chain ends here. A count of 8 or more
						// broadcasts special event (0, 1) before any other outcome is chosen.
						if (iConsecutiveCollapse >= 8)
						{
							SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(0, 1));
						}
						
						if (m_pIPM4thTrigSiren.IsPlaying())
							m_pIPM4thTrigSiren.SetFadeOut(250.0f);
						

						// UnityEngine.Random.Range with int arguments excludes the upper bound, so
						// randVal < 1 means randVal == 0. That is a one in N chance, where N is
						// the table entry for the current payline bet count; a table value of 1
						// makes it certain.
						int randVal = UnityEngine.Random.Range(0, surpriseBonusFrequencyUsingNumPaylines[m_iPaylinesBetCount]);
						
						// At four or more collapses this path always triggers something. Outside
						// free spins it queues an alien bonus, free spins and a payout; during
						// free spins it queues the laser bonus instead. The random roll is then
						// not used.
						if (iConsecutiveCollapse >= 4)
						{
							if (!m_bDoingFreeSpins)
							{
								BonusInformation alienBonus = new BonusInformation();
								alienBonus.eTaskType = BonusRoundTasks.BONUS;
								alienBonus.iUniqueID = 0;
								// In the trigger and transition times here, 2500 is replaced by 10
								// when insta spins are on.
								alienBonus.fTimeToShowTriggered = 2500;
								if (bInstaSpinsEnabled)
								{
									alienBonus.fTimeToShowTriggered = 10;
								}
								alienBonus.fTimeToTransitionOutOf = 0;
								alienBonus.m_bUsePayoutTaskQueue = true;
								alienBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
								alienBonus.bNeedsToShowPaylineInfo = false;	
								
								AddBonusToQueue(alienBonus, GetRelevantTaskQueue());
							
								BonusInformation freeSpinStuff = new BonusInformation();
								freeSpinStuff.eTaskType = BonusRoundTasks.FREE_SPINS;
								freeSpinStuff.iUniqueID = 1;
								freeSpinStuff.fTimeToShowTriggered = 0;
								freeSpinStuff.fTimeToTransitionOutOf = 2500;
								if (bInstaSpinsEnabled)
								{
									freeSpinStuff.fTimeToTransitionOutOf = 10;
								}
								freeSpinStuff.m_bUsePayoutTaskQueue = true;
								freeSpinStuff.bAddScatterPayoutsEvent = true;
								freeSpinStuff.bAddBonusOnlyPayoutEvent = true;
								freeSpinStuff.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
								freeSpinStuff.bNeedsToShowPaylineInfo = true;	
								// The free-spin count depends on the collapse count. Case 4 gives
								// 7, and 8 or more gives 50. Cases 5 to 7 use the symbol constants
								// as they stand.
								switch (iConsecutiveCollapse)
								{
									case 4:
									freeSpinStuff.iFreeSpinCount = 7;
									break;
									case 5:
									freeSpinStuff.iFreeSpinCount = PLANET_MOOLAH_SYMBOL_MAILBOX;
									break;
									case 6:
									freeSpinStuff.iFreeSpinCount = PLANET_MOOLAH_SYMBOL_WILD_C;
									break;
									case 7:
									freeSpinStuff.iFreeSpinCount = PLANET_MOOLAH_SYMBOL_FS_MILK;
									break;
									case 8:
									freeSpinStuff.iFreeSpinCount = 50;
									break;
									default:
									freeSpinStuff.iFreeSpinCount = 50;
									break;
								}
								// Only an exact count of 8 sends event (0, 8), and it goes out
								// before the free spins are queued.
								if (iConsecutiveCollapse == 8)
								{
									SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(0, 8));	
								}
								AddBonusToQueue(freeSpinStuff, GetRelevantTaskQueue());
							
								// The tasks go onto the same queue in order: alien bonus, free
								// spins, then a payout with bonus-only payouts switched off.
								BonusInformation freeSpinPayouts = new BonusInformation();
								freeSpinPayouts.eTaskType = BonusRoundTasks.PAYOUT;
								freeSpinPayouts.bAddPaylinePayoutsEvent = true;
								freeSpinPayouts.bAddScatterPayoutsEvent = true;
								freeSpinPayouts.bAddBonusOnlyPayoutEvent = false;
							
								AddBonusToQueue(freeSpinPayouts, GetRelevantTaskQueue());	
							}
							else
							{
								BonusInformation laserBonus = new BonusInformation();
								laserBonus.eTaskType = BonusRoundTasks.BONUS;
								laserBonus.iUniqueID = 4;
								laserBonus.fTimeToShowTriggered = 750;
								if (bInstaSpinsEnabled)
								{
									laserBonus.fTimeToShowTriggered = 10;
								}
								laserBonus.m_bUsePayoutTaskQueue = true;
								laserBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
								laserBonus.bNeedsToShowPaylineInfo = true;	
									
								AddBonusToQueue(laserBonus, GetRelevantTaskQueue());
								
							}
						}
						else if (randVal < 1 && !m_bDoingFreeSpins)
						{		
							BonusInformation alienBonus = new BonusInformation();
							alienBonus.eTaskType = BonusRoundTasks.BONUS;
							alienBonus.iUniqueID = 0;
							alienBonus.fTimeToShowTriggered = 2500;
							if (bInstaSpinsEnabled)
							{
								alienBonus.fTimeToShowTriggered = 10;					
							}
							alienBonus.fTimeToTransitionOutOf = 0;
							alienBonus.m_bUsePayoutTaskQueue = true;
							alienBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
							alienBonus.bNeedsToShowPaylineInfo = false;	
							
							AddBonusToQueue(alienBonus, GetRelevantTaskQueue());
						
							BonusInformation freeSpinStuff = new BonusInformation();
							freeSpinStuff.eTaskType = BonusRoundTasks.FREE_SPINS;
							freeSpinStuff.iUniqueID = 1;
							freeSpinStuff.fTimeToShowTriggered = 0;
							freeSpinStuff.fTimeToTransitionOutOf = 2500;
							if (bInstaSpinsEnabled)
							{
								freeSpinStuff.fTimeToTransitionOutOf = 10;				
							}
							freeSpinStuff.m_bUsePayoutTaskQueue = true;
							freeSpinStuff.bAddScatterPayoutsEvent = true;
							freeSpinStuff.bAddBonusOnlyPayoutEvent = true;
							freeSpinStuff.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
							freeSpinStuff.bNeedsToShowPaylineInfo = true;	
							// The collapse count is forced to 4 so that this random award matches
							// the four-collapse award of 7 spins.
							iConsecutiveCollapse = 4;
							freeSpinStuff.iFreeSpinCount = 7;
							AddBonusToQueue(freeSpinStuff, GetRelevantTaskQueue());
						
							BonusInformation freeSpinPayouts = new BonusInformation();
							freeSpinPayouts.eTaskType = BonusRoundTasks.PAYOUT;
							freeSpinPayouts.bAddPaylinePayoutsEvent = true;
							freeSpinPayouts.bAddScatterPayoutsEvent = true;
							freeSpinPayouts.bAddBonusOnlyPayoutEvent = false;
							
							AddBonusToQueue(freeSpinPayouts, GetRelevantTaskQueue());
						}
					
					}
					// The remaining steps run for every commit pass, whether or not a win or a
					// bonus was queued above.
					ClearWinningLines();
					if (!bInstaSpinsEnabled)
					{
						// The 500 ms dummy action on cascade sprite [4, 2] keeps ActionsComplete
						// false, so the all-done test cannot pass again for that time. With insta
						// spins on, no wait is added.
						m_pCascadeSymbolSprite[4, 2].QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 500);
					}
					CheckPayoutStatus();
				}
			}
		}
		
		
		/// <summary>
		/// Switches the game into free spins. The game state becomes SHOWING_PAYOUTS, the current
		/// reels are saved, and the free-spin reel odds are loaded before the cascade grid is
		/// filled.
		/// </summary>
		public override void UpdateFreeSpinsTriggeredState()
		{
			m_eGameState = GameStates.SHOWING_PAYOUTS;
			SetAllSymbolsState(SymbolStates.IDLE);
			ClearWinningLines();
			SetSavedReels();
			
			InitFreeSpinReelProbs();
			
			// Cascade row j takes its tile from reel row j+1, the visible rows 1 to 3.
			for (int i = 0; i < 5; i++)
			{
				m_pCascadeSymbolSprite[i, 0].SetCurrentTile(GetCascadeSymbolTile(i, 1));
				m_pCascadeSymbolSprite[i, 1].SetCurrentTile(GetCascadeSymbolTile(i, 2));
				m_pCascadeSymbolSprite[i, 2].SetCurrentTile(GetCascadeSymbolTile(i, 3));
			}
			
			StartFreeSpinMusic();
			
			// After this flag is set, GetReelSpinDuration returns the shorter value and the no-win
			// branch of the cascade queues the laser bonus instead of new free spins.
			m_bDoingFreeSpins = true;
	
			SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted());
	
			// Every cascade sprite is shown fully and placed on its reel row. At fade 1.0 with no
			// queued actions, RenderSymbolsLayer draws the reel symbols rather than the sprites.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					m_pCascadeSymbolSprite[i, j].SetFadeLevel(1.0f);
					m_pCascadeSymbolSprite[i, j].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(i, j + 1, m_eSlotType));
					m_pCascadeSymbolSprite[i, j].SetCurrentTile(GetCascadeSymbolTile(i, j + 1));			
				}
			}
	
			m_bShownAllWinningPaylines = true;
			// Both timers restart at the current time, so any wait measured from them starts when
			// free spins begin.
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			m_fCreditPaidOutTimer = PhantomUtil.PhantomGetTimeMS();
		}
		
		
		// Called to set the symbol state of all winning symbols for the currently winning line
		public override void SetAllWinningSymbolsToAnimate()
		{
			// All symbols go idle first, so only the symbols of the line chosen by
			// m_iCurrentWinningLineIndex animate. An index out of range leaves every symbol idle.
			SetAllSymbolsState(SymbolStates.IDLE);
			
			if ((m_iCurrentWinningLineIndex >= 0) && (m_iCurrentWinningLineIndex < currentWinningLines.Size()))
			{
				int winningIndex;
				int iReelIndex;
				SlotSymbolPosition position;
				
				WinningLineInfo winningLineInfo = currentWinningLines[m_iCurrentWinningLineIndex];
				
				if (winningLineInfo.winningLineType == WinningLineTypes.NORMAL_PAYLINE)
				{
					// For a normal payline, winningIndex is also the reel index, and the row comes
					// from the payline shape. With winningSymbolCount 3, reels 0 to 2 are checked.
					for(winningIndex = 0; winningIndex < winningLineInfo.winningSymbolCount; winningIndex++)
					{
						iReelIndex = SlotUtilityFunctions.GetPaylineShape(winningLineInfo.paylineIndex, m_eSlotType).paylineIndexes[winningIndex];
						
						// A symbol animates when it matches the line's winning type or is a wild.
						// A position on the payline that fails both tests stays idle.
						if (winningLineInfo.IsWinningSymbolType(slotReels[winningIndex].GetReelSymbol(iReelIndex)) || SymbolIsWild(slotReels[winningIndex].GetReelSymbol(iReelIndex)))
						{
							slotReels[winningIndex].SetSymbolToAnimate(iReelIndex);
						}
					}
				}
				else if (winningLineInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					// For a specific-symbols line, each listed position animates, with no symbol
					// type check.
					for (int i = 0; i < winningLineInfo.symbolsOfInterest.Size(); i++)
					{
						position = winningLineInfo.symbolsOfInterest[i];
						slotReels[position.reel].SetSymbolToAnimate(position.row);
					}
				}
			}
		}
		
		// Called to see if we are done showing the bonus triggered state
		public override void UpdateBonusTriggeredState()
		{
			// Bonus ID 0 first waits 2500 ms (10 with insta spins) since m_fStateUpdateTimer, on
			// top of the general wait below. Because of the <= test, it passes only once that time
			// has been exceeded.
			if (GetCurrentBonusID() == 0)
			{
				float bonusTimer = 2500.0f;
				if (bInstaSpinsEnabled)
				{
					bonusTimer = 10.0f;
				}
				if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer <= bonusTimer)
					return;
			}
			
			// The top entry of m_CurrentBonusStack sets the wait, and bOkToStartBonus must also
			// agree. For example, an alien bonus queued with fTimeToShowTriggered 2500 starts
			// after more than 2500 ms. The stack must be non-empty, since both Last() and the
			// Size()-1 index read the top entry.
			if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered && bOkToStartBonus())
			{
				m_eGameState = GameStates.DOING_BONUS;
				m_eRenderState = RenderStates.SHOWING_BONUS;

				SlotEventDispatcher.Broadcast(new SlotEventBonusStarted(m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1].bHideHUDItems));
				
				ClearWinningLines();
				SetAllSymbolsState(SymbolStates.IDLE);
				// Winning lines and symbol states are reset before InitBonus, and the timer
				// restarts afterwards, so the bonus measures its own time from here.
				InitBonus();
				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}
		public override void RenderSymbolsLayer()
		{
			// With insta spins on, this layer draws nothing, including no cascade sprites, and
			// those sprites get no Update from here.
			if (bInstaSpinsEnabled)
			{
				return;
			}
			
			int r = 0, s = 0;
			float x = 0, y = 0;
			RenderTransform renderColorTransform = new RenderTransform();
			// This version walks a fixed five reels. Reel symbol rows 1 to 3 map to cascade sprite
			// rows 0 to 2.
			for( r = 0; r < 5; r++ ) 
			{
				for ( s = 0; s < 6; s++ ) {
					if( ( slotReels[r].iFadeState == ReelFadeStates.NOT_FADING ) || 
						( slotReels[r].slotSymbolAnimStates[s] == SymbolAnimStates.INVISIBLE ) ) {
						continue;
					}

					if( slotReels[r].iFadeState == ReelFadeStates.FADE_IN ) {
						renderColorTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[r].fFadeTimer) / slotReels[r].fFadeLength;
					} else if( slotReels[r].iFadeState == ReelFadeStates.FADE_OUT ) {
						renderColorTransform.color.a = 1.0f - ((PhantomUtil.PhantomGetTimeMS() - slotReels[r].fFadeTimer) / slotReels[r].fFadeLength);
					} else { // No fade state.
						renderColorTransform.color.a = 1.0f;
					}

					// Make sure the color modulation value stays within [0,1]
					if( renderColorTransform.color.a > 1.0f ) {
						renderColorTransform.color.a = 1.0f;
					} else if( renderColorTransform.color.a < 0.0f ) {
						renderColorTransform.color.a = 0.0f;
					}
					
					// Determine the position of the symbol sprite.
					PhantomPoint position = SlotUtilityFunctions.GetSymbolMidPosition(r, s, m_eSlotType);
					x = position.x;
					y = position.y + slotReels[r].fCurrentYOffset;
					if (s >= 1 && s <= 3)
					{
							// Each visible cascade sprite is updated once per frame here, before
							// the choice of what to draw, so its queued moves advance only while
							// this layer renders.
							m_pCascadeSymbolSprite[r, s - 1].Update();
					}
					// A reel symbol is drawn only when its cascade sprite is fully shown, has no
					// queued actions, and no collapse switch is in progress. Otherwise the sprite
					// itself is drawn in that cell.
					if( ( slotReels[r].slotSymbolAnimStates[s] == SymbolAnimStates.ANIMATING )
						&& ( s >= 1 && s <= SlotUtilityFunctions.GetSlotRowCount(m_eSlotType) ) ) {
						// Draw the symbol animation only on the onscreen symbols.
						if (s >= 1 && s <= 3)
						{
							if ((m_pCascadeSymbolSprite[r, s - 1].GetFadeLevel() == 1.0f) && (m_pCascadeSymbolSprite[r, s - 1].ActionsComplete()) && (!bDoingCollapseSymbolSwitch))
							{
								// Symbols that animate on a second layer are skipped here. When
								// the sprite is idle, this layer draws nothing for them.
								if (!SymbolAnimatesOnSecondLayer(slotReels[r].slotSymbolTypes[s]))
								{
									RenderSymbolAnimation(slotReels[r].slotSymbolTypes[s], r, s);
								}
							}
							else
							{
								m_pCascadeSymbolSprite[r, s - 1].Draw();
							}
						}
					} 
					else 
					{
						// Only draw the non-animating symbols.
						DrawUtils.SetClipRect(SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType));
						// Rows outside 1 to 3 draw nothing in either path; only the clip rect is
						// set and cleared around them.
						if (s >= 1 && s <= 3)
						{
							if ((m_pCascadeSymbolSprite[r, s - 1].GetFadeLevel() == 1.0f) && (m_pCascadeSymbolSprite[r, s - 1].ActionsComplete()) && (!bDoingCollapseSymbolSwitch))
							{
								// The static frame is drawn with the animate flag false, and
								// StartAnimating is called on the shared animatingSymbols entry
								// for that symbol type.
								animatingSymbols[slotReels[r].slotSymbolTypes[s]].DrawMid(x, y, false, renderColorTransform);	
								animatingSymbols[slotReels[r].slotSymbolTypes[s]].StartAnimating();
							}
							else
							{
								m_pCascadeSymbolSprite[r, s - 1].Draw();
							}
						}
						DrawUtils.UnSetClipRect();						
					}
				}
			}
		}
		/// <summary>
		/// Draws one symbol's animation with the animate flag true. Alpha and y offset come from
		/// slotReels[reel], using the same fade formula and 0 to 1 clamp as the layer methods, with
		/// no clip rect.
		/// </summary>
		public override void RenderSymbolAnimation(int symbolType, int reel, int row)
		{
			RenderTransform renderColorTransform = new RenderTransform();
			if( slotReels[reel].iFadeState == ReelFadeStates.FADE_IN ) {
				renderColorTransform.color.a = (PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength;
			} else if( slotReels[reel].iFadeState == ReelFadeStates.FADE_OUT ) {
				renderColorTransform.color.a = 1.0f - ((PhantomUtil.PhantomGetTimeMS() - slotReels[reel].fFadeTimer) / slotReels[reel].fFadeLength);
			} else { // No fade state.
				renderColorTransform.color.a = 1.0f;
			}

			// Make sure the color modulation value stays within [0,1]
			if( renderColorTransform.color.a > 1.0f ) {
				renderColorTransform.color.a = 1.0f;
			} else if( renderColorTransform.color.a < 0.0f ) {
				renderColorTransform.color.a = 0.0f;
			}
			
			// Determine the position of the symbol sprite.
			PhantomPoint position = SlotUtilityFunctions.GetSymbolMidPosition(reel, row, m_eSlotType);
			float x = position.x;
			float y = position.y + slotReels[reel].fCurrentYOffset;
			
			// Render the animation.
			animatingSymbols[symbolType].DrawMid(x, y, true, renderColorTransform);	
		}
		/// <summary>
		/// Returns the same duration for every reel: 25 normally and 5 during free spins, so
		/// free-spin reels finish sooner.
		/// </summary>
		public override float GetReelSpinDuration(int reel)
		{
			float duration = 25.0f;
			if (m_bDoingFreeSpins)
				duration = 5.0f;
			return duration;			
		}
		
		/// <summary>
		/// Always returns false, for every reel and every state.
		/// </summary>
		public override bool OkayToDoSkillStop()
		{
			return false;
		}
		
	}
}
