/*
 * After an uninstall, this installer reads the "path" install parameter, drops its last backslash,
 * and deletes an Images folder, a database file and Error.txt that sit directly under that
 * directory. Each deletion swallows its own exceptions, so an uninstall never fails on leftover
 * files.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Text;
using System.Management;
using System.IO;
using System.Configuration.Install;
using System.Collections;
using System.Windows.Forms;

namespace WpfApp1
{
    [RunInstaller(true)]
    public class RemoveFiles : System.Configuration.Install.Installer
    {
        public RemoveFiles()
        {
        }

        protected override void OnAfterUninstall(IDictionary savedState)
        {
            string pathTargetDir = Context.Parameters["path"];
            // Deleting the last backslash turns a value such as "C:\App\\" into "C:\App\", so the
            // file names appended below join on exactly one separator.
            int index = pathTargetDir.LastIndexOf('\\');
            StringBuilder builder = new StringBuilder(pathTargetDir);
            builder.Remove(index, 1);
            pathTargetDir = builder.ToString();
            // Each helper catches everything itself, so a failure in one still lets the later
            // deletions run.
            DeleteFolderImage(pathTargetDir);
            DeleteDB(pathTargetDir);
            DeleteError(pathTargetDir);
        }

        private void DeleteDB(string pathTargetDir)
        {
            try
            {
                // File.Delete does not throw when the file is absent.
                File.Delete(pathTargetDir + "zarbaha_version2.db");
            }
            catch (Exception)
            {
            }
        }
        private void DeleteFolderImage(string pathTargetDir)
        {
            try
            {
                string pathAndImage = pathTargetDir + "Images";
                DirectoryInfo di = new DirectoryInfo(pathAndImage);
                if (Directory.Exists(pathAndImage))
                {
                    // The true argument removes the folder recursively, contents included.
                    di.Delete(true);
                }
            }
            catch (Exception)
            {
            }
        }

        private void DeleteError(string pathTargetDir)
        {
            try
            {
                File.Delete(pathTargetDir + "Error.txt");
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only when disposing explicitly and only when it was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
