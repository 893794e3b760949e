/*
 * Animates a UI Text from one number to another by attaching a component that counts toward a
 * target each frame and removes itself on arrival. Create sets up or reuses the single accumulator
 * on the text's GameObject and picks a per-second rate so the roll lasts between 0.8 and 3
 * seconds; decreases jump straight to the target. Update then advances currentValue, rewrites the
 * text, and destroys the component once the target is reached or passed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Foundation.CALTANEX {
	
	public class NumericalTextAccumulator : MonoBehaviour {

		private Text textElement;

		private long previousValue;
		private long currentValue;
		private long finalValue;

		private float accumulationRate;
		/// <summary>
		/// Fraction of a unit left over from earlier frames, kept strictly between -1 and 1 by
		/// Update.
		/// </summary>
		private float pendingChange;
		private bool formatAsCredits;

		private static readonly float MINIMUM_ACCUMULATION_TIME = 0.8f;
		private static readonly float PREFERRED_ACCUMULATION_RATE = 10000.0f;
		private static readonly float MAXIMUM_ACCUMULATION_TIME = 3.0f;

		private static readonly bool INSTANTLY_ACCUMULATE_NEGATIVE_VALUES = true;

		public static NumericalTextAccumulator Create(Text textToAccumulate, string originalValue, long desiredValue, bool useCreditFormatting = true) {
			// The text is parsed as a double and truncated toward zero, so "12.9" starts the roll
			// at 12; unparsable text throws from Convert.
			long originalNumericalValue = (long)System.Convert.ToDouble(originalValue);
			return NumericalTextAccumulator.Create(textToAccumulate, originalNumericalValue, desiredValue, useCreditFormatting);
		}

		public static NumericalTextAccumulator Create(Text textToAccumulate, long originalValue, long desiredValue, bool useCreditFormatting = true) {
			NumericalTextAccumulator numericalTextAccumulatorComponent = null;
			GameObject attachmentObject = textToAccumulate.gameObject;

			bool decrementing = false;
			// Equal values need no animation, so null is returned and no component is added or
			// changed; callers must handle null.
			if(originalValue == desiredValue) {
				return null;
			}

			// There may already be an accumulator attached that we must take over
			NumericalTextAccumulator existingNumericalAccumulator = attachmentObject.GetComponent<NumericalTextAccumulator>();
			// Reusing the component replaces its start, target and rate. A target below the old
			// one counts as decrementing even when desiredValue is above originalValue.
			if(existingNumericalAccumulator != null) {
				numericalTextAccumulatorComponent = existingNumericalAccumulator;

				if(numericalTextAccumulatorComponent.finalValue > desiredValue) {
					decrementing = true;
				}
			}
			else {
				numericalTextAccumulatorComponent = attachmentObject.AddComponent<NumericalTextAccumulator>();
			}

			numericalTextAccumulatorComponent.textElement = textToAccumulate;
			numericalTextAccumulatorComponent.previousValue = originalValue;
			numericalTextAccumulatorComponent.currentValue = originalValue;
			numericalTextAccumulatorComponent.finalValue = desiredValue;
			numericalTextAccumulatorComponent.formatAsCredits = useCreditFormatting;

			float valueDifference = numericalTextAccumulatorComponent.finalValue - numericalTextAccumulatorComponent.previousValue;

			decrementing = decrementing || valueDifference < 0;
			// With a zero rate, the next Update finds currentValue already at finalValue, writes
			// it once and destroys the component.
			if(decrementing && NumericalTextAccumulator.INSTANTLY_ACCUMULATE_NEGATIVE_VALUES) {
				numericalTextAccumulatorComponent.currentValue = numericalTextAccumulatorComponent.finalValue;
				numericalTextAccumulatorComponent.accumulationRate = 0.0f;
			}
			else {
				// The roll lasts diff / 10000 seconds, clamped to 0.8–3. For example, 2000 gives
				// 0.2 s, clamped to 0.8 s at 2500 per second, while 50000 gives 5 s, clamped to 3
				// s at about 16667 per second.
				float timeToCountRoll = Mathf.Abs(valueDifference) / NumericalTextAccumulator.PREFERRED_ACCUMULATION_RATE;
				float accumulationRate = 0.0f;
				accumulationRate = valueDifference / timeToCountRoll;

				// Use new duration and rate as defined above!
				if (timeToCountRoll > NumericalTextAccumulator.MAXIMUM_ACCUMULATION_TIME || 
				    timeToCountRoll < NumericalTextAccumulator.MINIMUM_ACCUMULATION_TIME)
				{
					timeToCountRoll = Mathf.Clamp(timeToCountRoll, NumericalTextAccumulator.MINIMUM_ACCUMULATION_TIME, NumericalTextAccumulator.MAXIMUM_ACCUMULATION_TIME);
					accumulationRate = (valueDifference / timeToCountRoll);
				}

				numericalTextAccumulatorComponent.accumulationRate = accumulationRate;
			}

			return numericalTextAccumulatorComponent;
		}

		public void Update() {
			// The whole part of the step is shown and the fraction carried to the next frame, so
			// small gains also reach their target.
			this.pendingChange += this.accumulationRate * Time.deltaTime;
			// Example: at 12.5 per second and 60 frames per second, each frame adds about 0.21, so
			// the shown value rises by one roughly every fifth frame.
			long valueChange = (long)this.pendingChange;
			this.pendingChange -= valueChange;
			this.currentValue += valueChange;

			// The sign of the rate decides which side of finalValue ends the roll, so any
			// overshoot is clipped. The last frame writes finalValue exactly, and then only this
			// component, not the GameObject, is destroyed.
			if((this.accumulationRate >= 0.0f && this.currentValue >= this.finalValue) ||
			   (this.accumulationRate <= 0.0f && this.currentValue <= this.finalValue)) {
				this.currentValue = this.finalValue;
				this.UpdateText(this.currentValue);

				GameObject.Destroy(this);
			}
			else {
				this.UpdateText(this.currentValue);
			}
		}

		private void UpdateText(long newTextValue) {
			if(this.formatAsCredits) {
				// Credit formatting goes through the GetFormattedCreditsString extension on long.
				this.textElement.text = this.currentValue.GetFormattedCreditsString();
			}
			else {
				this.textElement.text = this.currentValue.ToString();
			}
		}
	}
}
