// Stand-in for the outside documentation library's DocumentationExcludeAttribute
// (Syncfusion.Documentation): marks a type or member to be left out of generated documentation.
using System;

namespace Syncfusion.Documentation
{
	/// <summary>
	/// Leaves the marked type or member out of the generated documentation.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, Inherited = false)]
	public sealed class DocumentationExcludeAttribute : Attribute
	{
	}
}
