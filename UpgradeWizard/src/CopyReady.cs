/*
 * Builds the last page before copying, with labels and a picture whose texts come from this page's
 * own resources in the language stored in UserConfig. Load and VisibleChanged both restore the
 * thread UI culture from userLangage, defaulting to English, then reload the texts and repaint
 * both the page and the wizard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dravenex.Windows.Forms;

namespace UpgradeWizard
{
	public class CopyReady : Dravenex.Windows.Forms.WizardPage
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private UserConfig userCfg;
        /// <summary>
        /// Must be set before the page loads, since displayText calls its Refresh.
        /// </summary>
        public UpgradeWizard myWizard;
        private System.ComponentModel.ComponentResourceManager resources =
                                    new System.ComponentModel.ComponentResourceManager(typeof(CopyReady));

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = global::UpgradeWizard.Properties.Resources.Logo6;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.InitialImage = global::UpgradeWizard.Properties.Resources.Logo5;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // CopyReady
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Description = null;
            this.Font = null;
            this.Name = "CopyReady";
            this.Title = null;
            this.VisibleChanged += new System.EventHandler(this.CopyReady_VisibleChanged);
            this.Load += new System.EventHandler(this.CopyReady_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
 
        }
        #endregion

        /// <summary>
        /// The resource lookups in InitializeComponent and the PageTitle read use whatever UI
        /// culture the thread has at construction; Load replaces them with the stored language.
        /// </summary>
        public CopyReady(UserConfig userCfgParam, UpgradeWizard wizardParam)
		{
			InitializeComponent();
			title = resources.GetString("PageTitle");
            myWizard = wizardParam;
            userCfg = userCfgParam;

		}

        private void CopyReady_Load(object sender, EventArgs e)
        {
            switch (userCfg.userLangage)
            {
                case "EnglishCulture":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = userCfg.EnglishCulture;
                    break;
                case "FrenchCulture":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = userCfg.FrenchCulture;
                    break;
                default:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = userCfg.EnglishCulture;
                    break;
            }
            displayText();
        }

        /// <summary>
        /// The page and the wizard are repainted after the texts change so the new title and labels
        /// show at once.
        /// </summary>
        private void displayText()
        {
            title = resources.GetString("PageTitle");
            label2.Text = resources.GetString("label2.Text");
            label1.Text = resources.GetString("label1.Text");
            label3.Text = resources.GetString("label3.Text");
            this.Refresh();
            myWizard.Refresh();

        }

        /// <summary>
        /// Runs on both show and hide, so the texts follow a language chosen after this page was
        /// built.
        /// </summary>
        private void CopyReady_VisibleChanged(object sender, EventArgs e)
        {
            switch (userCfg.userLangage)
            {
                case "EnglishCulture":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = userCfg.EnglishCulture;
                    break;
                case "FrenchCulture":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = userCfg.FrenchCulture;
                    break;
                default:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = userCfg.EnglishCulture;
                    break;
            }
            displayText();

        }
	}
}
