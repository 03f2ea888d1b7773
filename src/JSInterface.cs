using Android.Runtime;
using Android.Webkit;
using Android.Widget;
using Java.Interop;

namespace QuickPlan.Source
{
	/// <summary>
	/// The object the map page reaches as "Android". Main creates it through JNI, hands it the hidden
	/// TextView, and reads the page's replies from that TextView.
	/// </summary>
	[Register("com/valletix/jsinterface/JSInterface")]
	public class JSInterface : Java.Lang.Object
	{
		private TextView textView;

		[Export("SetTextView")]
		public void SetTextView(TextView textView)
		{
			this.textView = textView;
		}

		/// <summary>
		/// The page calls this on its own thread while Main sleeps before reading the hidden TextView,
		/// so the text is set at once, on the calling thread.
		/// </summary>
		[JavascriptInterface]
		[Export("setText")]
		public void SetText(string text)
		{
			textView.Text = text;
		}
	}
}
