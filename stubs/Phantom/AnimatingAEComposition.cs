// Stand-in for the Phantom 2D renderer (part: After Effects composition). Draws nothing; an animation whose frames are keyframes (position and transform) rather than tiles.
namespace RENNOTIA.Foundation
{
	public class AnimatingAEComposition : AnimatingTileMap
	{
		private PhantomArrayList<PhantomAfterEffectsFrameInfo> m_Frames;

		public AnimatingAEComposition(PhantomArrayList<PhantomAfterEffectsFrameInfo> frames, float fFPS)
			: base(null, 0, frames.Size() - 1, fFPS, false)
		{
			m_Frames = frames;
		}

	}
}
