/*
 * Holds the settings of one wizard page and the hooks the wizard can call on it; each hook returns
 * true unless a subclass overrides it. Only allowNext starts true, so a new page allows Next but
 * neither the side panel nor Finish. WizardPageCollection gives typed Add, IndexOf and indexer
 * access over CollectionBase's list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Dravenex.Windows.Forms
{
	/// <summary>
	/// One page of a WizardForm: its header texts, its logo and what the navigation allows on it
	/// </summary>
	public class WizardPage : UserControl
	{
		protected string title;

		protected string description;

		protected Image logo;

		protected bool allowPanelSide;

		protected bool allowNext=true;

		protected bool allowFinish;


		public string Title
		{
			get { return title; }
			set { title=value; }
		}

		public string Description
		{
			get { return description; }
			set { description=value; }
		}

		public Image Logo
		{
			get { return logo; }
			set { logo=value; }
		}

		public bool AllowPanelSide
		{
			get { return allowPanelSide; }
			set { allowPanelSide=value; }
		}

		public bool AllowNext
		{
			get { return allowNext; }
			set { allowNext=value; }
		}

		public bool AllowFinish
		{
			get { return allowFinish; }
			set { allowFinish=value; }
		}

		/// <summary>
		/// The control shown under the page, or null for none
		/// </summary>
		public virtual UserControl GetPageAddon()
		{
			return null;
		}

		public virtual void OnActivate()
		{
		}

		public virtual bool OnDeactivate()
		{
			return true;
		}

		public virtual bool OnBack()
		{
			return true;
		}

		public virtual bool OnNext()
		{
			return true;
		}

		public virtual bool OnCancel()
		{
			return true;
		}

		public virtual bool OnFinish()
		{
			return true;
		}
	}


	public class WizardPageCollection : CollectionBase
	{
		protected WizardForm wizard;

		public WizardPageCollection(WizardForm wizard)
		{
			this.wizard=wizard;
		}

		public WizardPage this[int index]
		{
			// Casts back from the untyped list. Add accepts only WizardPage, so items added
			// through it come back as that type.
			get { return (WizardPage) List[index]; }
		}

		public int Add(WizardPage value)
		{
			return List.Add(value);
		}

		public int IndexOf(WizardPage value)
		{
			// Returns -1 for a page that is not in the collection.
			return List.IndexOf(value);
		}
	}
}
