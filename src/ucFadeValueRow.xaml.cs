/*
 * Shows one entry of a price list at a time and cycles through the list. A 10-second timer fades
 * the label, the price and an up, down or equal arrow out. When the fade-out finishes, the next
 * entry is written in and faded back in. Callers pass the current prices with SetLst, can keep a
 * copy as the previous list with getPeriviousLstPrice, and call one of the ComparePrices overloads
 * to build lstIcon, which holds one image name per price at the same index. InitAnim starts the
 * cycle, so the list and lstIcon must be filled before the first fade-out completes.
 */
namespace WpfApp1
{
    using WpfApp1.ui;

    using System;

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using System.Collections.Generic;
    using System.Linq;
    using System.Globalization;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for ucFadeValueRow.xaml
    /// </summary>
    public partial class ucFadeValueRow : UserControl
    {
        /// <summary>
        /// Current prices, read at index counter each time a new entry is drawn.
        /// </summary>
        MultiplePrice[] LstPricesNew;
        /// <summary>
        /// Snapshot made by getPeriviousLstPrice; it supplies the tooltip when isFirst is false,
        /// and set_tooltip reads it when its string is null and c is 0.
        /// </summary>
        MultiplePrice[] LstPricesPervious;
        /// <summary>
        /// Index of the entry on screen, advanced in storyBoard_Completed.
        /// </summary>
        int counter = 0;
        /// <summary>
        /// After InitAnim this ticks every 10 s and starts each fade-out.
        /// </summary>
        DispatcherTimer TxtTimer = new DispatcherTimer();
        DoubleAnimation doubleAnimation;
        /// <summary>
        /// Set by ComparePrices; true makes the tooltip show the current price, false the previous
        /// one.
        /// </summary>
        Boolean isFirst = true;
        /// <summary>
        /// Image names built by ComparePrices, one per price at the same index, and read by
        /// setIcons.
        /// </summary>
        List<string> lstIcon;
        public ucFadeValueRow()
        {
            InitializeComponent();
            InitialImages();
        }

         /// <summary>
         /// Static, so all instances share these images, and each newly constructed control loads
         /// them again into the same fields.
         /// </summary>
         private static ImageSource upimg = null;
          private static  ImageSource downimg = null;
         private static   ImageSource equalimg = null;
        public void InitialImages()
        {
            try
            {
                 upimg = new BitmapImage(new Uri("Images/uparrow1.png", UriKind.Relative));
                 downimg = new BitmapImage(new Uri("Images/downarrow1.png", UriKind.Relative));
                 equalimg = new BitmapImage(new Uri("Images/equal1.png", UriKind.Relative));

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString()+" Class :"+this.GetType().Name);
            }
        }

        public MultiplePrice[] getPeriviousLstPrice()
        {
            // Makes a new array on each call, so a later SetLst, which swaps in a different array,
            // leaves this snapshot as it was; if SetLst has not been called yet, LstPricesNew is
            // null and this throws.
            LstPricesPervious = new MultiplePrice[LstPricesNew.Length];
            LstPricesNew.CopyTo(LstPricesPervious, 0);
            return LstPricesPervious;
        }

       public void SetLst (List<MultiplePrice> lst)
        {
            // Replaces the array but keeps counter, so cycling carries on from the same position;
            // lstIcon is not rebuilt here, so ComparePrices has to run before setIcons reads the
            // new entries.
            LstPricesNew = lst.ToArray();
        }

      

        

