// Stand-in for the outside Windows Forms library's ExceptionManager (Syncfusion.Windows.Forms): decides
// whether an exception caught while applying a user's input counts as handled. 001's
// GridGroupingControl (cell validation) suspends catching around ApplyFormattedText, resumes it, and
// on an exception asks RaiseExceptionCatched: true means the exception is caught and the cell is
// reported invalid, false means the caller rethrows it.
using System;
using System.Diagnostics;

namespace Syncfusion.Windows.Forms
{
	/// <summary>
	/// Per-thread switch for catching exceptions, with a nesting count.
	/// </summary>
	public static class ExceptionManager
	{
		[ThreadStatic]
		private static int suspendCount;

		/// <summary>Stops catching exceptions until the matching <see cref="ResumeCatchExceptions"/>.</summary>
		public static void SuspendCatchExceptions()
		{
			suspendCount++;
		}

		/// <summary>Ends one <see cref="SuspendCatchExceptions"/>.</summary>
		public static void ResumeCatchExceptions()
		{
			if (suspendCount > 0)
				suspendCount--;
		}

		/// <summary>
		/// Reports an exception <paramref name="sender"/> caught. Returns true when catching is on
		/// (the exception is traced and counts as handled) and false while it is suspended, in which
		/// case the caller must rethrow.
		/// </summary>
		public static bool RaiseExceptionCatched(object sender, Exception ex)
		{
			if (suspendCount > 0)
				return false;
			Trace.WriteLine(string.Format("{0} caught by {1}: {2}", ex.GetType().Name,
				sender != null ? sender.GetType().Name : "(null)", ex.Message));
			return true;
		}
	}
}
