/*
 * Scrolls a single line of text across a canvas from left to right, looping forever. SetText
 * places the text vertically in the middle of the window's gridSubtitlePrice and stores it. The
 * animation is built on a one-shot 0.1-second timer that Loaded attaches and refreshAnim enables
 * again, so it uses the text and sizes present at that moment.
 */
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
        DispatcherTimer timer;
        DoubleAnimation doubleAnimation;
       
        public ucLeftToRightMarqueeText()
        {
            try
            {
                InitializeComponent();
                timer = new DispatcherTimer();
                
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
                // Example: with a grid height of 40 and a font size of 12, fromBottom is 20 + 6 + 4
                // = 30, so the text sits 10 from the top.
                double halfHeight = (w.gridSubtitlePrice.ActualHeight) / 2;
                double textFontSize = tbmarquee.FontSize;
                double fromBottom = (halfHeight) + ((textFontSize / 2) + (4));
                double tbTop = (w.gridSubtitlePrice.ActualHeight) - fromBottom;
                // The top margin works out to half the grid height minus half the font size minus
                // 4; before the grid is laid out its ActualHeight is 0, which gives a negative
                // margin.
                tbmarquee.Margin = new System.Windows.Thickness(0, tbTop, 0, 0);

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
                timer.IsEnabled = false;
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
               
               // makeAnimation reads ActualWidth values, which are 0 before layout; this 0.1 s
               // timer runs it shortly after Loaded.
               timer.Interval = TimeSpan.FromSeconds(0.1);
                timer.Tick += _timer_Tick;
                timer.IsEnabled = true;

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
                // Canvas.Right goes from the canvas width, where the text's right edge sits at the
                // canvas's left side, to minus the text width, where its left edge sits at the
                // right side, so the text crosses from left to right; both end values are fixed
                // when this runs.
                doubleAnimation.From = canMain.ActualWidth;
                doubleAnimation.To = -tbmarquee.ActualWidth;
                doubleAnimation.RepeatBehavior = RepeatBehavior.Forever;
                // Duration is 0.25 s per character, so 200 characters take 50 s; empty text gets
                // 30 s rather than a zero-length animation.
                if (tbmarquee.Text.Length == 0)
                {
                    doubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(30));
                }
                else
                {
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
                // Takes effect only after Loaded has attached _timer_Tick; the next tick rebuilds
                // the animation with the current text and widths.
                timer.IsEnabled = true;
              
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }



    }
}
