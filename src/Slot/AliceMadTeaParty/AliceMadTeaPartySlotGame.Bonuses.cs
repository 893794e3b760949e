/*
 * Runs two pick bonus games for the five-reel slot. The first is a ten-teacup game whose hidden
 * prizes are cupcakes, diamonds or a rabbit; the second is a card game whose chosen suit turns
 * matching reel symbols wild and pays a credit prize. Each game is a state machine: the Update
 * method checks eMadHatterSubgameState or eQueenSubgameState, and the input handler moves DEFAULT
 * to the next state when a spot or card is picked. Dummy-timer sprites gate most steps, because
 * ActionsComplete stays false until their queued waits end. When bInstaSpinsEnabled is true, most
 * animation and sound queuing is skipped and picks are made in code. Both games end by setting
 * m_i64BonusWinAmount and iLastActiveBonus and then calling CheckPayoutStatus.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot;
using System;


namespace RENNOTIA.Foundation.Slot.AliceMadTeaParty
{
	public partial class AliceMadTeaPartySlotGame : OBDERELFiveReelSlotGame
	{

		//-----------------------------------------------------------------------------
		// SetupPrizesAndTeacupPickemAssets()
		// 
		// This function will setup all the necessary resources for the Mad Hatter 
		// bonus pick 'em game.
		// 
		// Params:
		//      None
		//-----------------------------------------------------------------------------
		private void SetupPrizesAndTeacupPickemAssets( )
		{
			// The shuffled order decides which spot hides which prize code (0 cupcake, 1 diamond,
			// 2 rabbit). Every sprite and value built below reads this list by spot index, so the
			// shuffle has to come first. The list needs at least ten entries.
			pList_MadHatterPrizes.Shuffle ();

			// Values are appended in spot order, so index i of the values list matches spot i only
			// because the list starts empty here. Later code reads pList_MadHatterPrizeValues[i]
			// by spot index.
			pList_MadHatterPrizeValues.Clear ();

			// Ten is the number of teacup spots. All the per-spot arrays used below are indexed 0
			// to 9.
			for ( int i = 0; i < 10; i++ )
			{
				// Each teacup gets a random colour tile map and starts fully faded out (fade level
				// 0). The prize, grey prize and label sprites for the spot share the same button
				// coordinate.
				pSprites_MadHatterTeacups[i] = new PhantomSprite( GetRandomTeacupTileMap( ) );
				pSprites_MadHatterTeacups[i].SetMidPosition( pPoints_MadHatterButtonCoords[i] );
				pSprites_MadHatterTeacups[i].SetFadeLevel( 0.0f );

				// The prize sprite's tile map comes from the shuffled prize code at this spot. Its
				// animations are what SELECTED_CUPCAKE, FOUND_DIAMOND and FOUND_RABBIT later play.
				pSprites_MadHatterPrizes[i] = new PhantomSprite( GetPickemTileMapFromList( i ) );
				pSprites_MadHatterPrizes[i].SetMidPosition( pPoints_MadHatterButtonCoords[i] );
				pSprites_MadHatterPrizes[i].SetFadeLevel( 0.0f );

				// The grey version is shown only in REVEAL_REST_OF_PICKEM, and only for spots the
				// player never picked.
				pSprites_MadHatterPrizesGrey[i] = new PhantomSprite( GetGreyPickemTextureFromList( i ) );
				pSprites_MadHatterPrizesGrey[i].SetMidPosition( pPoints_MadHatterButtonCoords[i] );
				pSprites_MadHatterPrizesGrey[i].SetFadeLevel( 0.0f );

				// This sprite also uses the grey prize texture, but it is the only one of the four
				// set here that starts at fade level 0.7 instead of 0.
				pSprites_MadHatterPrizesCHEAT[i] = new PhantomSprite( GetGreyPickemTextureFromList( i ) );
				pSprites_MadHatterPrizesCHEAT[i].SetMidPosition( pPoints_MadHatterButtonCoords[i] );
				pSprites_MadHatterPrizesCHEAT[i].SetFadeLevel( 0.7f );

				// Each prize type gets its own vertical nudge in screen-height units, where 15/720
				// is about 0.021. All three sprites for the spot are moved by the same amount so
				// they stay stacked.
				if ( pList_MadHatterPrizes[i] == 0 ) //Cupcake
				{
					pSprites_MadHatterPrizes[i].SetMidPositionXY( pPoints_MadHatterButtonCoords[i].x, pPoints_MadHatterButtonCoords[i].y + ( 15.0f / 720.0f ) );
					pSprites_MadHatterPrizesGrey[i].SetMidPosition( pPoints_MadHatterButtonCoords[i].x, pPoints_MadHatterButtonCoords[i].y + ( 15.0f / 720.0f ) );
					pSprites_MadHatterPrizesCHEAT[i].SetMidPosition(pPoints_MadHatterButtonCoords[i].x, pPoints_MadHatterButtonCoords[i].y + (15.0f / 720.0f));

					// A cupcake has no credit value. It counts toward the multiplier tiers in
					// SELECTED_CUPCAKE, so it adds 0 to keep the list aligned with the spots.
					pList_MadHatterPrizeValues.Add( 0 );
				}
				else if ( pList_MadHatterPrizes[i] == 1 ) //Diamond
				{
					pSprites_MadHatterPrizes[i].SetMidPosition( pPoints_MadHatterButtonCoords[i].x, pPoints_MadHatterButtonCoords[i].y + ( 23.0f / 720.0f ) );
					pSprites_MadHatterPrizesGrey[i].SetMidPosition( pPoints_MadHatterButtonCoords[i].x, pPoints_MadHatterButtonCoords[i].y + ( 23.0f / 720.0f ) );
					pSprites_MadHatterPrizesCHEAT[i].SetMidPosition(pPoints_MadHatterButtonCoords[i].x, pPoints_MadHatterButtonCoords[i].y + (23.0f / 720.0f));

					// The diamond's label shows its value times the bet per line. For example, a
					// jewel value of 20 at 5 per line shows 100 credits. The grey label copies the
					// same text so the reveal matches.
					pList_MadHatterPrizeValues.Add( GetJewelValue() );
					pSprites_MadHatterPickFont[i].SetText( PhantomUtil.GetFormattedCreditsString( pList_MadHatterPrizeValues[i] * m_iBetPerLine ) );
					pSprites_MadHatterPickFontGrey[i].SetText( pSprites_MadHatterPickFont[i].GetText() );
				}
				else if ( pList_MadHatterPrizes[i] == 2 ) //Rabbit
				{
					// The rabbit art is shifted down by 33/720, which is the opposite direction to
					// the cupcake and diamond offsets.
					pSprites_MadHatterPrizes[i].SetMidPosition( pPoints_MadHatterButtonCoords[i].x, pPoints_MadHatterButtonCoords[i].y - ( 33.0f / 720.0f ) );
					pSprites_MadHatterPrizesGrey[i].SetMidPosition( pPoints_MadHatterButtonCoords[i].x, pPoints_MadHatterButtonCoords[i].y - ( 33.0f / 720.0f ) );
					pSprites_MadHatterPrizesCHEAT[i].SetMidPosition(pPoints_MadHatterButtonCoords[i].x, pPoints_MadHatterButtonCoords[i].y - (33.0f / 720.0f));

					// The rabbit's value and label are built the same way as the diamond's: value
					// times m_iBetPerLine, with the text copied to the grey label.
					pList_MadHatterPrizeValues.Add( GetRabbitValue() );

					pSprites_MadHatterPickFont[i].SetText( PhantomUtil.GetFormattedCreditsString( pList_MadHatterPrizeValues[i] * m_iBetPerLine ) );
					pSprites_MadHatterPickFontGrey[i].SetText( pSprites_MadHatterPickFont[i].GetText() );
				}

				// Clearing every selection flag here lets each spot be picked once in this round.
				// Both the input handler and the insta-mode pickers skip spots whose flag is true.
				bHasMadHatterPrizeBeenSelected[i] = false;
			}
		}

		//-----------------------------------------------------------------------------
		// GetPickemTileMapFromList()
		// 
		// This function will return the tile map that corresponds with the pickem
		// prize that the player will win.
		// 
		// Params:
		//      iSpot - the current spot to get the prize tile map of
		//-----------------------------------------------------------------------------
		private PhantomTileMap GetPickemTileMapFromList(int iSpot)
		{
			// Maps the prize code at a spot to its animated tile map. Any code other than 0, 1 or
			// 2 yields null.
			if (pList_MadHatterPrizes[iSpot] == 0)
			{
				return pTileMap_MadHatterCupcakes;
			}
			else if (pList_MadHatterPrizes[iSpot] == 1)
			{
				return pTileMap_MadHatterDiamond;
			}
			else if (pList_MadHatterPrizes[iSpot] == 2)
			{
				return pTileMap_MadHatterRabbit;
			}

			return null;
		}

		//-----------------------------------------------------------------------------
		// GetGreyPickemTextureFromList()
		// 
		// This function will return the texture that corresponds with the grey version
		// of the pickem board.
		// 
		// Params:
		//      iSpot - the current spot to get the prize texture of
		//-----------------------------------------------------------------------------
		private PhantomTexture GetGreyPickemTextureFromList(int iSpot)
		{
			// Same mapping as GetPickemTileMapFromList, but it returns the static grey texture for
			// each prize. Any other code yields null.
			if (pList_MadHatterPrizes[iSpot] == 0)
			{
				return pTexture_MadHatterCupcakeGrey;
			}
			else if (pList_MadHatterPrizes[iSpot] == 1)
			{
				return pTexture_MadHatterDiamondGrey;
			}
			else if (pList_MadHatterPrizes[iSpot] == 2)
			{
				return pTexture_MadHatterRabbitGrey;
			}

			return null;
		}

		//-----------------------------------------------------------------------------
		// GetRandomTeacupTileMap()
		// 
		// This function is called to generate a random cup color for the teacups
		// in the Mad Hatter pickem bonus. This happens when the player enters the 
		// pickem bonus.
		// 
		// Params:
		//      None
		//-----------------------------------------------------------------------------
		private PhantomTileMap GetRandomTeacupTileMap( )
		{
			// Integer Random.Range excludes the upper bound, so this returns 0 to 3.
			// pTileMaps_MadHatterTeacups therefore needs at least four entries.
			int iRand = UnityEngine.Random.Range( 0, 4 );

			return pTileMaps_MadHatterTeacups[ iRand ];
		}

		//-----------------------------------------------------------------------------
		// UpdateMadHatterBonus()
		// 
		// This function will handle all the logic for the Mad Hatter bonus game.
		// 
		// Params:
		//      None
		//-----------------------------------------------------------------------------
		private void UpdateMadHatterBonus( )
		{
			int i = 0;
			float fTime = 0.0f;

			// Every queued action below is scheduled at an absolute time in milliseconds, counted
			// from this reading of the clock.
			fTime = PhantomUtil.PhantomGetTimeMS();

			// DEFAULT waits for a pick. Meanwhile it plays an idle prompt and pulses the sign
			// highlight; the picks themselves arrive through HandleMadHatterTeacupInput.
			if ( eMadHatterSubgameState == MadHatterSubgameStates.DEFAULT )
			{
                if ( bInstaSpinsEnabled == false )
                {
                    // The idle dummy timer acts as a 10-second inactivity clock. Every accepted
                    // pick clears it and re-queues it, so this prompt fires only after ten seconds
                    // without a pick.
                    if ( pSprite_MadHatterIdleDummyTimer.ActionsComplete( ) )
                    {
                        // Range(0, 2) gives 0 or 1, which is an even split between playing the
                        // Hatter animation (frames 17 to 27 at 16 fps) and playing the voice line.
                        int iSoundTest = UnityEngine.Random.Range( 0, 2 );

                        if ( bInstaSpinsEnabled == false )
                        {
                            if ( iSoundTest == 0 )
                            {
                                pSprite_MadHatterMan.QueueTileMapAnimation( fTime, 17, 27, 16.0f );
                            }
                            else
                            {
                                pSample_MHGoOnPickATeacup.Play( );
                            }

                            pSprite_MadHatterIdleDummyTimer.QueueDummyAction( fTime, 10000.0f );
                        }

                        if ( bInstaSpinsEnabled == true )
                        {
                            ButtonEvent tempEvent = new ButtonEvent( );

                            do
                            {
                                tempEvent.eventID = UnityEngine.Random.Range( 0, 9 );

                            } while ( bHasMadHatterPrizeBeenSelected[ tempEvent.eventID ] == true );

                            HandleMadHatterTeacupInput( tempEvent );
                        }
                    }

                    // When both the sign and its highlight are idle, the highlight fades in over
                    // 1500 ms and out over 1500 ms. That 3-second pulse repeats each time its
                    // queue empties.
                    if ( pSprite_MadHatterPickATeacupSignHighlight.ActionsComplete( ) == true
						&& pSprite_MadHatterPickATeacupSign.ActionsComplete( ) == true
						&& bInstaSpinsEnabled == false )
                    {						
						pSprite_MadHatterPickATeacupSignHighlight.QueueFade( fTime, 0.0f, 1.0f, 1500.0f );
						fTime += 1500.0f;
						pSprite_MadHatterPickATeacupSignHighlight.QueueFade( fTime, 1.0f, 0.0f, 1500.0f );
						fTime += 1500.0f;
                    }
                }
			}
			else if ( eMadHatterSubgameState == MadHatterSubgameStates.SELECTED_CUPCAKE )
			{
				float fDirection = 0.25f; //make cupcakes stagger direction

                if ( bInstaSpinsEnabled == false )
                {
                    if (iMadHatterLastButtonPicked > 4) //Reverse direction of arc for cupcakes if above the vertical center line
                    {
                        fDirection *= -1.0f;
                    }

                    // The cupcake flies along a skewed arc from its teacup to the tray slot chosen
                    // by the number of cupcakes picked before it, taking 1400 ms. The dummy timer
                    // is held for the same 1400 ms, so the input handler, which checks that timer,
                    // refuses new picks until the flight ends.
                    pSprites_MadHatterPrizes[iMadHatterLastButtonPicked].QueueSkewedParabolaHorizontal(fTime, pPoints_MadHatterButtonCoords[iMadHatterLastButtonPicked], pPoints_MadHatterCupCakeCoords[iMadHatterNumberOfCupcakesPicked], fDirection, 1400.0f);
                    // Each tray slot has its own 26-frame block in the tile map. Cupcake n,
                    // counting from zero, plays frames 26n to 26n+25. For example, the third
                    // cupcake (n = 2) plays frames 52 to 77.
                    pSprites_MadHatterPrizes[iMadHatterLastButtonPicked].QueueTileMapAnimation(fTime, 0 + (iMadHatterNumberOfCupcakesPicked * 26), 25 + (iMadHatterNumberOfCupcakesPicked * 26), 16.0f);
                    pSprite_MadHatterDummyTimer.QueueDummyAction(fTime, 1400.0f);
                }
				// The counter is raised only after the animation used the old value as a
				// zero-based slot index. From here on it holds the one-based count.
				iMadHatterNumberOfCupcakesPicked++;

				// One keep-picking sprite is created per cupcake and stored in
				// pList_MadHatterKeepPicking at the end of this branch. FINISH_BONUS empties that
				// list.
				PhantomSprite keepGoing = new PhantomSprite( pTexture_MadHatterKeepPicking );
                if ( bInstaSpinsEnabled == false )
                {
                    keepGoing.SetMidPosition( pPoints_MadHatterButtonCoords[iMadHatterLastButtonPicked].x, pPoints_MadHatterButtonCoords[iMadHatterLastButtonPicked].y + ( 17.0f / 720.0f ) );
                    keepGoing.SetScale( 0.87f );
                }

				// Milestone counts: at 2 the spot is recorded in
				// iMadHatterCupcakeDoubleRenderTracker; 3 cupcakes set a x3 multiplier, 5 set x5
				// and 7 set x10. A random comment plays at 3 and at 6.
				if ( iMadHatterNumberOfCupcakesPicked == 2 )
				{
					iMadHatterCupcakeDoubleRenderTracker = iMadHatterLastButtonPicked;
				}
				else if ( iMadHatterNumberOfCupcakesPicked == 3 )
				{
                    if ( bInstaSpinsEnabled == false )
                    {
                        // Multiplier sprite 0 plays frames 0 to 6. When a higher tier lights, the
                        // previous tier's sprite is set back to tile 0, so only the newest tier
                        // stays lit.
                        pSprites_MadHatterMultiplier[0].QueueTileMapAnimation( fTime, 0, 6, 16.0f );
                    }

					iMadHatterMultiplier = 3;

					PlayRandomMadHatterComment( );
				}
				else if ( iMadHatterNumberOfCupcakesPicked == 5 )
				{
                    if ( bInstaSpinsEnabled == false )
                    {
                        pSprites_MadHatterMultiplier[1].QueueTileMapAnimation( fTime, 0, 6, 16.0f );
                        pSprites_MadHatterMultiplier[0].SetCurrentTile( 0 );
                    }
					iMadHatterMultiplier = 5;
				}
				else if ( iMadHatterNumberOfCupcakesPicked == 6 )
				{
					PlayRandomMadHatterComment( );
				}
				else if ( iMadHatterNumberOfCupcakesPicked == 7 )
				{
                    if ( bInstaSpinsEnabled == false )
                    {
                        pSprites_MadHatterMultiplier[2].QueueTileMapAnimation( fTime, 0, 6, 16.0f );
                        pSprites_MadHatterMultiplier[1].SetCurrentTile( 0 );
                    }
					iMadHatterMultiplier = 10;
				}

				// Return to DEFAULT so the next pick is accepted. The seventh cupcake overrides
				// this just below.
				eMadHatterSubgameState = MadHatterSubgameStates.DEFAULT;

				// The seventh cupcake ends the picking: the rabbit is revealed automatically 3000
				// ms later. Every spot holding code 2 is marked selected and faded in, and
				// iMadHatterLastButtonPicked ends at the highest such index.
				if ( iMadHatterNumberOfCupcakesPicked == 7 )
				{
                    if ( bInstaSpinsEnabled == false )
                    {
                        keepGoing.SetFadeLevel( 0.0f );
                    }
					fTime += 3000.0f;

					for ( i = 0; i < 10; i++ )
					{
						if ( pList_MadHatterPrizes[i] == 2 ) //Found the rabbit (unbeknownst to the player :D)
						{
							iMadHatterLastButtonPicked = i;
							bHasMadHatterPrizeBeenSelected[i] = true;

                            if ( bInstaSpinsEnabled == false )
                            {
                                pSprites_MadHatterPrizes[i].QueueFade( fTime, 0.0f, 1.0f, 100.0f );
                                pSprites_MadHatterTeacups[i].QueueFade( fTime, 1.0f, 0.0f, 250.0f );
                            }
						}
					}

					// FOUND_RABBIT waits on the dummy timer. Queuing the 1 ms wait at the
					// pushed-forward time holds that state back until the rabbit reveal.
					eMadHatterSubgameState = MadHatterSubgameStates.FOUND_RABBIT;

                    if ( bInstaSpinsEnabled == false )
                    {
                       pSprite_MadHatterDummyTimer.QueueDummyAction( fTime, 1.0f );
                    }
				}

				// In insta mode, the next teacup is chosen here by drawing from all ten spots
				// until the draw lands on an unpicked one. It is then passed to the input handler,
				// which sets the next state. This happens only while the state is still DEFAULT,
				// so it never runs after the seventh cupcake.
				if ( bInstaSpinsEnabled == true
					&& eMadHatterSubgameState == MadHatterSubgameStates.DEFAULT )
				{
					ButtonEvent tempEvent = new ButtonEvent( );

					tempEvent.eventID = UnityEngine.Random.Range( 0, 10 );

					while ( bHasMadHatterPrizeBeenSelected[ tempEvent.eventID ] == true )
					{
						tempEvent.eventID = UnityEngine.Random.Range( 0, 10 );
					}
						
					HandleMadHatterTeacupInput( tempEvent );
				}

				pList_MadHatterKeepPicking.Add( keepGoing );
			}
			else if ( eMadHatterSubgameState == MadHatterSubgameStates.FOUND_DIAMOND )
			{
				// Turning the teacup palette off stops any further picks once a diamond is found.
				pPalette_MadHatterTeacups.SetActive( false );

                if ( bInstaSpinsEnabled == false )
                {
                    // The diamond plays frames 0 to 8, and a 500 ms dummy wait holds
                    // REVEAL_REST_OF_PICKEM until that animation has mostly run. The music fades
                    // out over 250 ms as the diamond sound starts.
                    pSprites_MadHatterPrizes[iMadHatterLastButtonPicked].QueueTileMapAnimation( fTime, 0, 8, 16.0f );
					pSprite_MadHatterDummyTimer.QueueDummyAction( fTime, 500.0f );
					pSprite_MadHatterBackdrop.QueueFadeOutSound( fTime, 250.0f, pSample_MHMusic );
					pSprite_MadHatterBackdrop.QueuePlaySound( fTime, pSample_MHMinorPooper );
                }
				// This is the base win before the multiplier. For example, a value of 20 at 5 per
				// line gives 100. FINISH_BONUS multiplies it by the cupcake tier.
				m_i64BonusWinAmount = pList_MadHatterPrizeValues[iMadHatterLastButtonPicked] * m_iBetPerLine;

				eMadHatterSubgameState = MadHatterSubgameStates.REVEAL_REST_OF_PICKEM;

                // Insta mode skips revealing the other spots and goes straight to paying out.
                if ( bInstaSpinsEnabled == true )
                {
                    eMadHatterSubgameState = MadHatterSubgameStates.FINISH_BONUS;
                }
			}
			else if ( eMadHatterSubgameState == MadHatterSubgameStates.FOUND_RABBIT )
			{
				pPalette_MadHatterTeacups.SetActive( false );

				// The state is entered either from a direct rabbit pick or after the seventh
				// cupcake. In both cases it waits for the dummy timer, so the automatic reveal's
				// 3-second delay is honoured.
				if ( pSprite_MadHatterDummyTimer.ActionsComplete() == true )
				{
                    if ( bInstaSpinsEnabled == false )
                    {
                        // The rabbit plays frames 0 to 12 as the music fades out. The sound
                        // sequence then runs: the pooper sound now, the tag at +1500 ms, and the
                        // found-the-white-rabbit line at +2500 ms, all queued on the backdrop.
                        pSprites_MadHatterPrizes[iMadHatterLastButtonPicked].QueueTileMapAnimation( fTime, 0, 12, 16.0f );
                        pSprite_MadHatterBackdrop.QueueFadeOutSound( fTime, 250.0f, pSample_MHMusic );
                        pSprite_MadHatterBackdrop.QueuePlaySound( fTime, pSample_MHMarchHarePooper );
                        pSprite_MadHatterDummyTimer.QueueDummyAction( fTime, 750.0f );
						fTime += 1500.0f;
						pSprite_MadHatterBackdrop.QueuePlaySound( fTime, pSample_MHPooperTag, false );
						fTime += 1000.0f;
						pSprite_MadHatterBackdrop.QueuePlaySound( fTime, pSample_MHFoundTheWhiteRabbit, false );
                    }

					// Same base-win formula as the diamond: the rabbit's value times the bet per
					// line. The cupcake multiplier is applied later.
					m_i64BonusWinAmount = pList_MadHatterPrizeValues[iMadHatterLastButtonPicked] * m_iBetPerLine;
					eMadHatterSubgameState = MadHatterSubgameStates.REVEAL_REST_OF_PICKEM;

                    if ( bInstaSpinsEnabled == true )
                    {
                        eMadHatterSubgameState = MadHatterSubgameStates.FINISH_BONUS;
                    }
				}
			}
			else if ( eMadHatterSubgameState == MadHatterSubgameStates.REVEAL_REST_OF_PICKEM )
			{
				// Runs once, after the previous prize's wait. It shows every credit label, greys
				// out unpicked spots, and then hands off to FINISH_BONUS.
				if ( pSprite_MadHatterDummyTimer.ActionsComplete( ) == true )
				{
					bool bUpDown = true;
					float fYIncrement = ( 20.0f / 720.0f ); //Grey Prize stagger amount vertically

					for ( i = 0; i < 10; i++ )
					{
						// A picked diamond adds a 3000 ms dummy wait, and a picked rabbit (below)
						// adds 6050 ms. These waits give the winning prize's sounds time to finish
						// before FINISH_BONUS, which checks the same timer.
						if ( pList_MadHatterPrizes[i] == 1 ) //Diamond spot
						{
                            if ( bInstaSpinsEnabled == false )
                            {
                                pSprites_MadHatterPickFont[i].SetFadeLevel(1.0f);
						        if ( bHasMadHatterPrizeBeenSelected[i] == true )
						        {
							        pSprite_MadHatterDummyTimer.QueueDummyAction(fTime, 3000.0f);
						        }
                            }
						}
						else if ( pList_MadHatterPrizes[i] == 2 ) //Rabbit spot
						{
                            if ( bInstaSpinsEnabled == false )
                            {
                                pSprites_MadHatterPickFont[i].SetFadeLevel(1.0f);
						        if ( bHasMadHatterPrizeBeenSelected[i] == true )
						        {
							        pSprite_MadHatterDummyTimer.QueueDummyAction(fTime, 6050.0f);
						        }
                            }
						}

						// Unpicked spots swap the teacup for the grey prize and hide the coloured
						// label.
						if ( bHasMadHatterPrizeBeenSelected[i] == false )
						{
                            if ( bInstaSpinsEnabled == false )
                            {
                                pSprites_MadHatterPrizesGrey[i].SetFadeLevel(1.0f);
						        pSprites_MadHatterTeacups[i].SetFadeLevel(0.0f);
						        pSprites_MadHatterPickFont[i].SetFadeLevel(0.0f);
						        // Grey labels for unpicked valued spots are staggered. bUpDown
						        // flips only once, so the first such spot moves by −20/720 and
						        // every later one by +20/720. For example, unpicked diamonds at
						        // spots 3 and 7 move −20/720 and +20/720.
						        if ( pList_MadHatterPrizes[i] == 1 || pList_MadHatterPrizes[i] == 2 )
						        {
							        PhantomPoint tempPoint = pSprites_MadHatterPickFontGrey[i].GetMidPosition( );

							        if ( bUpDown == true )
							        {
								        bUpDown = false;
								        tempPoint.y -= fYIncrement;
							        }
							        else
							        {
								        tempPoint.y += fYIncrement;
							        }
							        pSprites_MadHatterPickFontGrey[i].SetMidPosition( tempPoint );
							        pSprites_MadHatterPickFontGrey[i].SetFadeLevel(1.0f);
						        }
                            }
						}
					}
					
                    if ( bInstaSpinsEnabled == false )
                    {
                        // The sign fades out. The highlight's queue is cleared and it is hidden at
                        // once so the DEFAULT pulse cannot restart.
                        pSprite_MadHatterPickATeacupSign.QueueFade( fTime, 1.0f, 0.0f, 500.0f );
					    pSprite_MadHatterPickATeacupSignHighlight.ClearActionsQueue();
					    pSprite_MadHatterPickATeacupSignHighlight.SetFadeLevel( 0.0f );
                    }

					eMadHatterSubgameState = MadHatterSubgameStates.FINISH_BONUS;
				}
			}
			else if ( eMadHatterSubgameState == MadHatterSubgameStates.FINISH_BONUS )
			{
				// The bonus closes only when the intro sprite and the dummy timer are both idle.
				// This covers the 3000 or 6050 ms prize wait queued in REVEAL_REST_OF_PICKEM.
				if ( pSprite_MadHatterIntro.ActionsComplete( ) == true
					&& pSprite_MadHatterDummyTimer.ActionsComplete( ) == true )
				{
                    if ( bInstaSpinsEnabled == false )
                    {
                        // Every bonus sprite fades to 0 over 500 ms. The FromCurrent fades start
                        // from whatever level each sprite has reached, since picked, unpicked and
                        // hidden sprites differ.
                        pSprite_MadHatterMan.QueueFade( fTime, 1.0f, 0.0f, 500.0f );
						pSprite_MadHatterTablecloth.QueueFade( fTime, 1.0f, 0.0f, 500.0f );
						pSprite_MadHatterBackdrop.QueueFade( fTime, 1.0f, 0.0f, 500.0f );

                        for ( i = 0; i < 10; i++ )
                        {
                            pSprites_MadHatterTeacups[i].QueueFadeFromCurrent( fTime, 0.0f, 500.0f );
                            pSprites_MadHatterPrizes[i].QueueFadeFromCurrent( fTime, 0.0f, 500.0f );
                            pSprites_MadHatterPrizesGrey[i].QueueFadeFromCurrent( fTime, 0.0f, 500.0f );
                            pSprites_MadHatterPickFontGrey[i].QueueFadeFromCurrent( fTime, 0.0f, 500.0f );
                            pSprites_MadHatterPickFont[i].QueueFadeFromCurrent( fTime, 0.0f, 500.0f );
                        }

                        for (i = 0; i < (int)MadHatterBonusVars.NUMBER_OF_MAD_HATTER_MULTIPLIERS; i++)
                        {
                            pSprites_MadHatterMultiplier[i].QueueFadeFromCurrent(fTime, 0.0f, 500.0f);
                        }
                    }

					// The keep-picking sprites created per cupcake are dropped here.
					pList_MadHatterKeepPicking.Clear( );

					// The cupcake tier is applied to the base win. For example, 100 at x5 pays
					// 500. This file raises iMadHatterMultiplier only to 3, 5 or 10, so below
					// three cupcakes it keeps whatever value it held when the bonus began.
					m_i64BonusWinAmount *= iMadHatterMultiplier;

					// iLastActiveBonus tells CheckPayoutStatus which bonus produced
					// m_i64BonusWinAmount.
					iLastActiveBonus = OBDERELSlotUtils.MAD_HATTER_BONUS;

					CheckPayoutStatus();
				}
			}
		}

		//-----------------------------------------------------------------------------
		// PlayRandomMadHatterComment()
		// 
		// This function queues up a random comment sound to be played for 
		// the Mad Hatter bonus game.
		// 
		// Params:
		//      None
		//-----------------------------------------------------------------------------
		private void PlayRandomMadHatterComment( )
		{
			// Range(0, 7) gives 0 to 6, so pSample_MHComments needs seven clips. The chosen clip
			// is queued one second from now on the backdrop sprite rather than played at once.
			int iRand = UnityEngine.Random.Range( 0, 7 );

			float fTime = PhantomUtil.PhantomGetTimeMS();

			pSprite_MadHatterBackdrop.QueuePlaySound( fTime + 1000.0f, pSample_MHComments[iRand] );
		}

		//-----------------------------------------------------------------------------
		// HandleMadHatterTeacupInput()
		// 
		// This function handles the input events that correspond to the player 
		// selecting one of the teacups in the Mad Hatter pickem bonus game.
		// 
		// Params:
		//      e	- Phantom Button event handled.
		//-----------------------------------------------------------------------------
		private void HandleMadHatterTeacupInput( ButtonEvent e )
		{
			int i = 0;
			float fTime = 0.0f;

			fTime = PhantomUtil.PhantomGetTimeMS();

			// Because && binds tighter than ||, a pick needs the DEFAULT state plus either both
			// timers idle or insta mode. Insta mode therefore bypasses the animation and sound
			// waits.
			if ( eMadHatterSubgameState == MadHatterSubgameStates.DEFAULT
				&& ( pSprite_MadHatterDummyTimer.ActionsComplete() == true
				&& pSprite_DummySoundController.ActionsComplete() == true
				|| bInstaSpinsEnabled == true ) )
			{
				for ( i = 0; i < (int)MadHatterBonusVars.NUMBER_OF_MAD_HATTER_BUTTONS; i++ )
				{
					// A button counts as picked either when it was clicked or, in insta mode, when
					// its index equals e.eventID.
					if ( pButtons_MadHatterTeacups[i].WasClicked( ) 
						|| ( bInstaSpinsEnabled == true && i == e.eventID ) )
					{
						// Spots already opened, including a rabbit revealed automatically, are
						// ignored. Clicking them has no effect.
						if ( bHasMadHatterPrizeBeenSelected[i] == false )
						{
                            if ( bInstaSpinsEnabled == false )
                            {
                                // Restarting the 10-second idle clock on each pick keeps the idle
                                // prompt from playing while the player is active.
                                pSprite_MadHatterIdleDummyTimer.ClearActionsQueue( );
						        pSprite_MadHatterIdleDummyTimer.QueueDummyAction( fTime, 10000.0f );
                            }
							pSample_MHTouchItem.Play( );

							bHasMadHatterPrizeBeenSelected[i] = true;
							iMadHatterLastButtonPicked = i;

                            if ( bInstaSpinsEnabled == false )
                            {
                                // The teacup fades out over 250 ms while the disappear effect
                                // appears instantly at the same spot and plays frames 0 to 8. The
                                // prize fades in over 100 ms.
                                pSprites_MadHatterTeacups[i].QueueFade( fTime, 1.0f, 0.0f, 250.0f );

						        pSprite_MadHatterCupDisappearFX.SetMidPosition( pPoints_MadHatterButtonCoords[i] );
						        pSprite_MadHatterCupDisappearFX.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
						        pSprite_MadHatterCupDisappearFX.QueueTileMapAnimation( fTime, 0, 8, 16.0f );

						        pSprites_MadHatterPrizes[i].QueueFade( fTime, 0.0f, 1.0f, 100.0f );

						        // Nine frames at 16 fps last 9 / 16 = 0.5625 s, so the effect is
						        // hidden again 562.5 ms later, right as its animation ends.
						        fTime += 562.5f;

						        pSprite_MadHatterCupDisappearFX.QueueFade( fTime, 1.0f, 0.0f, 0.0f );
                            }

							// The pick only sets the state; the next UpdateMadHatterBonus call
							// does the rest. A prize code outside 0 to 2 leaves the state at
							// DEFAULT, so the spot is simply marked opened.
							switch ( pList_MadHatterPrizes[i] )
							{
								case 0:
								{
									eMadHatterSubgameState = MadHatterSubgameStates.SELECTED_CUPCAKE;
								}
								break;
								case 1:
								{
									eMadHatterSubgameState = MadHatterSubgameStates.FOUND_DIAMOND;
								}
								break;
								case 2:
								{
									eMadHatterSubgameState = MadHatterSubgameStates.FOUND_RABBIT;
								}
								break;
								default:
								break;
							}
						}
					}
				}
			}
		}

		//-----------------------------------------------------------------------------
		// AddQueenBonusRoundToQueue()
		// 
		// This function will add the Queen bonus round to the current
		// reel info queue to be displayed when the reels windup.
		// 
		// Params:
		//      theQueue - Queue that the Queen bonus message is added to
		//-----------------------------------------------------------------------------
		private void AddQueenBonusRoundToQueue( PhantomArrayList<BonusInformation> theQueue )
		{
			// Builds the queue entry that announces the card bonus during the reel windup. Its
			// triggered display time is iMaxCharDelay and it has no transition-out delay. It uses
			// no payout task queue, shows payline info, and uses the specific-symbols line type.
			BonusInformation theBonus = new BonusInformation( );

			theBonus.eTaskType = BonusRoundTasks.BONUS;
			theBonus.iUniqueID = OBDERELSlotUtils.QUEENS_BONUS;
			theBonus.fTimeToShowTriggered = iMaxCharDelay;
			theBonus.fTimeToTransitionOutOf = 0.0f;
			theBonus.m_bUsePayoutTaskQueue = false;
			theBonus.bNeedsToShowPaylineInfo = true;
			theBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue( theBonus, theQueue );
		}

		//-----------------------------------------------------------------------------
		// InitQueenBonus()
		// 
		// This function will reset all the necessary states for Queen bonus game.
		// 
		// Params:
		//      None
		//-----------------------------------------------------------------------------
		private void InitQueenBonus( )
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// Shuffling first means the cheat sprites and every later suit or prize lookup use
			// this round's order.
			ShuffleQueenPrizes( );

			StopStoryboardMusic( );

			pSample_QueenIntroMusic.Play( );

            if ( bInstaSpinsEnabled == false )
            {
                // The looping music is queued 7100 ms in. HandleQueenInput clears the backdrop's
                // queue, so a pick made before then stops this loop from ever starting.
                pSprite_QueenBackdrop.QueuePlaySound( fTime + 7100.0f, pSample_QueenLoopMusic, true );

                // Intro timeline from now: a white flash fades in over 500 ms; at +500 ms it fades
                // out and the backdrop appears; at +1000 ms the Queen and cards appear.
                pSprite_WhiteBackdrop.QueueFade( fTime, 0.0f, 1.0f, 500.0f );
                FadeOutIdleAnims( fTime );
		        fTime += 500.0f;
		        pSprite_WhiteBackdrop.QueueFade( fTime, 1.0f, 0.0f, 500.0f );
		        pSprite_QueenBackdrop.QueueFade( fTime, 0.0f, 1.0f, 0.0f );

		        fTime += 500.0f;
		        pSprite_QueenQueen.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
		        pSprite_QueenQueen.QueueTileMapAnimation( fTime, 0, 19, fIdleFrameRate );
                pSprite_QueenBackdrop.QueuePlaySound( fTime, pSample_QueenSoldierMarchIn );

                for ( int d = 0; d < (int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS; ++d )
		        {
			        pSprites_QueenCards[d].QueueFade( fTime, 0.0f, 1.0f, 0.0f );
			        // Each card plays frames 0 to 29 at 8 fps, and 30 / 8 = 3.75 s. That is why
			        // the pick-a-card sign waits the 3750 ms added just below.
			        pSprites_QueenCards[d].QueueTileMapAnimation( fTime, 0, 29, 8.0f );
			        pSprites_QueenCards[d].SetMidPosition( pPoints_QueenCardCoords[d] );
		        }

		        fTime += 3750.0f;

		        pSprite_QueenPickACardSign.QueueFade( fTime, 0.0f, 1.0f, 500.0f );
                pSprite_QueenPickACardSign.QueuePlaySound( fTime, pSample_QueenOffWithTheirHeads );

		        fTime += 500.0f;

		        // The 1 ms wait at +5250 ms gates INIT_QUEEN_BONUS until the sign has faded in.
		        // The idle voice timer is queued ten seconds after that.
		        pSprite_QueenDummyTimer.QueueDummyAction( fTime, 1.0f );

				pSprite_QueenDummyTimerIdle.QueueDummyAction( fTime + 10000.0f, 1.0f );
            }

			// This state is set in both modes. In insta mode no wait is queued, so the next update
			// moves on as soon as the dummy timer is idle.
			eQueenSubgameState = QueenSubgameStates.INIT_QUEEN_BONUS;
            
		}

		//-----------------------------------------------------------------------------
		// ShuffleQueenPrizes()
		// 
		// This function will shuffle the prize values and suits for the Queen bonus
		// game.
		// 
		// Params:
		//      None
		//-----------------------------------------------------------------------------
		private void ShuffleQueenPrizes( )
		{
			// Range(25, 100) gives 25 to 99 rounds. Suits and prizes are shuffled as separate
			// lists, so a card's suit and its prize are not tied together.
			int iRand = UnityEngine.Random.Range( 25, 100 );

			for ( int i = 0; i < iRand; ++i )
			{
				pList_QueenCardSuit.Shuffle( );
				pList_QueenPrizes.Shuffle( );
			}

			for ( int i = 0; i < 4; ++i )
			{
				// Each of the four cheat sprites shows its card's wild-symbol frame. That frame
				// lies inside a block of (NUMBER_OF_CARD_DEFINITIONS − 1) frames per suit, the
				// same stride FIRST_FIND uses. For example, suit index 2 starts two blocks in.
				pSprites_QueenCardsCHEAT[i].SetCurrentTile( ( ( (int)QueenBonusCardDefinitions.NUMBER_OF_CARD_DEFINITIONS - 1 ) * pList_QueenCardSuit[i] ) + ( (int)QueenBonusCardDefinitions.FRAME_OF_WILD_SYMBOL ) );
			}
		}

		//-----------------------------------------------------------------------------
		// UpdateQueenBonus()
		// 
		// This function will handle all the logic to run the Queen bonus game.
		// 
		// Params:
		//      None
		//-----------------------------------------------------------------------------
		private void UpdateQueenBonus( )
		{
			float fTime = 0.0f;

			fTime = PhantomUtil.PhantomGetTimeMS();

            if ( eQueenSubgameState == QueenSubgameStates.INIT_QUEEN_BONUS )
            {
                // The card buttons are enabled only after the intro's final wait, so a card cannot
                // be picked mid-animation.
                if ( pSprite_QueenDummyTimer.ActionsComplete() == true )
                {
                    pPalette_QueenCards.SetActive(true);
                    pPalette_QueenCards.SetVisible(true);

                    eQueenSubgameState = QueenSubgameStates.DEFAULT;
                }
            }
			else if (eQueenSubgameState == QueenSubgameStates.DEFAULT)
			{
				// Whenever the highlight is idle it pulses 1500 ms in and 1500 ms out. In insta
				// mode the card is picked here instead.
				if ( pSprite_QueenPickACardSignHighlight.ActionsComplete( ) == true )
				{
                    if ( bInstaSpinsEnabled == false )
                    {
                        pSprite_QueenPickACardSignHighlight.QueueFade( fTime, 0.0f, 1.0f, 1500.0f );
				        fTime += 1500.0f;
				        pSprite_QueenPickACardSignHighlight.QueueFade( fTime, 1.0f, 0.0f, 1500.0f );
				        fTime += 1500.0f;
                    }

                    if ( bInstaSpinsEnabled == true )
                    {
                        ButtonEvent tempEvent = new ButtonEvent( );

                        // Range(0, N) on ints excludes N, so insta mode picks any of the cards.
                        tempEvent.eventID = UnityEngine.Random.Range( 0, (int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS );

                        HandleQueenInput( tempEvent );
                    }
				}

				// The idle voices fire each time the idle timer empties; outside insta mode that
				// is every ten seconds. There is a one-in-three chance of an "ahem" and otherwise
				// a "here". Half of the "here" lines add a "no, me" 1500 ms later, and half of
				// those add a "shhh" 3000 ms later, so the "shhh" runs 2/3 × 1/2 × 1/2 = 1/6 of
				// the time.
				if ( pSprite_QueenDummyTimerIdle.ActionsComplete() == true )
				{
                    if ( bInstaSpinsEnabled == false )
                    {
                        pSprite_QueenDummyTimerIdle.QueueDummyAction( fTime, 10000.0f );
                    }

					int iRand = UnityEngine.Random.Range( 0, 3 );

					if ( iRand == 0 ) //Ahem
					{
						iRand = UnityEngine.Random.Range( 0, (int)AliceMadTeaPartySlotGame.QueenBonusSounds.QUEEN_AHEM_SOUNDS );
						pSamples_QueenCardAhem[iRand].Play( );
					}
					else //Here
					{
						iRand = UnityEngine.Random.Range( 0, (int)AliceMadTeaPartySlotGame.QueenBonusSounds.QUEEN_HERE_SOUNDS );
						pSamples_QueenCardHere[iRand].Play( );

						iRand = UnityEngine.Random.Range( 0, 2 );

						if ( iRand == 0 ) //No, me
						{
							fTime += 1500.0f;
							iRand = UnityEngine.Random.Range( 0, (int)AliceMadTeaPartySlotGame.QueenBonusSounds.QUEEN_NO_ME_SOUNDS );
                            if ( bInstaSpinsEnabled == false )
                            {
							    pSprite_QueenDummyTimerIdle.QueuePlaySound( fTime, pSamples_QueenCardNoMe[iRand] );
                            }

							iRand = UnityEngine.Random.Range( 0, 2 );

							if ( iRand == 0 ) //Shhh...
							{
								fTime += 1500.0f;
								iRand = UnityEngine.Random.Range( 0, (int)AliceMadTeaPartySlotGame.QueenBonusSounds.QUEEN_SHHH_SOUNDS );

								if ( bInstaSpinsEnabled == false )
                                {
                                    pSprite_QueenDummyTimerIdle.QueuePlaySound( fTime, pSamples_QueenShhh[iRand] );
                                }
							}						
						}
					}
				}
			}
			else if (eQueenSubgameState == QueenSubgameStates.FIRST_FIND)
			{
                if ( bInstaSpinsEnabled == false )
                {
                    pSprites_QueenCards[iQueenCardSelectionTracker].QueueTileMapAnimation( fTime, 40, 48, fIdleFrameRate );

				    fTime += 750.0f;
                }

				// The suit selects which block of frames to play. The offset is
				// (NUMBER_OF_CARD_DEFINITIONS − 1) × suit, and it is added to frames 49 to 54 and
				// 56 to 62.
				int iSuitOffset = ( (int)QueenBonusCardDefinitions.NUMBER_OF_CARD_DEFINITIONS - 1 ) * pList_QueenCardSuit[iQueenCardSelectionTracker];

                if ( bInstaSpinsEnabled == false )
                {
                    pSprites_QueenCards[iQueenCardSelectionTracker].QueueTileMapAnimation( fTime, 49 + iSuitOffset, 54 + iSuitOffset, fIdleFrameRate );
                    pSprites_QueenCards[iQueenCardSelectionTracker].QueuePlaySound( fTime, pSample_QueenSoldierArmSwish );

                    fTime += 500.0f;
                    pSprites_QueenCards[iQueenCardSelectionTracker].QueueTileMapAnimation( fTime, 56 + iSuitOffset, 62 + iSuitOffset, fIdleFrameRate );
                    pSprites_QueenCards[iQueenCardSelectionTracker].QueuePlaySound( fTime, pSample_QueenSoldierArmRaiseFlag );

                    // The card's prize, shown as prize × bet per line, appears 583.3 ms after the
                    // flag raise, with the zing sound. It is placed at that card's font
                    // coordinate.
                    fTime += 583.3334f;
                    pSprites_QueenCards[iQueenCardSelectionTracker].QueuePlaySound( fTime, pSample_QueenZing );
                    pSprite_QueenFont.QueueFade( fTime, 0.0f, 1.0f, 0.0f );
                    pSprite_QueenFont.SetText( PhantomUtil.GetFormattedCreditsString( pList_QueenPrizes[iQueenCardSelectionTracker] * m_iBetPerLine ) );
                    pSprite_QueenFont.SetMidPosition( pPoints_QueenCardFontCoords[iQueenCardSelectionTracker] );
                }

				// iRand is reused here to hold the chosen suit, which indexes the "symbol is now
				// wild" clips.
				int iRand = pList_QueenCardSuit[iQueenCardSelectionTracker];

                if ( bInstaSpinsEnabled == false )
                {
                    pSprites_QueenCards[iQueenCardSelectionTracker].QueuePlaySound( fTime, pSamples_QueenSymbolIsNowWild[iRand] );

                    // The diamond clip runs longer, so the tag music waits 4700 ms instead of 3800
                    // ms. The gate then opens 750 + 500 + 583.3 + 3800 = 5633.3 ms after the pick
                    // for other suits, or 6533.3 ms for diamonds.
                    if ( iRand == (int)QueenBonusCardSuits.DIAMOND )
				    {
					    fTime += 4700.0f;
				    }
				    else
				    {
					    fTime += 3800.0f;
				    }

				    pSprites_QueenCards[iQueenCardSelectionTracker].QueuePlaySound( fTime, pSample_QueenTagMusic );

				    if ( iRand == (int)QueenBonusCardSuits.DIAMOND )
				    {
					    pSprites_QueenCards[iQueenCardSelectionTracker].QueuePlaySound( fTime + 1000.0f, pSample_QueenYouMakeMeProud );
				    }
				    else
				    {
					    pSprites_QueenCards[iQueenCardSelectionTracker].QueuePlaySound( fTime + 1000.0f, pSample_QueenExcellent );
				    }

				    pSprite_QueenDummyTimer.QueueDummyAction( fTime, 1.0f );
                }

				eQueenSubgameState = QueenSubgameStates.SECOND_FIND;
			}
			else if (eQueenSubgameState == QueenSubgameStates.SECOND_FIND)
			{
				if (pSprite_QueenDummyTimer.ActionsComplete() == true)
				{
					// The wild positions are set in both modes, since they affect play after the
					// bonus, not just its display.
					SetUpWildPositionArray( );

                    if ( bInstaSpinsEnabled == false )
                    {
                        for ( int c = 0; c < (int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS; ++c )
					    {
						    if ( iQueenCardSelectionTracker != c )
						    {
							    int iSuitOffset = ( (int)QueenBonusCardDefinitions.NUMBER_OF_CARD_DEFINITIONS - 1 ) * pList_QueenCardSuit[c];
							    // The other cards flip to their own suit frames 49 to 55. After
							    // 583.3 ms their prizes appear as grey labels, and a 3000 ms hold
							    // follows so the player can read them.
							    pSprites_QueenCards[c].QueueTileMapAnimation( fTime, 49 + iSuitOffset, 55 + iSuitOffset, fIdleFrameRate );
						    }
					    }

					    fTime += 583.3334f;

					    for ( int c = 0; c < (int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS; ++c )
					    {
						    if ( iQueenCardSelectionTracker != c )
						    {
							    pSprites_QueenFontGrey[c].QueueFade( fTime, 0.0f, 1.0f, 0.0f );
							    pSprites_QueenFontGrey[c].SetText( PhantomUtil.GetFormattedCreditsString( pList_QueenPrizes[c] * m_iBetPerLine ) );
						    }
					    }

					    fTime += 3000.0f;

					    pSprite_QueenDummyTimer.QueueDummyAction( fTime, 1.0f );
                    }
					eQueenSubgameState = QueenSubgameStates.END_QUEEN_BONUS;
				}
			}
			else if ( eQueenSubgameState == QueenSubgameStates.END_QUEEN_BONUS )
			{
				// Hides the backdrop, the Queen and the cards not chosen. The chosen card is left
				// as it is.
				if ( pSprite_QueenDummyTimer.ActionsComplete() == true )
				{
                    if ( bInstaSpinsEnabled == false )
                    {
                        pSprite_QueenBackdrop.SetFadeLevel( 0.0f );
					    pSprite_QueenQueen.SetFadeLevel( 0.0f );

					    for ( int c = 0; c < (int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS; ++c )
					    {
						    if ( iQueenCardSelectionTracker != c )
						    {
							    pSprites_QueenCards[c].SetFadeLevel( 0.0f );
							    pSprites_QueenFontGrey[c].QueueFade( fTime, 1.0f, 0.0f, 0.0f );
						    }
					    }
                    }
					
					// The card prize times the bet per line is the whole win, with no multiplier.
					// For example, a prize of 40 at 5 per line pays 200.
					m_i64BonusWinAmount = pList_QueenPrizes[iQueenCardSelectionTracker] * m_iBetPerLine;

					iLastActiveBonus = OBDERELSlotUtils.QUEENS_BONUS;
					CheckPayoutStatus();
				}
			}
		}

		//-----------------------------------------------------------------------------
		// HandleQueenInput()
		// 
		// This function will handle the input for selecting a card on the queen
		// bonus game.
		// 
		// Params:
		//      e	- Phantom Button event handled.
		//-----------------------------------------------------------------------------
		private void HandleQueenInput( ButtonEvent e )
		{
			float fTime = 0.0f;
			int i = 0;

			fTime = PhantomUtil.PhantomGetTimeMS();

			// A pick is accepted only in DEFAULT, once the intro wait has ended.
			if ( eQueenSubgameState == QueenSubgameStates.DEFAULT
				&& pSprite_QueenDummyTimer.ActionsComplete() == true )
			{
				for ( i = 0; i < (int)QueenBonusVars.NUMBER_OF_QUEEN_CARDS; ++i )
				{
					if ( pButtons_QueenCards[i].WasClicked() == true 
						|| ( bInstaSpinsEnabled == true && e.eventID == i ) )
					{
                        // Disabling and hiding the card palette makes the first matching card the
                        // only pick.
                        pPalette_QueenCards.SetActive( false );
                        pPalette_QueenCards.SetVisible( false );

						iQueenCardSelectionTracker = i;

                        if ( bInstaSpinsEnabled == false )
                        {
                            pSprite_QueenPickACardSign.QueueFade( fTime, 1.0f, 0.0f, 500.0f );
					        pSprite_QueenPickACardSignHighlight.ClearActionsQueue();
					        pSprite_QueenPickACardSignHighlight.SetFadeLevel( 0.0f );
                        }

						pSample_QueenEnding.Play( );
						// Clearing the backdrop queue drops the loop music still waiting in the
						// intro timeline. Calling Stop halts it if it has already started.
						pSprite_QueenBackdrop.ClearActionsQueue( );
						pSample_QueenLoopMusic.Stop( );
						eQueenSubgameState = QueenSubgameStates.FIRST_FIND;
					}
				}
			}
		}

		//-----------------------------------------------------------------------------
		// SetUpWildPositionArray()
		// 
		// This function will iterate through the queen bonus game and turn on the
		// windomatrix for wild positions.
		// 
		// Params:
		//      None
		//-----------------------------------------------------------------------------
		private void SetUpWildPositionArray( )
		{
			// Scans every reel, but only the symbol rows with index 1 to 3. Row index 0 and
			// anything beyond 3 are never flagged.
			for ( int i = 0; i < m_iNumberOfReels; ++i )
			{
				for ( int j = 1; j < 4; ++j )
				{
					// Every visible symbol matching the chosen suit is flagged wild. The flags
					// are cleared before the next spin (ResetSpinBasedVariables).
					if ( GetSymbolImageIndex( i, j ) == GetSymbolEquivalent( pList_QueenCardSuit[iQueenCardSelectionTracker] ) )
					{
						bQueenWildOverlayPositions[i][j] = true;
					}
				}
			}
		}

		//-----------------------------------------------------------------------------
		// GetSymbolEquivalent()
		// 
		// This function will return the corresponding symbol in the symbol array.
		// 
		// Params:
		//      symbol	- symbol to find in the symbol array
		//-----------------------------------------------------------------------------
		private int GetSymbolEquivalent( int symbol )
		{
			// Converts a QueenBonusCardSuits value into the matching reel symbol index. Any other
			// value returns −1.
			switch ( symbol )
			{
				case (int)QueenBonusCardSuits.HEART:
				{
					return (int)symbols.HEART;
				}
				case (int)QueenBonusCardSuits.SPADE:
				{						
					return (int)symbols.SPADE;
				}
				case (int)QueenBonusCardSuits.DIAMOND:
				{
					return (int)symbols.DIAMOND;
				}
				case (int)QueenBonusCardSuits.CLUB:
				{
					return (int)symbols.CLUB;
				}
				default:
				break;
			}

			return -1;
		}
    }
}
