/*
 * Holds the user's wizard choices in one shared UserConfig object and builds two wizard pages that
 * read and write it. LanguageSelection sets the thread UI culture from a combo box and records the
 * choice as the string "EnglishCulture" or "FrenchCulture". FileTypeSelection turns the checked
 * list entries into per-type boolean flags. Each page reloads its texts from its own form
 * resources, which are looked up against the current thread UI culture, so a page must set that
 * culture from UserConfig.userLangage before reading any string. The same UserConfig instance goes
 * to every page's constructor, so a flag set on one page is what later pages and the wizard see.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dravenex.Windows.Forms;

namespace UpgradeWizard
{
    /// <summary>
    /// Shared by reference among the pages; nothing here checks values, so a page that writes a
    /// flag overwrites whatever an earlier page left there.
    /// </summary>
    public class UserConfig
    {
        /// <summary>
        /// Stays null until the language combo box fires. The pages' switches send null, like any
        /// unknown text, to the English branch; only the exact strings "EnglishCulture" and
        /// "FrenchCulture" select a culture.
        /// </summary>
        private string _userLangage;           // all functions

        /// <summary>
        /// True when at least one file type is checked; it starts false and the file type page
        /// recomputes it on every selection change.
        /// </summary>
        private bool _oneChoice;
        //FileTypeSelection
        private bool _data = true;
        /// <summary>
        /// Every file type flag starts true, but the FileTypeSelection constructor sets data
        /// through query to false, so after that page is built they read true only when the
        /// matching entry gets checked.
        /// </summary>
        private bool _describer = true;
        private bool _document = true;
        private bool _filePrint = true;
        private bool _global = true;
        private bool _image = true;
        private bool _formulas = true;
        private bool _query = true;
        private bool _fullMode = true;

        //All Culture
        private System.Globalization.CultureInfo _EnglishCulture = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Built once per UserConfig; pages assign these objects to the thread CurrentUICulture,
        /// which decides which satellite resources GetString returns.
        /// </summary>
        private System.Globalization.CultureInfo _FrenchCulture = new System.Globalization.CultureInfo("fr-FR");


        //All Functions
        public System.Globalization.CultureInfo EnglishCulture
        {
            get { return _EnglishCulture; }
            set { _EnglishCulture = value; }
        }

        public System.Globalization.CultureInfo FrenchCulture
        {
            get { return _FrenchCulture; }
            set { _FrenchCulture = value; }
        }

        public string userLangage
        {
            get { return _userLangage; }
            set { _userLangage = value; }
        }

        //FileTypeSelection

        public bool oneChoice
        {
            get { return _oneChoice; }
            set { _oneChoice = value; }
        }

        public bool fullMode
        {
            get { return _fullMode; }
            set { _fullMode = value; }
        }

        public bool data
        {
            get { return _data; }
            set { _data = value; }
        }

        public bool describer
        {
            get { return _describer; }
            set { _describer = value; }
        }

        public bool document
        {
            get { return _document; }
            set { _document = value; }
        }

        public bool filePrint
        {
            get { return _filePrint; }
            set { _filePrint = value; }
        }

        public bool formulas
        {
            get { return _formulas; }
            set { _formulas = value; }
        }

        public bool global
        {
            get { return _global; }
            set { _global = value; }
        }

        public bool image
        {
            get { return _image; }
            set { _image = value; }
        }

        public bool query
        {
            get { return _query; }
            set { _query = value; }
        }
    }

    /// <summary>
    /// First page, which picks the interface language. A combo box change switches the thread
    /// culture, rewrites this page's labels and asks the wizard to refresh its own
    /// culture-dependent text.
    /// </summary>
    public class LanguageSelection : Dravenex.Windows.Forms.WizardPage
    {
        /// <summary>
        /// Created before the constructor body runs, but GetString resolves against the
        /// CurrentUICulture at each call rather than at construction, so later culture switches
        /// still take effect.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager resources =
                                    new System.ComponentModel.ComponentResourceManager(typeof(LanguageSelection));

        private System.ComponentModel.IContainer components;
        private ComboBox cb_select_lang;
        private Label label1;
        private Label label2;
        private Label label3;
        private PictureBox pictureBox1;
        UserConfig UserCfg;
        UpgradeWizard myWizard;
        treatment treat;
        
        /// <summary>
        /// The three fields must be assigned before InitializeComponent. It sets the combo box
        /// SelectedIndex to 0 after wiring the handler, which fires
        /// cb_select_lang_SelectedIndexChanged during construction and uses UserCfg and myWizard.
        /// As a result userLangage is already "EnglishCulture" when the constructor returns.
        /// </summary>
        public LanguageSelection(UserConfig paramUserConfig, treatment treatParam, UpgradeWizard wizParam)
        {
            UserCfg = paramUserConfig;
            myWizard = wizParam;
            treat = treatParam;
            //by default English language
            System.Threading.Thread.CurrentThread.CurrentUICulture = UserCfg.EnglishCulture;
            
            
            // Runs after the thread culture is forced to English, so the designer's ApplyResources
            // calls load English texts even on a machine whose UI culture is French.
            InitializeComponent();
            title = resources.GetString("PageTitle");
        }

        /// <summary>
        /// Always returns true, with no prompt shown from this page.
        /// </summary>
        public override bool OnCancel()
        {
            return true;
        }

      
        /// <summary>
        /// Shows a Yes/No box with the Mess2 text and Mess1 caption in the current UI culture and
        /// returns true only for Yes.
        /// </summary>
        public bool questionCancel()
        {
            DialogResult result = MessageBox.Show(resources.GetString("Mess2"),
                                                              resources.GetString("Mess1"),
                                                              MessageBoxButtons.YesNo,
                                                              MessageBoxIcon.Exclamation);
            return (result.Equals(DialogResult.Yes));
        }


        /// <summary>
        /// Shows the same Mess2/Mess1 prompt as questionCancel and likewise yields true only when
        /// Yes is pressed.
        /// </summary>
        public bool questionFinish()
        {
            DialogResult result = MessageBox.Show(resources.GetString("Mess2"),
                                                              resources.GetString("Mess1"),
                                                              MessageBoxButtons.YesNo,
                                                              MessageBoxIcon.Exclamation);
            return (result.Equals(DialogResult.Yes));
        }

        /// <summary>
        /// Shows the Mess3 text with a single OK button; the dialog result is discarded and false
        /// is always returned.
        /// </summary>
        public bool WarningFinish()
        {
            DialogResult result = MessageBox.Show(resources.GetString("Mess3"),
                                            resources.GetString("Mess1"),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Exclamation);
            return false;
        }



        /// <summary>
        /// Calls treat.setSourcePath each time it is invoked, then returns true unconditionally.
        /// </summary>
        public override bool OnNext()
        {
            treat.setSourcePath();
            return true;
        }

        

        /// <summary>
        /// Index 1 picks French; index 0 and any other index, including -1 when the selection is
        /// cleared, pick English. The culture is set before displayText so its GetString calls read
        /// the new language, and refreshCulture and Refresh then let the wizard redraw with it.
        /// Example: choosing the second item sets fr-FR, stores "FrenchCulture", then reloads the
        /// title and the three labels in French.
        /// </summary>
        private void cb_select_lang_SelectedIndexChanged(object sender, EventArgs e)
        {
                      
            switch (cb_select_lang.SelectedIndex)
            {
                case 0:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = UserCfg.EnglishCulture;
                    // Later pages switch on this string, so it must match their case labels
                    // exactly.
                    UserCfg.userLangage = "EnglishCulture";
                    break;

                case 1:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = UserCfg.FrenchCulture;
                    UserCfg.userLangage = "FrenchCulture";
                    break;

                default:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = UserCfg.EnglishCulture;
                    UserCfg.userLangage = "EnglishCulture";
                    break;
            }

            displayText();
            myWizard.refreshCulture();
            myWizard.Refresh();
        }

        /// <summary>
        /// Clears description and reloads the title in the culture that is current when the page
        /// loads.
        /// </summary>
        private void LanguageSelection_Load(object sender, EventArgs e)
        {
            title = resources.GetString("PageTitle");
            description = "";
        }
        
        /// <summary>
        /// Reloads only the title and three labels; the combo box items keep the texts loaded by
        /// InitializeComponent.
        /// </summary>
        private void displayText()
        {
            title = resources.GetString("PageTitle");
            label1.Text = resources.GetString("label1.Text");
            label2.Text = resources.GetString("label2.Text");
            label3.Text = resources.GetString("label3.Text");
        }

        /// <summary>
        /// Disposes the designer container, if there is one, only on explicit disposal, then lets
        /// the base page release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Creates the controls, then pulls each one's text, size and position from the resources
        /// for the current UI culture through ApplyResources. SelectedIndex is set to 0 after the
        /// handler is attached, so the handler runs here once; label1 through label3 already exist
        /// at that point, and their own ApplyResources calls then overwrite their texts in the same
        /// culture.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb_select_lang = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cb_select_lang
            // 
            this.cb_select_lang.FormattingEnabled = true;
            this.cb_select_lang.Items.AddRange(new object[] {
            resources.GetString("cb_select_lang.Items"),
            resources.GetString("cb_select_lang.Items1")});
            resources.ApplyResources(this.cb_select_lang, "cb_select_lang");
            this.cb_select_lang.Name = "cb_select_lang";
            this.cb_select_lang.SelectedIndexChanged += new System.EventHandler(this.cb_select_lang_SelectedIndexChanged);
            this.cb_select_lang.SelectedIndex = 0;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::UpgradeWizard.Properties.Resources.Dravenex;
            this.pictureBox1.InitialImage = global::UpgradeWizard.Properties.Resources.Dravenex;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // LanguageSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_select_lang);
            this.Name = "LanguageSelection";
            this.Load += new System.EventHandler(this.LanguageSelection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

    /// <summary>
    /// Second page, a checked list of file types whose checked entries set UserConfig's type flags
    /// and oneChoice.
    /// </summary>
    public class FileTypeSelection : Dravenex.Windows.Forms.WizardPage
    {
        private UpgradeWizard myWizard;
        private UserConfig UserCfg;
        private System.ComponentModel.ComponentResourceManager resources =
                                    new System.ComponentModel.ComponentResourceManager(typeof(FileTypeSelection));
        private System.ComponentModel.IContainer components;
        private Label label1;
        private CheckedListBox CLB_FileType;

        /// <summary>
        /// InitializeComponent can run first here because nothing in it reads UserCfg; the list
        /// stays empty until Load fills it. Clearing the flags makes every one of these types start
        /// off, matching the unchecked entries the list will show.
        /// </summary>
        public FileTypeSelection(UserConfig paramUserConfig, UpgradeWizard wizardParam)
        {
            InitializeComponent();
            myWizard = wizardParam; 
            UserCfg = paramUserConfig;
            UserCfg.data = false;
            UserCfg.describer = false;
            UserCfg.document = false;
            UserCfg.filePrint = false;
            UserCfg.global = false;
            UserCfg.image = false;
            UserCfg.formulas = false;
            UserCfg.query = false;

            title = resources.GetString("PageTitle");
        }

        /// <summary>
        /// Sets the culture from userLangage before displayText, because GetString uses the thread
        /// culture; null or unknown values fall back to English.
        /// </summary>
        private void FileTypeSelection_Load(object sender, EventArgs e)
        {
            switch (UserCfg.userLangage)
            {
                case "EnglishCulture":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = UserCfg.EnglishCulture;
                    break;
                case "FrenchCulture":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = UserCfg.FrenchCulture;
                    break;
                default:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = UserCfg.EnglishCulture;
                    break;
            }
            displayText();
        }

        /// <summary>
        /// Rebuilds the list from scratch with eight entries in the current language, then checks
        /// again the entries whose flags are set, so the choices outlast a language change or a
        /// visit to another page.
        /// </summary>
        private void displayText()
        {
            title = resources.GetString("PageTitle");
            label1.Text = resources.GetString("label1.Text");

            // Entries are matched back to flags by text; the flags below, which check them again,
            // follow this order.
            string[] EntryName = new string[]
            {
                resources.GetString("CB_Data"),
                resources.GetString("CB_Desc"),
                resources.GetString("CB_Doc"),
                resources.GetString("CB_Form"),
                resources.GetString("CB_Fp"),
                resources.GetString("CB_Global"),
                resources.GetString("CB_Ima"),
                resources.GetString("CB_Que")
            };

            CLB_FileType.Items.Clear();
            CLB_FileType.Items.AddRange(EntryName);

            bool[] EntryChecked = new bool[]
            {
                UserCfg.data, UserCfg.describer, UserCfg.document, UserCfg.formulas,
                UserCfg.filePrint, UserCfg.global, UserCfg.image, UserCfg.query
            };
            for (int i = 0; i < EntryChecked.Length; i++)
            {
                CLB_FileType.SetItemChecked(i, EntryChecked[i]);
            }
        }

        /// <summary>
        /// Recomputes every flag from the full set of checked entries instead of toggling one, so
        /// the flags mirror the list at the moment of the event. Each entry text is fetched again
        /// with GetString in the current culture and compared by string equality, so the thread
        /// culture must match the one used to fill the list. Example: with Data and Image checked,
        /// oneChoice, data and image become true and the other six flags false.
        /// </summary>
        private void CLB_FileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CLB_FileType.CheckedItems.Count == 0)
            {
                UserCfg.oneChoice = false;
            }
            else
            {
                UserCfg.oneChoice = true;
            }

            if (CLB_FileType.CheckedItems.Contains(resources.GetString("CB_Data")))
            {
                UserCfg.data = true;
            }
            else
            {
                UserCfg.data = false;
            }

            if (CLB_FileType.CheckedItems.Contains(resources.GetString("CB_Desc")))
            {
                UserCfg.describer = true;
            }
            else
            {
                UserCfg.describer = false;
            }

            if (CLB_FileType.CheckedItems.Contains(resources.GetString("CB_Doc")))
            {
                UserCfg.document = true;
            }
            else
            {
                UserCfg.document = false;
            }

            if (CLB_FileType.CheckedItems.Contains(resources.GetString("CB_Fp")))
            {
                UserCfg.filePrint = true;
            }
            else
            {
                UserCfg.filePrint = false;
            }

            if (CLB_FileType.CheckedItems.Contains(resources.GetString("CB_Global")))
            {
                UserCfg.global = true;
            }
            else
            {
                UserCfg.global = false;
            }

            if (CLB_FileType.CheckedItems.Contains(resources.GetString("CB_Ima")))
            {
                UserCfg.image = true;
            }
            else
            {
                UserCfg.image = false;
            }

            if (CLB_FileType.CheckedItems.Contains(resources.GetString("CB_Form")))
            {
                UserCfg.formulas = true;
            }
            else
            {
                UserCfg.formulas = false;
            }

            if (CLB_FileType.CheckedItems.Contains(resources.GetString("CB_Que")))
            {
                UserCfg.query = true;
            }
            else
            {
                UserCfg.query = false;
            }        
        }

        /// <summary>
        /// Fires both when the page is shown and when it is hidden, so the list is rebuilt each
        /// time; re-reading userLangage here picks up a language changed on the first page after
        /// this page was loaded.
        /// </summary>
        private void FileTypeSelection_VisibleChanged(object sender, EventArgs e)
        {
            switch (UserCfg.userLangage)
            {
                case "EnglishCulture":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = UserCfg.EnglishCulture;
                    break;
                case "FrenchCulture":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = UserCfg.FrenchCulture;
                    break;
                default:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = UserCfg.EnglishCulture;
                    break;
            }
            displayText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// CheckOnClick makes a single click toggle the check mark, and the SelectedIndexChanged
        /// handler wired here copies the checks into UserConfig.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.CLB_FileType = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // CLB_FileType
            // 
            this.CLB_FileType.AccessibleDescription = null;
            this.CLB_FileType.AccessibleName = null;
            resources.ApplyResources(this.CLB_FileType, "CLB_FileType");
            this.CLB_FileType.BackgroundImage = null;
            this.CLB_FileType.CheckOnClick = true;
            this.CLB_FileType.Font = null;
            this.CLB_FileType.FormattingEnabled = true;
            this.CLB_FileType.Name = "CLB_FileType";
            this.CLB_FileType.SelectedIndexChanged += new System.EventHandler(this.CLB_FileType_SelectedIndexChanged);
            // 
            // FileTypeSelection
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.CLB_FileType);
            this.Controls.Add(this.label1);
            this.Description = null;
            this.Font = null;
            this.Name = "FileTypeSelection";
            this.Title = null;
            this.VisibleChanged += new System.EventHandler(this.FileTypeSelection_VisibleChanged);
            this.Load += new System.EventHandler(this.FileTypeSelection_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }   
}
