/*
 * A welcome dialog that keeps both its own window and the main Window1. Cancel closes both
 * windows. The static phoneNum and isCancelDialog are shared by every instance, readable from
 * other classes, and reset each time a dialog is built.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using System.IO.Ports;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Data.SQLite;
using static WpfApp1.DbManager;
using System.Net.Sockets;
using System.Media;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for ucDialogWelcome.xaml
    /// </summary>
    public partial class ucDialogWelcome : UserControl
    {
        /// <summary>
        /// Static, so it belongs to the class, not to one dialog; nothing in this class sets it to
        /// false.
        /// </summary>
        public static bool isCancelDialog = true;
        private Window windowWel;
        private Window1 windowMain;
        public  static string phoneNum;
        public ucDialogWelcome(Window w, Window1 WM)
        {
            try
            {
                windowWel = w;
                windowMain = WM;
                // Resetting the statics here clears any value left by an earlier dialog.
                phoneNum = "";
                isCancelDialog = true;
                InitializeComponent();

            }catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 1 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            } 
        }

        private void BtnCancelPhoneUser_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closes the dialog window first, then the main window.
                windowWel.Close();
                windowMain.Close();

            }catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 2 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }  
        }

        private void BtnAcceptPhoneUser_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
