// Stand-in for the outside libraries' assembly marker classes (namespace Syncfusion): CoreAssembly,
// SharedBaseAssembly, SharedWebAssembly and GridWindowsAssembly. 002's GridWebAssembly.AssemblyResolver
// compares a requested assembly name with their Name and hands back their Assembly. Here all four
// libraries are stood in for by this one stubs assembly, so each class names the assembly that holds it.
using System;
using System.Reflection;

namespace Syncfusion
{
	/// <summary>Name and Assembly of the assembly that holds the core library's stand-ins.</summary>
	public class CoreAssembly
	{
		/// <summary>The simple name of the assembly.</summary>
		public static readonly string Name;
		/// <summary>The assembly itself.</summary>
		public static readonly Assembly Assembly;

		static CoreAssembly()
		{
			Assembly = typeof(CoreAssembly).Assembly;
			Name = Assembly.GetName().Name;
		}
	}

	/// <summary>Name and Assembly of the assembly that holds the shared base library's stand-ins.</summary>
	public class SharedBaseAssembly
	{
		/// <summary>The simple name of the assembly.</summary>
		public static readonly string Name;
		/// <summary>The assembly itself.</summary>
		public static readonly Assembly Assembly;

		static SharedBaseAssembly()
		{
			Assembly = typeof(SharedBaseAssembly).Assembly;
			Name = Assembly.GetName().Name;
		}
	}

	/// <summary>Name and Assembly of the assembly that holds the shared web library's stand-ins.</summary>
	public class SharedWebAssembly
	{
		/// <summary>The simple name of the assembly.</summary>
		public static readonly string Name;
		/// <summary>The assembly itself.</summary>
		public static readonly Assembly Assembly;

		static SharedWebAssembly()
		{
			Assembly = typeof(SharedWebAssembly).Assembly;
			Name = Assembly.GetName().Name;
		}
	}

	/// <summary>Name and Assembly of the assembly that holds the Windows Forms grid library's stand-ins.</summary>
	public class GridWindowsAssembly
	{
		/// <summary>The simple name of the assembly.</summary>
		public static readonly string Name;
		/// <summary>The assembly itself.</summary>
		public static readonly Assembly Assembly;

		static GridWindowsAssembly()
		{
			Assembly = typeof(GridWindowsAssembly).Assembly;
			Name = Assembly.GetName().Name;
		}
	}
}
