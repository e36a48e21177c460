/*
 * Exposes this assembly's Assembly object and simple name through static fields, which the static
 * constructor sets once. It also supplies an AssemblyResolve handler that maps a requested name
 * onto an already loaded assembly. The handler first checks the name against the Name prefixes of
 * several known assembly classes, then scans every assembly loaded in the current domain.
 */
using System;
using System.Reflection;

namespace Syncfusion
{
	/// <summary>
	/// This class provides information about the assembly.
	/// </summary>
	public class GridWebAssembly
	{
		/// <summary>The assembly name.</summary>
		public static readonly string Name;
		/// <summary>Well-known <see cref="Assembly"/> object.</summary>
		public static readonly Assembly Assembly;
		/// <summary>The root namespace.</summary>

		public static readonly string RootNamespace = "Syncfusion.Grid.Web";

		static GridWebAssembly()
		{
			Assembly = typeof (GridWebAssembly).Assembly;

			string displayName = Assembly.FullName;
			int pos = displayName.IndexOf(",");
			Name = displayName.Substring(0,pos);
		}
		public static Assembly AssemblyResolver(object sender,ResolveEventArgs e)
		{
			// A prefix test is used because a request can carry the full display name; the checks
			// run in this order, so the first class whose Name begins the requested name wins.
			if (e.Name.StartsWith(Syncfusion.CoreAssembly.Name))
			{
				return Syncfusion.CoreAssembly.Assembly;
			}
			if (e.Name.StartsWith(Syncfusion.SharedBaseAssembly.Name))
			{
				return Syncfusion.SharedBaseAssembly.Assembly;
			}
			if (e.Name.StartsWith(Syncfusion.SharedWebAssembly.Name))
			{
				return Syncfusion.SharedWebAssembly.Assembly;
			}
			if (e.Name.StartsWith(Syncfusion.GridWebAssembly.Name))
			{
				return Syncfusion.GridWebAssembly.Assembly;
			}
			if (e.Name.StartsWith(Syncfusion.GridWindowsAssembly.Name))
			{
				return Syncfusion.GridWindowsAssembly.Assembly;
			}
			
			//Resolve other assemblies
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			// This fallback compares simple names exactly, so it only matches requests that carry
			// a bare simple name; otherwise null is returned and the resolve fails as usual.
			for (int i=0; i<assemblies.Length; i++)
				if (assemblies[i].GetName().Name == e.Name)
					return assemblies[i];
			return null;
		}
	}
	internal class AssemblyInfo:Syncfusion.GridWebAssembly
	{
		
	}

}
