using System.Windows.Controls;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for ucColorShow.xaml: one theme's swatch, painted by tabSetting.ApplyColor.
    /// </summary>
    public partial class ucColorShow : UserControl
    {
        public ucColorShow()
        {
            InitializeComponent();
        }
    }
}
