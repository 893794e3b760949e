using System;

namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// A file that loads into an object of its own type (an After Effects composition), laid out
	/// for a view of the given size.
	/// </summary>
	public class WrappedAssetData : AssetData
	{
		public Type wrappedType;
		public int viewWidth;
		public int viewHeight;

		public WrappedAssetData(string name, Type tWrapped, int iViewWidth, int iViewHeight) : base(name, AssetType.Text)
		{
			wrappedType = tWrapped;
			viewWidth = iViewWidth;
			viewHeight = iViewHeight;
		}
	}
}
