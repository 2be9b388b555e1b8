/*
 * Puts a clock control into the main window's dockPanelClock, chosen by a type name. The
 * constructor only stores the window and the name. ApplyClockType then clears the panel and adds
 * an analog or digital control.
 */
using System;

namespace WpfApp1.ui
{
    class ClockType
    {
        Window1 WindowMainObj;
        string NameTypeClock;

        public ClockType(Window1 w, string typeCl)
        {
            try
            {
                this.WindowMainObj = w;
                this.NameTypeClock = typeCl;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 1 "+ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        public void ApplyClockType()
        {
            try
            {
                // Cleared first, so repeated calls leave one clock at most. Any name other than
                // exactly "analog" or "digital" (case-sensitive) leaves the panel empty.
                WindowMainObj.dockPanelClock.Children.Clear();
                if (NameTypeClock.Equals("analog") == true)
                {
                    ucAnalogClock clock = new ucAnalogClock();
                    WindowMainObj.dockPanelClock.Children.Add(clock);
                }
                else if (NameTypeClock.Equals("digital") == true)
                {
                    ucDigitalClock clock = new ucDigitalClock();
                    WindowMainObj.dockPanelClock.Children.Add(clock);
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
