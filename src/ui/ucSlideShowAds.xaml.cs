/*
 * Shows a slideshow of images in imageAds, advancing every three seconds. Loading gathers image
 * files from the two folders AllPath returns, server folder first and then user folder, and
 * decodes each into a frozen bitmap. When both folders hold no images, it falls back to four
 * images packed in the application. The constructor and Refresh both run this load and start the
 * timer only when at least one image was loaded; each timer tick steps through the list and wraps
 * to the first image.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Threading;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for ucSlideShowAds.xaml
    /// </summary>
    public partial class ucSlideShowAds : UserControl
    {
        private static string[] ValidImageExtensions = new string[] { ".png", ".jpg", ".jpeg", ".bmp", ".gif" };

        private List<ImageSource> Images;
        private DispatcherTimer timerImageChange;
        /// <summary>
        /// Read only once, when the constructor builds the timer interval; the constructor sets it
        /// to 3, and later changes do not alter the timer.
        /// </summary>
        private int IntervalTimer = 1;
        private int counterImage = 0;
        public ucSlideShowAds()
        {
            try
            {
                InitializeComponent();
                Images = new List<ImageSource>();
                IntervalTimer = 3;
                timerImageChange = new DispatcherTimer();
                timerImageChange.Interval = new TimeSpan(0, 0, IntervalTimer);
                timerImageChange.Tick += timerImageChange_Tick;
                LoadImageFolder();
                // With no images loaded the timer is not started, and imageAds keeps whatever
                // source it had.
                if (Images.Count != 0)
                {
                    imageAds.Source = Images[counterImage];
                    timerImageChange.Start();
                }
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void timerImageChange_Tick(object sender, object e)
        {
            try
            {
                if (Images != null)
                {
                    // At the last index the counter is set to -1 so the increment below lands on
                    // 0: with four images it runs 0, 1, 2, 3, 0. The second check then always
                    // holds for a non-empty list.
                    if (counterImage == Images.Count - 1)
                    {
                        counterImage = -1;
                    }
                    if (counterImage < Images.Count)
                    {
                        counterImage = counterImage + 1;
                        loadImageAds(counterImage);
                    }
                }
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        private void LoadImageFolder()
        {
            try
            {
                AllPath allpath = new AllPath();
                allpath.createImageFolder();
                string serverImagePath = allpath.createServerSlideshowImage();
                string userImagePath = allpath.createUserSlideshowImage();
                // Only files with an image extension are loaded. A file that cannot be decoded
                // throws from EndInit and ends loading at that file. Images added before it are
                // kept.
                Func<string, bool> isImage = f => ValidImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant());
                string[] filesServer = Directory.GetFiles(serverImagePath).Where(isImage).ToArray();
                string[] filesUser = Directory.GetFiles(userImagePath).Where(isImage).ToArray();
                string[] defaultImage = new string[] { @"pack://application:,,,/Images/img06.png", @"pack://application:,,,/Images/img08.png", @"pack://application:,,,/Images/img29.png", @"pack://application:,,,/Images/img31.png" };

                // The defaults are used only when both folders lack image files; a single image in
                // either folder replaces all four.
                if (filesServer.Count() > 0 || filesUser.Count() > 0)
                {
                    for(int k = 0; k < filesServer.Count(); k++)
                    {
                        Images.Add(CreateImageSource(filesServer[k], true));
                    }
                    for (int k = 0; k < filesUser.Count(); k++)
                    {
                        Images.Add(CreateImageSource(filesUser[k], true));
                    }
                }
                else
                {
                    for(int k = 0; k < defaultImage.Length; k++)
                    {
                        Images.Add(CreateImageSource(defaultImage[k], true));
                    }
                }
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private ImageSource CreateImageSource(string file , bool forcePreLoad)
        {
            // OnLoad decodes the whole image during EndInit, so the file is read at once and not
            // held open afterwards; Freeze then makes the bitmap immutable. Every call in this
            // class passes true.
            if (forcePreLoad)
            {
                BitmapImage source = new BitmapImage();
                source.BeginInit();
                // RelativeOrAbsolute accepts both the file paths from Directory.GetFiles and the
                // pack URIs of the defaults.
                source.UriSource = new Uri(file, UriKind.RelativeOrAbsolute);
                source.CacheOption = BitmapCacheOption.OnLoad;
                source.EndInit();
                source.Freeze();
                return source;
            }
            else
            {
                BitmapImage source = new BitmapImage(new Uri(file, UriKind.Relative));
                source.Freeze();
                return source;
            }

        }
        private void loadImageAds(int counter)
        {
            try
            {
                // An index outside the list throws here and is logged, leaving the previous image
                // on screen.
                imageAds.Source = Images[counter];
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        public void Refresh()
        {
            try
            {
                if (timerImageChange.IsEnabled == true)
                {
                    timerImageChange.Stop();
                    timerImageChange.IsEnabled = false;
                }

                // Resetting the counter along with the list keeps the next tick from pointing past
                // a shorter reloaded list.
                Images.Clear();
                counterImage = 0;
                LoadImageFolder();
                if (Images.Count > 0)
                {
                    imageAds.Source = Images[counterImage];
                    timerImageChange.Start();
                }
                else
                {
                    // Because the defaults fill in for empty folders, the list is empty here only
                    // when loading failed before adding any image.
                    imageAds.Source = null;
                }
            }
            catch(Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
