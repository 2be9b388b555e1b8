/*
 * Rotates through an array of strings in one text block, fading each out and the next one in. The
 * timers are set up in the Loaded handler: TxtTimer fires every 10 seconds, runs a storyboard that
 * fades the text out and back in, and starts a second timer. That 3-second timer fires once, stops
 * itself, advances a wrapping index and swaps the text while it is invisible.
 */
using System;
using System.Linq;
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
    /// Interaction logic for ucFadeTxt.xaml
    /// </summary>
    public partial class ucFadeTxt : UserControl
    {
        /// <summary>
        /// array of intro for showing in txt on top of app
        /// </summary>
		string[] lstPhones;
        /// <summary>
        /// for counter array
        /// </summary>
        int counter;
        /// <summary>
        /// for effect fading
        /// </summary>
        DoubleAnimation doubleAnimation;
        /// <summary>
        /// for timer txt 
        /// </summary>
        DispatcherTimer TxtTimer = new DispatcherTimer();
        /// <summary>
        /// for timer for col down again and again
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// gr is for grid that contatin fading txt
        /// </summary>
        Grid gridBGFade;
        /// <summary>
        /// Unlike the other members, the constructor has no catch of its own; failures inside
        /// MyInitialize are logged there.
        /// </summary>
        public ucFadeTxt(string[] lst ,Grid gr)
        {
            InitializeComponent();
            MyInitialize(lst,gr);
        }
        void MyInitialize(string[] lst , Grid gr){

            try
            {
                lstPhones = new string[(lst.Count())];
                // The control keeps the caller's own array, not a copy, so later changes to its
                // elements show up here.
                lstPhones = lst;
                gridBGFade = gr;
                // counter starts at 0, so the first string shows at once. A null array makes
                // Count() throw, and an empty one makes the index throw; both are logged and leave
                // the text unchanged.
                tbTextFade.Text = lstPhones[counter];
            }catch (Exception r){

                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 1 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        private void UserControl_Fade_Txt_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                settingTable.readAllSetting();
                doubleAnimation = new DoubleAnimation();
                // One cycle per 10 seconds: fade out from 0 to 1 s, invisible until 3 s, text
                // swapped at 3 s, fade in from 3 to 4 s, then shown until the next tick.
                TxtTimer.Interval = TimeSpan.FromSeconds(10);
                // This must equal fadeIn's BeginTime, so the text changes while it is
                // invisible; change both together.
                timer.Interval = TimeSpan.FromSeconds(3);
                timer.Tick += new EventHandler(NextText_Tick);
                TxtTimer.Tick += new EventHandler(Tick);
                TxtTimer.Start();

            }catch (Exception r){
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 2 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
            
        }


        private void NextText_Tick(object sender, EventArgs e)
        {
            // arrey llop for phone 
            try
            {
                timer.Stop();
                // Wraps round: with three strings the index goes 0, 1, 2, 0.
                counter++;
                if (counter == lstPhones.Count())
                {
                    counter = 0;
                }

                tbTextFade.Text = lstPhones[counter];
            }catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 3 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
            
        }
        /// <summary>
        /// timer for fading 
        /// </summary>

        private void Tick(object sender, EventArgs e)
        {
            try
            {
                // A new storyboard is built on each tick, with both animations on the text block's
                // Opacity.
                Storyboard storyboard = new Storyboard();
                DoubleAnimation fadeOut = new DoubleAnimation(1, 0, TimeSpan.FromSeconds(1));
                fadeOut.BeginTime = TimeSpan.FromSeconds(0);
                Storyboard.SetTarget(fadeOut, tbTextFade);
                Storyboard.SetTargetProperty(fadeOut, new PropertyPath(UIElement.OpacityProperty));
                storyboard.Children.Add(fadeOut);
                DoubleAnimation fadeIn = new DoubleAnimation(0, 1, TimeSpan.FromSeconds(1));
                // BeginTime counts from the storyboard's start, so the fade-in begins 3 seconds
                // after the fade-out did.
                fadeIn.BeginTime = TimeSpan.FromSeconds(3);
                Storyboard.SetTarget(fadeIn, tbTextFade);
                Storyboard.SetTargetProperty(fadeIn, new PropertyPath(UIElement.OpacityProperty));
                storyboard.Children.Add(fadeIn);
                // With the default HoldEnd fill, opacity stays at 1 after the fade-in ends, until
                // the next tick.
                storyboard.Begin(tbTextFade);
                // Started together with the storyboard, so its single tick lands in the invisible
                // gap.
                timer.Start();
            }catch (Exception r)
            {
                ErrorHandling.WriteError2File(  r.TargetSite.ReflectedType.FullName + "## 4 " + r.Message.ToString() + " Class :" + this.GetType().Name);
            }
            

        }

    }
}
