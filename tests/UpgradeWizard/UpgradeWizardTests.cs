/*
 * Drives the upgrade wizard form through its pages inside a fresh temporary folder. The
 * constructor creates the folder, makes it the current directory and shows the wizard, and Dispose
 * undoes all three after each test and puts the UI culture back to en-US, so a language chosen in
 * one test cannot carry into the next. The helpers find controls by name anywhere in the form,
 * read the private userCfg settings by reflection, and tick list entries much as a user would.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UpgradeWizard;
using Xunit;

namespace Tests
{
    public class UpgradeWizardTests : IDisposable
    {
        readonly UpgradeWizard.UpgradeWizard wizard = new UpgradeWizard.UpgradeWizard();
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string startFolder = Environment.CurrentDirectory;

        public UpgradeWizardTests()
        {
            Directory.CreateDirectory(folder);
            // The OldVersion and NewVersion paths in the copy test are relative, so they resolve
            // inside this folder.
            Environment.CurrentDirectory = folder;
            wizard.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            wizard.Dispose();
            Environment.CurrentDirectory = startFolder;
            Directory.Delete(folder, true);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        }

        T Find<T>(string name) where T : Control
        {
            // Throws if no control has that name, since the first element of an empty result is
            // read.
            return (T)wizard.Controls.Find(name, true)[0];
        }

        string HeaderTitle
        {
            get { return ((Dravenex.Windows.Forms.PanelBar)Find<Control>("panelHeader")).Title; }
        }

        UserConfig Config
        {
            get { return (UserConfig)typeof(UpgradeWizard.UpgradeWizard).GetField("userCfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard); }
        }

        void Check(params int[] items)
        {
            CheckedListBox list = Find<CheckedListBox>("CLB_FileType");
            foreach (int item in items)
            {
                // Each item is both ticked and selected, as a mouse click on it would do.
                list.SetItemChecked(item, true);
                list.SelectedIndex = item;
            }
        }

        void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        [Fact]
        public void FrenchTurnsThePagesTheTitleAndTheButtonsFrench()
        {
            Assert.Equal("Upgrade wizard", wizard.Text);
            // Index 1 is French, which retitles the form and the buttons at once.
            Find<ComboBox>("cb_select_lang").SelectedIndex = 1;

            Assert.Equal("Assistant de mise à niveau", wizard.Text);
            Assert.Equal("Langue", HeaderTitle);
            Assert.Equal("Langue de l'assistant :", Find<Label>("label3").Text);
            Assert.Equal("< Précédent", Find<Button>("buttonBack").Text);
            Assert.Equal("Annuler", Find<Button>("buttonCancel").Text);

            wizard.ButtonNext.PerformClick();
            Assert.Equal("Types de fichiers", HeaderTitle);
            Assert.Equal("Suivant >", wizard.ButtonNext.Text);
            Assert.Equal("Données", Find<CheckedListBox>("CLB_FileType").Items[0]);
        }

        [Fact]
        public void TheFileTypesPageFollowsALanguageChangedAfterItWasShown()
        {
            ComboBox language = Find<ComboBox>("cb_select_lang");
            language.SelectedIndex = 1;
            wizard.ButtonNext.PerformClick();
            Find<Button>("buttonBack").PerformClick();
            // Switching back to English after the file types page has been visited once must reach
            // that page again on the next visit.
            language.SelectedIndex = 0;
            Assert.Equal("Language", HeaderTitle);
            wizard.ButtonNext.PerformClick();

            Assert.Equal("Check the types of files to copy:", Find<Label>("label1").Text);
            Assert.Equal("Data", Find<CheckedListBox>("CLB_FileType").Items[0]);
            Check(0, 6);
            // Entries 0 and 6 set the data and image flags, as the next test shows in full.
            Assert.True(Config.data && Config.image);
        }

        [Fact]
        public void CheckedEntriesSetTheirFileTypeFlags()
        {
            wizard.ButtonNext.PerformClick();
            // oneChoice stays false until at least one entry is ticked.
            Assert.False(Config.oneChoice);

            Check(0, 6);

            Assert.True(Config.oneChoice);
            Assert.True(Config.data);
            Assert.True(Config.image);
            Assert.False(Config.describer || Config.document || Config.filePrint || Config.formulas || Config.global || Config.query);

            wizard.ButtonNext.PerformClick();
            Find<Button>("buttonBack").PerformClick();
            // Going forward and back again keeps the ticks and the flags.
            Assert.Equal(new[] { 0, 6 }, Find<CheckedListBox>("CLB_FileType").CheckedIndices.Cast<int>());
            Assert.True(Config.data && Config.image);
        }

        [Fact]
        public void TheCheckedTypesAreCopiedOverTheTargetAndFailuresCounted()
        {
            Write("OldVersion/data/a.txt", "new a");
            Write("OldVersion/data/sub/b.txt", "b");
            Write("OldVersion/image/c.png", "c");
            Write("OldVersion/image/d.png", "d");
            Write("OldVersion/document/e.doc", "e");
            // The target already holds an older a.txt, which the copy must overwrite.
            Write("NewVersion/data/a.txt", "old a");
            Directory.CreateDirectory("NewVersion/image/d.png");

            wizard.ButtonNext.PerformClick();
            Check(0, 6);
            wizard.ButtonNext.PerformClick();
            // Two more clicks go from the file types page to the copy page, and the copy has
            // finished by then.
            wizard.ButtonNext.PerformClick();

            Assert.Equal("Copy", HeaderTitle);
            Assert.Equal("new a", File.ReadAllText("NewVersion/data/a.txt"));
            Assert.Equal("b", File.ReadAllText("NewVersion/data/sub/b.txt"));
            Assert.Equal("c", File.ReadAllText("NewVersion/image/c.png"));
            // Document files were not ticked, so nothing of theirs is copied.
            Assert.False(Directory.Exists("NewVersion/document"));
            Assert.Equal("1", Find<Label>("labelErr").Text);
            ProgressBar bar = Find<ProgressBar>("progressBar1");
            // The bar ends full even though one copy failed.
            Assert.Equal(bar.Maximum, bar.Value);
            Assert.Equal(5, bar.Maximum);
        }
    }
}
