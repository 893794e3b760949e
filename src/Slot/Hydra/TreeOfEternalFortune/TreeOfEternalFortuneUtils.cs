/*
 * Builds a new PhantomSprite from one of four sources (an AE composition, a texture, a particle
 * system or a font), places its middle at a rectangle's center and sets its fade level. The class
 * holds no state, so the factory methods can be called in any order.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.TreeOfEternalFortune
{
	public class TreeOfEternalFortuneUtils
	{
		public TreeOfEternalFortuneUtils()
		{
				
		}

		/// <summary>
		/// Only pRect's center is used here, so the rectangle's size does not affect the sprite.
		/// </summary>
		public PhantomSprite CreateAeCompSprite( AnimatingAEComposition pAEcomp, PhantomRect pRect, float fFade )
		{
			PhantomSprite sprite = new PhantomSprite();		
			sprite.CreateFromAnimatingTileMap( pAEcomp );
			sprite.SetMidPosition( pRect.Center() );
			sprite.SetFadeLevel( fFade );
			return sprite;
		}
		
		public PhantomSprite CreateTextureSprite( PhantomTexture pTexture, PhantomRect pRect, float fFade )
		{
			PhantomSprite sprite = new PhantomSprite(); 	
			sprite.CreateFromPhantomTexture( pTexture );
			sprite.SetMidPosition( pRect.Center() );
			sprite.SetFadeLevel( fFade );
			return sprite;
		}

		public PhantomSprite CreateParticleSprite( NewPhantomParticleSystem pParticle, PhantomRect pRect, float fFade )
		{
			PhantomSprite sprite = new PhantomSprite(); 	
			sprite.CreateFromParticleSystem( pParticle ); 
			sprite.SetMidPosition( pRect.Center() );
			sprite.SetFadeLevel( fFade );
			return sprite;
		}
		
		public PhantomSprite CreateFontSprite( PhantomFont pFont, PhantomRect pRect, float fFade )
		{
			PhantomSprite sprite = new PhantomSprite();	 	
			// The sprite starts with empty text, and unlike the other factories it also passes
			// pRect's width to SetDrawWithinWidth.
			sprite.CreateFromText( string.Empty, pFont);
			sprite.SetMidPosition( pRect.Center() );
			sprite.SetFadeLevel( fFade );
			sprite.SetDrawWithinWidth( pRect.w );
			return sprite;
		}
	}
}
