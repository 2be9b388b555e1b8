/*
 * Draws the current time on an analog face by rotating the hours, minutes and seconds elements. A
 * DispatcherTimer on the UI thread recomputes all three angles from DateTime.Now every 100 ms. The
 * timer stops when the control is unloaded and restarts when it is loaded again.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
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
    /// Interaction logic for ucAnalogClock.xaml
    /// </summary>
    public partial class ucAnalogClock : UserControl
    {
        DispatcherTimer clock = new DispatcherTimer();
        public ucAnalogClock(){
            try
            {
                InitializeComponent();
                // Ticks every 100 ms so a new second shows soon after it begins; the angles
                // themselves only change once per second because seconds are whole numbers.
                clock.Interval = TimeSpan.FromMilliseconds(100);
                clock.Tick += new EventHandler(clock_Tick);
                clock.Start();
                // Taken out of the window, the clock stops ticking; put back, it starts again.
                Unloaded += (s, e) => clock.Stop();
                Loaded += (s, e) => clock.Start();
            }
            catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 1 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        
        private void clock_Tick(object sender, EventArgs e)
        {
            try
            {
                double secs = DateTime.Now.Second;
                double mins = DateTime.Now.Minute;
                double hrs = DateTime.Now.Hour;

                // Each second is 6 degrees; the minute hand adds 0.1 degrees per second and the
                // hour hand 0.5 per minute. At 15:30:00 the hour hand gets 15*30 + 30*0.5 = 465,
                // which draws the same as 105, and the minute hand 180.
                seconds.LayoutTransform = new RotateTransform(secs * 360 / 60);
                minutes.LayoutTransform = new RotateTransform(mins * 360 / 60 + secs * 360 / 60 / 60);
                hours.LayoutTransform = new RotateTransform(hrs * 360 / 12 + mins * 360 / 60 / 12);
            }
            catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 2 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
