/*
 * Hands off to a separate updater: shows a notice, launches Updater.exe maximized, sets the
 * Upgrade setting to "0", then shuts the application down; any exception is logged to a file.
 */
using System;
using System.Diagnostics;
using System.Windows;

namespace WpfApp1
{
	class Upgrade
	{
		public void UpgradeExe()
		{
			try
			{
				MessageBox.Show("برنامه در حال به روز رسانی می باشد");
				var P = new Process();
				P.StartInfo.FileName = "Updater.exe";
				P.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
				P.Start();
				DbManager.settingTable.Update("Upgrade", "0");
				Application.Current.Shutdown();
			}
			catch (Exception ex)
			{
				WpfApp1.ui.ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
			}

		}
	}
}
