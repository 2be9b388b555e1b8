/*
 * Extends the glass frame into a WPF window's client area through the desktop window manager,
 * scaling margins given in 96-DPI units to the screen's actual DPI. ExtendGlass gets the window
 * handle, computes the scaled margins, calls DwmExtendFrameIntoClientArea and clears the HWND
 * background so the extended frame shows through.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace WpfApp1.CalenderShamsi
{
    class AeroGlassEffectUtility
    {
        [DllImport("DwmApi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref Margins pMarInset);
        public static Margins GetDpiAdjustedMargins(IntPtr windowHandle, int left, int right, int top, int bottom)
        {
            using Graphics g = Graphics.FromHwnd(windowHandle);
            // Horizontal margins scale by DpiX and vertical ones by DpiY; at 144 DPI the factor is
            // 1.5, so a left margin of 10 becomes 15 device pixels.
            float dpiX = g.DpiX, dpiY = g.DpiY;
            return new Margins()
            {
                cxLeftWidth = Convert.ToInt32(left * (dpiX / 96)),
                cxRightWidth = Convert.ToInt32(right * (dpiX / 96)),
                cyTopHeight = Convert.ToInt32(top * (dpiY / 96)),
                cyBottomHeight = Convert.ToInt32(bottom * (dpiY / 96)),
            };
        }
        public static void ExtendGlass(Window win, int left, int right, int top, int bottom)
        {
            WindowInteropHelper windowInteropHelper = new WindowInteropHelper(win);
            IntPtr windowHandle = windowInteropHelper.Handle;

            Margins margins = GetDpiAdjustedMargins(windowHandle, left, right, top, bottom);
            int result = DwmExtendFrameIntoClientArea(windowHandle, ref margins);

            // The background is made transparent before the result is checked, so it changes even
            // when the call fails with a negative HRESULT.
            HwndSource.FromHwnd(windowHandle).CompositionTarget.BackgroundColor = Colors.Transparent;
            if (result < 0)
            {
                throw new NotSupportedException("Operation failed.");
            }
        }
    }
}
