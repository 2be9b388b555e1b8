/*
 * Rotates through a list of text and price pairs in two text blocks, fading them between items. On
 * Loaded a ten-second timer starts; each tick runs Tick, which fades both blocks out over one
 * second and back in from the third second. Tick also starts a three-second timer whose handler,
 * NextPrice_Tick, stops it and moves to the next pair around when the fade-in begins. The
 * constructor shows the first pair, and the index wraps to zero after the last one. Errors in
 * every step are logged through ErrorHandling rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for ucMultipleText.xaml
    /// </summary>
    public partial class ucMultipleText : UserControl
    {
        DispatcherTimer TxtTimer = new DispatcherTimer();
        DispatcherTimer timer = new DispatcherTimer();
        MultiplePrice[] LstPrices;
        /// <summary>
        /// Index into LstPrices of the pair on screen; it starts at 0, and NextPrice_Tick keeps it
        /// below the array length.
        /// </summary>
        int counter = 0;
        DoubleAnimation doubleAnimation;
        static ImageSource upimg;
        static ImageSource downimg;
        static ImageSource equalimg;
        public ucMultipleText(List<MultiplePrice> lst)
        {
            InitializeComponent();
            InitialImages();
            MyInitialize(lst);
        }
        public static void InitialImages()
        {
            try
            {
                upimg = new BitmapImage(new Uri(@"Images/uparrow1.png", UriKind.Relative));
                downimg = new BitmapImage(new Uri(@"Images/downarrow1.png", UriKind.Relative));
                equalimg = new BitmapImage(new Uri(@"Images/equal1.png", UriKind.Relative));
            }
            catch (Exception ex)
            {
                // A static method has no this, so the class name is written into the log line
                // directly.
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class : ucMultipleText");
            }
        }
        private void MyInitialize(List<MultiplePrice> lst)
        {
            try
            {
                // The list is copied to an array once, so later changes to lst do not reach the
                // rotation. An empty list makes the indexing throw, which is logged, and the
                // blocks keep their XAML text.
                LstPrices = lst.ToArray();
                tblockTextMultiple.Text = LstPrices[counter].Txt;
                tblockPriceMultiple.Text = LstPrices[counter].price;
                tblockTextMultiple.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            }catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        private void UserControl_Fade_Txt_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                doubleAnimation = new DoubleAnimation();
                // Each ten-second cycle spends four seconds in the fade storyboard, so a pair
                // stays fully visible for about six seconds.
                TxtTimer.Interval = TimeSpan.FromSeconds(10);
                timer.Interval = TimeSpan.FromSeconds(3);
                timer.Tick += NextPrice_Tick;
                TxtTimer.Tick += Tick;
                TxtTimer.Start();
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        private void NextPrice_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first turns the three-second timer into a one-shot, so the index moves
                // once per fade cycle until Tick starts the timer again.
                timer.Stop();
                counter++;
                // Wraps after the last pair: with three pairs the index runs 0, 1, 2, 0.
                if (counter == LstPrices.Count())
                {
                    counter = 0;
                }
                tblockTextMultiple.Text = LstPrices[counter].Txt;
                tblockPriceMultiple.Text = LstPrices[counter].price;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        private void Tick(object sender, EventArgs e)
        {
            try
            {
                Storyboard storyboardPrice = new Storyboard();
                Storyboard storyboardText = new Storyboard();

                // Fade-out runs from 0 to 1 second; its held end value keeps both blocks
                // transparent until the fade-in starts at 3 seconds.
                DoubleAnimation fadeOutPrice = new DoubleAnimation(1.0, 0.0, TimeSpan.FromSeconds(1.0));
                DoubleAnimation fadeOutText = new DoubleAnimation(1.0, 0.0, TimeSpan.FromSeconds(1.0));
                fadeOutPrice.BeginTime = TimeSpan.FromSeconds(0);
                fadeOutText.BeginTime = TimeSpan.FromSeconds(0);
                Storyboard.SetTarget(fadeOutPrice, tblockPriceMultiple);
                Storyboard.SetTarget(fadeOutText, tblockTextMultiple);
                Storyboard.SetTargetProperty(fadeOutPrice, new PropertyPath(UserControl.OpacityProperty));
                Storyboard.SetTargetProperty(fadeOutText, new PropertyPath(UserControl.OpacityProperty));
                storyboardPrice.Children.Add(fadeOutPrice);
                storyboardText.Children.Add(fadeOutText);

                DoubleAnimation fadeInPrice = new DoubleAnimation(0.0, 1.0, TimeSpan.FromSeconds(1.0));
                DoubleAnimation fadeInText = new DoubleAnimation(0.0, 1.0, TimeSpan.FromSeconds(1.0));
                fadeInPrice.BeginTime = TimeSpan.FromSeconds(3);
                fadeInText.BeginTime = TimeSpan.FromSeconds(3);
                Storyboard.SetTarget(fadeInPrice, tblockPriceMultiple);
                Storyboard.SetTarget(fadeInText, tblockTextMultiple);
                Storyboard.SetTargetProperty(fadeInPrice, new PropertyPath(UserControl.OpacityProperty));
                Storyboard.SetTargetProperty(fadeInText, new PropertyPath(UserControl.OpacityProperty));
                storyboardPrice.Children.Add(fadeInPrice);
                storyboardText.Children.Add(fadeInText);

                // The three-second timer starts together with the storyboards, so the text changes
                // at about the moment fade-in begins, after the blocks have been hidden for two
                // seconds.
                storyboardPrice.Begin(tblockPriceMultiple);
                storyboardText.Begin(tblockTextMultiple);
                timer.Start();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
