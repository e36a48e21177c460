// Stand-in for the outside design-time library's DesignerPersistance (Syncfusion.Design): a flag that
// says a designer is writing a control's markup. 001's WebGridGroupingDesigner sets it around
// GetPersistenceContent and restores the earlier value afterwards.
namespace Syncfusion.Design
{
	/// <summary>
	/// Whether a designer is persisting (writing out) a control right now.
	/// </summary>
	public static class DesignerPersistance
	{
		private static bool isPersisting;

		public static bool IsPersisting
		{
			get { return isPersisting; }
			set { isPersisting = value; }
		}
	}
}