        /// <summary>
        /// formats the price with commas between thousands and millions
        /// </summary>
        /// <param name="s">Price as string</param>
        public void setThreePrices(string s)
        {
            try
            {
                // Commas are stripped before parsing, so "1,234,567" and "1234567" both give
                // 1234567 and are shown as "1,234,567"; text that is not a whole number in int
                // range is logged and leaves the old price on screen.
                int pp = int.Parse(s.Replace(",", ""));
                txbRowPrice.Text = pp.ToString("N0", new NumberFormatInfo() { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// add label ( text ) to txblock label  :D
        /// </summary>
        /// <param name="l"></param>
        public void setLabelPrices(string l)
        {
            try
            {
                txbRowText.Text = l;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// compares new prices with previous prices and builds the icon list
        /// </summary>
        /// <param name="arrayNew">first price parameter</param>
        /// <param name="arrayPerivious">second price parameter</param>
        /// <param name="isF">if its first time</param>
        public void ComparePrices(MultiplePrice[] arrayNew, MultiplePrice[] arrayPerivious, Boolean isF)
        {

            if (isF == true)
            {
                isFirst = true;
            }
            else if (isF == false)
            {
                isFirst = false;
            }

            if (lstIcon != null)
            {
                lstIcon.Clear();
            }
            // lstIcon is rebuilt from empty, so names left over from an older, longer list never
            // remain.
            lstIcon = new List<string>();


            // Each new price is paired with the previous price at the same index, so
            // arrayPerivious needs at least as many entries; parse and index errors are not caught
            // here and reach the caller.
            for (int i = 0; i < arrayNew.Length; i++)
            {

                setElementToLstIcon(int.Parse(arrayNew[i].price.Replace(",", "")), int.Parse(arrayPerivious[i].price.Replace(",", "")));
            }
        }

        /// <summary>
        /// Used when there is no previous list: every price is compared with 0, so a positive price
        /// gets "upimg", 0 gets "equalimg" and a negative price "downimg", and isFirst is set so
        /// tooltips show current prices.
        /// </summary>
        public void ComparePrices(MultiplePrice[] arrayNew, int[] arrayPerivious)
        {

            isFirst = true;
            if (lstIcon != null)
            {
                lstIcon.Clear();
            }
            lstIcon = new List<string>();


            for (int i = 0; i < arrayNew.Length; i++)
            {

                setElementToLstIcon(int.Parse(arrayNew[i].price.Replace(",", "")), 0);
            }

        }

        /// <summary>
        /// Appends exactly one name, since the three comparisons cover every pair: 1200 against
        /// 1000 gives "upimg", 900 against 1000 gives "downimg", and 1000 against 1000 gives
        /// "equalimg".
        /// </summary>
        public void setElementToLstIcon(int a, int b)
        {
            if (a > b)
            {
                lstIcon.Add("upimg");
            }
            else if (a < b)
            {
                lstIcon.Add("downimg");
            }
            else if (a == b)
            {
                lstIcon.Add("equalimg");

            }

        }





        /// <summary>
        /// Looks up the name at index and shows the matching static image; index must lie within
        /// lstIcon, and a name other than the three leaves the image unchanged.
        /// </summary>
        public void setIcons(int index)
        {
            if (lstIcon[index].Equals("upimg"))
            {
                imgUpDown1.Source = upimg;
            }
            else if (lstIcon[index].Equals("downimg"))
            {
                imgUpDown1.Source = downimg;
            }
            else if (lstIcon[index].Equals("equalimg"))
            {
                imgUpDown1.Source = equalimg;
            }
        }
        /// <summary>
        /// Sets a 10-second interval and attaches Tick, so the first fade-out starts 10 s after
        /// this call and repeats every 10 s, whatever state the animations are in.
        /// </summary>
        public void InitAnim()
        {
            try
            {

                TxtTimer.IsEnabled = false;
                doubleAnimation = new DoubleAnimation();
                TxtTimer.Interval = TimeSpan.FromSeconds(10);
                TxtTimer.Tick += Tick;
                TxtTimer.Start();


            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString()+" Class :"+this.GetType().Name);
            }
        }

      

        void Tick(object sender, EventArgs e)
       {
            
            try
            {
                Storyboard storyBoardText = new Storyboard();
                Storyboard storyBoardPrice = new Storyboard();
                Storyboard storyBoardIcon = new Storyboard();
                DoubleAnimation doubleAnimationFadeText = new DoubleAnimation(1, 0, TimeSpan.FromSeconds(2));
                DoubleAnimation doubleAnimationFadePrice = new DoubleAnimation(1, 0, TimeSpan.FromSeconds(2));
                DoubleAnimation doubleAnimationIcon = new DoubleAnimation(1, 0, TimeSpan.FromSeconds(2));


                // All three fades run for 2 s from opacity 1 to 0; Border.OpacityProperty is the
                // Opacity property declared on UIElement, so it applies to the TextBlocks and the
                // Image alike.
                Storyboard.SetTarget(doubleAnimationFadePrice, txbRowPrice);
                Storyboard.SetTarget(doubleAnimationFadeText, txbRowText);
                Storyboard.SetTarget(doubleAnimationIcon, imgUpDown1);
                Storyboard.SetTargetProperty(doubleAnimationFadeText, new PropertyPath(Border.OpacityProperty));
                Storyboard.SetTargetProperty(doubleAnimationFadePrice, new PropertyPath(Border.OpacityProperty));
                Storyboard.SetTargetProperty(doubleAnimationIcon, new PropertyPath(Border.OpacityProperty));
                storyBoardText.Children.Add(doubleAnimationFadeText);
                storyBoardPrice.Children.Add(doubleAnimationFadePrice);
                storyBoardIcon.Children.Add(doubleAnimationIcon);
                // Only the icon storyboard continues the cycle; all three fades last the same 2 s,
                // so its completion marks the end of the whole fade-out.
                storyBoardIcon.Completed += storyBoard_Completed;
                storyBoardPrice.Begin(txbRowPrice);
                storyBoardText.Begin(txbRowText);
                storyBoardIcon.Begin(imgUpDown1);



            }
            catch (Exception ex)
            {



                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString()+" Class :"+this.GetType().Name);
            }


            

        }


        private void storyBoard_Completed(object sender, EventArgs e)
        {
            try
            {
                // The counter moves forward before anything is shown, so the first item shown is
                // index 1. With 3 prices the order is 1, 2, 0, 1 and so on. After SetLst gives a
                // shorter list, a counter past its end starts again at 0.
                counter++;

                if (counter >= LstPricesNew.Count())
                {
                    counter = 0;
                }
                //setting new prices
                setLabelPrices(LstPricesNew[counter].TxtMain + " " + LstPricesNew[counter].Txt);
                // The label just set is TxtMain and Txt joined by a space; the price is shown with
                // commas, and the arrow comes from lstIcon at the same index, so lstIcon must be
                // as long as LstPricesNew.
                setThreePrices(LstPricesNew[counter].price);
                setIcons(counter);

                // When isFirst is false, LstPricesPervious must have an entry at counter, so it
                // has to be at least as long as LstPricesNew.
                if (isFirst == true)
                {
                    set_tooltip(LstPricesNew[counter].price, 1);
                }
                else
                {
                    set_tooltip(LstPricesPervious[counter].price, 1);
                }

                Storyboard storyBoardFadePrice = new Storyboard();
                Storyboard storyBoardFadeText = new Storyboard();
                Storyboard storyBoardFadeIcon = new Storyboard();

                // Fades in over 4 s: a tick at 10 s fades out until 12 s and fades in until 16 s,
                // and the row then stays fully shown until the tick at 20 s.
                DoubleAnimation doubleAnimationFadeText = new DoubleAnimation(0, 1, TimeSpan.FromSeconds(4));
                DoubleAnimation doubleAnimationFadePrice = new DoubleAnimation(0, 1, TimeSpan.FromSeconds(4));
                DoubleAnimation doubleAnimationFadeIcon = new DoubleAnimation(0, 1, TimeSpan.FromSeconds(4));


                Storyboard.SetTarget(doubleAnimationFadePrice, txbRowPrice);
                Storyboard.SetTarget(doubleAnimationFadeText, txbRowText);
                Storyboard.SetTarget(doubleAnimationFadeIcon, imgUpDown1);

                Storyboard.SetTargetProperty(doubleAnimationFadePrice, new PropertyPath(Border.OpacityProperty));
                Storyboard.SetTargetProperty(doubleAnimationFadeText, new PropertyPath(Border.OpacityProperty));
                Storyboard.SetTargetProperty(doubleAnimationFadeIcon, new PropertyPath(Border.OpacityProperty));

                storyBoardFadePrice.Children.Add(doubleAnimationFadePrice);
                storyBoardFadeText.Children.Add(doubleAnimationFadeText);
                storyBoardFadeIcon.Children.Add(doubleAnimationFadeIcon);


                storyBoardFadePrice.Begin(txbRowPrice);
                storyBoardFadeText.Begin(txbRowText);
                storyBoardFadeIcon.Begin(imgUpDown1);

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString()+" Class :"+this.GetType().Name);
            }
        }

        /// <summary>
        /// Formats pp as the price tooltip in the same comma style; when pp is null it falls back
        /// to the first previous price only if c is 0, and the callers here pass 1, so a null price
        /// leaves the tooltip unchanged.
        /// </summary>
        public void set_tooltip(string pp,int c)
        {

            try
            {
                if (pp != null)
                {
                    int perivious = int.Parse(pp.Replace(",", ""));
                    txbRowPrice.ToolTip = perivious.ToString("N0", new NumberFormatInfo() { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });
                }
                else if (c == 0)
                {
                    int perivious = int.Parse(LstPricesPervious[0].price.Replace(",", ""));

                    txbRowPrice.ToolTip = perivious.ToString("N0", new NumberFormatInfo() { NumberGroupSizes = new int[] { 3 }, NumberGroupSeparator = "," });
                }

            }
            catch (Exception ex)
            {

                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "##" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }

    }
}
