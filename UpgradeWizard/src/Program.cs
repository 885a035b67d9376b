/*
 * Turns on visual styles before the wizard window is made, then runs that window as the main form
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace UpgradeWizard
{
    static class Program
    {
        /// <summary>
        /// Runs the upgrade wizard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new UpgradeWizard());
        }
    }
}
