/*
 * Shared integer constants for this game: reel set indices, grid size, respin intro and outro
 * state steps, symbol indices and screen coordinate indices. Most chains add one to the previous
 * value, so inserting an entry shifts every later one.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.AfterShock
{
public class AfterShockSlotEnums
{
	public const int REEL_SET_MAIN = 0;
	/// <summary>
	/// The respin set is 1, which makes REEL_SET_COUNT 2.
	/// </summary>
	public const int REEL_SET_RESPIN = REEL_SET_MAIN + 1;
	public const int REEL_SET_COUNT = REEL_SET_RESPIN + 1;
	/// <summary>
	/// Sizes the reel overlay array in AfterShockAssetMap and matches the three per-reel weight
	/// tables in AfterShockMathModel.
	/// </summary>
	public const int NUM_OF_REELS = 3;
	public const int NUM_OF_ROWS = 5;
	public const int BONUS_SHAKE = 0;

	public const int RESPIN_INTRO_STATE_ACTIVATE = 0;
	public const int RESPIN_INTRO_STATE_LAND_REELS = RESPIN_INTRO_STATE_ACTIVATE + 1;
	public const int RESPIN_INTRO_STATE_LIMBO = RESPIN_INTRO_STATE_LAND_REELS + 1;

	public const int RESPIN_OUTRO_STATE_SHAKE = 0;
	public const int RESPIN_OUTRO_STATE_RESPIN = RESPIN_OUTRO_STATE_SHAKE + 1;
	public const int RESPIN_OUTRO_STATE_LEAVE = RESPIN_OUTRO_STATE_RESPIN + 1;
	public const int RESPIN_OUTRO_STATE_LIMBO = RESPIN_OUTRO_STATE_LEAVE + 1;

	public const int FROM_CENTER_UP = 2;
	public const int FROM_CENTER_CENTER = 3;
	public const int FROM_CENTER_DOWN = 4;

	/// <summary>
	/// Symbol indices 0 to 8 must stay in the order of the tile map prefixes in AfterShockAssetMap;
	/// SYMBOL_COUNT, 9, sizes the per-symbol arrays there.
	/// </summary>
	public const int SYMBOL_WILD = 0;
	public const int SYMBOL_WILD2X = SYMBOL_WILD + 1;
	public const int SYMBOL_WILD3X = SYMBOL_WILD2X + 1;
	public const int SYMBOL_A = SYMBOL_WILD3X + 1;
	public const int SYMBOL_B = SYMBOL_A + 1;
	public const int SYMBOL_C = SYMBOL_B + 1;
	public const int SYMBOL_D = SYMBOL_C + 1;
	public const int SYMBOL_E = SYMBOL_D + 1;
	public const int SYMBOL_BLANK = SYMBOL_E + 1;
	public const int SYMBOL_COUNT = SYMBOL_BLANK + 1;

	/// <summary>
	/// The reel rectangles are numbered in reverse: ReelRect3 is 0 and ReelRect1 is 2.
	/// </summary>
	public const int COORDS_ReelRect3 = 0;
	public const int COORDS_ReelRect2 = COORDS_ReelRect3 + 1;
	public const int COORDS_ReelRect1 = COORDS_ReelRect2 + 1;
	public const int COORDS_SampleSymbolSize = COORDS_ReelRect1 + 1;
	public const int COORDS_GameScreenWindow = COORDS_SampleSymbolSize + 1;
	public const int COORDS_COUNT = COORDS_GameScreenWindow + 1;
}
}
