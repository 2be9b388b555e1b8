/*
 * Asks the user for a mobile number. Accept stores it and sets the accepted flag only when the
 * text fits an eleven-character pattern, then closes the window, after which getIsAccept and
 * getPhone report the outcome. Loading shows part of the serial from Serial, and the text box
 * swaps a placeholder in and out on mouse enter and leave. Each handler logs its exceptions
 * through ErrorHandling instead of throwing.
 */
using System;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for WindowWelcome.xaml
    /// </summary>
    public partial class WindowWelcome : Window
    {
        /// <summary>
        /// These stay false and empty unless a number passes validation, so closing the window any
        /// other way reports no acceptance.
        /// </summary>
        bool isAccept;
        String phoneNum = "";
        public WindowWelcome()
        {
            isAccept = false;
            phoneNum = "";
            InitializeComponent();
        }
        public bool getIsAccept()
        {
            return isAccept;
        }
        public String getPhone()
        {
            return phoneNum;
        }
        private void BtnAcceptPhoneUser_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The placeholder 09xxxxxxxxx fails the check, so accepting without typing shows
                // the message and leaves the window open.
                if (IsNumberic(tbPhoneUser.Text))
                {
                    isAccept = true;
                    phoneNum = tbPhoneUser.Text;
                    Close();
                }
                else
                {
                    MessageBox.Show("شماره وارد شده صحیح نمی باشد");
                }
            }catch(Exception ex)
            {
                // The number after ## marks which catch block in the class wrote the entry.
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        private bool IsNumberic(string numberPhone)
        {
            // Requires 09 and exactly nine more digits: 09123456789 passes, while 9123456789 and
            // 091234567890 fail.
            Regex reg = new Regex("^09[0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9][0-9]$");
            if ((!reg.IsMatch(numberPhone)) || (numberPhone.Length < 11))
            {
                return false;
            }
            return true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Serial sr = new Serial();
                // Substring(6, 9) needs a serial of at least 15 characters; a shorter one throws,
                // is logged, and the label stays unchanged.
                serialShowToUser.Content = sr.GetSerialNum().Substring(6, 9);
            }catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void tbPhoneUser_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the exact placeholder is cleared, so a typed number survives the pointer
                // re-entering; the brush change sets typed text apart from the placeholder.
                if (tbPhoneUser.Text.Equals("09xxxxxxxxx"))
                {
                    tbPhoneUser.Text = "";
                    tbPhoneUser.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFromString("#ffd500"));
                }
            }catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void tbPhoneUser_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // The placeholder and its brush come back only when the box was left empty.
                if (tbPhoneUser.Text.Equals(""))
                {
                    tbPhoneUser.Text = "09xxxxxxxxx";
                    tbPhoneUser.Foreground = (SolidColorBrush)(new BrushConverter().ConvertFromString("#ffffff"));
                }
            }catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
