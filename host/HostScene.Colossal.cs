using RENNOTIA.Foundation.Slot;
using UnityEngine;

namespace Host
{
	public partial class HostScene
	{
		// `paychart next|prev|close`: the pay glass buttons outside the game, sent as the external
		// pay chart requests a game's controller listens for.
		void Paychart(string[] args)
		{
			string what = args.Length > 1 ? args[1] : "";
			switch (what)
			{
				case "next": SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL)); break;
				case "prev": SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL)); break;
				case "close": SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL)); break;
				default: Output.WriteLine("paychart next|prev|close"); return;
			}
			EngineLoop.Step();
			Output.WriteLine("paychart " + what);
			PrintState();
		}
	}
}
