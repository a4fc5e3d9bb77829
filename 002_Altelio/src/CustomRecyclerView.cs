using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;

namespace Altelio
{
	/// <summary>
	/// A RecyclerView whose scrolling a zoomed ScaleImageView inside it freezes (LayoutFrozen).
	/// </summary>
	public class CustomRecyclerView : RecyclerView
	{
		public CustomRecyclerView(Context context) : base(context) { }

		public CustomRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}
}
