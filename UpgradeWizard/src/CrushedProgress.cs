/*
 * Runs the file conversion as soon as the page loads. It sets the UI culture from the user's
 * language setting, fills the labels for that language, and sizes the progress bar from
 * treat.setTotal_Crushed(). It then calls treat.crushed synchronously, passing the bar, the
 * error-count label, label2 and this page so it can update them as it works. Afterwards the bar is
 * forced full, and the text left in labelErr picks the final icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;
using System.Resources;
using System.Threading;


namespace UpgradeWizard
{
    public class CrushedProgress : Dravenex.Windows.Forms.WizardPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label labelErr;
        private System.Windows.Forms.Label label4;
        public UserConfig UserCfg;
        public treatment treat;
        public UpgradeWizard myWizard;
        private ComponentResourceManager resources;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrushedProgress));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelErr = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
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
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // labelErr
            // 
            resources.ApplyResources(this.labelErr, "labelErr");
            this.labelErr.Name = "labelErr";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // CrushedProgress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.labelErr);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Name = "CrushedProgress";
            this.Load += new System.EventHandler(this.CrushedProgress_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        
        #endregion

        
        public CrushedProgress(UserConfig userCfgParam, treatment treatParam, UpgradeWizard currentWizParam)
        {
            InitializeComponent();
            // Kept in a field so Load can read texts again after the culture switch, because the
            // manager created in InitializeComponent is only a local.
            resources = new ComponentResourceManager(typeof(CrushedProgress));
            UserCfg = userCfgParam;
            treat = treatParam;
            myWizard = currentWizParam;
            this.title = resources.GetString("title");
        }

        
        private void CrushedProgress_Load(object sender, System.EventArgs e)
        {
            // Any value other than the two known names falls back to English.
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
            // This must run after the culture change so GetString returns the chosen language. It
            // also resets the error count to "0" before conversion starts.
            displayText();
            // Repaints now so the new texts show before treat.crushed keeps this thread busy.
            this.Refresh();
            myWizard.Refresh();
            pictureBox1.Image = pictureBox1.InitialImage = global::UpgradeWizard.Properties.Resources.sable4;
            progressBar1.Minimum = 0;
            // The maximum is one above the total, so 10 files give a range of 0 to 11.
            progressBar1.Maximum = treat.setTotal_Crushed() + 1;
            treat.crushed(progressBar1, labelErr, label2,this, resources);
            pictureBox1.Image = pictureBox1.InitialImage = global::UpgradeWizard.Properties.Resources.valid;
            // Fills the bar whatever value treat.crushed reached.
            progressBar1.Value = progressBar1.Maximum;
            // Only the exact text "0" left in labelErr counts as success. Any other text selects
            // the Err image.
            if (labelErr.Text == "0")
                pictureBox2.Image = pictureBox1.InitialImage = global::UpgradeWizard.Properties.Resources.valid;
            else
                pictureBox2.Image = pictureBox1.InitialImage = global::UpgradeWizard.Properties.Resources.Err;
                   
        }

        private void displayText()
        {
            title = resources.GetString("PageTitle");
            label1.Text = resources.GetString("label1.Text");
            label3.Text = resources.GetString("label3.Text");
            label4.Text = resources.GetString("label4.Text");
            labelErr.Text = "0";
            label2.Text = "";
        }
        /// <summary>
        /// Override the relevant events to be notified
        /// </summary>
        //#### Current page actions ####" 
        
        public override bool OnBack()
        {
            // Every request to go back from this page gets false.
            return false;
        }
       
    }
}
