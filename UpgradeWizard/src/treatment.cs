/*
 * Copies the files of the checked types from the old installation to the new one. Each type is
 * the sub-folder of the source named like its UserConfig flag; a file lands at the same place under
 * the target, over whatever stands there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace UpgradeWizard
{
    public class treatment
    {
        private UserConfig userCfg;
        private string sourcePath;
        private string targetPath;
        private List<string> files = new List<string>();

        public treatment(UserConfig userCfgParam)
        {
            userCfg = userCfgParam;
        }

        /// <summary>
        /// Reads the source and target folders from the appSettings SourcePath and TargetPath.
        /// </summary>
        public void setSourcePath()
        {
            sourcePath = Path.GetFullPath(ConfigurationManager.AppSettings["SourcePath"]);
            targetPath = Path.GetFullPath(ConfigurationManager.AppSettings["TargetPath"]);
        }

        /// <summary>
        /// Lists the files of the checked types under the source folder and returns their count.
        /// </summary>
        public int setTotal_Crushed()
        {
            bool[] chosen = { userCfg.data, userCfg.describer, userCfg.document, userCfg.filePrint,
                              userCfg.formulas, userCfg.global, userCfg.image, userCfg.query };
            string[] folders = { "data", "describer", "document", "filePrint",
                                 "formulas", "global", "image", "query" };

            files.Clear();
            for (int i = 0; i < folders.Length; i++)
            {
                string folder = Path.Combine(sourcePath, folders[i]);
                if (chosen[i] && Directory.Exists(folder))
                    files.AddRange(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
            }
            return files.Count;
        }

        /// <summary>
        /// Copies the listed files, one step of the bar each. labelFile shows the file being copied
        /// and labelErr the number of files that could not be copied.
        /// </summary>
        public void crushed(ProgressBar progressBar, Label labelErr, Label labelFile, Control page, ComponentResourceManager resources)
        {
            int errors = 0;
            foreach (string file in files)
            {
                labelFile.Text = file;
                try
                {
                    string target = Path.Combine(targetPath, file.Substring(sourcePath.Length).TrimStart(Path.DirectorySeparatorChar));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (FileStream source = File.OpenRead(file))
                    using (FileStream copy = File.Create(target))
                        source.CopyTo(copy);
                }
                catch (Exception)
                {
                    errors++;
                }
                labelErr.Text = errors.ToString();
                progressBar.Increment(1);
                page.Refresh();
            }
        }
    }
}
