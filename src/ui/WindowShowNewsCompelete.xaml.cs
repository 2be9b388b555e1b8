/*
 * Shows a news title and body in two text blocks, filled by setText after construction, and logs
 * failures to a file instead of throwing.
 */
using System.Windows;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for WindowShowNewsCompelete.xaml
    /// </summary>
    public partial class WindowShowNewsCompelete : Window
    {
        public WindowShowNewsCompelete()
        {
            InitializeComponent();
        }

        public void setText(string t, string c)
        {
            try
            {
                tblockTitle.Text = t;
                tblockContent.Text = c;
            }
            catch (System.Exception ex)
            {
                // The logged line joins the failing method's type name, "##", the message and this
                // window's class name.
                WpfApp1.ui.ErrorHandling.WriteError2File((ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name));
            }
        }
    }
}
