using System;
using System.Windows;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for AddOjrat.xaml: adds one making-charge rate, a percent and an amount
    /// of money per gram.
    /// </summary>
    public partial class AddOjrat : Window
    {
        /// <summary>
        /// True once a rate was stored, so the ojrat window refreshes its grid.
        /// </summary>
        public bool isInsert;

        public AddOjrat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An empty box is stored as empty, which the ojrat grid shows as 0. Any other value must
        /// parse as the number the ojrat grid parses it as.
        /// </summary>
        private void BtnOkOjrat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string percent = txbPercent.Text.Trim();
                string money = txbMoney.Text.Trim();
                double number;
                if ((percent != "" && !double.TryParse(percent, out number)) || (money != "" && !double.TryParse(money, out number)))
                {
                    MessageBox.Show("مقدار وارد شده باید عدد باشد");
                    return;
                }

                DbManager.ojratTable.insert(percent, money);
                isInsert = true;
                Close();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
