/*
 * Displays a title and two labelled prices, rewriting each price with comma thousands separators,
 * plus an arrow icon that compares a new price with an older one. The constructor loads three
 * arrow images into static fields that every instance shares and each new instance reloads;
 * setIcon only reads them. The one-argument setIcon compares against the text already in the right
 * price block, so setThreePricesRight has to run first. The setters and tooltip methods catch and
 * log their errors, leaving the old text in place, while both setIcon overloads let parse errors
 * reach the caller.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for ucMultiplePriceFixed.xaml
    /// </summary>
    public partial class ucMultiplePriceFixed : UserControl
    {
        public ucMultiplePriceFixed()
        {
            try
            {
                InitializeComponent();
                InitialImages();
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        /// <summary>
        /// Shared by all instances; they stay null until a load succeeds, and setIcon then assigns
        /// no image.
        /// </summary>
        static ImageSource upimg;
        static ImageSource downimg;
        static ImageSource equalimg;

        public void InitialImages()
        {
            try
            {
                upimg = new BitmapImage(new Uri(@"../Images/uparrow1.png", UriKind.Relative));
                downimg = new BitmapImage(new Uri(@"../Images/downarrow1.png", UriKind.Relative));
                equalimg = new BitmapImage(new Uri(@"../Images/equal1.png", UriKind.Relative));
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        /// <summary>
        /// The three label setters copy text as given; any exception is logged under its own ##
        /// number.
        /// </summary>
        public void setLablePricesMain(string l)
        {
            try
            {
                tbMainTitle.Text = l;
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        public void setLabelPricesRight(string l)
        {
            try
            {
                tblockContentRight.Text = l;
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        public void setLabelPricesLeft(string l)
        {
            try
            {
                tblockContentLeft.Text = l;
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        /// <summary>
        /// Commas are stripped before parsing, so 1234567 and 1,234,567 both show as 1,234,567.
        /// Text that is not a whole number, such as 1234.5, or a value above 2,147,483,647 throws,
        /// is logged, and leaves the old price shown.
        /// </summary>
        public void setThreePricesRight(string s)
        {
            try
            {
                tblockPriceRight.Text = int.Parse(s.Replace(",", "")).ToString("N0", new System.Globalization.NumberFormatInfo() { NumberGroupSizes = new[] { 3 }, NumberGroupSeparator = ",", });
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 6 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        /// <summary>
        /// Same formatting as setThreePricesRight, applied to the left price block.
        /// </summary>
        public void setThreePricesLeft(string s)
        {
            try
            {
                tblockPriceLeft.Text = int.Parse(s.Replace(",", "")).ToString("N0", new System.Globalization.NumberFormatInfo() { NumberGroupSizes = new[] { 3 }, NumberGroupSeparator = ",", });
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 7 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        /// <summary>
        /// Shows the up image when pNew is larger than pP, down when smaller, and equal otherwise:
        /// 1,200 against 1,000 shows up.
        /// </summary>
        public void setIcon(string pNew, string pP)
        {
            int pNewInt = int.Parse(pNew.Replace(",", ""));
            int pPInt = int.Parse(pP.Replace(",", ""));
            if (pNewInt > pPInt)
            {
                iconPrice.Source = upimg;
            }
            else if (pNewInt < pPInt)
            {
                iconPrice.Source = downimg;
            }
            else if (pNewInt == pPInt)
            {
                iconPrice.Source = equalimg;
            }
        }
        /// <summary>
        /// Compares with the parsed right price block, so an empty or non-numeric block makes
        /// int.Parse throw before the icon changes.
        /// </summary>
        public void setIcon(string pNew)
        {
            int pNewInt = int.Parse(pNew.Replace(",", ""));
            int pPInt = int.Parse(tblockPriceRight.Text.Replace(",", ""));
            if (pNewInt > pPInt)
            {
                iconPrice.Source = upimg;
            }
            else if (pNewInt < pPInt)
            {
                iconPrice.Source = downimg;
            }
            else if (pNewInt == pPInt)
            {
                iconPrice.Source = equalimg;
            }
        }
        /// <summary>
        /// A null argument reformats the price already shown in the right block; any other value is
        /// parsed and formatted the same way, so the tooltip can hold a different number from the
        /// block.
        /// </summary>
        public void set_tooltip_right(string pp)
        {
            try
            {
                int price;
                if (!(pp == null))
                {
                    price = int.Parse(pp.Replace(",", ""));
                    tblockPriceRight.ToolTip = price.ToString("N0", new System.Globalization.NumberFormatInfo() { NumberGroupSizes = new[] { 3 }, NumberGroupSeparator = ",", });
                }
                else
                {
                    price = int.Parse(tblockPriceRight.Text.Replace(",", ""));
                    tblockPriceRight.ToolTip = price.ToString("N0", new System.Globalization.NumberFormatInfo() { NumberGroupSizes = new[] { 3 }, NumberGroupSeparator = ",", });
                }
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 8 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        /// <summary>
        /// Mirrors set_tooltip_right for the left price block.
        /// </summary>
        public void set_tooltip_left(string pp)
        {
            try
            {
                int price;
                if (!(pp == null))
                {
                    price =int.Parse(pp.Replace(",", ""));
                    tblockPriceLeft.ToolTip = price.ToString("N0", new System.Globalization.NumberFormatInfo() { NumberGroupSizes = new[] { 3 }, NumberGroupSeparator = ",", });
                }
                else
                {
                    price = int.Parse(tblockPriceLeft.Text.Replace(",", ""));
                    tblockPriceLeft.ToolTip = price.ToString("N0", new System.Globalization.NumberFormatInfo() { NumberGroupSizes = new[] { 3 }, NumberGroupSeparator = ",", });
                }
            }catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 9 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
