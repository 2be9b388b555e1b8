using System.Windows;

namespace WpfApp1
{
    /// <summary>
    /// Interaction logic for App.xaml: starts the board with Window1.
    /// </summary>
    public partial class App : Application
    {
    }
}
