/*
 * Runs the per-frame logic of a pick-em bonus. A released mouse click on one of 43 presents
 * reveals that present's entry in presentPrizesValues, and the value decides what follows.
 * Positive values pay credits scaled by the bet and the active multiplier; -1 and -12 grant a
 * multiplier, -2 starts the dance, -3 starts the whack game, and -4 to -11 bring up a pooper
 * character. bonusState links the two halves: presents are picked only in states 0 and 3, and
 * state 2 hands each frame to the whack selection code at the end. Two multiplier slots, each with
 * its own remaining-pick count, carry multipliers across picks and into the whack payout, and
 * credits from picks and whacks are added to m_i64BonusWinAmount.
 */
using UnityEngine;
using RENNOTIA.Foundation;

namespace RENNOTIA.Foundation.Slot.SuperJackpotParty
{
	public partial class SuperJackpotPartySlotGame : OBDERELFiveReelSlotGame
	{
		
		/// <summary>
		/// Input.GetMouseButtonUp is true only during the frame the button is released, so this
		/// method must be polled every frame for picks to be seen. The present-picking half needs
		/// both GetCurrentBonusID() == 0 and a release. The whack half at the end runs on every
		/// frame while bonusState is 2, whatever the bonus ID, so hover scaling keeps working
		/// between clicks.
		/// </summary>
		public override void UpdateBonus ()
		{
			if ( GetCurrentBonusID () == 0 && Input.GetMouseButtonUp ( 0 ) )
			{
			
				// At this point only the plain pick state 0 and the multiplier state 3 take
				// present clicks. In state 2 (whack) and state 4 (pooper), clicks on presents are
				// ignored here.
				if ( bonusState == 0 || bonusState == 3 )
				{
					// Clicks are dropped while any present or the pooper character still has
					// queued actions, so a new pick can't start on top of an animation that is
					// still running.
					bool stillTweaking = false;
					for ( int i = 0; i < 43; i++ )
					{
						if ( !m_pBonusPresentSprite [i].ActionsComplete () )
						{
							stillTweaking = true;
							break;
						}
					}
					
					// m_pPooperPersonSprite is reassigned on each pooper reveal, so this checks
					// whichever character was shown last.
					if ( !m_pPooperPersonSprite.ActionsComplete () )
					{
						stillTweaking = true;
					}

					if ( !stillTweaking )
					{
						for ( int i = 0; i < 43; i++ )
						{
							// A present counts as unpicked only while its prize label's fade level
							// is exactly 0. The colour branches below queue that label to fade to
							// 1, and the dance and whack branches set it to 1 at once. That stops
							// the same present from passing this test again.
							if ( m_pBonusPresentRect [i].Contains ( PhantomUtil.GetCurrentMouseCoord () ) && presentPrizesSprites [i].GetFadeLevel () == 0.0f )
							{
								// Dance and whack presents get no opening animation here; their
								// prize text shows when their bonus starts below.
								if ( presentPrizesValues [i] != -2 && presentPrizesValues [i] != -3 )
								{
									// reds, purples, greens and yellows hold present indices, and
									// the four groups differ only in the length of the opening
									// tilemap. Red and green use tiles 0–7, purple 0–8 and yellow
									// 0–5. Each label fade delay is that last tile times 62.5 ms,
									// e.g. 7 × 62.5 = 437.5 ms for red.
									for ( int j = 0; j < 8; j++ )
									{
										// The opening is queued only while the present is still on
										// tile 0, so a present that has already played its opening
										// is not animated again.
										if ( i == reds [j] && m_pBonusPresentSprite [i].GetCurrentTile () == 0 )
										{
											// The multiplied reveal is shown only for a credit
											// prize while a multiplier above 1 still has picks
											// left. The base amount is set at once, the label
											// fades in at 437.5 ms, switches to the multiplier
											// text (e.g. "3X") at 1437.5 ms, and switches to the
											// multiplied amount at 2875 ms.
											if ( m_iPresentMultiplier1 > 1 && iRemainingMultiplierPicks1 > 0 && presentPrizesValues [i] > 0 )
											{
												m_pBonusPresentSprite [i].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 7, 16f );
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS (), PhantomSlotUtil.GetCreditsString ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i], m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine ) );
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 937.5f + 500, m_iPresentMultiplier1 + "X" );
												presentPrizesSprites [i].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 437.5f, 1.0f, 0.0f );
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 1375 + 1500, PhantomSlotUtil.GetCreditsString ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine ) );
												
												if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 10000 )
												{
													presentPrizesSprites [i].SetXScale ( 0.55f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.7f );
												}
												else if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 1000 )
												{
													presentPrizesSprites [i].SetXScale ( 0.7f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.8f );
												}
												else if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 100 )
												{
													presentPrizesSprites [i].SetXScale ( 0.85f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.9f );
												}
												
											}
											else
											{
												m_pBonusPresentSprite [i].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 7, 16f );
												presentPrizesSprites [i].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 437.5f, 1.0f, 0.0f );
											}
										}
									}
									
									// Purple presents open over tiles 0–8, so each step is one
									// 62.5 ms slot later than red. The label fades at 500 ms, the
									// multiplier text shows at 1500 ms and the multiplied amount
									// at 3000 ms.
									for ( int j = 0; j < 14; j++ )
									{
										if ( i == purples [j] && m_pBonusPresentSprite [i].GetCurrentTile () == 0 )
										{
											if ( m_iPresentMultiplier1 > 1 && iRemainingMultiplierPicks1 > 0 && presentPrizesValues [i] > 0 )
											{
												m_pBonusPresentSprite [i].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 8, 16f );
												
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS (), PhantomSlotUtil.GetCreditsString ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i], m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine ) );
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 1000f + 500, m_iPresentMultiplier1 + "X" );
												presentPrizesSprites [i].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 500f, 1.0f, 0.0f );
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 1500 + 1500, PhantomSlotUtil.GetCreditsString ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine ) );
												
												if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 10000 )
												{
													presentPrizesSprites [i].SetXScale ( 0.55f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.7f );
												}
												else if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 1000 )
												{
													presentPrizesSprites [i].SetXScale ( 0.7f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.8f );
												}
												else if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 100 )
												{
													presentPrizesSprites [i].SetXScale ( 0.85f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.9f );
												}
											}
											else
											{
												m_pBonusPresentSprite [i].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 8, 16f );
												presentPrizesSprites [i].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 500f, 1.0f, 0.0f );
											}
											
										}
									}
									
									// Green presents use the same tiles and timings as red; the
									// number of entries scanned comes from WHACK_STATE_TRANS_OUT.
									for ( int j = 0; j < WHACK_STATE_TRANS_OUT; j++ )
									{
										if ( i == greens [j] && m_pBonusPresentSprite [i].GetCurrentTile () == 0 )
										{
											if ( m_iPresentMultiplier1 > 1 && iRemainingMultiplierPicks1 > 0 && presentPrizesValues [i] > 0 )
											{
												m_pBonusPresentSprite [i].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 7, 16f );
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS (), PhantomSlotUtil.GetCreditsString ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i], m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine ) );
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 937.5f + 500, m_iPresentMultiplier1 + "X" );
												presentPrizesSprites [i].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 437.5f, 1.0f, 0.0f );
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 1375 + 1500, PhantomSlotUtil.GetCreditsString ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine ) );
												
												if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 10000 )
												{
													presentPrizesSprites [i].SetXScale ( 0.55f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.7f );
												}
												else if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 1000 )
												{
													presentPrizesSprites [i].SetXScale ( 0.7f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.8f );
												}
												else if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 100 )
												{
													presentPrizesSprites [i].SetXScale ( 0.85f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.9f );
												}
											}
											else
											{
												m_pBonusPresentSprite [i].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 7, 16f );
												presentPrizesSprites [i].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 437.5f, 1.0f, 0.0f );
											}
										}
									}
									
									// Yellow presents open over tiles 0–5. The label fades at
									// 312.5 ms, the multiplier text shows at 1312.5 ms and the
									// multiplied amount at 2625 ms.
									for ( int j = 0; j < 8; j++ )
									{
										if ( i == yellows [j] && m_pBonusPresentSprite [i].GetCurrentTile () == 0 )
										{
											if ( m_iPresentMultiplier1 > 1 && iRemainingMultiplierPicks1 > 0 && presentPrizesValues [i] > 0 )
											{
												m_pBonusPresentSprite [i].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 5, 16f );											
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS (), PhantomSlotUtil.GetCreditsString ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i], m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine ) );
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 812.5f + 500, m_iPresentMultiplier1 + "X" );
												presentPrizesSprites [i].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 312.5f, 1.0f, 0.0f );
												presentPrizesSprites [i].QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 1125 + 1500, PhantomSlotUtil.GetCreditsString ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine ) );
												
												if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 10000 )
												{
													presentPrizesSprites [i].SetXScale ( 0.55f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.7f );
												}
												else if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 1000 )
												{
													presentPrizesSprites [i].SetXScale ( 0.7f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.8f );
												}
												else if ( m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1 >= 100 )
												{
													presentPrizesSprites [i].SetXScale ( 0.85f );
													presentPrizesSpritesGrey [i].SetXScale ( 0.9f );
												}
												
											}
											else
											{
												m_pBonusPresentSprite [i].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 5, 16f );
												presentPrizesSprites [i].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 312.5f, 1.0f, 0.0f );
											}
										}
									}
								
								}
								
								// Plays on every pick, whatever the prize turns out to be.
								prizeSpinSample.Play ();
								
								// Only positive values are credit prizes; zero and the negative
								// codes add nothing to the total here.
								if ( presentPrizesValues [i] > 0 )
								{
									// The award uses m_iPresentMultiplier1 before this pick's
									// count is spent below, so the pick that uses up a multiplier
									// is still multiplied. With the numbers above it adds 3000.
									// The running total is redrawn 250 ms later.
									m_i64BonusWinAmount += m_iBetPerLine * m_iPaylinesBetCount * presentPrizesValues [i] * m_iPresentMultiplier1;
									m_pBonusCreditsWonSprite.QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 250, PhantomSlotUtil.GetCreditsString ( m_i64BonusWinAmount, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine ) );
									
								}
								
								// Multiplier, dance and whack codes skip this block. Credit
								// prizes, zero and pooper codes reach it.
								if ( presentPrizesValues [i] != -1 && presentPrizesValues [i] != -3 && presentPrizesValues[i] != -2 && presentPrizesValues[i] != -12 )
								{
									if ( iRemainingMultiplierPicks1 > 0 )
									{
										// bonusState can only be 0 or 3 here, so in practice this
										// test passes only in the multiplier state.
										if ( bonusState == 3 || bonusState == 1 || bonusState == 2 )
										{
											// Of the values that reach this point, only
											// non-negative ones pass, so a pooper reveal never
											// spends a multiplier pick.
											if ( presentPrizesValues [i] > -4 ) // use up a multiplier pick if it's a present value
											{
												iRemainingMultiplierPicks1--;
											}
										}
									}
									
									// When slot 1 runs out, the queued slot 2 moves up, and slot 2
									// resets to multiplier 1 with 1 pick. If the promoted
									// multiplier is 1, nothing was queued and play drops back to
									// state 0. Example: slot 1 is 3X with 1 pick and slot 2 is 5X
									// with 1 pick. A credit pick spends the 3X pick, and 5X with 1
									// pick becomes slot 1.
									if ( iRemainingMultiplierPicks1 == 0 )
									{
										if ( bonusState == 3 || bonusState == 1 || bonusState == 2 )
										{
											m_iPresentMultiplier1 = m_iPresentMultiplier2;
											m_iPresentMultiplier2 = 1;
											iRemainingMultiplierPicks1 = iRemainingMultiplierPicks2;
											iRemainingMultiplierPicks2 = 1;
											
											if ( m_iPresentMultiplier1 == 1 )
											{
												bonusState = 0;
											}
										}
									}
								}
								
								
								
								// -1 gives a fixed 3X for one pick, and -12 draws from the
								// pwtVariableMultipliers weighted table. A multiplier of 1 in slot
								// 1 means the slot is empty, so the new multiplier goes there.
								// Otherwise it is written into slot 2 and waits behind the active
								// one.
								if ( presentPrizesValues [i] == -1 || presentPrizesValues [i] == -12 )
								{
									// One of two multiplier voice samples plays 500 ms after the
									// pick. The int overload of Random.Range excludes its upper
									// bound, so the index is 0 or 1.
									m_pPartyPickemBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + 500f, paMultiBonusSample [ UnityEngine.Random.Range ( 0, 2 ) ] );
									
									int tMult = 0;
									int tPicks = 0;
									
									if ( presentPrizesValues [i] == -1 )
									{
										tMult = 3;
										tPicks = 1;
	
										if ( m_iPresentMultiplier1 == 1 )
										{
											m_iPresentMultiplier1 = tMult;
											iRemainingMultiplierPicks1 = tPicks;
										}
										else
										{
											m_iPresentMultiplier2 = tMult;
											iRemainingMultiplierPicks2 = tPicks;
										}
									}
									else if ( presentPrizesValues [i] == -12 )
									{
										// The weighted table's ID maps to a multiplier and pick
										// count: 0 gives 3X for 2 picks, 1 gives 3X for 3 picks, 2
										// gives 5X for 1 pick, and 3 gives 10X for 1 pick.
										int randomWeightID = pwtVariableMultipliers.GetRandomID ();
										switch ( randomWeightID )
										{
										case 0:
											tMult = 3;
											tPicks = 2;
											break;
											
										case 1:
											tMult = 3;
											tPicks = 3;
											break;
											
										case 2:
											tMult = 5;
											tPicks = 1;
											break;
											
										case 3:
											tMult = 10;
											tPicks = 1;
											break;
										}
										
										// Same placement rule as for -1: an empty slot 1 takes the
										// new multiplier, otherwise slot 2 is assigned it.
										if ( m_iPresentMultiplier1 == 1 )
										{
											m_iPresentMultiplier1 = tMult;
											iRemainingMultiplierPicks1 = tPicks;
										}
										else
										{
											m_iPresentMultiplier2 = tMult;
											iRemainingMultiplierPicks2 = tPicks;
										}
									}
									
									
									
									// The multiplier panel slides in only when entering state 3.
									// All five sprites rise by exactly 1.0 in y over 1000 ms. The
									// exit animation fades in at 500 ms, the same moment the
									// get-ready animation fades out.
									if ( bonusState != 3 )
									{
										MultPickText.QueueMove ( PhantomUtil.PhantomGetTimeMS (), new PhantomPoint ( 0.4921875f, -0.69166666f ), new PhantomPoint ( 0.4921875f, 0.30833334f ), 1000.0f );
										p10x_Sprite.QueueMove ( PhantomUtil.PhantomGetTimeMS (), new PhantomPoint ( 0.546875f, -0.5277778f ), new PhantomPoint ( 0.546875f, 0.4722222f ), 1000.0f );
										p3x_Sprite.QueueMove ( PhantomUtil.PhantomGetTimeMS (), new PhantomPoint ( 0.546875f, -0.5277778f ), new PhantomPoint ( 0.546875f, 0.4722222f ), 1000.0f );
										p5X_Sprite.QueueMove ( PhantomUtil.PhantomGetTimeMS (), new PhantomPoint ( 0.546875f, -0.5277778f ), new PhantomPoint ( 0.546875f, 0.4722222f ), 1000.0f );
										m_pMultiplierBonusBackgroundSprite.QueueMove ( PhantomUtil.PhantomGetTimeMS (), new PhantomPoint ( 0.5f, -0.59444445f ), new PhantomPoint ( 0.5f, 0.40555555f ), 1000.0f );
										psGetReadyAnim.SetFadeLevel ( 1.0f );
										psGetReadyAnim.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 8, 16.0f );
										psGetReadyAnim.QueueFade ( PhantomUtil.PhantomGetTimeMS () + 500f, 0.0f, 0.0f );
										psExitFromWapAnim.QueueFade ( PhantomUtil.PhantomGetTimeMS () + 500f, 1.0f, 0.0f );
										psExitFromWapAnim.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + 500f, 0, 4, 16.0f );
										psExitFromWapAnim.QueueFade ( PhantomUtil.PhantomGetTimeMS () + 750f, 0.0f, 0.0f );
										
									}
									// Set after the slide-in test, so further multiplier picks
									// made while already in state 3 don't replay the entry.
									bonusState = 3; // scripted bonus
								}
								
								if ( presentPrizesValues [i] == -3 ) // whack
								{
									// Setting the label at once is also what stops this present
									// from passing the unpicked test on a later click.
									presentPrizesSprites [i].SetFadeLevel ( 1.0f );
									// Notifies SlotEventDispatcher listeners with a
									// SlotEventSlotSpecialEvent built from (1, 1) as the whack
									// game starts.
									SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent(1, 1));
									
									// The board animation runs tiles 0–19 and is faded at 1187.5
									// ms (19 × 62.5). The mallet-throw animation fades in and
									// starts at that same moment, so the two hand over without a
									// gap.
									psGetWapBoardAnim.SetFadeLevel ( 1.0f );
									psGetWapBoardAnim.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 19, 16.0f );
									psGetWapBoardAnim.QueueFade ( PhantomUtil.PhantomGetTimeMS () + 1187.5f, 0.0f, 0.0f );
									
									psThrowsMalletAnim.QueueFade ( PhantomUtil.PhantomGetTimeMS () + 1187.5f, 1.0f, 0.0f );
									psThrowsMalletAnim.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + 1187.5f, 0, 14, 16.0f );
									
									// One of three whack samples is chosen at random;
									// Random.Range(0, 3) yields 0 to 2.
									paPlayWhackSample [ UnityEngine.Random.Range ( 0, 3 ) ].Play ();
									
									// Every whack sprite starts at fade 0. The selection code
									// below skips any pooper whose fade level is 0, so no pooper
									// takes clicks until something raises its fade.
									m_pWhackBackgroundSprite.SetFadeLevel ( 0.0f );
									m_pWhackMeterSprite.SetFadeLevel ( 0.0f );
									// In reduced-graphics mode the mallet is the irregular
									// tilemap, hidden with SetVisible, instead of
									// m_pWhackMalletSprite. The selection code checks the same
									// flag to decide which of the two it waits on.
									if ( CONFIG_useReducedGraphics )
										WhackMalletIrrTilemap.SetVisible ( false );
									else
										m_pWhackMalletSprite.SetFadeLevel ( 0.0f );
									m_pWhackMeterPicksSprite.SetFadeLevel ( 0.0f );
									m_pWhackMeterWinSprite.SetFadeLevel ( 0.0f );
									m_pWhackPooperSprite [ 0 ].SetFadeLevel ( 0.0f );
									m_pWhackPooperSprite [ 1 ].SetFadeLevel ( 0.0f );
									m_pWhackPooperSprite [ 2 ].SetFadeLevel ( 0.0f );
									m_pWhackPooperSprite [ 3 ].SetFadeLevel ( 0.0f );
									m_pWhackPooperSprite [ 4 ].SetFadeLevel ( 0.0f );
									m_pWhackPooperSprite [ 5 ].SetFadeLevel ( 0.0f );
									// The whack game starts with three picks; hitting the bonus
									// location below refunds one.
									m_iWhackPicksRemaining = 3;
									
									m_bDoingWhackPooperBonus = true;
									
									// From now on the whack block at the end of this method runs
									// each frame. Because 2 is neither 0 nor 3, present clicks are
									// ignored until the whack ends.
									bonusState = 2; // scripted bonus
									// Whack handling below acts only while bonusSubState equals
									// WHACK_STATE_SELECTING; in any other sub-state it does
									// nothing in this method.
									bonusSubState = 11;
								}
								
								if ( presentPrizesValues [i] == -2 ) // dance
								{
									presentPrizesSprites [i].SetFadeLevel ( 1.0f );
									// The rest of the dance flow is left to
									// HandleDancePrizeSelected.
									HandleDancePrizeSelected ();
								}
								
								// Every code from -4 down to -11 increments poopersFound before
								// the character is chosen.
								if ( presentPrizesValues [i] <= -4 && presentPrizesValues [i] > -12 ) // pooper record holder
								{
									
									poopersFound++;
									
									// Pooper timings count in 62.5 ms steps, which is 1000 / 16,
									// the 16 passed to every tilemap animation. With 5 here, the
									// character appears at (5 + 7) × 62.5 = 750 ms.
									int aniPickStartTimeSlots = 5;
									
									// Outside the multiplier state, a pooper takes over as state 4
									// with a full character animation. Inside state 3, the else
									// branch plays a shorter surprise sequence and bonusState
									// stays 3.
									if ( bonusState != 3 )
									{
										bonusState = 4; // pooper bonus
										bonusSubState = 0;
										
										// The pick music fades into newBonusMusicSample at 750 ms,
										// as the character comes up.
										m_pPartyPickemBackgroundSprite.QueueFadeOutSound ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, newBonusMusicSample, false );
										
										if ( presentPrizesValues [i] == -4 ) // pooper - boss
										{
											// The boss has two voice samples, one picked at
											// random, played 500 ms after the character appears
											// (1250 ms).
											m_pPartyPickemBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 500f, bossSample [ UnityEngine.Random.Range ( 0, 2 ) ] );

											// Reduced graphics reuse a preloaded sprite at a fixed
											// position and, instead of tilemap frames, queue a
											// dummy action given 750 + 2250 = 3000 ms. Full
											// graphics build a fresh sprite from the character's
											// tilemap.
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Boss;
												m_pPooperPersonSprite.SetMidPosition ( BossMidPos );
												m_pPooperPersonSprite.QueueDummyAction( PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f + 2250f );
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 1 ] ); // boss
												// x is 0.7. y lines the character up with the reel
												// plate's edge at mid y plus half the plate height,
												// pulled in by half the character's own height so
												// the two edges meet.
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 1 ].GetDrawHeight () / 2f );
												
												// Each segment starts when the previous one ends at
												// 62.5 ms per tile. Tiles 0–10 take 625 ms. Then
												// 5–10 swings back and forth every 312.5 ms from
												// +625 to +1875, and 10–15 closes at +2187.5.
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 10, 16f );
												m_pPooperPersonSprite.QueueBackwardsTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 625f, 5, 10, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 937.5f, 5, 10, 16f );
												m_pPooperPersonSprite.QueueBackwardsTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 1250f, 5, 10, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 1562.5f, 5, 10, 16f );
												m_pPooperPersonSprite.QueueBackwardsTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 1875f, 5, 10, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2187.5f, 10, 15, 16f );
												
											}
											
											// The first fade starts with the animation at 750 ms.
											// The second comes at 750 + 2500 + 250 = 3500 ms: the
											// last segment ends at 2187.5 + 5 × 62.5 = 2500, plus
											// 250 ms.
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2500f + 250f, 0.0f, 0.0f );
										}
										else if ( presentPrizesValues [i] == -5 ) // pooper - alien
										{
											// The alien has four samples. Its tiles run 0–15
											// (937.5 ms), then 8–18 forward, back and forward at
											// 625 ms each, and end with 15–20. The second fade
											// comes at 750 + 3125 + 250 ms.
											m_pPartyPickemBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 500f, alienSample [ UnityEngine.Random.Range ( 0, 4 ) ] );
											
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Alien;
												m_pPooperPersonSprite.SetMidPosition ( AlienMidPos );
												m_pPooperPersonSprite.QueueDummyAction( PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f + 2250f );
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 0 ] );
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 0 ].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 15, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 937.5f, 8, 18, 16f );
												m_pPooperPersonSprite.QueueBackwardsTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 1562.5f, 8, 18, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2187.5f, 8, 18, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2812.5f, 15, 20, 16f );
												
											}
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 3125f + 250f, 0.0f, 0.0f );
											
										}
										else if ( presentPrizesValues [i] == -6 ) // pooper - nerd
										{
											// The nerd follows the same pattern with tiles 8–15
											// swung every 437.5 ms (7 × 62.5), then 15–20 at
											// +3125. The second fade comes at 750 + 3437.5 + 250
											// ms.
											m_pPartyPickemBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 500f, nerdSample [ UnityEngine.Random.Range ( 0, 2 ) ] );
											
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Nerd;
												m_pPooperPersonSprite.SetMidPosition ( NerdMidPos );
												m_pPooperPersonSprite.QueueDummyAction( PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f + 2250f );
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 3 ] );
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 3 ].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 15, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 937.5f, 8, 15, 16f );
												m_pPooperPersonSprite.QueueBackwardsTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 1375f, 8, 15, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 1812.5f, 8, 15, 16f );
												m_pPooperPersonSprite.QueueBackwardsTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2250f, 8, 15, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2687.5f, 8, 15, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 3125f, 15, 20, 16f );
											}
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 3437.5f + 250f, 0.0f, 0.0f );
										}
										else if ( presentPrizesValues [i] == -7 ) // pooper - nun
										{
											// The nun has a single sample. Its tiles run 0–20
											// (1250 ms), then 5–20 back and forward at 937.5 ms
											// each, and end with 20–29 at +3125.
											m_pPartyPickemBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 500f, nunSample [ 0 ] );
											
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Alien;
												m_pPooperPersonSprite.SetMidPosition ( AlienMidPos );
												m_pPooperPersonSprite.QueueDummyAction( PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f + 2250f );
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 4 ] );
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 4 ].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 20, 16f );
												m_pPooperPersonSprite.QueueBackwardsTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 1250f, 5, 20, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2187.5f, 5, 20, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 3125f, 20, 29, 16f );
											}
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 3687.5f + 250f, 0.0f, 0.0f );
											
										}
										else if ( presentPrizesValues [i] == -8 ) // pooper - sargent
										{
											// The sergeant always builds its sprite from tilemap
											// 6, whatever CONFIG_useReducedGraphics is set to. Its
											// tiles run 0–5 and 5–15, swing 5–15 twice more, and
											// end with 15–24.
											m_pPartyPickemBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 500f, sargSample [ 0 ] );
											
											m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 6 ] );
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 6 ].GetDrawHeight () / 2f );
											
											m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 5, 16f );
											m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 312.5f, 5, 15, 16f );
											m_pPooperPersonSprite.QueueBackwardsTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 937.5f, 5, 15, 16f );
											m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 1562.5f, 5, 15, 16f );
											m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2187.5f, 15, 24, 16f );
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2750f + 250f, 0.0f, 0.0f );
											
											
										}
										else if ( presentPrizesValues [i] == -10 ) // pooper - cop
										{
											// The cop uses the same 5–15 swing as the sergeant
											// with two extra segments. Its final fade comes at 750
											// + 3750 + 250 = 4750 ms.
											m_pPartyPickemBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 500f, copSample [ UnityEngine.Random.Range ( 0, 2 ) ] );
											
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Cop;
												m_pPooperPersonSprite.SetMidPosition ( CopMidPos );
												m_pPooperPersonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f + 2250f);
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 2 ] );
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 2 ].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 5, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 312.5f, 5, 15, 16f );
												m_pPooperPersonSprite.QueueBackwardsTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 937.5f, 5, 15, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 1562.5f, 5, 15, 16f );
												m_pPooperPersonSprite.QueueBackwardsTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2187.5f, 5, 15, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2812.5f, 5, 15, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 3437.5f, 15, 20, 16f );
											}
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 3750f + 250f, 0.0f, 0.0f );
										}
										else if ( presentPrizesValues [i] == -11 ) // pooper - punk
										{
											// The punk runs 0–5 and 5–15, swings 10–21 (687.5 ms
											// per pass) and ends with 21–26. It has four samples.
											m_pPartyPickemBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 500f, rockerSample [ UnityEngine.Random.Range ( 0, 4 ) ] );
											
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Punk;
												m_pPooperPersonSprite.SetMidPosition ( PunkMidPos );
												m_pPooperPersonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f + 2250f);
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 5 ] );
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 5 ].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 5, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 312.5f, 5, 15, 16f );
												m_pPooperPersonSprite.QueueBackwardsTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 937.5f, 10, 21, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 1625f, 10, 21, 16f );
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2312.5f, 21, 26, 16f );
											}
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2625f + 250f, 0.0f, 0.0f );
										}
										
										// Every pooper in state 4 gets a rising sound at 750 ms as
										// the character appears, and a drop sound at 750 + 2250 =
										// 3000 ms.
										m_pPartyPickemBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, pooperUpSample );
										
										m_pPartyPickemBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f + 2250f, pooperDropSample ); 
										
									}
									else
									{
										// In the surprise path during state 3, the character
										// sprite is rebuilt but plays only tiles 0–5. The bump
										// sequence is pushed later by surpriseBumpConstant steps.
										int surpriseBumpConstant = 3;
										
										if ( presentPrizesValues [i] == -4 ) // boss
										{
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Boss;
												m_pPooperPersonSprite.SetMidPosition ( BossMidPos );
												m_pPooperPersonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f); // nothin just to holda the priority
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 1 ] ); // boss mid pos
												
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 1 ].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 5, 16f );
											}
										}
										else if ( presentPrizesValues [i] == -5 ) // alien
										{
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Alien;
												m_pPooperPersonSprite.SetMidPosition ( AlienMidPos );
												m_pPooperPersonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f);
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 0 ] ); // alien mid pos
												
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 0 ].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 5, 16f );
											}
										}
										else if ( presentPrizesValues [i] == -6 ) // nerd
										{
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Nerd;
												m_pPooperPersonSprite.SetMidPosition ( NerdMidPos );
												m_pPooperPersonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f + 2625f + 250f);
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [3] ); // nerd mid pos
												
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [3].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 5, 16f );
											}
										}
										else if ( presentPrizesValues [i] == -7 ) // nun
										{
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Alien;
												m_pPooperPersonSprite.SetMidPosition ( AlienMidPos );
												m_pPooperPersonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f);
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 4 ] ); // nun mid pos
												
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 4 ].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 5, 16f );
											}
										}
										else if ( presentPrizesValues [i] == -8 ) // sgt
										{
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Alien;
												m_pPooperPersonSprite.SetMidPosition ( AlienMidPos );
												m_pPooperPersonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f);
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 6 ] ); // sgt mid pos
												
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 6 ].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 5, 16f );
											}
										}
										else if ( presentPrizesValues [i] == -10 ) // cop
										{
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Cop;
												m_pPooperPersonSprite.SetMidPosition ( CopMidPos );
												m_pPooperPersonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f);
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [ 2 ] ); // cop mid pos
												
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [ 2 ].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 5, 16f );
											}
										}
										else if ( presentPrizesValues [i] == -11 ) // punk
										{
											
											m_pPooperPersonSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0.0f, 1.0f, 0.0f );
											if ( CONFIG_useReducedGraphics )
											{
												m_pPooperPersonSprite = pSprite_Punk;
												m_pPooperPersonSprite.SetMidPosition ( PunkMidPos );
												m_pPooperPersonSprite.QueueDummyAction(PhantomUtil.PhantomGetTimeMS (), (aniPickStartTimeSlots + 7) * 62.5f);
											}
											else
											{
												m_pPooperPersonSprite = new PhantomSprite ( m_pPooperAnimationTilemap [5] ); // punk mid pos
												
												m_pPooperPersonSprite.SetMidPosition ( 0.7f, SlotUtilityFunctions.GetReelPlateMidCoord ( m_eSlotType ).y + SlotUtilityFunctions.GetReelPlateDrawHeight ( m_eSlotType ) / 2f - m_pPooperAnimationTilemap [5].GetDrawHeight () / 2f );
												
												m_pPooperPersonSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, 0, 5, 16f );
											}
										}
										
										// Unlike the state-4 path, this rising sound is queued on
										// the character sprite itself rather than on the pick
										// background.
										m_pPooperPersonSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + 7) * 62.5f, pooperUpSample );
										
										
										// With 5 and 3, the bump's first fade is queued at (5 + 3
										// + 7) × 62.5 = 937.5 ms and its tiles 0–29 start at 18 ×
										// 62.5 = 1125 ms. One of six pooper samples, chosen at
										// random, plays at 25 × 62.5 = 1562.5 ms.
										psSurpriseBumpingAnim.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + surpriseBumpConstant + 7) * 62.5f, 1.0f, 0.0f );
										psSurpriseBumpingAnim.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + (aniPickStartTimeSlots + surpriseBumpConstant + 3 + 7) * 62.5f, 0, 29, 16f );
										
										
										m_pPartyPickemBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + (14 + aniPickStartTimeSlots + surpriseBumpConstant + 3) * 62.5f, paPooperSample [ UnityEngine.Random.Range ( 0, 6 ) ] );
										
										
										// At 32 × 62.5 = 2000 ms the character moves to x 1.2 at
										// its current y over 250 ms. That y is read now, after
										// SetMidPosition above.
										m_pPooperPersonSprite.QueueMove ( PhantomUtil.PhantomGetTimeMS () + (surpriseBumpConstant + 3 + (14 + aniPickStartTimeSlots) + 7) * 62.5f, new PhantomPoint ( 1.2f, m_pPooperPersonSprite.GetMidPosition ().y ), 250 );
										
										// The bump animation's closing fade is queued at 41 × 62.5
										// = 2562.5 ms.
										psSurpriseBumpingAnim.QueueFade ( PhantomUtil.PhantomGetTimeMS () + (14 + aniPickStartTimeSlots + surpriseBumpConstant + 3 + 16) * 62.5f, 0.0f, 0.0f );
									}
									
								}
								
							}
						}
					}
				}
			}
			
			// The whack game, run on every frame while bonusState is 2.
			if ( bonusState == 2 )
			{
				if ( bonusSubState == WHACK_STATE_SELECTING )
				{
					
					
					// The mallet counts as done when the irregular tilemap has no action running,
					// or, in full graphics, when the mallet sprite's actions are complete. Each
					// swing queues a 3000 ms dummy action on it, which runs past the last hit
					// effects queued at about 2000 ms.
					bool bMalletDone = true;
					
					if ( CONFIG_useReducedGraphics )
					{
						bMalletDone = !WhackMalletIrrTilemap.DoingAction ();
					}
					else
					{
						bMalletDone = m_pWhackMalletSprite.ActionsComplete ();
					}
					
					
					// A new pick is set up only when no selection is pending, picks remain and the
					// last swing has finished.
					if ( !m_bWaitingOnWhackSelection && m_iWhackPicksRemaining > 0 && bMalletDone )
					{
						SetupNewWhackPick ();
					}
					else if ( !m_bWaitingOnWhackSelection && m_iWhackPicksRemaining == 0 && bMalletDone )
					{
						m_bDoingWhackPooperBonus = false;
						
						if ( iRemainingMultiplierPicks1 > 0 )
						{
							m_i64BonusWinAmount += m_iWhackWinnings * m_iPresentMultiplier1;
						}
						else if ( iRemainingMultiplierPicks2 > 0 )
						{
							iRemainingMultiplierPicks2--;
							m_i64BonusWinAmount += m_iWhackWinnings * m_iPresentMultiplier2;
						}
						else
						{
							m_iPresentMultiplier1 = 1;
							m_iPresentMultiplier2 = 1;
							
							m_i64BonusWinAmount += m_iWhackWinnings * m_iPresentMultiplier1;
						}
						
						// The mallet-throw animation is hidden. The exit animation plays tiles 0–4
						// and is faded at 312.5 ms (5 × 62.5).
						psThrowsMalletAnim.SetFadeLevel ( 0.0f );
						
						psExitFromWapAnim.SetFadeLevel ( 1.0f );
						psExitFromWapAnim.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 4, 16f );
						psExitFromWapAnim.QueueFade ( PhantomUtil.PhantomGetTimeMS () + 312.5f, 0.0f, 0.0f );
						
						m_pBonusCreditsWonSprite.QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 250, PhantomSlotUtil.GetCreditsString ( m_i64BonusWinAmount, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine ) );
						
						// Play returns to the multiplier state while slot 1 still has picks,
						// otherwise to plain picking in state 0.
						if ( iRemainingMultiplierPicks1 > 0 )
						{
							bonusState = 3;
						}
						else
						{
							bonusState = 0;
						}
						
						// Called only after the total has been updated and the next state chosen.
						SetWhackWinAmount ();
						
					}
					
					
					
					// While a selection is pending, visible poopers react to hovering and to
					// clicks.
					if ( m_bWaitingOnWhackSelection && m_iWhackPicksRemaining > 0 )
					{
						bool bHandledClick = false;
						
						for ( int i = UnityEngine.Random.Range ( 0, 6 ); m_pWhackPooperSprite [ i ].GetFadeLevel () == 0.0f; i = UnityEngine.Random.Range ( 0, 6 ) )
						{
							
						}
						
						// Poopers at fade 0 are skipped. The first visible pooper whose 0.1 × 0.2
						// box, centred on its mid position, holds the cursor grows to 1.1 and
						// takes the click. The loop stops there, so poopers after it keep their
						// current scale, and earlier ones not under the cursor are reset to 1.0.
						for ( int i = 0; i < 6 && !bHandledClick; i++ )
						{
							if ( m_pWhackPooperSprite [ i ].GetFadeLevel () == 0.0f )
								continue;
							
							PhantomRect bleh = PhantomUtil.CreateRectFromCenterCoord ( m_pWhackPooperSprite [ i ].GetMidPosition ().x, m_pWhackPooperSprite [ i ].GetMidPosition ().y, 0.1f, 0.2f );
							
							if ( bleh.Contains ( PhantomUtil.GetCurrentMouseCoord () ) )
							{
								{
									m_pWhackPooperSprite [ i ].SetScale ( 1.1f );
									bHandledClick = true;
									
									// Hover scaling happens on every frame, but a pick needs a
									// release of button 0 during this same frame.
									if ( Input.GetMouseButtonUp ( 0 ) )
									{
										m_pWhackPooperSprite [ i ].SetScale ( 1.0f );
										
										// Each click spends one whack, and the meter shows the
										// reduced count at once.
										m_iWhackPicksRemaining--;
										
										m_pWhackMeterPicksSprite.SetText ( m_iWhackPicksRemaining.ToString () );
										
										m_bWaitingOnWhackSelection = false;
										
										// Hitting m_iBonusWhackLocation refunds the pick and uses
										// the coloured extra-whack texture; any other hit uses the
										// grey one. Either marker is placed at the bonus location,
										// not at the pooper that was hit, offset 1/36 from its
										// centre in y.
										if ( i == m_iBonusWhackLocation )
										{
											m_pExtraWhackSprite = new PhantomSprite ( m_pExtraWhackTexture );
											m_pExtraWhackSprite.SetScale ( 0.8f );
											m_iWhackPicksRemaining++;
										}
										else
										{
											m_pExtraWhackSprite = new PhantomSprite ( m_pExtraWhackGrayTexture );
											m_pExtraWhackSprite.SetScale ( 1.0f );
										}
											
										// The marker starts at fade 0 and its fade is queued for
										// 1875 ms. The meter text switches to the final count,
										// including any refund, at the same moment.
										m_pExtraWhackSprite.SetFadeLevel ( 0.0f );
										m_pExtraWhackSprite.SetMidPosition ( m_pWhackPooperSprite [ m_iBonusWhackLocation ].GetMidPosition ().x, m_pWhackPooperSprite [ m_iBonusWhackLocation ].GetMidPosition ().y - (1.0f / 36.0f) );
										
										m_pExtraWhackSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + 1875f, 0.0f, 1.0f, 125f );
										
										m_pWhackMeterPicksSprite.QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 1875f, m_iWhackPicksRemaining.ToString () ); // if we update the number earlier, getting the extra whack stars on the meter will look stupid
										
										m_pExtraWhackSprite.QueueFade ( PhantomUtil.PhantomGetTimeMS () + 1875f, 0.0f, 1.0f, 125f );
										
										if ( CONFIG_useReducedGraphics )
										{
											// Reduced graphics drive the mallet through the five
											// points of one malletPoints row and keep it busy with
											// a 3000 ms dummy action, like the sprite path.
											WhackMalletIrrTilemap.StartAnimation ( PhantomUtil.PhantomGetTimeMS () );
											WhackMalletIrrTilemap.DummyAction ( 3000.0f );
											
											// Cases 0–3 use their own row, while 4 and 5 use each
											// other's rows. This matches the sprite path below,
											// where pooper 5 sits at x 0.675 and pooper 4 at x
											// 0.785 on the lower row.
											switch ( i )
											{
												case 0:
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 0] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 1] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 2] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 3] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 4] );
													break;
													
												case 1:
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 0] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 1] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 2] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 3] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 4] );
													break;
													
												case 2:
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 0] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 1] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 2] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 3] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 4] );
													break;
													
												case 3:
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 0] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 1] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 2] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 3] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[i, 4] );
													break;
													
												case 4:
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[5, 0] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[5, 1] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[5, 2] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[5, 3] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[5, 4] );
													break;
													
												case 5:
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[4, 0] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[4, 1] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[4, 2] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[4, 3] );
													WhackMalletIrrTilemap.ReplacePoint(malletPoints[4, 4] );
													break;
											}
										}
										else
										{
											// In full graphics the mallet resets to tile 0 and
											// becomes visible at (0.559375, 0.41944444). It moves
											// to the target over 437.5 ms and back over 437.5 ms,
											// and the hammer sound is queued at 125 ms.
											m_pWhackMalletSprite.SetCurrentTile ( 0 );
											m_pWhackMalletSprite.SetFadeLevel ( 1.0f );
											m_pWhackMalletSprite.SetMidPosition ( 0.559375f, 0.41944444f );
											m_pWhackMalletSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS (), 0, 9, 16f );
											
											PhantomPoint targetMidPos = new PhantomPoint ( 0.3640625f, 0.4097222f );
											
											// The targets lay the six poopers out in two rows: 0,
											// 1 and 2 at y 0.17–0.26, and 3, 5, 4 from left to
											// right at y near 0.42.
											switch ( i )
											{
												case 0:
													targetMidPos = new PhantomPoint ( 0.5703125f, 0.17222223f );
													break;
												case 1:
													targetMidPos = new PhantomPoint ( 0.671875f, 0.25416666f );
													break;
												case 2:
													targetMidPos = new PhantomPoint ( 0.7679688f, 0.25694445f ); // nerd
													break;
												case 3:
													targetMidPos = new PhantomPoint ( 0.5601562f, 0.41805556f );
													break;
												case 5:
													targetMidPos = new PhantomPoint ( 0.675f, 0.42777777f );
													break;
												case 4:
													targetMidPos = new PhantomPoint ( 0.78515625f, 0.41527778f );
													break;
											}
											
											m_pWhackMalletSprite.QueueMove ( PhantomUtil.PhantomGetTimeMS (), targetMidPos, 437.5f );
											m_pWhackMalletSprite.QueueMove ( PhantomUtil.PhantomGetTimeMS () + 437.5f, targetMidPos, new PhantomPoint ( 0.559375f, 0.42222223f ), 437.5f );
											
											m_pWhackMalletSprite.QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + 687.5f, 0, 0, 16f );
											
											m_pWhackMalletSprite.QueueDummyAction ( PhantomUtil.PhantomGetTimeMS (), 3000.0f );
											
											m_pWhackMalletSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + 125f, hammerHitSample );
										}
										
										// The hit pooper plays its hit tiles from 225 ms, with a
										// tile range specific to each pooper index.
										switch ( i )
										{
											case 0:
												m_pWhackPooperSprite [ 0 ].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + 225f, 3, 17, 16.0f );
												break;
											case 1:
												m_pWhackPooperSprite [ 1 ].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + 225f, 3, 18, 16.0f );
												break;
											case 2:
												m_pWhackPooperSprite [ 2 ].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + 225f, 4, 26, 16.0f );
												break;
											case 3:
												m_pWhackPooperSprite [ 3 ].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + 225f, 3, 29, 16.0f );
												break;
											case 4:
												m_pWhackPooperSprite [ 4 ].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + 225f, 3, 28, 16.0f );
												break;
											case 5:
												m_pWhackPooperSprite [ 5 ].QueueTileMapAnimation ( PhantomUtil.PhantomGetTimeMS () + 225f, 3, 29, 16.0f );
												break;
										}
										
										// Each fade is queued shortly after that pooper's hit
										// animation ends. For example, pooper 0 plays tiles 3–17
										// from 225 ms, taking 14 × 62.5 = 875 ms and ending at
										// 1100 ms, and is faded at 1125 ms.
										switch ( i )
										{
											case 0:
												m_pWhackPooperSprite [ 0 ].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 1125f, 0.0f, 0.0f );
												break;
											case 1:
												m_pWhackPooperSprite [ 1 ].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 1187.5f, 0.0f, 0.0f );
												break;
											case 2:
												m_pWhackPooperSprite [ 2 ].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 1687.5f, 0.0f, 0.0f );
												break;
											case 3:
												m_pWhackPooperSprite [ 3 ].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 1875f, 0.0f, 0.0f );
												break;
											case 4:
												m_pWhackPooperSprite [ 4 ].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 1812.5f, 0.0f, 0.0f );
												break;
											case 5:
												m_pWhackPooperSprite [ 5 ].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 1875f, 0.0f, 0.0f );
												break;
										}
										
										// A star sound plays with the hit at 225 ms for every
										// pooper except index 1.
										switch ( i )
										{
											case 0:
												m_pWhackPooperSprite [ 0 ].QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + 225f, alienStarsSample );
												break;
											case 2:
												m_pWhackPooperSprite [ 2 ].QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + 225f, nerdStarsSample );
												break;
											case 3:
												m_pWhackPooperSprite [ 3 ].QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + 225f, rockStarsSample );
												break;
											case 4:
												m_pWhackPooperSprite [ 4 ].QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + 225f, sargStarsSample );
												break;
											case 5:
												m_pWhackPooperSprite [ 5 ].QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + 225f, constructStarsSample );
												break;
										}
										
										// The hit pooper's prize fades in at 30 × 62.5 = 1875 ms,
										// alongside the extra-whack marker.
										m_pWhackPrizeSprite [ i ].QueueFade ( PhantomUtil.PhantomGetTimeMS () + 30 * 62.5f, 0.0f, 1.0f, 125f );
										
										// The hit sample cycles with the picks left.
										// m_iWhackPicksRemaining was above 0 before this click, so
										// it is at least 0 here and the remainder is 0–2. For
										// example, 2 picks left plays paHitSample[2] at 750 ms.
										switch ( m_iWhackPicksRemaining % 3 )
										{
											case 0:
												m_pWhackBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + 750, paHitSample [ 0 ] );
												break;
											case 1:
												m_pWhackBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + 750, paHitSample [ 1 ] );
												break;
											case 2:
												m_pWhackBackgroundSprite.QueuePlaySound ( PhantomUtil.PhantomGetTimeMS () + 750, paHitSample [ 2 ] );
												break;
										}
										
										// The prize is added to the raw whack winnings at once,
										// but the meter shows it at 2000 ms, after the prize has
										// appeared. Multipliers are applied only when the whack
										// ends.
										m_iWhackWinnings += m_iWhackPrizeValue [ i ];
										m_pWhackMeterWinSprite.QueueChangeText ( PhantomUtil.PhantomGetTimeMS () + 2000f, PhantomSlotUtil.GetCreditsString ( m_iWhackWinnings, m_eCurrentDenomination, !CONFIG_usingCredits, false, CONFIG_usingCredits, m_iBetPerLine ) );
									}
									
								}
							}
							else
							{
								// A visible pooper not under the cursor returns to normal size
								// once hover moves away.
								m_pWhackPooperSprite [ i ].SetScale ( 1.0f );
							}
							
							
						}
						
					}
				}
			}
		}
	}
}
