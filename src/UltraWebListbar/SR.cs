/*
 * Loads localized strings from this assembly's resources through one lazily created loader. The
 * constructor builds one ResourceManager for each non-empty name in a semicolon-separated list.
 * The public GetString overloads all funnel into the culture-and-args overload, which asks each
 * manager in turn and returns the first match. A missing string comes back as an empty string
 * rather than null.
 */
using System;
using System.Security.Permissions;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Infragistics.WebUI.UltraWebListbar 
{
	internal sealed class SR
    {
        private static SR loader;
		private ResourceManager[] resources;
		
		private SR() 
		{
			string resourceFile = "Infragistics.WebUI.UltraWebListbar.Strings";

			// The name list is counted first so the array is sized exactly. A single name with no
			// semicolon yields one manager.
			string[] strings = resourceFile.Split(';');
			int nonEmptyStrings = 0;
			foreach(string s in strings)
			{
				if (s != null && s.Length > 0)
					nonEmptyStrings++;
			}
			resources = new ResourceManager[nonEmptyStrings];
			Assembly assembly = this.GetType().Assembly;
			int i = 0;
			foreach(string s in strings)
			{
				if (s != null && s.Length > 0)
					resources[i++] = new ResourceManager(s, assembly);
			}
		}

		/// <summary>
		/// The loader is created once, using a double-checked lock on the SR type so that
		/// concurrent first calls share one instance.
		/// </summary>
		private static SR GetLoader()
		{
			if(loader == null) 
			{
				lock (typeof(SR))
				{
					if(loader == null) 
					{
						loader = new SR();
					}
				}
			}
			return loader;
		}

		public static string GetString(string name) 
		{
			return GetString(null, name);
		}

		public static string GetString(string name, params object[] args) 
		{
			return GetString(null, name, args);
		}
		
		public static string GetString(CultureInfo culture, string name) 
		{
			return GetString(culture, name, (object[])null);
		}
		
		/// <summary>
		/// A null culture leaves the choice to each ResourceManager, which then uses the current UI
		/// culture.
		/// </summary>
		public static string GetString(CultureInfo culture, string name, params object[] args) 
		{
			SR sRM = GetLoader();
			if (sRM == null)
				return string.Empty;
			
			string str = sRM.GetString(name, culture);
			if (str == null)
				str = string.Empty;

			// Formatting runs only when there are arguments and the text is longer than 2
			// characters. A format exception is swallowed and the unformatted text is returned.
			if (args != null && args.Length > 0 && str.Length > 2)
			{
				try 
				{
					str = string.Format(null, str, args);
				}
				catch 
				{
					// Ignore format problems
				}
			}

			return str;
		}

		/// <summary>
		/// Returns the first non-null match, checking managers in the order their names were
		/// listed. Returns null when none has the key.
		/// </summary>
		private string GetString(string name, CultureInfo culture)
		{
			for(int i = 0; i < resources.Length; i++)
			{
				string s = resources[i].GetString(name, culture);
				if (s != null)
					return s;
			}
			return null;
		}
	}
}
