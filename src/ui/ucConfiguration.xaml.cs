/*
 * Lets the user edit the connection settings, host DNS and port, and shows the IMEI, all taken
 * from the SettingObject passed in. Saving checks the port text, builds a fresh SettingObject
 * holding only port and DNS, hands it to settingTable.UpdateConfig, tells the user to restart the
 * program and closes the hosting window.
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
    /// Interaction logic for ucConfiguration.xaml
    /// </summary>
    public partial class ucConfiguration : UserControl
    {
        private  Window tabWindow;
        private  string CurrTheme;
        private  string CurrThemeText;
        private  SettingObject setObj;
        /// <summary>
        /// Fields are set before InitializeComponent and MyInitialize, since MyInitialize reads
        /// setObj and writes into the controls.
        /// </summary>
        public ucConfiguration(Window cont, string name, string nameText,SettingObject so)
        {
            try
            {
                tabWindow =  cont;
                CurrTheme  = name;
                CurrThemeText = nameText;
                setObj = so;
                InitializeComponent();
                MyInitialize();
            }
            catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 1 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void btnSaveconfiguration_Click(object sender, RoutedEventArgs e)
        {
            try {

                string prt = txbPort.Text;

                // Only the length is checked: "80" is rejected, while "8080" or "abcde" pass.
                if(prt.Length < 4){
                    System.Windows.Forms.MessageBox.Show("دزگاه باید 4 رقمی باشد");
                }else{
                    // A new object carries just the port and DNS; the IMEI shown on screen is not
                    // put into it.
                    SettingObject newSetting = new SettingObject();
                    newSetting.setPortNumber(prt);
                    newSetting.setHostDNS(txbDns.Text);
                    settingTable.UpdateConfig(newSetting);
                    System.Windows.Forms.MessageBox.Show("با موفقیت ذخیره شد برای مشاهده تغییرات یکبار برنامه را ببندید و دوباره باز کنید.سپاس","پیغام",System.Windows.Forms.MessageBoxButtons.OK,  System.Windows.Forms.MessageBoxIcon.Information);
                    // Closes the window given to the constructor, which ends this screen after a
                    // save.
                    tabWindow.Close();
                }
                
            }catch (Exception r){

                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 2 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        /// <summary>
        /// Copies the stored DNS, port and IMEI into the text boxes; a failure is logged with tag 3
        /// and leaves the boxes as they are.
        /// </summary>
        void MyInitialize(){
            
            try
            {
                txbDns.Text = setObj.getHostDNS();
                txbPort.Text =   setObj.getPortNumber();
                tbImei.Text = setObj.getIMEI();
            }catch (Exception r){
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 3 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
