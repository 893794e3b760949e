namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A reel's fade; NOT_FADING draws at full alpha, FADE_NONE hides the reel.
	/// </summary>
	public enum ReelFadeStates
	{
		NOT_FADING,
		FADE_NONE,
		FADE_IN,
		FADE_OUT
	}
}
