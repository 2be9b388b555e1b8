/*
 * Computes the price of a given weight of gold from two typed inputs, the weight and an ojrat
 * percent, and the Pure, Profit and Tax values read from the settings table. The Calculate button
 * runs calculate_all, which works out six amounts: the pure price itself, raw gold, ojrat, profit,
 * tax and total. A matching set_price method writes each amount to its text block with comma
 * grouping. Each calculate_ method reads the text boxes and settings again on its own, so the only
 * state shared between steps is the controls. Window_Loaded closes the window when any setting
 * reads as zero. Every handler catches exceptions and logs them to file with a numbered tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for ArzeshAfzodeh.xaml
    /// </summary>
    public partial class arzeshAfzodeh : Window
    {
        public double weight_user;
        public double ojrat_user;
        /// <summary>
        /// Characters the weight and ojrat boxes accept: the ten digits and the dot, compared as
        /// one-character strings.
        /// </summary>
        List<string> lstNumber = new List<string>(new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "." });
        /// <summary>
        /// Static, so it is shared by every instance of this window; Window_Loaded sets it to true.
        /// </summary>
        public static bool flagIsOpen;

        public arzeshAfzodeh()
        {
            InitializeComponent();
        }

        private void BtnCalculate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only empty text is checked here; text that double.Parse cannot read throws later
                // inside calculate_all, whose own handler logs it.
                if (tbOjrat.Text.Equals("") == true || tbWeight.Text.Equals("") == true)
                {
                    MessageBox.Show("لطفا وزن و اجرت را وارد نمایید");
                }
                else
                {
                    calculate_all();
                }
            }
            catch (Exception ex)
            {
                // The number after ## tells which handler in this class logged the error, and
                // TargetSite names the method that threw.
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        public void calculate_all()
        {
            try
            {
                // Repeats the button's check, so a direct call with an empty box does nothing.
                if (tbOjrat.Text.Equals("") == false && tbWeight.Text.Equals("") == false)
                {
                    // If a step throws, the steps after it are skipped and their labels keep their
                    // older text. Each calculate_ call reads the boxes and queries the settings
                    // again, and calculate_total_price recomputes ojrat, profit and tax rather
                    // than reusing these results.
                    set_price_pure(get_pure());
                    set_price_custom(calculate_price_gold());
                    set_price_ojrat(calculate_ojrat());
                    set_price_profit(calculate_profit());
                    set_price_tax(calculate_tax());
                    set_price_total(calculate_total_price());
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void TbWeight_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                char[] ch = e.Text.ToCharArray();
                //تعداد خانم های asci
                for (int i = 0; i < ch.Length; i++)
                {
                    // One character outside lstNumber rejects the whole input: marking the event
                    // handled keeps the TextBox from receiving it.
                    if (!lstNumber.Contains(ch[i].ToString()))
                    {
                        e.Handled = true;
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void TbOjrat_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                char[] ch = e.Text.ToCharArray();
                //تعداد خانم های asci
                for (int i = 0; i < ch.Length; i++)
                {
                    // Same filter as the weight box, applied to the ojrat box.
                    if (!lstNumber.Contains(ch[i].ToString()))
                    {
                        e.Handled = true;
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private double get_weight()
        {
            // Parsed with the current culture; empty or malformed text throws, and the caller's
            // handler deals with it.
            return double.Parse(tbWeight.Text);
        }

        private double get_ojrat()
        {
            return double.Parse(tbOjrat.Text);
        }

        private double get_profit()
        {
            double numProfit = 0.0;
            try
            {
                DataTable result = DbManager.settingTable.getSomeRecords("param='Profit'", null);
                // 0 is returned when the Profit row is missing, appears more than once, or fails
                // to parse (that error is logged); Window_Loaded takes 0 to mean the setting is
                // missing.
                if (result.Rows.Count == 1)
                {
                    numProfit = double.Parse(result.Rows[0].Field<string>("value"));
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return numProfit;
        }

        private int get_pure()
        {
            int numPure = 0;
            try
            {
                DataTable result = DbManager.settingTable.getSomeRecords("param='Pure'", null);
                if (result.Rows.Count == 1)
                {
                    // int.Parse, so a Pure value with a fraction fails, is logged, and yields 0.
                    numPure = int.Parse(result.Rows[0].Field<string>("value"));
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 6 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return numPure;
        }

        private double get_tax()
        {
            double numTax = 0.0;
            try
            {
                DataTable result = DbManager.settingTable.getSomeRecords("param='Tax'", null);
                if (result.Rows.Count == 1)
                {
                    // Same lookup as get_profit, on the Tax row; any failure yields 0.
                    numTax = double.Parse(result.Rows[0].Field<string>("value"));
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 7 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return numTax;
        }

        /// <summary>
        /// Rule for every set_price method: a must be whole, and is parsed as an int here and as a
        /// long in the others, so amounts past 2,147,483,647 still show. Otherwise Parse throws,
        /// the error is logged and the label keeps its old text. Example: 1234560 shows as
        /// "1,234,560".
        /// </summary>
        private void set_price_pure(int a)
        {
            try
            {
                txtblockPure.Text = int.Parse(a.ToString().Replace(",", "")).ToString("N0", new NumberFormatInfo { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 8 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void set_price_ojrat(double a)
        {
            try
            {
                txtblockOjrat.Text = long.Parse(a.ToString().Replace(",", "")).ToString("N0", new NumberFormatInfo { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 9 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void set_price_profit(double a)
        {
            try
            {
                txtblockProfit.Text = long.Parse(a.ToString().Replace(",", "")).ToString("N0", new NumberFormatInfo { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 10 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void set_price_tax(double a)
        {
            try
            {
                txtblockTax.Text = long.Parse(a.ToString().Replace(",", "")).ToString("N0", new NumberFormatInfo { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 11 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void set_price_custom(double a)
        {
            try
            {
                // The weight label is written before the amount is parsed, so it changes even when
                // the amount then fails.
                lbCustome.Content = "مبلغ " + get_weight() + " گرم طلا : ";
                txtblockCustome.Text = long.Parse(a.ToString().Replace(",","")).ToString("N0", new NumberFormatInfo { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 12 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void set_price_total(double a)
        {
            try
            {
                txtblockTotal.Text = long.Parse(a.ToString().Replace(",", "")).ToString("N0", new NumberFormatInfo { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 13 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        //*************** calculate ***************

        private double calculate_ojrat()
        {
            //مبلغ اجرت
            double weight = this.get_weight();
            double ojrat = this.get_ojrat() / 100;
            int pure = this.get_pure();
            // The percent becomes a fraction one line above. Example: weight 2, pure 1,000,000 and
            // ojrat 15 give 300,000. Dividing by 10, rounding and multiplying back rounds to the
            // nearest 10. Math.Round's default sends halves to the even neighbour, so 12,345
            // becomes 12,340 and 12,355 becomes 12,360.
            return Math.Round(weight * pure * ojrat / 10) * 10;
        }

        private double calculate_profit()
        {
            double weight = this.get_weight();
            int pure = this.get_pure();
            double profit = this.get_profit() / 100;
            double ojrat = this.get_ojrat() / 100;
            // Profit is charged on gold plus ojrat. With profit 7 and the values above: 2,000,000
            // × 0.07 × 1.15 = 161,000.
            return Math.Round(weight * pure * profit * (1 + ojrat) / 10) * 10;
        }

        private double calculate_arzesh_afzodeh()
        {
            double weight = this.get_weight();
            int pure = this.get_pure();
            double ojrat = this.get_ojrat() / 100;
            double profit = this.get_profit() / 100;
            // ojrat + profit + ojrat×profit is the combined markup, so this equals the ojrat and
            // profit amounts together before their separate rounding: 2,000,000 × 0.2305 = 461,000
            // in the running example.
            return Math.Round(weight * pure * (ojrat + profit + (ojrat * profit)) / 10) * 10;
        }

        private double calculate_tax()
        {
            double addedValue = calculate_arzesh_afzodeh();
            double tax = this.get_tax() / 100;

            // Tax applies only to the added value, not to the raw gold: tax 9 gives 461,000 × 0.09
            // = 41,490.
            return Math.Round(addedValue * tax / 10) * 10;
        }

        private double calculate_total_price()
        {
            double ojrat_price = calculate_ojrat();
            double profit_price = calculate_profit();
            double tax = calculate_tax();
            double weight = this.get_weight();
            double pure = this.get_pure();
            // Adds the already rounded parts to the unrounded raw gold value, then rounds once
            // more: 300,000 + 161,000 + 41,490 + 2,000,000 = 2,502,490.
            return Math.Round((ojrat_price + profit_price + tax + (weight * pure))/10) * 10;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Set before the settings check, so it is true even when the window closes right
            // after.
            flagIsOpen = true;
            // Zero is how get_profit, get_tax and get_pure report a missing or unreadable setting,
            // so any zero closes the window, and so does a setting actually stored as 0.
            if (get_profit().Equals(0.0) || get_tax().Equals(0.0) || get_pure().Equals(0))
            {
                MessageBox.Show("شما اطلاعات لازم برای دسترسی به این صفحه را ندارید");
                windowArzeshAfzodeh.Close();
            }
            else
            {
                // Each get_ call here queries the settings table again.
                lbProfit.Content = "مبلغ سود (" + this.get_profit() + "%) : ";
                lbArzesh.Content = "مبلغ مالیات بر ارزش افزوده (" + this.get_tax() + "%) : ";
            }
        }

        private double calculate_price_gold()
        {
            //مبلغ خام
            double weight = this.get_weight();
            int pure = this.get_pure();
            // Raw gold value rounded to the nearest 10. Example: 2.5 g at 1,000,003 is
            // 2,500,007.5, shown as 2,500,010.
            return Math.Round(weight * pure/10) * 10;
        }
    }
}
