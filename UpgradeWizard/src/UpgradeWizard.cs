/*
 * The wizard window. It makes the one UserConfig and the one treatment that the four pages share,
 * and asks before it is cancelled or finished. Its title and buttons follow the UI culture that
 * the language page sets.
 */
using System;
using Dravenex.Windows.Forms;

namespace UpgradeWizard
{
    public class UpgradeWizard : WizardForm
    {
        private UserConfig userCfg;
        private treatment treat;
        private LanguageSelection languageSelection;
        private FileTypeSelection fileTypeSelection;

        public UpgradeWizard()
        {
            userCfg = new UserConfig();
            treat = new treatment(userCfg);
            ShowFinishButton = false;

            languageSelection = new LanguageSelection(userCfg, treat, this);
            fileTypeSelection = new FileTypeSelection(userCfg, this);
            CrushedProgress crushedProgress = new CrushedProgress(userCfg, treat, this);
            crushedProgress.AllowFinish = true;

            Pages.Add(languageSelection);
            Pages.Add(fileTypeSelection);
            Pages.Add(new CopyReady(userCfg, this));
            Pages.Add(crushedProgress);
            refreshCulture();
        }

        /// <summary>
        /// The page the wizard shows, or null before it shows one.
        /// </summary>
        private WizardPage ShownPage
        {
            get { return CurrentPage >= 0 && CurrentPage < Pages.Count ? Pages[CurrentPage] : null; }
        }

        /// <summary>
        /// Sets the title, the header and the button texts in the current UI culture.
        /// </summary>
        public void refreshCulture()
        {
            Title = Text = global::UpgradeWizard.Properties.Resources.Wizard_Title;
            panelTitle.Text = Title;
            buttonBack.Text = global::UpgradeWizard.Properties.Resources.Back;
            buttonCancel.Text = global::UpgradeWizard.Properties.Resources.Cancel;
            WizardPage page = ShownPage;
            if (page != null)
                panelHeader.Title = page.Title;
            if (page != null && page.AllowFinish)
                buttonNext.Text = global::UpgradeWizard.Properties.Resources.Finish;
            else
                buttonNext.Text = global::UpgradeWizard.Properties.Resources.Next;
        }

        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();
            // Mono raises VisibleChanged when a page is taken off the wizard, not when it is put back,
            // and the pages reload their texts on it: hide and show the page that is shown
            WizardPage page = ShownPage;
            if (page != null)
            {
                page.Hide();
                page.Show();
            }
            refreshCulture();
        }

        protected override void OnNextPage()
        {
            if (Pages[CurrentPage] == fileTypeSelection && !userCfg.oneChoice)
                languageSelection.WarningFinish();
            else
                base.OnNextPage();
        }

        protected override void OnCancel()
        {
            if (languageSelection.questionCancel())
                base.OnCancel();
        }

        protected override void OnFinishing()
        {
            if (languageSelection.questionFinish())
                base.OnFinishing();
        }
    }
}
