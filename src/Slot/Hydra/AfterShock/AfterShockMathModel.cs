/*
 * Chooses reel stops and payline pay for this game. Ordinary spins draw each reel's stop from a
 * per-reel weight table. A triggered respin feature instead replays a scripted sequence of up to
 * seven packed stop IDs. HandleSpinStarted rolls the trigger and loads the sequence,
 * GetNextReelStop reads the entry for the current respin, and HandleSpinEnded advances the counter
 * and clears the feature after the last scripted spin. These three methods share bFeatureActive,
 * nRespins, iRespinNumber and iScriptedSpins.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.AfterShock
{
public class AfterShockMathModel : HydraPhantomMathModel 
{
	const string STR_CONST_MAIN = "Main";
	const string STR_CONST_RESPIN_TRIGGER_WEIGHT = "RespinTriggerWeights";
	const string STR_CONST_RESPIN_WHICH_SEQUENCE = "Respin_5_WhichSequence";

	string[] str_MainWeightedReels = 
	{
		"MainWeightedReel1",
		"MainWeightedReel2",
		"MainWeightedReel3",
	};

	const string STR_CONST_SEVEN_MIXED_PAY = "SevensMixedPay ";
	const string STR_CONST_BAR_MIXED_PAY = "BarMixedPay";
	const string STR_CONST_JACKPOT_VALUES = "JackpotValues";

	string[] str_ScriptedSpinKeys = 
	{
		"SpinNumberOne",
		"SpinNumberTwo",
		"SpinNumberThree",
		"SpinNumberFour",
		"SpinNumberFive",
		"SpinNumberSix",
		"SpinNumberSeven"
	};
	
	const int MAX_NUMBER_RESPINS = 7;

	/// <summary>
	/// Packed stop IDs for the current feature, one per scripted spin; a -1 marks where a shorter
	/// sequence ends.
	/// </summary>
	int[] iScriptedSpins = new int[7];
	bool _bCHEATTriggerRespinAlways;
	const int NUM_JACKPOT_PAYLINES_CUTOFF = 5;

	/// <summary>
	/// Registers the table names for the base to load: one reel probability key, five weight tables
	/// (trigger, sequence choice and one per reel), the seven scripted spin keys and three pay
	/// lists.
	/// </summary>
	public AfterShockMathModel() 
	{
		bEvaluatePayoutsInMathModel = true;
		
        sReelProbKeys.Add(STR_CONST_MAIN);

		sWeightKeys.Add(STR_CONST_RESPIN_TRIGGER_WEIGHT);
		sWeightKeys.Add(STR_CONST_RESPIN_WHICH_SEQUENCE);

		for (int i = 0; i < 3; i++)
		{
			sWeightKeys.Add(str_MainWeightedReels[i]);
		}
		
		for(int i = 0; i < str_ScriptedSpinKeys.Length; ++i)
		{
			sValueKeys.Add(str_ScriptedSpinKeys[i]);
		}

		sValueKeys.Add(STR_CONST_SEVEN_MIXED_PAY);
		sValueKeys.Add(STR_CONST_BAR_MIXED_PAY);
		sValueKeys.Add(STR_CONST_JACKPOT_VALUES);
	}
	
	private bool bFeatureActive;

	int nRespins;

	int iRespinNumber;

	public override void HandleSpinStarted(SlotEvent e)
	{
		base.HandleSpinStarted (e);

		// Only a spin outside the feature rolls for a trigger; while the feature runs, the state
		// left by HandleSpinEnded carries over.
		if (!bFeatureActive)
		{
			iRespinNumber = 0;
			nRespins = 0;
			bFeatureActive = ShouldRespin();
			iScriptedSpins = new int[MAX_NUMBER_RESPINS];
			if (bFeatureActive)
			{
				// Picks one column, and the same index is then read from all seven SpinNumber
				// keys.
				int iMatrix = GetWeightTable(STR_CONST_RESPIN_WHICH_SEQUENCE).GetRandomID();
				
				for (int i = 0; i < MAX_NUMBER_RESPINS; i++)
				{
					iScriptedSpins[i] = GetArrayListValueAt(str_ScriptedSpinKeys[i], iMatrix);
					
					// nRespins becomes the index of the first -1, or 7 if the last entry is
					// reached without one; for example, entries [a, b, c, -1, -1, -1, -1] give 3.
					if (iScriptedSpins[i] == -1 && nRespins == 0)
					{
						nRespins = i;
					}
					else if (i==6 && nRespins == 0)
					{
						nRespins = 7;
					}
				}
			}
		}
	}


	public override void HandleSpinEnded(SlotEvent e)
	{
		base.HandleSpinEnded (e);

		// With nRespins 3, three spin ends bring iRespinNumber to 3, which clears the feature so
		// the next start rolls again; in between, GetNextReelStop reads entries 0, 1 and 2.
		if (iRespinNumber < nRespins)
		{
			iRespinNumber ++;
			if (iRespinNumber == nRespins)
			{
				bFeatureActive = false;
				iRespinNumber = 0;
				nRespins = 0;
				iScriptedSpins = new int[MAX_NUMBER_RESPINS];
			}
		}
	}


	public override int GetNextReelStop(int iReelSetId, int iReel)
	{
		// iReel indexes the three per-reel weight tables, so only reels 0 to 2 are valid.
		string sWeightID = str_MainWeightedReels[iReel];
		
		int iReelstripLength = iReelProbs[iReelSetId][iReel].Length;

		int iSelectedId = -1;

        int _BSSOffset = 2;

		if (bFeatureActive)
		{
		 	iSelectedId = GetReelStopForUniqueID(iScriptedSpins[iRespinNumber], iReel, iReelstripLength);
		}
		else
		{
			iSelectedId = GetWeightTable(sWeightID).GetRandomID();
		}

		// Shifts the chosen index back by _BSSOffset with wraparound: on a 22-stop strip, 5
		// becomes 3 and 0 becomes 20.
		return (iSelectedId + iReelstripLength - _BSSOffset) % iReelstripLength;
	}

    /// <summary>
    /// Treats the ID as a number in base reelstripLength, with reel 0 as the lowest digit. On a
    /// 22-stop strip, 485 = 1*484 + 0*22 + 1, which gives stop 1 for reel 0, stop 0 for reel 1 and
    /// stop 1 for reel 2.
    /// </summary>
    private int GetReelStopForUniqueID(int iBase22ID, int iReel, int reelstripLength)
    {
        //gets the relevant reel ID from a unique ID.
        //i.e. a 2 digit ID straight from the spreadsheet.

        int[] _reelIDDivisor = new int[3]
        {
            (int)UnityEngine.Mathf.Pow(reelstripLength, 0),
            (int)UnityEngine.Mathf.Pow(reelstripLength, 1),
            (int)UnityEngine.Mathf.Pow(reelstripLength, 2)
        };

        return (iBase22ID / _reelIDDivisor[iReel]) % reelstripLength;
    }

	protected override long GetPayForPayline(List<int> iPossiblePayCombos, int iPayline) 
	{		
		long lRetVal = 0;
			
		if(iPossiblePayCombos.Count == 0)
		{
			return lRetVal;
		}
		
		foreach (int iCombo in iPossiblePayCombos)
		{
			
			long lCurVal = palLinePayValues.At(iCombo);
					
			// Any combo below the cutoff returns the pay at index 4 - iPayline immediately, so
			// payline 0 reads index 4 and payline 4 reads index 0. This replaces any higher pay
			// found earlier in the list rather than comparing with it.
			if (iCombo < NUM_JACKPOT_PAYLINES_CUTOFF)
			{
				lRetVal = palLinePayValues.At(NUM_JACKPOT_PAYLINES_CUTOFF - 1 - iPayline);
				
				break;
			}
			else if(lCurVal > lRetVal)
			{
				lRetVal = lCurVal;
			}
		}

		return lRetVal;
	}

	bool ShouldRespin()
	{
		// Any nonzero ID from the trigger table starts the feature, and so does the cheat flag.
		return GetWeightTable(STR_CONST_RESPIN_TRIGGER_WEIGHT).GetRandomID()!=0||_bCHEATTriggerRespinAlways;
	}

	public bool ShouldStartAfterShockFeature()
	{
		return bFeatureActive;
	}

	public int GetNumberOfRespins()
	{
		return nRespins;
	}

	public int GetRespinCounter()
	{
		return iRespinNumber;
	}

	public int[] GetSevenMixedPayArray()
	{
		return GetArrayList(STR_CONST_SEVEN_MIXED_PAY).ToArray();
	}

	public int[] GetBarMixedPayArray()
	{
		return GetArrayList(STR_CONST_BAR_MIXED_PAY).ToArray();
	}

	public int GetJackpotPay(int iPaylineID)
	{
		// Rebuilds the array on each call and indexes it by payline ID.
		return GetArrayList(STR_CONST_JACKPOT_VALUES).ToArray()[iPaylineID];
	}

	public bool CheatShouldAlwaysTriggerRespin()
	{
		return _bCHEATTriggerRespinAlways;
	}

	public void CheatSetAlwaysTriggerRespin(bool bSet)
	{
		_bCHEATTriggerRespinAlways = bSet;
	}
}
}
