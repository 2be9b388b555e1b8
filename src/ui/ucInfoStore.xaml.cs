using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for ucInfoStore.xaml
    /// </summary>
    public partial class ucInfoStore : UserControl
    {
        public ucInfoStore()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The logo is loaded from the logo folder as tabSetting loads it. An empty logo name keeps
        /// the logo already shown, since an empty name saves no new logo.
        /// </summary>
        public void setText(string shopName, string etehadiehName, string logoName)
        {
            try
            {
                tblockShopName.Text = shopName;
                tblockEtehadiehName.Text = etehadiehName;
                if (logoName != "")
                {
                    AllPath all = new AllPath();
                    imgLogo.Source = new BitmapImage(new Uri(all.createLogoFolder() + "\\" + logoName, UriKind.RelativeOrAbsolute));
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        public void delete_image_logo()
        {
            try
            {
                imgLogo.Source = null;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
