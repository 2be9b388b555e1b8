/*
 * Shows the version string Window1.Current.AppVer after a fixed label. An exception while building
 * the window is handed to ErrorHandling.WriteError2File instead of being thrown.
 */
using System;
using System.Windows;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for AboutUsWindow.xaml: the program's name and version.
    /// </summary>
    public partial class AboutUsWindow : Window
    {
        public AboutUsWindow()
        {
            try
            {
                InitializeComponent();
                tblockVersion.Text = "نگارش : " + Window1.Current.AppVer;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
