// Stand-in for the Unity engine (part: Unity IAP, UnityEngine.Purchasing and UnityEngine.Purchasing.Extension): only the module and store registration the tree calls.
namespace UnityEngine.Purchasing.Extension
{
	public interface IStore
	{
	}

	public interface IPurchasingBinder
	{
		void RegisterStore(string name, IStore store);
	}

	public interface IPurchasingModule
	{
		void Configure(IPurchasingBinder binder);
	}
}
