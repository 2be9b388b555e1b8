using System.Runtime.InteropServices;

namespace WpfApp1.CalenderShamsi
{
    /// <summary>
    /// The DWM MARGINS structure that DwmExtendFrameIntoClientArea takes: the glass width on each
    /// side, in device pixels, in the order the native call reads them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Margins
    {
        public int cxLeftWidth;
        public int cxRightWidth;
        public int cyTopHeight;
        public int cyBottomHeight;
    }
}
