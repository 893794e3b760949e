/*
 * Turns a slot type and a reel and row place into screen geometry, as fractions of the screen with
 * y growing downwards. It also hands out payline row patterns, payline colours and the dashboard
 * button rects. Plate size, plate centre and the clip rect are the same for both layouts; only row
 * count, symbol centres and paylines depend on the slot type. The one piece of shared state is
 * symbolOffset: SetSymbolOffset changes it for every later GetSymbolMidPosition call on a 5x3
 * layout, while 5x4 positions never read it.
 */
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Layout of a slot type on screen (fractions of the screen, y downwards) and its paylines.
	/// </summary>
	public static class SlotUtilityFunctions
	{
		// OBDEREL 5x3: five reels 0.125 wide, three visible rows 0.16666667 tall.
		const float REEL_PLATE_MID_X = 0.5f;
		/// <summary>
		/// The centre is half the plate's height down, so the plate runs from the top of the screen
		/// (0) to 0.7222; its width is five reels of 0.125, from x 0.1875 to 0.8125.
		/// </summary>
		const float REEL_PLATE_MID_Y = 0.3611111f;
		const float REEL_PLATE_WIDTH = 0.625f;
		const float REEL_PLATE_HEIGHT = 0.7222222f;
		const float REEL_WIDTH = 0.125f;
		const float ROW_HEIGHT = 0.16666667f;
		/// <summary>
		/// Centre of row 1, the top visible row. Row 3 is centred at 0.2 + 2 * 0.16666667 = 0.5333,
		/// so the visible rows span y 0.1167 to 0.6167, and row 0 sits above them at 0.0333.
		/// </summary>
		const float FIRST_ROW_Y = 0.2f;
		// Moves every symbol (a game shifts its reels during a feature).
		static PhantomPoint symbolOffset = new PhantomPoint(0, 0);
		// OBDEREL 5x4: the same reel window cut into four rows.
		const float ROW_HEIGHT_5X4 = 0.125f;
		/// <summary>
		/// Row 1 centre on 5x4; row 4 is at 0.17916667 + 3 * 0.125 = 0.55416667, so rows 1 to 4
		/// span 0.1167 to 0.6167, the same band as the three 5x3 rows.
		/// </summary>
		const float FIRST_ROW_Y_5X4 = 0.17916667f;

		static readonly PaylineShape[] paylines5x3 =
		{
			new PaylineShape(new int[] { 2, 2, 2, 2, 2 }),
			new PaylineShape(new int[] { 1, 1, 1, 1, 1 }),
			new PaylineShape(new int[] { 3, 3, 3, 3, 3 }),
			new PaylineShape(new int[] { 1, 2, 3, 2, 1 }),
			new PaylineShape(new int[] { 3, 2, 1, 2, 3 }),
			new PaylineShape(new int[] { 2, 1, 1, 1, 2 }),
			new PaylineShape(new int[] { 2, 3, 3, 3, 2 }),
			new PaylineShape(new int[] { 1, 1, 2, 3, 3 }),
			new PaylineShape(new int[] { 3, 3, 2, 1, 1 }),
			new PaylineShape(new int[] { 2, 3, 2, 1, 2 }),
			new PaylineShape(new int[] { 2, 1, 2, 3, 2 }),
			new PaylineShape(new int[] { 1, 2, 2, 2, 1 }),
			new PaylineShape(new int[] { 3, 2, 2, 2, 3 }),
			new PaylineShape(new int[] { 1, 2, 1, 2, 1 }),
			new PaylineShape(new int[] { 3, 2, 3, 2, 3 }),
			new PaylineShape(new int[] { 2, 2, 1, 2, 2 }),
			new PaylineShape(new int[] { 2, 2, 3, 2, 2 }),
			new PaylineShape(new int[] { 1, 1, 3, 1, 1 }),
			new PaylineShape(new int[] { 3, 3, 1, 3, 3 }),
			new PaylineShape(new int[] { 1, 3, 3, 3, 1 }),
			new PaylineShape(new int[] { 3, 1, 1, 1, 3 }),
			new PaylineShape(new int[] { 2, 3, 1, 3, 2 }),
			new PaylineShape(new int[] { 2, 1, 3, 1, 2 }),
			new PaylineShape(new int[] { 1, 3, 1, 3, 1 }),
			new PaylineShape(new int[] { 3, 1, 3, 1, 3 })
		};

		static readonly PaylineShape[] paylines5x4 =
		{
			new PaylineShape(new int[] { 1, 1, 1, 1, 1 }),
			new PaylineShape(new int[] { 2, 2, 2, 2, 2 }),
			new PaylineShape(new int[] { 3, 3, 3, 3, 3 }),
			new PaylineShape(new int[] { 4, 4, 4, 4, 4 }),
			new PaylineShape(new int[] { 1, 2, 3, 2, 1 }),
			new PaylineShape(new int[] { 2, 3, 4, 3, 2 }),
			new PaylineShape(new int[] { 4, 3, 2, 3, 4 }),
			new PaylineShape(new int[] { 3, 2, 1, 2, 3 }),
			new PaylineShape(new int[] { 1, 1, 2, 1, 1 }),
			new PaylineShape(new int[] { 2, 2, 3, 2, 2 }),
			new PaylineShape(new int[] { 3, 3, 4, 3, 3 }),
			new PaylineShape(new int[] { 4, 4, 3, 4, 4 }),
			new PaylineShape(new int[] { 3, 3, 2, 3, 3 }),
			new PaylineShape(new int[] { 2, 2, 1, 2, 2 }),
			new PaylineShape(new int[] { 1, 2, 2, 2, 1 }),
			new PaylineShape(new int[] { 2, 3, 3, 3, 2 }),
			new PaylineShape(new int[] { 3, 4, 4, 4, 3 }),
			new PaylineShape(new int[] { 4, 3, 3, 3, 4 }),
			new PaylineShape(new int[] { 3, 2, 2, 2, 3 }),
			new PaylineShape(new int[] { 2, 1, 1, 1, 2 })
		};

		static readonly PhantomColor[] paylineColors =
		{
			new PhantomColor(1, 0, 0, 1), new PhantomColor(0, 0, 1, 1), new PhantomColor(0, 1, 0, 1),
			new PhantomColor(1, 1, 0, 1), new PhantomColor(1, 0, 1, 1), new PhantomColor(0, 1, 1, 1)
		};

		public static float GetReelPlateDrawWidth(SlotTypes eSlotType)
		{
			return REEL_PLATE_WIDTH;
		}

		public static float GetReelPlateDrawHeight(SlotTypes eSlotType)
		{
			return REEL_PLATE_HEIGHT;
		}

		public static PhantomPoint GetReelPlateMidCoord(SlotTypes eSlotType)
		{
			return new PhantomPoint(REEL_PLATE_MID_X, REEL_PLATE_MID_Y);
		}

		/// <summary>
		/// Any slot type other than 5x4 gets three rows.
		/// </summary>
		public static int GetSlotRowCount(SlotTypes eSlotType)
		{
			if (eSlotType == SlotTypes.OBDEREL_5X4)
				return 4;
			return 3;
		}

		/// <summary>
		/// Stops a mechanical reel runs past its stop before it settles back.
		/// </summary>
		public static int GetSlotAdjustCount(SlotTypes eSlotType)
		{
			return 1;
		}

		/// <summary>
		/// Row 0 lies above the visible rows (1 to 3; 1 to 4 on 5x4), the rest below them.
		/// </summary>
		public static PhantomPoint GetSymbolMidPosition(int reel, int row, SlotTypes eSlotType)
		{
			// Reels are 0.125 apart with reel 2 on the plate centre, so reel 0 is at x 0.25 and
			// reel 4 at 0.75. Rows step down from row 1: on 5x3, reel 2 row 2 is at (0.5, 0.3667),
			// and row 0 lands one row above the window. The 5x4 branch leaves symbolOffset out.
			if (eSlotType == SlotTypes.OBDEREL_5X4)
				return new PhantomPoint(REEL_PLATE_MID_X - 2 * REEL_WIDTH + reel * REEL_WIDTH, FIRST_ROW_Y_5X4 + (row - 1) * ROW_HEIGHT_5X4);
			return new PhantomPoint(REEL_PLATE_MID_X - 2 * REEL_WIDTH + reel * REEL_WIDTH + symbolOffset.x, FIRST_ROW_Y + (row - 1) * ROW_HEIGHT + symbolOffset.y);
		}

		public static void SetSymbolOffset(PhantomPoint offset)
		{
			// The offset is static, so it applies to every game and stays until set again; passing
			// (0, 0) restores the plain layout.
			symbolOffset = offset;
		}

		public static PhantomRect GetSlotReelsClipRect(SlotTypes eSlotType)
		{
			// Left 0.1875 and top 0.1167, five reels wide and three 5x3 rows tall, which is
			// exactly the visible band. The 5x4 rows fill the same band, so one rect serves both
			// layouts, and symbolOffset is not added.
			return new PhantomRect(REEL_PLATE_MID_X - 2.5f * REEL_WIDTH, FIRST_ROW_Y - ROW_HEIGHT / 2, 5 * REEL_WIDTH, 3 * ROW_HEIGHT);
		}

		public static PaylineShape GetPaylineShape(int paylineIndex, SlotTypes eSlotType)
		{
			// The index must be 0 to 24 on 5x3 or 0 to 19 on 5x4; anything else throws
			// IndexOutOfRangeException.
			if (eSlotType == SlotTypes.OBDEREL_5X4)
				return paylines5x4[paylineIndex];
			return paylines5x3[paylineIndex];
		}

		/// <summary>
		/// Cycles the lines through six colours.
		/// </summary>
		public static PhantomColor GetPaylineColor(int payline, SlotTypes eSlotType, int numPaylines)
		{
			return paylineColors[payline % paylineColors.Length];
		}

		//==========================================================================
		// OBDEREL dashboard buttons: hit and draw rect at the cabinet's button positions
		// (OBDERELFiveReelSlotGame), and the button's looks in the cabinet atlas.

		const float OBDEREL_BUTTON_W = 0.0625f;
		/// <summary>
		/// Each button is half a reel wide (0.0625) and half a 5x3 row tall (0.0833333).
		/// </summary>
		const float OBDEREL_BUTTON_H = 0.0833333f;

		/// <summary>
		/// Shared by the six public getters. The hit and draw rects are the same size and centred
		/// on mid, and both UV rects cover the whole 0 to 1 square of the texture.
		/// </summary>
		static void GetOBDERELButtonRects(PhantomPoint mid, out PhantomRect detectRect, out PhantomRect drawRect, out PhantomRect normalUV, out PhantomRect overUV)
		{
			detectRect = PhantomUtil.CreateRectFromCenterCoord(mid.x, mid.y, OBDEREL_BUTTON_W, OBDEREL_BUTTON_H);
			drawRect = PhantomUtil.CreateRectFromCenterCoord(mid.x, mid.y, OBDEREL_BUTTON_W, OBDEREL_BUTTON_H);
			normalUV = new PhantomRect(0, 0, 1, 1);
			overUV = new PhantomRect(0, 0, 1, 1);
		}

		public static void GetOBDERELCollectButtonRects(out PhantomRect detectRect, out PhantomRect drawRect, out PhantomRect normalUV, out PhantomRect overUV, SlotTypes eSlotType)
		{
			GetOBDERELButtonRects(OBDERELFiveReelSlotGame.COLLECT_BUTTON_MID, out detectRect, out drawRect, out normalUV, out overUV);
		}

		public static void GetOBDERELCreditsPerLineMinusButtonRects(out PhantomRect detectRect, out PhantomRect drawRect, out PhantomRect normalUV, out PhantomRect overUV, SlotTypes eSlotType)
		{
			GetOBDERELButtonRects(OBDERELFiveReelSlotGame.BET_MINUS_BUTTON_MID, out detectRect, out drawRect, out normalUV, out overUV);
		}

		public static void GetOBDERELCreditsPerLinePlusButtonRects(out PhantomRect detectRect, out PhantomRect drawRect, out PhantomRect normalUV, out PhantomRect overUV, SlotTypes eSlotType)
		{
			GetOBDERELButtonRects(OBDERELFiveReelSlotGame.BET_PLUS_BUTTON_MID, out detectRect, out drawRect, out normalUV, out overUV);
		}

		/// <summary>
		/// The buttons with a disabled look (max bet, play, repeat bet) also get the whole 0 to 1
		/// UV square for it; the slot type argument changes no button.
		/// </summary>
		public static void GetOBDERELMaxBetButtonRects(out PhantomRect detectRect, out PhantomRect drawRect, out PhantomRect normalUV, out PhantomRect overUV, out PhantomRect disabledUV, SlotTypes eSlotType)
		{
			GetOBDERELButtonRects(OBDERELFiveReelSlotGame.MAX_BET_BUTTON_MID, out detectRect, out drawRect, out normalUV, out overUV);
			disabledUV = new PhantomRect(0, 0, 1, 1);
		}

		public static void GetOBDERELPlayButtonRects(out PhantomRect detectRect, out PhantomRect drawRect, out PhantomRect normalUV, out PhantomRect overUV, out PhantomRect disabledUV, SlotTypes eSlotType)
		{
			GetOBDERELButtonRects(OBDERELFiveReelSlotGame.PLAY_BUTTON_MID, out detectRect, out drawRect, out normalUV, out overUV);
			disabledUV = new PhantomRect(0, 0, 1, 1);
		}

		public static void GetOBDERELRepeatBetButtonRects(out PhantomRect detectRect, out PhantomRect drawRect, out PhantomRect normalUV, out PhantomRect overUV, out PhantomRect disabledUV, SlotTypes eSlotType)
		{
			GetOBDERELButtonRects(OBDERELFiveReelSlotGame.REPEAT_BET_BUTTON_MID, out detectRect, out drawRect, out normalUV, out overUV);
			disabledUV = new PhantomRect(0, 0, 1, 1);
		}

		public static PhantomColor GetBonusPayboxColor(SlotTypes eSlotType)
		{
			return new PhantomColor(1, 1, 0, 1);
		}
	}
}
