/*
 * Runs a timed swap of the free-spins music on top of the base celebrations.
 * QueueFreeSpinMusicChange starts a fade-out and arms a timer sprite, and each Update advances a
 * small state machine when the timer's queued actions finish. The steps are fade-out, swap the
 * sample reference, wait until the queued start time, fade the new sample in, then return to
 * STATE_INITIAL; Update must keep being called for this to progress.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class ReelEmIn2SlotCelebrations : HydraSlotCelebrations
    {
        protected int iFreeSpinMusicState;

        /// <summary>
        /// Instance fields, not constants; iFreeSpinMusicState starts at 0, equal to STATE_INITIAL,
        /// so Update does nothing until a change is queued.
        /// </summary>
        protected int STATE_INITIAL = 0;

        protected int STATE_FSMUSICCHANGE_FADEOUT = 1;
        protected int STATE_FSMUSICCHANGE_SWAPSONGS = 2;
        protected int STATE_FSMUSICCHANGE_FADEIN = 3;

        protected PhantomSprite pSprite_FSMusicChangeTimer = new PhantomSprite();

        protected PhantomSample pSample_ReplacementFSMusic;
        protected float fStartTime;
        protected float fFSMusicFadeInDuration;
        public ReelEmIn2SlotCelebrations(bool showingCash) : base(showingCash)
        {
        }


        public void SetFreeSpinsMusic(PhantomSample pSample_FreeSpinsMusicInput)
        {
            // The current sample is stopped before its reference is replaced.
            pSample_FreeSpinsMusic.Stop();
            pSample_FreeSpinsMusic = pSample_FreeSpinsMusicInput;
        }

        public void QueueFreeSpinMusicChange(PhantomSample pSample_ReplacementFSMusicInput, float fFadeOutDuation, float fStartTimeInput, float FadeInDurationInput)
        {
            pSample_ReplacementFSMusic = pSample_ReplacementFSMusicInput;
            fStartTime = fStartTimeInput;
            fFSMusicFadeInDuration = FadeInDurationInput;

            FadeOutFreeSpinMusic(fFadeOutDuation, 0);

            // The dummy action runs from now for the fade-out duration, so Update sees completion
            // when the fade-out window ends.
            pSprite_FSMusicChangeTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fFadeOutDuation);

            iFreeSpinMusicState = STATE_FSMUSICCHANGE_FADEOUT;
        }

        public override void Update()
        {
            base.Update();

            float fCurTime = PhantomUtil.PhantomGetTimeMS();

            pSprite_FSMusicChangeTimer.Update();

            if (pSprite_FSMusicChangeTimer.ActionsComplete())
            {
                if (iFreeSpinMusicState == STATE_FSMUSICCHANGE_FADEOUT)
                {
                    pSample_FreeSpinsMusic = pSample_ReplacementFSMusic;

                    iFreeSpinMusicState = STATE_FSMUSICCHANGE_SWAPSONGS;
                    // The wait starts at fStartTime, an absolute time on the same clock as
                    // PhantomGetTimeMS, and lasts 1.
                    pSprite_FSMusicChangeTimer.QueueDummyAction(fStartTime, 1);
                }
                else if (iFreeSpinMusicState == STATE_FSMUSICCHANGE_SWAPSONGS)
                {
                    FadeInFreeSpinMusic(fFSMusicFadeInDuration);

                    iFreeSpinMusicState = STATE_FSMUSICCHANGE_FADEIN;

                    // Once this short wait from now ends, the next Update resets the state to
                    // STATE_INITIAL.
                    pSprite_FSMusicChangeTimer.QueueDummyAction(fCurTime, 1);
                }
                else if (iFreeSpinMusicState == STATE_FSMUSICCHANGE_FADEIN)
                {
                    iFreeSpinMusicState = STATE_INITIAL;
                }
            }
        }
    }
}
