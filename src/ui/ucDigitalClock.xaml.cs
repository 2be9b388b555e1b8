/*
 * Shows the current time as a 24-hour "HH : MM : SS" label, refreshed once a second by a
 * DispatcherTimer on the UI thread. The timer stops when the control is unloaded and restarts when
 * it is loaded again.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using System.IO.Ports;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Data.SQLite;
using static WpfApp1.DbManager;
using System.Net.Sockets;
using System.Media;
namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for ucDigitalClock.xaml
    /// </summary>
    public partial class ucDigitalClock : UserControl
    {
        private DispatcherTimer TimerDigital = new DispatcherTimer();
        
        public ucDigitalClock()
        {
            try
            {
                InitializeComponent();
                TimerDigital.Tick += new EventHandler(TimerDigital_Tick);
                // A one-second interval; each tick reads the clock afresh, so a late tick still
                // shows the right time.
                TimerDigital.Interval = new TimeSpan(0, 0, 1);
                TimerDigital.Start();
                // Taken out of the window, the clock stops ticking; put back, it starts again.
                Unloaded += (s, e) => TimerDigital.Stop();
                Loaded += (s, e) => TimerDigital.Start();
            }
            catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 1 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void TimerDigital_Tick(object sender, EventArgs e)
        {
            try
            {
                // One read of the clock keeps hour, minute and second from the same instant.
                DateTime now = System.DateTime.Now;
                string h = now.Hour.ToString();
                string m = now.Minute.ToString();
                string s = now.Second.ToString();
                // Pads each part to two digits, so 9:05:03 shows as "09 : 05 : 03"; hours run 0 to
                // 23.
                if(now.Hour < 10){
                    h = "0" + now.Hour;
                }
                if(now.Minute < 10){
                    m = "0" + now.Minute;
                }
                if(now.Second < 10){
                    s = "0" + now.Second;
                }
                lbDigitalClock.Content = h + " : " + m + " : " + s;
            }
            catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 2 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
