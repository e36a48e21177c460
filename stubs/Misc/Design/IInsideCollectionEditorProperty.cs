// Stand-in for the outside design-time library's IInsideCollectionEditorProperty (Syncfusion.Design):
// an object that knows whether it is being edited inside a collection editor. 001's
// WebGridGroupingDesigner asks a property value for it before reacting to a change.
namespace Syncfusion.Design
{
	/// <summary>
	/// Implemented by objects that can tell whether a collection editor is editing them.
	/// </summary>
	public interface IInsideCollectionEditorProperty
	{
		bool InsideCollectionEditor { get; }
	}
}
