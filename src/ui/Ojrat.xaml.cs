/*
 * For each row of the ojrat table, shows the final sale price of one gram of gold with that row's
 * ojrat percent and extra money. The price uses the Pure, Profit and Tax strings from a
 * SettingObject. Window_Loaded checks that all three settings are non-empty, fills the header
 * labels and calls FillDataGrid. FillDataGrid turns each table row into a ClassOjrat, prices it
 * with GetSellMount and binds the static lstRows to dataGridOjrat. After an insert through
 * AddOjrat the settings are reloaded and the grid refilled; deletion goes through WndMessageBox.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for ojrat.xaml
    /// </summary>
    public partial class ojrat : Window
    {
        public SettingObject so;
        /// <summary>
        /// Static, so shared by every ojrat window. Window_Loaded replaces it, and FillDataGrid
        /// clears and refills that same list.
        /// </summary>
        static List<ClassOjrat> lstRows;
        /// <summary>
        /// Set to true on load, before the settings check.
        /// </summary>
        public static bool flagIsOpen ;
        public ojrat(SettingObject so)
        {
            try
            {
                InitializeComponent();
                // Used by Window_Loaded; RefreshDataGrid reads its own settings and leaves this
                // field unchanged.
                this.so = so;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 1 "+ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                flagIsOpen = true;
                lstRows = new List<ClassOjrat>();
                // Only empty strings are rejected here. A non-numeric setting passes, makes the
                // int.Parse below throw, gets logged, and leaves the grid unfilled.
                if (so.getTax().Equals("") == true || so.getProfit().Equals("") == true || so.getPure().Equals("") == true)
                {
                    MessageBox.Show("شما اطلاعات لازم برای دسترسی به این صفحه را ندارید");
                    windowOjrat.Close();
                }
                else
                {
                    // Pure must be a whole number for int.Parse; it is shown with comma grouping,
                    // e.g. 1000000 as 1,000,000.
                    string my_Pure = int.Parse(so.getPure().ToString()).ToString("N0", new NumberFormatInfo { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });
                    lbOjratCustom.Content = "فروش یک گرم طلای 18 عیار ساخته با سود" + so.getProfit() + "% و مالیات " + so.getTax() + "%";
                    lbGoldPure.Content = "یک گرم طلای خام : " + my_Pure ;
                    FillDataGrid(so);
                }


            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private double GetSellMount(double p_,double m_,SettingObject so)
        {
            double pure = double.Parse(so.getPure());
            double profit = double.Parse(so.getProfit()) / 100;
            double tax = double.Parse(so.getTax()) / 100;
            double ojrat = p_/100;
            // Named weight but holds a price: the pure price of one gram plus the row's extra
            // money m_.
            double weight = pure + m_;
            double res_ojrat = 1 * (weight) * (ojrat);
            double res_profit =1 * (weight) * (profit) * (1 + (ojrat));
            double res_tax= 1 * (weight) * (ojrat + profit + (ojrat * profit)) * (tax);
            // The parts are added unrounded, which comes to weight × (1 + A × (1 + tax)) with A =
            // ojrat + profit + ojrat×profit. Example: pure 1,000,000, money 0, ojrat 15, profit 7
            // and tax 9 give A = 0.2305 and 1,251,245.
            double total_res = res_ojrat + res_profit + res_tax + (1*weight);
            return total_res;
        }

        public void FillDataGrid(SettingObject so)
        {
            try
            {
                string my_Pure = int.Parse(so.getPure().ToString()).ToString("N0", new NumberFormatInfo { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });
                lbGoldPure.Content = "یک گرم طلای خام : " + my_Pure;
                // Rows come sorted by percent ascending, and the grid shows them in that order.
                DataTable result = DbManager.ojratTable.getSomeRecords(null, "percent asc");
                lstRows.Clear();
                if (result != null)
                {
                    if (result.Rows.Count != 0)
                    {
                        for (int i = 0; i < result.Rows.Count; i++)
                        {
                            ClassOjrat mClassRow = new ClassOjrat();
                            // Columns are matched by name, so their order in the table does not
                            // matter; other columns are ignored.
                            for (int ii = 0; ii < result.Columns.Count; ii++)
                            {
                                DataColumn currntCol = result.Columns[ii];

                                if (currntCol.ColumnName.Equals("money"))
                                {
                                    if (result.Rows[i][ii].ToString().Equals(""))
                                    {
                                        // Empty money is shown and calculated as 0.
                                        mClassRow.money = "0";
                                    }
                                    else
                                    {
                                        mClassRow.money = result.Rows[i][ii].ToString();
                                    }
                                }
                                else if (currntCol.ColumnName.Equals("percent"))
                                {
                                    if (result.Rows[i][ii].ToString().Equals(""))
                                    {
                                        mClassRow.percent = "0%";
                                    }
                                    else
                                    {
                                        // Percent is kept with a trailing % for display and
                                        // stripped again before the calculation.
                                        mClassRow.percent = result.Rows[i][ii].ToString() + "%";
                                    }
                                }
                                else if (currntCol.ColumnName.Equals("id"))
                                {
                                    mClassRow.id = int.Parse(result.Rows[i][ii].ToString());
                                }
                            }

                            // Both money and percent columns must exist. Without one, that field
                            // stays null, parsing throws, and the fill ends with a logged error.
                            double _percent = double.Parse(mClassRow.percent.Replace("%", ""));
                            double _money = double.Parse(mClassRow.money);

                            // Rounds to a whole amount, then to the nearest 10 with halves going
                            // to even: 1,251,245 is 125,124.5 tens, rounded to 125,124, shown as
                            // 1,251,240.
                            int _sell = (int)Math.Round((int)Math.Round(GetSellMount(_percent, _money, so)) / 10d) * 10;
                            mClassRow.sell = _sell.ToString("N0", new NumberFormatInfo { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });

                            lstRows.Add(mClassRow);
                        }
                        // Reset to null first because lstRows is the same List instance each time.
                        // Assigning the same reference would not make the grid read it again, and
                        // a List raises no change events.
                        dataGridOjrat.ItemsSource = null;
                        dataGridOjrat.ItemsSource = lstRows;
                    }
                    else
                    {
                        // With no rows the grid is still rebound and shows an empty list.
                        dataGridOjrat.ItemsSource = null;
                        dataGridOjrat.ItemsSource = lstRows;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void BtnAddOjrat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AddOjrat add = new AddOjrat();
                add.ShowDialog();
                // ShowDialog blocks until AddOjrat closes; the grid is refreshed only when it
                // reports an insert.
                if (add.isInsert == true)
                {
                    RefreshDataGrid();
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        public void RefreshDataGrid()
        {
            try
            {
                // Reads the current settings from the database, so the pure price and sell amounts
                // follow changes made since the window opened. The profit and tax label set on
                // load is not rewritten.
                SettingObject so = DbManager.settingTable.readAllSetting();
                FillDataGrid(so);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void BtnDeleteRecordOjrat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The cast relies on grid items being ClassOjrat, which is what FillDataGrid
                // binds.
                ClassOjrat current = (ClassOjrat)dataGridOjrat.SelectedItem;
                if (current != null)
                {
                    // The selected row and this window are passed to WndMessageBox; this method
                    // does not refresh the grid itself.
                    WndMessageBox wnd = new WndMessageBox("حذف", "ojrat", current, this);
                    wnd.ShowDialog();
                }
                else
                {
                    MessageBox.Show("سطری برای حذف انتخاب نشده است");
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 6 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
