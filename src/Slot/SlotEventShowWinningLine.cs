/*
 * Tells listeners which entry of the winning lines is shown. showingAll turns true once
 * AdvanceWinningLines has wrapped past the last line.
 */
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent when a winning line is shown.
	/// </summary>
	public class SlotEventShowWinningLine : SlotEvent
	{
		public PhantomArrayList<WinningLineInfo> winningLines;
		public int lineIndex;
		public bool showingAll;

		public SlotEventShowWinningLine(PhantomArrayList<WinningLineInfo> lines, int iLineIndex, bool bShowingAll) : base(SlotEventTypes.SHOW_WINNING_LINE)
		{
			winningLines = lines;
			lineIndex = iLineIndex;
			showingAll = bShowingAll;
		}
	}
}
