using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Draws the winning line being shown on a Hydra reel set: the payline as line segments from
	/// symbol to symbol (each the payline texture along the line through its mid point, cut to its
	/// clip rect), wings at the line's ends where a game adds them, and payboxes around the
	/// winning symbols. Segments are kept as their corner points on screen (positions) and on the
	/// texture (extracts).
	/// </summary>
	public class HydraPaylineRenderer
	{
		protected PhantomTexture pTexture_Payline;
		protected PhantomTexture pTexture_Paybox;
		/// <summary>
		/// Line thickness in pixels of the 1280x720 layout.
		/// </summary>
		protected int iPaylineThickness = 1;
		protected bool bDisplayPayboxes = true;

		protected PhantomArrayList<PhantomArrayList<PhantomPoint>> ppPositions = new PhantomArrayList<PhantomArrayList<PhantomPoint>>();
		protected PhantomArrayList<PhantomArrayList<PhantomPoint>> ppExtracts = new PhantomArrayList<PhantomArrayList<PhantomPoint>>();
		protected PhantomArrayList<PhantomRect> pPayboxRects = new PhantomArrayList<PhantomRect>();

		public HydraPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable)
		{
			pTexture_Payline = paylineDrawable;
			pTexture_Paybox = payboxDrawable;
		}

		public void SetPaylineThickness(int iThickness)
		{
			iPaylineThickness = iThickness;
		}

		public void SetDisplayPayboxes(bool bDisplay)
		{
			bDisplayPayboxes = bDisplay;
		}

		/// <summary>
		/// Builds the line of a win: a segment between each pair of neighbouring symbols on it, the
		/// wings at its two ends, and a paybox around each winning symbol.
		/// </summary>
		public virtual void CreatePayline(WinningLineInfo payline)
		{
			ppPositions.Clear();
			ppExtracts.Clear();
			pPayboxRects.Clear();
			PhantomArrayList<HydraSymbol> symbols = payline.GetSymbolsInPayline();
			if (symbols.Size() == 0)
				return;
			for (int i = 0; i + 1 < symbols.Size(); i++)
			{
				PhantomPoint start = symbols.At(i).GetMidPosition();
				PhantomPoint end = symbols.At(i + 1).GetMidPosition();
				PhantomPoint next = (i + 2 < symbols.Size()) ? symbols.At(i + 2).GetMidPosition() : end;
				PhantomRect clip = new PhantomRect(Math.Min(start.x, end.x), 0, Math.Abs(end.x - start.x), 1);
				AddSegment(ppPositions, ppExtracts, pTexture_Payline, GetMidPosOfLineSprite(start, end), clip, GetRotationOfLineSprite(start, end, next), 1.0f, 1.0f);
			}
			AddPaylineSymbolWing(ppPositions, ppExtracts, 1.0f, 1.0f, symbols, payline.winningSymbolCount, false);
			AddPaylineSymbolWing(ppPositions, ppExtracts, 1.0f, 1.0f, symbols, payline.winningSymbolCount, true);
			if (!bDisplayPayboxes)
				return;
			for (int i = 0; i < payline.winningSymbolCount && i < symbols.Size(); i++)
			{
				HydraSymbol symbol = symbols.At(i);
				pPayboxRects.Add(PhantomUtil.CreateRectFromCenterCoord(symbol.GetMidPosition().x, symbol.GetMidPosition().y, symbol.GetSymbolWidth(), symbol.GetSymbolHeight()));
			}
		}

		/// <summary>
		/// The base line has no wings.
		/// </summary>
		protected virtual void AddPaylineSymbolWing(PhantomArrayList<PhantomArrayList<PhantomPoint>> ppPositions, PhantomArrayList<PhantomArrayList<PhantomPoint>> ppExtracts, float xScale, float yScale, PhantomArrayList<HydraSymbol> symbolList, int winningSymbolCount, bool rightSide)
		{
		}

		/// <summary>
		/// Adds a segment: the line through mid at rotation (radians), cut where it leaves clip's
		/// band (its x band for lines nearer horizontal, else its y band), as thick as the payline
		/// times yScale; the texture repeats along it every texture width times xScale.
		/// </summary>
		protected void AddSegment(PhantomArrayList<PhantomArrayList<PhantomPoint>> positions, PhantomArrayList<PhantomArrayList<PhantomPoint>> extracts, PhantomTexture texture, PhantomPoint mid, PhantomRect clip, float rotation, float xScale, float yScale)
		{
			float fCos = Mathf.Cos(rotation);
			float fSin = Mathf.Sin(rotation);
			float t0, t1;
			if (Math.Abs(fCos) >= Math.Abs(fSin))
			{
				t0 = (clip.x - mid.x) / fCos;
				t1 = (clip.x + clip.w - mid.x) / fCos;
			}
			else
			{
				t0 = (clip.y - mid.y) / fSin;
				t1 = (clip.y + clip.h - mid.y) / fSin;
			}
			if (t0 > t1)
			{
				float t = t0;
				t0 = t1;
				t1 = t;
			}
			float fHalf = iPaylineThickness * yScale / PhantomTexture.LAYOUT_HEIGHT * 0.5f;
			PhantomArrayList<PhantomPoint> corners = new PhantomArrayList<PhantomPoint>();
			corners.Add(new PhantomPoint(mid.x + t0 * fCos + fSin * fHalf, mid.y + t0 * fSin - fCos * fHalf));
			corners.Add(new PhantomPoint(mid.x + t1 * fCos + fSin * fHalf, mid.y + t1 * fSin - fCos * fHalf));
			corners.Add(new PhantomPoint(mid.x + t1 * fCos - fSin * fHalf, mid.y + t1 * fSin + fCos * fHalf));
			corners.Add(new PhantomPoint(mid.x + t0 * fCos - fSin * fHalf, mid.y + t0 * fSin + fCos * fHalf));
			positions.Add(corners);
			float fRepeat = (t1 - t0) / (texture.GetWidth() * xScale);
			PhantomArrayList<PhantomPoint> uvs = new PhantomArrayList<PhantomPoint>();
			uvs.Add(new PhantomPoint(0, 0));
			uvs.Add(new PhantomPoint(fRepeat, 0));
			uvs.Add(new PhantomPoint(fRepeat, 1));
			uvs.Add(new PhantomPoint(0, 1));
			extracts.Add(uvs);
		}

		protected PhantomPoint GetMidPosOfLineSprite(PhantomPoint start, PhantomPoint end)
		{
			return new PhantomPoint((start.x + end.x) * 0.5f, (start.y + end.y) * 0.5f);
		}

		/// <summary>
		/// The rotation of the segment from start to end, in radians in screen fractions; next is
		/// the point the line goes on to.
		/// </summary>
		protected float GetRotationOfLineSprite(PhantomPoint start, PhantomPoint end, PhantomPoint next)
		{
			return Mathf.Atan2(end.y - start.y, end.x - start.x);
		}

		public virtual void Reset()
		{
			ppPositions.Clear();
			ppExtracts.Clear();
			pPayboxRects.Clear();
		}

		/// <summary>
		/// The base line is still; games animate what they add.
		/// </summary>
		public virtual void Update()
		{
		}

		public virtual void Draw()
		{
			for (int i = 0; i < ppPositions.Size(); i++)
			{
				PhantomArrayList<PhantomPoint> corners = ppPositions.At(i);
				PhantomArrayList<PhantomPoint> uvs = ppExtracts.At(i);
				pTexture_Payline.Draw(GetBounds(corners), GetBounds(uvs));
			}
			foreach (PhantomRect rect in pPayboxRects)
				pTexture_Paybox.Draw(rect, new PhantomRect(0, 0, 1, 1));
		}

		static PhantomRect GetBounds(PhantomArrayList<PhantomPoint> points)
		{
			float fLeft = float.MaxValue, fTop = float.MaxValue, fRight = float.MinValue, fBottom = float.MinValue;
			foreach (PhantomPoint p in points)
			{
				fLeft = Math.Min(fLeft, p.x);
				fTop = Math.Min(fTop, p.y);
				fRight = Math.Max(fRight, p.x);
				fBottom = Math.Max(fBottom, p.y);
			}
			return new PhantomRect(fLeft, fTop, fRight - fLeft, fBottom - fTop);
		}
	}
}
