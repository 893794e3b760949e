/*
 * Runs the bonus sequences of a five-reel cascading slot, with the behaviour picked by
 * GetCurrentBonusID. TriggerBonus sets the triggered state and calls InitBonusTriggered, which
 * lays out eight meter tiles and queues blinking fades, one tile per consecutive collapse.
 * InitBonus then starts the bonus itself: it shows the free-spin count (bonus 1), adds retriggered
 * spins (bonus 4), or pays lines and explodes the winning symbols while counting collapses (bonus
 * 3). RenderBonusRound draws the active bonus each frame. iConsecutiveCollapse is the shared
 * counter: bonus 3 raises it, the meter reads it, and bonuses 1 and 4 turn it into spins and reset
 * it to 0.
 */
using UnityEngine;
using System;
using System.Linq;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.CrystalForest
{
	public partial class CrystalForestSlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Tile index put on each lit meter tile before its blink fades are queued.
		/// </summary>
		static protected int METER_STATE_UNLOCKING = 8;
		
		/// <summary>
		/// Lays out the collapse meter and queues its blink animation for bonuses 1 and 4. It uses
		/// the current time as the base for every queued action. Without InstaSpins, one tile
		/// lights per consecutive collapse, up to eight tiles.
		/// </summary>
		public override void InitBonusTriggered()
		{
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			
			if(GetCurrentBonusID() == 1)
			{
				pSample_ZbellCF.Play();
				
				bShowingBigWin = false;
				
				if(usingJPSCFormat)
				{	
				for(int i = 0; i < 8; i++)
				{
					// Positions are reference pixels divided by 1280x720, so the tiles step 47
					// pixels diagonally. For example, tile 2 sits at (1210-94)/1280 ≈ 0.872 and
					// (442.5-94)/720 ≈ 0.484.
					m_pBonusMeterTilesSprite[i].SetMidPosition( (1210 - 47.0f*i)/1280.0f, (442.5f - 47.0f*i)/720.0f);
				}
				}
				else
				{
				for(int i = 0; i < 8; i++)
				{
					// Outside the JPSC layout, all eight tiles share one midpoint and stack on top
					// of each other.
					m_pBonusMeterTilesSprite[i].SetMidPosition( ( 668)/1280.0f, (570.5f)/720.0f);
				}
				}
				
				if(!bInstaSpinsEnabled)
				{
					if(iConsecutiveCollapse > 0)
					{
						for( int i = 0; i < iConsecutiveCollapse; i++)
						{
							// Only the eight meter tiles blink, so a run of 8 or more blinks
							// tiles 0 to 7.
							if(i <= 7)
							{
								m_pBonusMeterTilesSprite[i].SetCurrentTile( METER_STATE_UNLOCKING);
								
								// Three fade-in and fade-out pairs, 200 ms apart, blink the tile
								// three times over about a second. The 3000 ms dummy action then
								// keeps the tile's queue occupied.
								m_pBonusMeterTilesSprite[i].QueueFade( PhantomUtil.PhantomGetTimeMS() 			,  0.0f , 1.0f , 25);
								 m_pBonusMeterTilesSprite[i].QueueFade( PhantomUtil.PhantomGetTimeMS() + 200 	,  1.0f , 0.0f , 25);
								
								 m_pBonusMeterTilesSprite[i].QueueFade( PhantomUtil.PhantomGetTimeMS() + 400 	,   0.0f , 1.0f , 25);
								 m_pBonusMeterTilesSprite[i].QueueFade( PhantomUtil.PhantomGetTimeMS() + 600 	,  1.0f , 0.0f , 25);
								
								m_pBonusMeterTilesSprite[i].QueueFade( PhantomUtil.PhantomGetTimeMS() + 800 	,   0.0f , 1.0f , 25);
								 m_pBonusMeterTilesSprite[i].QueueFade( PhantomUtil.PhantomGetTimeMS() + 1000	,    1.0f , 0.0f , 25);
								
								m_pBonusMeterTilesSprite[i].QueueDummyAction(PhantomUtil.PhantomGetTimeMS() , 3000);
							}
							
						}
						
						// The newest tile is index iConsecutiveCollapse - 1, capped at 7. It plays
						// its tile-map animation just after the blinks and fades in again at 1200
						// ms. For example, 5 collapses animate tile 4, and 11 collapses animate
						// tile 7.
						if(iConsecutiveCollapse -1 <= 6)
						 m_pBonusMeterTilesSprite[iConsecutiveCollapse-1].QueueTileMapAnimation( PhantomUtil.PhantomGetTimeMS() + 1025,1, 3, 2);
						else
						 m_pBonusMeterTilesSprite[7].QueueTileMapAnimation( PhantomUtil.PhantomGetTimeMS() + 1025,1, 3, 2);
						
						
						if(iConsecutiveCollapse -1 <= 6)
						 m_pBonusMeterTilesSprite[iConsecutiveCollapse-1].QueueFade(  PhantomUtil.PhantomGetTimeMS() + 40*30,  0 , 1.0f, 25);
						else
						 m_pBonusMeterTilesSprite[7].QueueFade(  PhantomUtil.PhantomGetTimeMS() + 40*30,  0 , 1.0f, 25);
					}
				}		
				
			}
			
			if(GetCurrentBonusID() == 4)
			{
				if(usingJPSCFormat)
				{
				for(int i = 0; i < 8; i++)
				{
					m_pBonusMeterTilesSprite[i].SetMidPosition( (1210 - 47.0f*i)/1280.0f, (442.5f - 47.0f*i)/720.0f);
				}
				}
				else
				{
				for(int i = 0; i < 8; i++)
				{
					m_pBonusMeterTilesSprite[i].SetMidPosition( ( 668)/1280.0f, (570.5f)/720.0f);
				}
				}
				
				if(!bInstaSpinsEnabled)
				{
					// The bound switches to 7 only once i passes 7, so at most tiles 0 to 7 are
					// lit. With 3 collapses, tiles 0 to 2 blink, at 100 ms steps instead of 200.
					for( int i = 0; i < (i > 7 ? 7 : iConsecutiveCollapse); i++)
					{
						if(i <= 7)
						{
							m_pBonusMeterTilesSprite[i].SetCurrentTile( METER_STATE_UNLOCKING);
							
							m_pBonusMeterTilesSprite[i].QueueFade( PhantomUtil.PhantomGetTimeMS(),  0.0f , 1.0f , 25);
							m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 100	,  1.0f , 0.0f , 25);
							
							m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 200,   0.0f , 1.0f , 25);
							m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 300	,  1.0f , 0.0f , 25);
							
							m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 400,   0.0f , 1.0f , 25);
							m_pBonusMeterTilesSprite[i].QueueFade(PhantomUtil.PhantomGetTimeMS() + 500,  1.0f , 0.0f , 25);
						
							m_pBonusMeterTilesSprite[i].QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 600);
						}
					}
					// The index is the collapse count capped at 8, minus one. This tile's fade-in
					// is queued for 600 ms and its animation for 1025 ms.
					m_pBonusMeterTilesSprite[(iConsecutiveCollapse > 8 ? 8 : iConsecutiveCollapse) - 1].QueueTileMapAnimation(  PhantomUtil.PhantomGetTimeMS() + 1025,1, 3, 2);
					m_pBonusMeterTilesSprite[(iConsecutiveCollapse > 8 ? 8 : iConsecutiveCollapse) - 1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 15*40,   0 , 1.0f, 25);
				}
			}
			
		}
		
		/// <summary>
		/// Enters SHOWING_BONUS_TRIGGERED, clears the bonus win, and builds the meter animation.
		/// For bonuses other than 1, it either animates the triggering line or moves straight on
		/// when the newest stacked bonus has no triggered display time.
		/// </summary>
		public override void TriggerBonus()
		{
			m_eGameState = GameStates.SHOWING_BONUS_TRIGGERED;
			m_i64BonusWinAmount = 0;
			
			InitBonusTriggered();
			
			if(GetCurrentBonusID() != 1)
			{
				if(m_CurrentBonusStack.Last().fTimeToShowTriggered > 0)
				{
					RestartSymbolAnimations();
					SetTriggeredBonusSymbolsToAnimate(m_CurrentBonusStack.Last().line);
				}
				else
				{
					
					// The state timer is zeroed only for this immediate UpdateBonusTriggeredState
					// call. It is set back to the current time at the end of this method.
					m_fStateUpdateTimer = 0;
					
					UpdateBonusTriggeredState();
				}
			}	
			
			// Marks the paylines as changed now so the payline display restarts from this moment.
			paylineRenderer.SetLastPaylineChangedTime();
			
			m_bChangedPaylines = true;
			
			m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			
			
		}
		
		
		
		/// <summary>
		/// Starts the current bonus after base.InitBonus. Bonus 1 shows how many free spins were
		/// won, bonus 4 adds retriggered spins, and the other bonuses pay lines and, for bonus 3,
		/// run a cascade step. Bonuses 1 and 4 return early, and the other paths end with
		/// ClearWinningLines.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			if(GetCurrentBonusID() == 1)
			{
				// InstaSpins skips the whole intro: the count is cleared, free spins begin, and
				// payout status is checked at once.
				if(bInstaSpinsEnabled)
				{
					iConsecutiveCollapse = 0;
					m_bDoingFreeSpins = true;
						
					CheckPayoutStatus();
					return;
				}
				
				// A white flash fades in over 625 ms and out over the next 625 ms.
				pSprite_WhiteBox.QueueFade(fCurrentTime, 0 , 1, 625);
				pSprite_WhiteBox.QueueFade(fCurrentTime + 625, 1 , 0, 625);
				
				crystal_introPhantomSample.Loop();
				
				m_pTransitionButtonSprite.SetVisible(true);
				
				m_pTransitionBackgroundSprite.SetCurrentTile(0);
				m_pTransitionBackgroundSprite.SetFadeLevel(1);
				
				m_pTransitionOutBonusSprite.SetVisible(false);
				m_pTransitionOutBonusSprite.SetFadeLevel(1);
				
				m_pTransitionButtonSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
				
				m_pBonusTriggerFontSprite.SetScale(0.6f);
				m_pBonusTriggerFontSprite.SetMidPosition(0.5f, 260/1440.0f);
				
				if(!usingJPSCFormat)
				{
				m_pBonusTriggerFontSprite.SetMidPosition(0.5f+(20/2560.0f), 270/1440.0f);
				}
				
				// Maps the collapse count to the spin total shown: 4→7, 5→10, 6→15, 7→25, 8→50.
				// Counts from 1 to 3 leave the text unchanged.
				switch(iConsecutiveCollapse)
				{
					case 4:
						m_pBonusTriggerFontSprite.SetText("7");
						break;	
					case 5:
						m_pBonusTriggerFontSprite.SetText("10");
						break;
					case 6:
						m_pBonusTriggerFontSprite.SetText("15");
						break;
					case 7:
						m_pBonusTriggerFontSprite.SetText("25");
						break;
					case 8:
						m_pBonusTriggerFontSprite.SetText("50");
						break;	
				}
				
				// A count of 0 shows 7, and anything above 8 shows 50, matching the top of the
				// table.
				if(iConsecutiveCollapse == 0)
				{
					m_pBonusTriggerFontSprite.SetText("7");
				}
				if(iConsecutiveCollapse > 8)
				{
					m_pBonusTriggerFontSprite.SetText("50");
				}
				
				if(!bInstaSpinsEnabled)
				m_pBonusTriggerFontSprite.QueueFade(fCurrentTime + 400	, 0.0f , 1.0f , 250);
				
				// Clearing the count here lets the meter start empty for the next run of
				// collapses.
				iConsecutiveCollapse = 0;
				
				m_bDoingFreeSpins = true;
				return;
			}
			else if(GetCurrentBonusID() == 4)
			{
				if(!bInstaSpinsEnabled)
				{
					// Clears the text's earlier queued actions so the new 2500 ms dummy action and
					// fade apply from now.
					m_pBonusTriggerFontSprite.ClearActionsQueue();
					
					m_pMoreCreditsWonButtonSprite.SetVisible(true);
					m_pMoreCreditsWonButtonSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
					
					m_pRetriggerSprite.SetVisible(true);
					m_pRetriggerSprite.SetFadeLevel(1);
					// The retrigger banner stays fully visible for 2500 ms, then fades out over
					// one second.
					m_pRetriggerSprite.QueueFade( PhantomUtil.PhantomGetTimeMS() + 2500, 1.0f,0.0f , 1000);
					
					m_pBonusTriggerFontSprite.SetScale(0.6f);
					m_pBonusTriggerFontSprite.SetMidPosition(0.5f, 540/1440.0f);
					
					if(!usingJPSCFormat)
				{
					m_pBonusTriggerFontSprite.SetMidPosition(0.5f, 220/1440.0f);
				}
					
					// Queued ahead of the 400 ms fade-in below.
					m_pBonusTriggerFontSprite.QueueDummyAction( PhantomUtil.PhantomGetTimeMS(),2500);
					
					switch(iConsecutiveCollapse)
					{
						case 4:
							m_pBonusTriggerFontSprite.SetText("7");
							break;	
						case 5:
							m_pBonusTriggerFontSprite.SetText("10");
							break;
						case 6:
							m_pBonusTriggerFontSprite.SetText("15");
							break;
						case 7:
							m_pBonusTriggerFontSprite.SetText("25");
							break;
						case 8:
							m_pBonusTriggerFontSprite.SetText("50");
							break;	
					}
				}
				
				// The text for counts above 8 is set even with InstaSpins enabled.
				if(iConsecutiveCollapse > 8)
				{
					m_pBonusTriggerFontSprite.SetText("50");
				}
				
				// Spins are added to the running total using the same table as the text; counts
				// below 4 add none. For example, 10 spins left with 6 collapses gives 25.
				switch(iConsecutiveCollapse)
				{
					case 4:
						m_iNumberOfFreeSpins += 7;
						break;	
					case 5:
						m_iNumberOfFreeSpins += 10;
						break;
					case 6:
						m_iNumberOfFreeSpins += 15;
						break;
					case 7:
						m_iNumberOfFreeSpins += 25;
						break;
					case 8:
						m_iNumberOfFreeSpins += 50;
						break;	
				}
				
				if(iConsecutiveCollapse > 8)
				{
					m_iNumberOfFreeSpins += 50;
				}
				
				if(!bInstaSpinsEnabled)
				m_pBonusTriggerFontSprite.QueueFade(fCurrentTime + 400 	,   0.0f , 1.0f , 250);
				
				iConsecutiveCollapse = 0;
				// Returns before the shared ClearWinningLines call at the end of the method.
				return;
			}
			else
			{
				// Clears the old winning lines before paying. This branch clears them again on
				// exit.
				ClearWinningLines();
				
				DoPaylinePayouts();
				
				if(GetCurrentBonusID() == 2)
				{
					bDoingCollapseSymbolSwitch = false;
				}
				
				if(GetCurrentBonusID() == 3)
				{	
					// Each cascade in bonus 3 adds one to the collapse count. The third cascade
					// plays the bell and spin sounds, and the fourth or later loops the siren
					// instead.
					iConsecutiveCollapse++;
					
					//antspin SFX
					if (iConsecutiveCollapse == 3 && !bInstaSpinsEnabled)
					  {
						cf_antspinPhantomSample.Stop();
						cf_3rd_trigger_bellPhantomSample.Stop();
						
						cf_antspinPhantomSample.Play() ;
						cf_3rd_trigger_bellPhantomSample.Play() ;  
						
						cf_antspinPhantomSample.SetVolume(100);
					  } 
					
					if(iConsecutiveCollapse >= 4 && !bInstaSpinsEnabled)
					{
						cf_4th_trigger_siren4PhantomSample.Play();
						
						cf_antspinPhantomSample.Stop();
						cf_3rd_trigger_bellPhantomSample.Stop();
						cf_4th_trigger_siren4PhantomSample.Stop();
						cf_4th_trigger_siren4PhantomSample.Loop();
					}
					
					
					bDoingCollapseSymbolSwitch = false;
					
					int x, y;
					
					// Cascade sprite [x,y] mirrors reel row y + 1, the three visible rows 1 to 3.
					// It is reset to full opacity on the current symbol before any explosion.
					for(x = 0; x < 5;x++)
					for(y = 0; y < 3;y++)
					{
						m_pCascadeSymbolSprite[x,y].SetFadeLevel(1);
						m_pCascadeSymbolSprite[x,y].SetMidPosition( SlotUtilityFunctions.GetSymbolMidPosition(x,y + 1, m_eSlotType));
						m_pCascadeSymbolSprite[x,y].SetCurrentTile( GetCascadeSymbolTile(x,y + 1));
					}
					
					// Flags each reel that has at least one exploded symbol, so its crystal
					// animation starts only once.
					bool[] abUnique = new bool[5];
					
					
					bCollapsedSymbols = false;
					for(x = 0; x < 5;x++)

					for(y = 1; y < 4;y++)
					{
						{
							if(DoesAWinningPaylineTouchSymbolSpot(x,y, true))
							{
								
								pSprite_RegExplosionOverlay[x,y].SetFadeLevel(1);
								pSprite_RegExplosionOverlay[x,y].QueueTileMapAnimation(fCurrentTime, 0,15,16);
								
								abUnique[x] = true;
								
								// A symbol on a winning payline fades its cascade copy out after
								// 437.5 ms over 125 ms. With InstaSpins it hides it at once.
								if(!bInstaSpinsEnabled)
								m_pCascadeSymbolSprite[x, y -1].QueueFade(PhantomUtil.PhantomGetTimeMS() + 17.5f* 25,  1.0f, 0.0f, 125);
								else
								m_pCascadeSymbolSprite[x, y - 1].SetFadeLevel(0.0f);
								
								int samp = GetSymbolImageIndex(x,y);
								
								bDoingCollapseSymbolSwitch = false;
								
								// Both random values are drawn even with InstaSpins. High-pay
								// symbols play poof4 or poof5 for 1 or 2 and stay silent on 0.
								// Other symbols play poof1 for 1, poof3 for 2 or 3, and nothing
								// for 0.
								int iRandomFrogOrWolfKill = UnityEngine.Random.Range(0, 3);
								int iRandomSmallSymbolKill =  UnityEngine.Random.Range(0, 4);
								if(!bInstaSpinsEnabled)
								{
									//logic for low and high symbols
									if(SymbolIsHighPay(samp))
									{
										//Play this sound only if its a 1 or 2
										if(iRandomFrogOrWolfKill == 1)
										{
											crystal_poof4PhantomSample.Play();
											crystal_poof4PhantomSample.SetVolume(75);
										}
										if (iRandomFrogOrWolfKill == 2)
										{
											crystal_poof5PhantomSample.Play();
											crystal_poof5PhantomSample.SetVolume(75);
										}
									}
									else
									{
										if(iRandomSmallSymbolKill == 1)
										{
											crystal_poof1PhantomSample.Play();
											crystal_poof1PhantomSample.SetVolume(50);
										}
										if (iRandomSmallSymbolKill == 2)
										{
											crystal_poof3PhantomSample.Play();
											crystal_poof3PhantomSample.SetVolume(50);
										}
										if (iRandomSmallSymbolKill == 3)
										{
											crystal_poof3PhantomSample.Play();
											crystal_poof3PhantomSample.SetVolume(50);
										} 
									}
								}//ending insta spins=false
							}
						}
						

					}
					
					// Starts one crystal animation per flagged reel, whatever the number of
					// symbols that exploded on it.
					if(!bInstaSpinsEnabled)
					for(x = 0; x < 5;x++)
					if(abUnique[x])
					pSprite_CrystalAnimations[x].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
					
				}				
			}
			
			// Reached only by bonuses other than 1 and 4, since both return earlier.
			ClearWinningLines();
		}
		
		/// <summary>
		/// Draws the bonus round after base.RenderBonusRound. Bonuses 2 and 3 add only the reel
		/// layer. Bonuses 1 and 4 draw the full machine in a fixed order from reel plate to
		/// overlay, then return.
		/// </summary>
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			
			if(GetCurrentBonusID() == 2)
			{
				RenderReelStuff();
			}	
			
			if(GetCurrentBonusID() == 3)
			{
				RenderReelStuff();
			}
			
			if(GetCurrentBonusID() == 1)
			{
				RenderReelPlateLayer();
				RenderCaseDenomination();
				//game logo and info banners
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
				
				return;
			}
			
			if(GetCurrentBonusID() == 4)
			{
			         
				RenderReelPlateLayer();
				RenderCaseDenomination();
				//game logo and info banners
				RenderGameLogoAndInfoBanners();
				RenderSlotCaseButtons();
				RenderPreSymbolLayer();
				
				RenderSymbolsLayer();
				RenderSavedSymbolsLayer();
				RenderSymbolOverlayLayer();
				
				RenderPaylineLayer();
				RenderPaylineOverlayLayer();
				
				// The text position is set again every frame, so its placement here replaces the
				// one set in InitBonus.
				m_pBonusTriggerFontSprite.SetMidPosition(0.5f, 540/1440.0f);
				
				if(!usingJPSCFormat)
				{

					m_pBonusTriggerFontSprite.SetMidPosition(0.5f, 488/1440.0f);
				}
				
				// The extra line of text is only built and drawn while the bonus trigger text is
				// visible.
				if(m_pBonusTriggerFontSprite.GetFadeLevel() > 0)
				{
					 PhantomText textFont = new PhantomText(m_pBonusTriggerFont);
					textFont.SetText("y");
					
					 textFont.SetCenterAligned();
    			 	 textFont.SetMiddleAligned();
					
					textFont.SetAnchorPosition(0.5f, 776/1440.0f);
					textFont.Draw();
				}
				
				RenderCreditAndBetInformation();
				
				RenderDashboardInformationText();
				
				RenderSkittles();
				RenderGameOverlay();
				
				return;
			
			}
		}
		
		
	}
}
