/*
 * Scrolls text inside a canvas in one of four directions chosen by Mode, looping forever, with
 * each pass lasting Delay seconds. Text arrives through setText, which either appends list items
 * or replaces the text. The list form then enables a one-shot 0.1-second timer whose tick sizes
 * the text block to the canvas and rebuilds the animation. Setting Delay or Mode rebuilds the
 * animation at once from the current sizes, and the timer acts only after Loaded has attached its
 * handler.
 */
namespace WpfApp1
{
    #region

    using System;
    using System.Collections.Generic;
    
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
     using WpfApp1.ui;

    #endregion

    /// <summary>
    ///     Interaction logic for ucMrqueeText.xaml
    /// </summary>
    public partial class ucMrqueeText : UserControl
    {

        #region Properties

        private Brush forcolor;
        public Brush ForColor
        {
            get { return forcolor; }
            set { forcolor = value; }
        }

        /// <summary>
        /// Length of one pass in seconds, 30 by default; the property has no getter.
        /// </summary>
        private int delay;
        public int Delay
        {
            set { delay = value; makeAnimation(); }
        }

       

        private AnimatModel mode;
        public AnimatModel Mode
        {
            get { return mode; }
            // Setting the mode stops the animation of every Canvas property and starts the new
            // mode's animation at once.
            set { mode = value; txb.BeginAnimation(Canvas.TopProperty, null); txb.BeginAnimation(Canvas.RightProperty, null); txb.BeginAnimation(Canvas.LeftProperty, null); makeAnimation(); }
        }

        private FontFamily textfont;
        public FontFamily TextFont
        {
            get { return textfont; }
            set { textfont = value; txb.FontFamily = textfont; }
        }

        private double textfontsize;
        public double TextFontSize
        {
            get { return textfontsize; }
            set { textfontsize = value; txb.FontSize = textfontsize; }
        }

        private DoubleAnimation doubleAnimation;

        private DispatcherTimer timer;

        #endregion

        #region const

        public ucMrqueeText()
        {
            try
            {
                this.InitializeComponent();
                timer = new DispatcherTimer();
                doubleAnimation = new DoubleAnimation();
                // Defaults are written to the fields, not the properties, so no animation is built
                // before the control is laid out.
                delay = 30;
                mode = AnimatModel.enAnMod_R2L;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        #endregion

        #region  Events
        private void UserControl_Loaded_1(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // The handler is attached only here, so enabling the timer in setText has no
                // effect before Loaded.
                timer.Interval = TimeSpan.FromSeconds(0.1);
                timer.Tick += _timer_Tick;
                timer.IsEnabled = true;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        #region timer

        private void _timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Disabled first, so each enable produces exactly one resize and rebuild.
                timer.IsEnabled = false;
                // Vertical modes fix the width to the canvas width minus 10, and horizontal modes
                // fix the height to the canvas height minus 2; either size falls back to 10 when
                // the canvas is too small, so a 300-wide canvas gives a 290-wide text and an
                // 8-wide canvas gives 10.
                if (mode == AnimatModel.enAnMod_B2T || mode == AnimatModel.enAnMod_T2B)
                {
                    if ((can.ActualWidth - 10) > 0)
                    {
                        txb.Width = ((can.ActualWidth) - 10);
                    }
                    else
                    {
                        txb.Width = 10;
                    }
                }
                else
                {
                    if ((can.ActualHeight - 2) > 0)
                    {
                        txb.Height = (can.ActualHeight - 2);
                    }
                    else
                    {
                        txb.Height = 10;
                    }
                }
                makeAnimation();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        #endregion
        #endregion
        #region Method
        /// <summary>
        /// Empties the text without restarting the animation; the next list passed to setText is
        /// appended to this empty text.
        /// </summary>
        public void clearText()
        {
            try
            {
                this.txb.Text = "";
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }


        public void setText(List<String> text)
        {
            try
            {
                if (text == null)
                {
                    return;
                }
              
                // Items are appended to what is already shown, each followed by a newline in
                // vertical modes or eight spaces in horizontal ones, so "" plus ["A","B"] in R2L
                // mode gives "A", eight spaces, "B", eight spaces; the separator follows the mode
                // at call time, so Mode must be set first.
                string clearmesage = this.txb.Text;
                for(int a = 0; a < text.Count; a++){
                    clearmesage = clearmesage + text[a];
                    if (mode == AnimatModel.enAnMod_B2T || mode == AnimatModel.enAnMod_T2B)
                    {
                        clearmesage = clearmesage + "\n";
                    }
                    else
                    {

                        clearmesage = clearmesage + "        ";
                    }
                }
                
                this.txb.Text = clearmesage;
                // Enables the one-shot timer, so the next tick resizes the text block and rebuilds
                // the animation for the longer text.
                timer.IsEnabled = true;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }


        /// <summary>
        /// Replaces the text and sets the top margin to half the gridMontir height minus half the
        /// font size minus 4; it does not enable the timer, so the running animation keeps its old
        /// start and end values.
        /// </summary>
        public void setText(Window1 w,String s)
        {
            try
            {

                double halfHeight = (w.gridMontir.ActualHeight) / 2;
                double textFontSize = txb.FontSize;
                double fromBottom = (halfHeight) + ((textFontSize / 2) + (4));
                double tbTop = (w.gridMontir.ActualHeight) - fromBottom;
                txb.Margin = new System.Windows.Thickness(0, tbTop, 0, 0);

                txb.Text = s;

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }


        private void makeAnimation()
        {
            try
            {
                // Each mode animates one Canvas property between the canvas extent and minus the
                // text extent (T2B the other way round). The text starts just outside one edge and
                // ends just outside the opposite edge, and this repeats forever.
                doubleAnimation.RepeatBehavior = RepeatBehavior.Forever;
                // Every mode takes delay seconds per pass whatever the distance: on a 400-wide
                // canvas an 800-wide text travels 1200 px in 30 s, which is 40 px per second.
                doubleAnimation.Duration = new Duration(TimeSpan.FromSeconds(delay));

                // A mode outside these four starts no animation.
                if (mode == AnimatModel.enAnMod_B2T)
                {
                    doubleAnimation.From = can.ActualHeight;
                    doubleAnimation.To = -txb.ActualHeight;
                    txb.BeginAnimation(Canvas.TopProperty, doubleAnimation);
                }
                else if (mode == AnimatModel.enAnMod_T2B)
                {
                    doubleAnimation.From = -txb.ActualHeight;
                    doubleAnimation.To = can.ActualHeight;
                    txb.BeginAnimation(Canvas.TopProperty, doubleAnimation);
                }
                else if (mode == AnimatModel.enAnMod_R2L)
                {
                    doubleAnimation.From = can.ActualWidth;
                    doubleAnimation.To = -txb.ActualWidth;
                    txb.BeginAnimation(Canvas.RightProperty, doubleAnimation);
                }
                else if (mode == AnimatModel.enAnMod_L2R)
                {
                    doubleAnimation.From = can.ActualWidth;
                    doubleAnimation.To = -txb.ActualWidth;
                    txb.BeginAnimation(Canvas.LeftProperty, doubleAnimation);
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        #endregion
    }

    public partial class ucMrqueeText
    {
        //Enum representing the animation mode
        // used to simulate the scrolling direction
        public enum AnimatModel
        {
            /// <summary>
            /// T2B and B2T animate Canvas.Top with the text width fixed to the canvas; R2L animates
            /// Canvas.Right and L2R animates Canvas.Left, with the text height fixed.
            /// </summary>
            enAnMod_T2B,
            enAnMod_B2T,
            enAnMod_R2L,
            enAnMod_L2R
        }
    }
}
