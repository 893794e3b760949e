// Stand-in for the Phantom 2D renderer (part: bitmap font). Draws nothing; a font is only handed to sprites and texts.
namespace RENNOTIA.Foundation
{
	public class PhantomFont
	{
	}
}
