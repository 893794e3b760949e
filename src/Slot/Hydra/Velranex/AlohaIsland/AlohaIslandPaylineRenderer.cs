/*
 * Draws paylines through the base renderer at thickness 3 without payboxes, and adds up to five
 * flower animations that sit on a winning line's symbols. CreatePayline, Reset, Update and Draw
 * each run the base step first, then show, hide, advance or draw the flower sprites. The wing and
 * clipping methods build the short line piece beyond the outer symbol and trim segments at symbol
 * edges, scaled by fSymbolLineClippingScale.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIsland
{
	public class AlohaIslandPaylineRenderer : HydraPaylineRenderer
	{
		/// <summary>
		/// At 1 the clip lands on the symbol's scaled edge; smaller values pull it toward the
		/// symbol's middle.
		/// </summary>
		protected float fSymbolLineClippingScale = 1.00f;
		/// <summary>
		/// One sprite per symbol position; every loop here assumes exactly five.
		/// </summary>
		protected PhantomSprite[] pArray_OverlayAnimations = new PhantomSprite[5];

		public AlohaIslandPaylineRenderer(HydraBaseAssetMap pAssetMap_HydraBase, AlohaIslandAssetMap pAssetMap_AlohaIsland)
			: base(pAssetMap_HydraBase.paylineDrawable, pAssetMap_HydraBase.payboxDrawable)
		{
			for(int i = 0; i < 5; i++)
			{
				PhantomSprite pSprite_FlowerAnimation = new PhantomSprite();
				pSprite_FlowerAnimation.CreateFromAnimatingTileMap(pAssetMap_AlohaIsland.pAnimTileMap_PaylineFlower.Clone());
				pSprite_FlowerAnimation.SetVisible(false);
				pArray_OverlayAnimations[i] = pSprite_FlowerAnimation;
			}

			SetPaylineThickness(3);
			SetDisplayPayboxes(false);
		}

		public float GetSymbolLineClippingScale()
		{
			return fSymbolLineClippingScale;
		}

		public void SetSymbolLineClippingScale(float fClippingScale)
		{
			fSymbolLineClippingScale = fClippingScale;
		}

		public override void CreatePayline(WinningLineInfo payline)
		{
			base.CreatePayline(payline);

			CreateFlowerOverlays(payline);
		}

		public override void Reset()
		{
			base.Reset();

			DestroyFlowerOverlays();
		}

		public override void Update()
		{
			base.Update();

			UpdateFlowerOverlays();
		}

		public override void Draw()
		{
			base.Draw();

			DrawFlowerOverlays();
		}

		protected void CreateFlowerOverlays(WinningLineInfo payline)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			// make as many sprites visible and playing as the payline needs
			for(int i = 0; i < 5; i++)
			{
				// Example: a 3-symbol win shows overlays 0 to 2 on symbols 0 to 2, and stops and
				// hides overlays 3 and 4. Only the first five symbols ever get a flower.
				if(i < payline.winningSymbolCount)
				{
					HydraSymbol pSymbol = payline.GetSymbolsInPayline().At(i);

					pArray_OverlayAnimations[i].SetVisible(true);
					pArray_OverlayAnimations[i].SetMidPosition(pSymbol.GetMidPosition());
					pArray_OverlayAnimations[i].QueueStartAnimation(fTime);
				}
				else
				{
					pArray_OverlayAnimations[i].QueueStopAnimation(fTime);
					pArray_OverlayAnimations[i].SetVisible(false);
				}
			}
		}

		protected void UpdateFlowerOverlays()
		{
			for(int i = 0; i < 5; i++)
			{
				pArray_OverlayAnimations[i].Update();
			}
		}

		protected void DrawFlowerOverlays()
		{
			for(int i = 0; i < 5; i++)
			{
				pArray_OverlayAnimations[i].Draw();
			}
		}

		/// <summary>
		/// Only hides the sprites; the next CreatePayline starts or stops their animations again.
		/// </summary>
		protected void DestroyFlowerOverlays()
		{
			for(int i = 0; i < 5; i++)
			{
				pArray_OverlayAnimations[i].SetVisible(false);
			}
		}

		/// <summary>
		/// Adds one segment, half an unscaled symbol width long, on the outer side of the first or
		/// last symbol. Example with a midpoint x of 100 and a width of 40: the right wing runs
		/// from 100 to 120 and the left wing from 80 to 100.
		/// </summary>
		protected override void AddPaylineSymbolWing(PhantomArrayList<PhantomArrayList<PhantomPoint>> ppPositions, PhantomArrayList<PhantomArrayList<PhantomPoint>> ppExtracts, float xScale, float yScale, PhantomArrayList<HydraSymbol> symbolList, int winningSymbolCount, bool rightSide)
		{
			int iOuterWingSymbolIndex = (rightSide ? (symbolList.Size() - 1) : 0);

			HydraSymbol pSymbol_OuterWingSymbol = symbolList.At(iOuterWingSymbolIndex);

			PhantomPoint oStartPos = pSymbol_OuterWingSymbol.GetMidPosition().Clone();

			PhantomPoint oEndPos_Line = oStartPos.Clone();
			if(rightSide)
			{
				oEndPos_Line.x += (pSymbol_OuterWingSymbol.GetSymbolWidth() * 0.5f);
			}
			else
			{
				oStartPos.x -= (pSymbol_OuterWingSymbol.GetSymbolWidth() * 0.5f);
			}

			// The right wing is clipped at its start only when every symbol in the list is
			// winning; the left wing is always clipped at its end by the outer symbol.
			HydraSymbol pClipStartToSymbol = rightSide ? ((winningSymbolCount >= symbolList.Size()) ? pSymbol_OuterWingSymbol : null) : null;
			HydraSymbol pClipEndToSymbol = !rightSide ? pSymbol_OuterWingSymbol : null;

			PhantomRect oClippingRect_Line = GetVertClippingRect(oStartPos, oEndPos_Line, pClipStartToSymbol, pClipEndToSymbol);

			AddSegment(ppPositions, ppExtracts, pTexture_Payline, GetMidPosOfLineSprite(oStartPos, oEndPos_Line), oClippingRect_Line, GetRotationOfLineSprite(oStartPos, oEndPos_Line, oEndPos_Line), xScale, yScale);
		}

		/// <summary>
		/// Orders the endpoints left to right and swaps the clip symbols with them. It then moves
		/// the left edge to the right side of its clip symbol and the right edge to the left side
		/// of its clip symbol, each using the symbol's scaled width. Example: a clip symbol at x
		/// 100 with width 40, both scales 1 and a clipping scale of 0.5 gives an edge at 110. The
		/// rect spans 0 to 1 vertically, so only x is restricted.
		/// </summary>
		protected PhantomRect GetVertClippingRect(PhantomPoint start, PhantomPoint end, HydraSymbol clipStartToSymbol, HydraSymbol clipEndToSymbol)
		{
			float fLeftX = start.x;
			float fRightX = end.x;

			HydraSymbol pClipLeftSymbol = clipStartToSymbol;
			HydraSymbol pClipRightSymbol = clipEndToSymbol;
			if(fLeftX > fRightX)
			{
				fLeftX = end.x;
				fRightX = start.x;

				pClipLeftSymbol = clipEndToSymbol;
				pClipRightSymbol = clipStartToSymbol;
			}

			if(pClipLeftSymbol != null)
			{
				float fWidth = pClipLeftSymbol.GetSymbolWidth() * pClipLeftSymbol.GetRenderTransform().xScale * pClipLeftSymbol.GetRenderTransform().globalScale;
				fLeftX = pClipLeftSymbol.GetMidPosition().x + fWidth * 0.5f * fSymbolLineClippingScale;
			}

			if(pClipRightSymbol != null)
			{
				float fWidth = pClipRightSymbol.GetSymbolWidth() * pClipRightSymbol.GetRenderTransform().xScale * pClipRightSymbol.GetRenderTransform().globalScale;
				fRightX = pClipRightSymbol.GetMidPosition().x - fWidth * 0.5f * fSymbolLineClippingScale;
			}

			// The width is right minus left and is not clamped.
			return new PhantomRect(fLeftX, 0, fRightX - fLeftX, 1);
		}

		/// <summary>
		/// Mirrors GetVertClippingRect on the y axis, using symbol height and yScale; the rect
		/// spans 0 to 1 horizontally.
		/// </summary>
		protected PhantomRect GetHorzClippingRect(PhantomPoint start, PhantomPoint end, HydraSymbol clipStartToSymbol, HydraSymbol clipEndToSymbol)
		{
			float fTopY = start.y;
			float fBottomY = end.y;
			HydraSymbol pClipTopSymbol = clipStartToSymbol;
			HydraSymbol pClipBottomSymbol = clipEndToSymbol;
			if(fTopY > fBottomY)
			{
				fTopY = end.y;
				fBottomY = start.y;

				pClipTopSymbol = clipEndToSymbol;
				pClipBottomSymbol = clipStartToSymbol;
			}

			if(pClipTopSymbol != null)
			{
				float fHeight = pClipTopSymbol.GetSymbolHeight() * pClipTopSymbol.GetRenderTransform().yScale * pClipTopSymbol.GetRenderTransform().globalScale;
				fTopY = pClipTopSymbol.GetMidPosition().y + fHeight * 0.5f * fSymbolLineClippingScale;
			}

			if(pClipBottomSymbol != null)
			{
				float fHeight = pClipBottomSymbol.GetSymbolHeight() * pClipBottomSymbol.GetRenderTransform().yScale * pClipBottomSymbol.GetRenderTransform().globalScale;
				fBottomY = pClipBottomSymbol.GetMidPosition().y - fHeight * 0.5f * fSymbolLineClippingScale;
			}

			return new PhantomRect(0, fTopY, 1, fBottomY - fTopY);
		}
	}
}
