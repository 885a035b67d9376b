/*
 * Holds one run of the TextBoxEx input-mask layout: either a stretch of placeholder characters
 * that take typed text (Value) or a stretch of literal mask characters (Mask).
 * TextBoxEx.CreateSubStrings fills the fields, and its caret, hit-testing, key-checking and
 * painting code read them back. BeginInputMask and EndInputMask are inclusive indices into the
 * mask string. Location.X is the run's left edge in pixels from the start of the text. Regions
 * holds one measured region per character, relative to Location.
 */
using System;
using System.Drawing;

namespace Dravenex.Windows.Forms
{
	/// <summary>
	/// SubString object for the TextBoxEx
	/// </summary>
	public class SubString
	{
		#region Constructor
		public SubString()
		{

		}
		#endregion

		#region Properties
		/// <summary>
		/// Name
		/// </summary>
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// Type
		/// </summary>		
		public enum enumType
		{
			Value,
			Mask
		}

		public enumType Type
		{
			get
			{
				return this.type;
			}
			set
			{
				type = value;
			}
		}

		/// <summary>
		/// Value
		/// </summary>
		public string Value
		{
			get
			{
				return this.val;
			}
			set
			{
				val = value;
			}
		}

		/// <summary>
		/// Length
		/// </summary>
		public int Length
		{
			get
			{
				return this.length;
			}
			set
			{
				length = value;
			}
		}

		/// <summary>
		/// BeginInputMask
		/// </summary>
		public int BeginInputMask
		{
			get
			{
				return this.beginInputMask;
			}
			set
			{
				beginInputMask = value;
			}
		}

		/// <summary>
		/// EndInputMask
		/// </summary>
		public int EndInputMask
		{
			get
			{
				return this.endInputMask;
			}
			set
			{
				endInputMask = value;
			}
		}

		/// <summary>
		/// VisibleValue
		/// </summary>
		public bool VisibleValue
		{
			get
			{
				return this.visibleValue;
			}
			set
			{
				this.visibleValue = value;
			}
		}

		/// <summary>
		/// Location
		/// </summary>
		public Point Location
		{
			get
			{
				return this.location;
			}
			set
			{
				this.location = value;
			}
		}

		/// <summary>
		/// Regions
		/// </summary>
		public Region[] Regions
		{
			get
			{
				return this.regions;
			}
			set
			{
				this.regions = value;
			}
		}
		#endregion

		#region Private members
		private string name;
		private enumType type;
		private string val;
		/// <summary>
		/// For a Value run, the number of placeholder slots; for a Mask run, the number of literal
		/// characters kept after backslash escapes are removed.
		/// </summary>
		private int length;
		private int beginInputMask;
		private int endInputMask;
		private bool visibleValue;
		private Point location;
		private Region[] regions;
		#endregion
	}
}
