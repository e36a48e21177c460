// Stand-in for the outside component-model library's SyncfusionCancelEventArgs
// (Syncfusion.ComponentModel): the base of cancellable event arguments (001's
// GridQueryAddColumnEventArgs); a handler sets Cancel to refuse the action.
using System.ComponentModel;

namespace Syncfusion.ComponentModel
{
	/// <summary>
	/// Event arguments with a <see cref="CancelEventArgs.Cancel"/> flag.
	/// </summary>
	public class SyncfusionCancelEventArgs : CancelEventArgs
	{
	}
}
