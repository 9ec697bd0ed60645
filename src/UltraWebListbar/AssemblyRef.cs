using System;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Central location for dependent assembly references.
	/// </summary>
	/// <remarks>
	/// <para class='mskb'>
	/// Any changes to the version strings, etc (e.g. to build a new release) must be done in this file. 
	/// These constants are used to set up the build references and for assembly redirection in the manifest files. 
	/// There will be various compile/setup errors if these versions don't match the built components, 
	/// but in at least one case the new control will simply silently not appear in VS.NET!
	/// </para>
	/// </remarks>
	internal class AssemblyRef
	{
		// The version of this and all other Infragistics.WebUI assemblies
		private const string AssemblyVersionString = "Version=6.2.20062.34, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		/// <summary>
		/// DesignerAssembly and Design are full assembly display names. Designer, GroupsEditor and
		/// StyleEditor append them to a type name to form assembly-qualified names that are
		/// resolved by string, so the type name and its assembly must both match what is built.
		/// </summary>
		public const string DesignerAssembly = "Pelvalio.WebUI.UltraWebListbar.v6.2.Design, " + AssemblyVersionString;
		public const string Design = "Pelvalio.WebUI.Design.v6.2, " + AssemblyVersionString;
		public const string Designer	= "Infragistics.WebUI.UltraWebListbar.Design.UltraWebListbarDesigner, " + Infragistics.WebUI.UltraWebListbar.AssemblyRef.DesignerAssembly;
		public const string GroupsEditor	= "Infragistics.WebUI.UltraWebListbar.Design.GroupsEditor, " + Infragistics.WebUI.UltraWebListbar.AssemblyRef.DesignerAssembly;
		public const string StyleEditor	= "Infragistics.WebUI.Design.StyleEditor, " + Infragistics.WebUI.UltraWebListbar.AssemblyRef.Design;

		/// <summary>
		/// Resource base name; it has to match the embedded resource's namespace and file name or
		/// lookups raise MissingManifestResourceException.
		/// </summary>
		public const string BaseResourceName = "Infragistics.WebUI.UltraWebListbar.Strings";
	}
}
