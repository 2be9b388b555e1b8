namespace WpfApp1
{
    using System;

    using System.Windows;
    using System.Windows.Controls;

    using WpfApp1.ui;
    using System.Windows.Threading;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Interaction logic for ucLeftToRightMarqueeText.xaml
    /// </summary>
    public partial class ucLeftToRightMarqueeText : UserControl
    {
        /// <summary>
        /// Each instance has its own timer and animation, so refreshAnim restarts only this one.
        /// </summary>
        DispatcherTimer timer32;
        DoubleAnimation doubleAnimation;
       
        public ucLeftToRightMarqueeText()
        {
            try
            {
                InitializeComponent();
                timer32 = new DispatcherTimer();
                
                doubleAnimation = new DoubleAnimation();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        public void SetText(string s, Window1 w)
        {
            try
            {
                // Example: with a grid height of 40 and a font size of 12, original1 is 20 + 6 + 4
                // = 30, so the text sits 10 from the top.
                double fontSize1 = (w.gridSubtitlePrice.ActualHeight) / 2;
                double MtbFontSize1 = tbmarquee.FontSize;
                double original1 = (fontSize1) + ((MtbFontSize1 / 2) + (4));
                double tbTop1 = (w.gridSubtitlePrice.ActualHeight) - original1;
                tbmarquee.Margin = new System.Windows.Thickness(0, tbTop1, 0, 0);

                tbmarquee.Text = s;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

     

        // Starts the scrolling animation once and then stops the timer
        private void _timer_Tick(object sender, EventArgs e)
        {
            try
            {
                makeAnimation();
                // Turning the timer off makes this a single start. refreshAnim turns it on again.
                timer32.IsEnabled = false;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        // Called when the control is loaded onto the UI.
        // Sets up the timer that starts the scrolling animation.
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
               
               // The animation reads ActualWidth values, so it is started 0.1 s later from a tick
               // rather than inside Loaded.
               timer32.Interval = TimeSpan.FromSeconds(0.1);
                timer32.Tick += _timer_Tick;
                timer32.IsEnabled = true;

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        public void makeAnimation()
        {
            try
            {

                double d1 = canMain.ActualWidth;
                double d2 = tbmarquee.ActualWidth;


                // Canvas.Right goes from the canvas width to minus the text width. The text starts
                // just past the left edge and ends just past the right edge.
                doubleAnimation.From = d1;
                doubleAnimation.To = -d2;
                doubleAnimation.RepeatBehavior = RepeatBehavior.Forever;
                if (tbmarquee.Text.Length == 0)
                {
                    doubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(30));
                }
                else
                {
                    // The scroll takes 25 s for every 100 characters: 40 characters take 10 s.
                    // Empty text takes 30 s.
                    doubleAnimation.Duration = new Duration(TimeSpan.FromSeconds((tbmarquee.Text.Length / 100.0) * 25));
                }
                tbmarquee.BeginAnimation(Canvas.RightProperty, doubleAnimation);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }


        public void refreshAnim()
        {
            try
            {
                // Runs makeAnimation again on the next tick, so it uses the sizes of the current
                // text.
                timer32.IsEnabled = true;
              
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }



    }
}
