/*
 * Wraps one WPF ImageSource in a public read-write property.
 */
using System.Windows.Media;

namespace WpfApp1
{
    public class Slideshow
    {
        public ImageSource imguri { get; set; }
    }
}
