/*
 * Binds timed actions to AfterShockSlotReel. The abstract base routes HydraAction's begin,
 * continue and finish calls to the typed FireAction, UpdateAction and EndAction. The shake action
 * uses only FireAction and hands the whole shake to the reel at that point.
 */
using UnityEngine;
using System;


namespace RENNOTIA.Foundation.Slot.Hydra.AfterShock
{
	/// <summary>
	/// A class for performing lists of actions to be executed at timed intervals in relation to a defined timeline.
	/// </summary>
	public abstract class AfterShockSlotReelAction : HydraAction
	{	
		protected abstract void FireAction(AfterShockSlotReel pParent);			//called on action trigger
		protected abstract void UpdateAction(AfterShockSlotReel pParent);		//called between trigger and finish
		protected abstract void EndAction(AfterShockSlotReel pParent);			//called after duration expires

		public AfterShockSlotReelAction(float fStartTime, float fDuration) : base(fStartTime, fDuration)
		{}

		/// <summary>
		/// Only BeginAction checks the parent type, throwing unless it is an AfterShockSlotReel or
		/// a subclass; the other two calls cast without checking and rely on that check.
		/// </summary>
		public sealed override void BeginAction(System.Object pParent)
		{
			if(!typeof(AfterShockSlotReel).IsAssignableFrom(pParent.GetType()))
			{
				throw new Exception("This action requires a AfterShockSlotReel or subClass derived from.");
			}

			FireAction(pParent as AfterShockSlotReel);
		}

		public sealed override void ContinueAction(System.Object pParent)
		{
			UpdateAction(pParent as AfterShockSlotReel);
		}

		public sealed override void FinishAction(System.Object pParent)
		{
			EndAction(pParent as AfterShockSlotReel);
		}
	}

	public class AfterShockSlotReelActionQueueShake : AfterShockSlotReelAction 
	{
		/// <summary>
		/// Start time and duration are kept here as well as passed to the base, because Shake takes
		/// them as arguments.
		/// </summary>
		float _fStartTime;
		float _fShakeSymbolHeightMultiplier;
		float _fShakePixelsToMovePerSecond;
		float _fDuration;

		public AfterShockSlotReelActionQueueShake(float fStartTime, float fShakeSymbolHeightMultiplier, float fShakePixelsToMovePerSecond, float fDuration) : base(fStartTime, fDuration)
		{
			_fStartTime = fStartTime;
			_fShakeSymbolHeightMultiplier = fShakeSymbolHeightMultiplier;
			_fShakePixelsToMovePerSecond = fShakePixelsToMovePerSecond;
			_fDuration = fDuration;
		}


		/// <summary>
		/// The height multiplier, speed and duration all go to the reel in this one call, since the
		/// update and end steps do nothing.
		/// </summary>
		protected override void FireAction(AfterShockSlotReel pParent)
		{
			pParent.Shake(_fStartTime, _fShakeSymbolHeightMultiplier, _fShakePixelsToMovePerSecond, _fDuration);
		}

		protected override void UpdateAction(AfterShockSlotReel pParent)
		{}

		protected override void EndAction(AfterShockSlotReel pParent)
		{}
	}
}
