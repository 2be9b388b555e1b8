/*
 * Empty class with only a no-argument constructor; it holds no state.
 */
namespace WpfApp1
{
    public class ChangeTheme
    {
        public ChangeTheme()
        {

        }
    }

}
