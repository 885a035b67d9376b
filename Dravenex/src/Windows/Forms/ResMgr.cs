/*
 * ResMgr reads strings from a resource base name and assembly given by the caller. Each string it
 * returns has every literal \crlf marker turned into a CR LF line break.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

namespace Dravenex.Windows.Forms
{
	/// <summary>
	/// ResMgr manage the language ressources in the ressource file
	/// </summary>
	public class ResMgr
	{
		private ResourceManager rm;

		/// <summary>
		/// ResMgr constructor
		/// </summary>
		/// <param name="baseName">the base name of the ressource file to manage</param>
		/// <param name="assembly">the assembly of the basename</param>
		public ResMgr(string baseName, Assembly assembly)
		{
			rm = new ResourceManager(baseName, assembly);
		}

		/// <summary>
		/// GetString let you retreive a string in the ressource file
		/// </summary>
		/// <param name="name">the string name in the ressource file</param>
		/// <returns>the string</returns>
		public string GetString(string name)
		{
			string chn = "";

			try
			{
				// If the lookup throws, a message box naming the key is shown and the empty string
				// is kept.
				chn = rm.GetString(name);
			}
			catch
			{
				MessageBox.Show("Unable to find ressource :" + name);
			}

			// A key that is missing without an exception comes back null and stays null after
			// decoding.
			chn = DecodeString(chn);
			return chn;
		}

		/// <summary>
		/// DecodeString format the string depending of the formatting expressions
		/// </summary>
		/// <param name="InputString">the string to format</param>
		/// <returns>the formatted string</returns>
		public string DecodeString(string InputString)
		{
			// Replaces the backslash-crlf text with CR LF; null passes through unchanged.
			if(InputString != null)
				InputString = InputString.Replace("\\crlf","\r\n");

			return InputString;
		}

	}
}
