/*
 * Provides a settings window where the user edits shop details and logo, clock type, theme and
 * text colours, slideshow images and background, the animation of two-item price rows, and font
 * size. Current values are read from DbManager.settingTable when a tab is opened, through
 * TbControl_SelectionChanged and TbContorlInternal_SelectionChanged, not all at once. Changes go
 * back through settingTable.Update or UpdateSpecifications. Most radio handlers apply a change at
 * once to Application.Current.Resources or to controls on the Window1 container, while the
 * specification and clock buttons save and then close. Picked images are copied into folders
 * supplied by AllPath, and most methods log any exception through ErrorHandling.WriteError2File
 * with a numbered tag.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for tabSetting.xaml
    /// </summary>
    public partial class tabSetting : Window
    {
        /// <summary>
        /// Main window whose controls (gridAdvertising, dockRight, dockLeft, toolbar icon images)
        /// this window changes directly; only the first constructor sets it.
        /// </summary>
        private Window1 container;
        /// <summary>
        /// Set by the second constructor; btnSaveSpecifications_Click replaces it with a fresh
        /// SettingObject that holds only the specification fields being saved.
        /// </summary>
        public SettingObject so;
        /// <summary>
        /// Snapshot of all stored settings, re-read by several Init methods so each tab shows the
        /// latest stored values; also handed to ucConfiguration.
        /// </summary>
        public SettingObject setObj;
        /// <summary>
        /// Full path of a logo picked in the browse dialog; empty means no new logo is pending, and
        /// btnSaveSpecifications_Click then skips the copy.
        /// </summary>
        String sourcePath;
        /// <summary>
        /// Filled by RDClockChecked and written by BtnSaveClock_Click; stays empty until a clock
        /// radio button raises its handler.
        /// </summary>
        String NewClockType = "";
        /// <summary>
        /// Theme name chosen in RDChecked; change_back_slideshow also reads it, so RDChecked must
        /// assign it before calling that method.
        /// </summary>
        String NameTheme = "";
        /// <summary>
        /// Either "dark" or "light" once RDCheckedText has run; empty before that.
        /// </summary>
        String TextColorTheme = "";
        /// <summary>
        /// File-name part of sourcePath, used both as the name of the copy in the logo folder and
        /// as the value stored in settings.
        /// </summary>
        String nameImageLogo;

        /// <summary>
        /// Source of the slideshow thumbnail last hovered; BtnDeleteImgSlide_Click does nothing
        /// unless this is non-null.
        /// </summary>
        ImageSource ImgSourceCurrentSlide;

        /// <summary>
        /// Server images first, then user images; passed to WndMessageBox so the delete dialog can
        /// change the list the list box shows.
        /// </summary>
        List<Slideshow> lstSlideshow;
        /// <summary>
        /// isSlideshowImgChange is exposed through getIsSlideshowChange and set when an image is
        /// added or the delete dialog is opened; isLogoDelete is set when the logo is cleared.
        /// </summary>
        bool isSlideshowImgChange, isLogoDelete;
        /// <summary>
        /// Shared AllColors instance read by ApplyColor; it is created in windowSetting_initialize,
        /// so ApplyColor needs that method to have run first. Other handlers declare their own
        /// local AllColors.
        /// </summary>
        AllColors c;
        /// <summary>
        /// Built in windowSetting_initialize with eleven entries: the digits "0" to "9" and ".".
        /// </summary>
        List<string> lstNumber;
        /// <summary>
        /// These four references come from the first constructor; infoObj is used to remove the
        /// displayed logo and intermediateObj to refresh subtitles after a specification save.
        /// </summary>
        ucFadeTxt fadeTxtObj;
        ucAllDate DateObj;
        ucInfoStore infoObj;
        Intermediate intermediateObj;
        /// <summary>
        /// Both strings are passed as they are to ucConfiguration when the configuration password
        /// matches.
        /// </summary>
        string NameThemeForConfig = "";
        string NameThemeTextForConfig = "";
        /// <summary>
        /// Collaborators are stored before InitializeComponent, so any handler raised while the
        /// XAML loads already sees them.
        /// </summary>
        public tabSetting(Window1 cont, ucFadeTxt fTxt, ucAllDate allD, ucInfoStore info, Intermediate i)
        {
            try
            {
                container = cont;
                sourcePath = "";
                fadeTxtObj = fTxt;
                DateObj = allD;
                infoObj = info;
                intermediateObj = i;
               
                InitializeComponent();
            }
            catch (Exception ex)
            {

                 // The number after "##" identifies which catch block wrote the log line; every
                 // catch in this class uses a different number.
                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Stores only the given settings; this constructor does not call InitializeComponent, so
        /// none of the XAML controls are created.
        /// </summary>
        public tabSetting(SettingObject SObj)
        {
            try
            {
                so = SObj;
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }
        /// <summary>
        /// Empty while rdAnimCheked is updating rows, then set to "fixedAnim" or "fadeAnim" after
        /// the update loop finishes.
        /// </summary>
        String StyleTwoValue = "";
        /// <summary>
        /// Loads all settings, builds lstNumber and the shared AllColors, picks a delete icon that
        /// contrasts with the stored theme, then fills the specification fields from the freshly
        /// loaded setObj.
        /// </summary>
        private void windowSetting_initialize(object sender, EventArgs e)
        {
            try
            {
                setObj = DbManager.settingTable.readAllSetting();
                c = new AllColors();
                lstNumber = new List<string>();
                // Runs for i = 0 through 9 inclusive, adding ten one-character strings before the
                // "." entry.
                for (int i = 0; i <= 9; i++)
                {
                    lstNumber.Add("" + i);
                }
                lstNumber.Add(".");
                // The same two themes, black and lightBlue, also get white icons in
                // change_icon_color, so the delete icon matches the toolbar.
                if (setObj.getNameTheme().Equals("black") || setObj.getNameTheme().Equals("lightBlue"))
                {
                    imgDeleteLogo.Source = new BitmapImage(new Uri("/Images/delete_white.png", UriKind.Relative));
                }
                else
                {
                    imgDeleteLogo.Source = new BitmapImage(new Uri("/Images/delete_black.png", UriKind.Relative));
                }
                // Must follow the readAllSetting call above, because InitFillFields reads setObj
                // without loading it.
                InitFillFields();
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }

        /// <summary>
        /// Called each time the clock tab is selected; a stored value other than "analog" or
        /// "digital" leaves both radio buttons as they were.
        /// </summary>
        void InitClock()
        {

            try
            {
                setObj = DbManager.settingTable.readAllSetting();
                if (setObj.getClock().Equals("analog"))
                {
                    rdAnalog.IsChecked = true;
                }
                else if (setObj.getClock().Equals("digital"))
                {
                    rdDigital.IsChecked = true;
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
           
        }

        /// <summary>
        /// Only a result of exactly one BackSlideshow row counts; zero or several rows, or any
        /// value other than "dark" or "default", leave the radio buttons untouched.
        /// </summary>
        void InitSlideshowRDButton()
        {
            try
            {
                // The first argument is a filter expression for the param column; the second is
                // passed as null.
                DataTable dt = DbManager.settingTable.getSomeRecords("param='BackSlideshow'", null);
                if (dt.Rows.Count == 1)
                {

                    string value = dt.Rows[0].Field<string>("value");
                    if (value.Equals("dark"))
                    {
                        rdBackSlideDark.IsChecked = true;
                    }
                    else if (value.Equals("default"))
                    {
                        rdBackSlideDefault.IsChecked = true;
                    }
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }


        /// <summary>
        /// Maps the stored theme name to one of ten radio buttons; a name that matches none of them
        /// leaves every theme button as it was.
        /// </summary>
        void InitTheme()
        {
            try
            {
                setObj = DbManager.settingTable.readAllSetting();
                if (setObj.getNameTheme().Equals("blue"))
                {
                    rdBlue.IsChecked = true;
                }
                else if (setObj.getNameTheme().Equals("purple"))
                {
                    rdPurple.IsChecked = true;
                }
                else if (setObj.getNameTheme().Equals("grey"))
                {
                    rdGrey.IsChecked = true;
                }
                else if (setObj.getNameTheme().Equals("lightBlue"))
                {
                    rdLightBlue.IsChecked = true;
                }
                else if (setObj.getNameTheme().Equals("green"))
                {
                    rdGreen.IsChecked = true;
                }
                else if (setObj.getNameTheme().Equals("black"))
                {
                    rdBlack.IsChecked = true;
                }
                else if (setObj.getNameTheme().Equals("pink"))
                {
                    rdPink.IsChecked = true;
                }
                else if (setObj.getNameTheme().Equals("brown"))
                {
                    rdBrown.IsChecked = true;
                }
                else if (setObj.getNameTheme().Equals("orange"))
                {
                    rdOrange.IsChecked = true;
                }
                else if (setObj.getNameTheme().Equals("lightGrey"))
                {
                    rdLightGrey.IsChecked = true;
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 6 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Copies shop name, union name and default text into their text boxes and shows the
        /// application version from container.AppVer.
        /// </summary>
        void InitFillFields()
        {
            try
            {
                txbShopName.Text = setObj.getShopeName();
                txbEtehadieh.Text = setObj.getEtahadieName();
                txbDefaultText.Text = setObj.getDefaultText();
                lbVersion.Content = "نگارش : " + container.AppVer;
                // The logo is loaded only when a name is stored; for a stored name "a.png" the
                // source becomes the logo folder path, a backslash, then "a.png".
                if (setObj.getNameImgLogo() != "")
                {
                    AllPath all = new AllPath();
                    Uri resourceUri = new Uri(all.createLogoFolder() + "\\" + setObj.getNameImgLogo(), UriKind.RelativeOrAbsolute);
                    logoImg.Source = new BitmapImage(resourceUri);
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 7 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }


        }

        /// <summary>
        /// Rebuilds the slideshow list from disk each time the slideshow tab opens, server images
        /// first and user images after them.
        /// </summary>
        void InitSlideshow()
        {
            try
            {
                AllPath allP = new AllPath();
                lstSlideshow = new List<Slideshow>();
                allP.createImageFolder();
                String pathImgSlide = allP.createServerSlideshowImage();
                String pathUserImgSlide = allP.createUserSlideshowImage();
                // GetFiles returns every file in the folder whatever its extension; a file that
                // cannot be decoded throws out of the loop, and the list box then keeps its
                // earlier items.
                String[] Files = Directory.GetFiles(pathImgSlide);
                String[] UserFiles = Directory.GetFiles(pathUserImgSlide);
                for (int i = 0; i < Files.Length; i++)
                {
                    // Preloading with OnLoad caching decodes the whole image into memory when it
                    // is created, so the file is not held open and can later be deleted.
                    lstSlideshow.Add(new Slideshow() { imguri = CreateImageSource(Files[i], true) });
                }
                for (int i = 0; i < UserFiles.Length; i++)
                {
                    lstSlideshow.Add(new Slideshow() { imguri = CreateImageSource(UserFiles[i], true) });
                }

                // A new list instance is assigned on every call, so the list box is rebound
                // instead of merged with older items.
                lstBoxImgSlideshow.ItemsSource = lstSlideshow;
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 8 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }

        /// <summary>
        /// Adds one three-shade swatch per theme to the matching grid; ApplyColor relies on the
        /// shared c created in windowSetting_initialize.
        /// </summary>
        void InitColorShow()
        {
            try
            {
                ApplyColor("purple", "");
                ApplyColor("blue", "");
                ApplyColor("lightBlue", "");
                ApplyColor("grey", "");
                ApplyColor("lightGrey", "");
                ApplyColor("green", "");
                ApplyColor("black", "");
                ApplyColor("pink", "");
                ApplyColor("orange", "");
                ApplyColor("brown", "");
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 9 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Selects the dark or light text radio button from the stored NameThemeText value; any
        /// other value leaves both unchecked.
        /// </summary>
        void InitThemeText()
        {
            try
            {

                setObj = DbManager.settingTable.readAllSetting();
                if (setObj.getNameThemeText().Equals("dark"))
                {
                    rdBlackText.IsChecked = true;
                }
                else if (setObj.getNameThemeText().Equals("light"))
                {
                    rdWhiteText.IsChecked = true;
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 10 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Selects the fade or fixed animation button from the stored StyleTwoValueRow value; any
        /// other value leaves both unchecked.
        /// </summary>
        void InitAnim()
        {
            try
            {
                setObj = DbManager.settingTable.readAllSetting();
                if (setObj.getStyleTwoValueRow().Equals("fadeAnim"))
                {
                    rdAnimFade.IsChecked = true;
                }
                else if (setObj.getStyleTwoValueRow().Equals("fixedAnim"))
                {
                    rdAnimFix.IsChecked = true;
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 11 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }

        void InitFontSize()
        {
            try
            {
                setObj = DbManager.settingTable.readAllSetting();
                double Cfont = Convert.ToDouble(setObj.getFontsize());
                slider_font_size.Value = Cfont;
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 12 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// c.getColor loads the shades for the given theme into the shared instance first, and the
        /// three getters then read them, so this order is required. BrushConverter turns each
        /// colour string into a brush. A name that matches no grid builds a swatch that is never
        /// shown.
        /// </summary>
        void ApplyColor(string name, string nameText)
        {
            try
            {
                ucColorShow colorShow = new ucColorShow();
                c.getColor(name, nameText);
                colorShow.imgDark.Background = (SolidColorBrush)new BrushConverter().ConvertFromString(c.getdark());
                colorShow.imgLight.Background = (SolidColorBrush)new BrushConverter().ConvertFromString(c.getLight());
                colorShow.imgPrimary.Background = (SolidColorBrush)new BrushConverter().ConvertFromString(c.getPrimary());
                if (name.Equals("purple"))
                {
                    gridColorpurple.Children.Add(colorShow);

                }
                else if (name.Equals("blue"))
                {
                    gridColorBlue.Children.Add(colorShow);
                }
                else if (name.Equals("lightBlue"))
                {
                    gridColorLightBlue.Children.Add(colorShow);
                }
                else if (name.Equals("grey"))
                {
                    gridColorGrey.Children.Add(colorShow);
                }
                else if (name.Equals("green"))
                {
                    gridColorGreen.Children.Add(colorShow);
                }
                else if (name.Equals("black"))
                {
                    gridColorBlack.Children.Add(colorShow);
                }
                else if (name.Equals("pink"))
                {
                    gridColorPink.Children.Add(colorShow);
                }
                else if (name.Equals("orange"))
                {
                    gridColorOrange.Children.Add(colorShow);
                }
                else if (name.Equals("brown"))
                {
                    gridColorBrown.Children.Add(colorShow);
                }
                else if (name.Equals("lightGrey"))
                {
                    gridColorLightGery.Children.Add(colorShow);
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 13 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }

        /// <summary>
        /// Builds a settings object holding only the shop name, union name, default text and, if a
        /// new logo was picked, its file name, then saves it, refreshes subtitles through
        /// intermediateObj and closes.
        /// </summary>
        private void btnSaveSpecifications_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                so = new SettingObject();
                var txtShopName = txbShopName.Text;
                var txtEtehadiehName = txbEtehadieh.Text;
                var txtHighlightText = txbDefaultText.Text;

                so.setEtehadiehName(txtEtehadiehName);
                so.setDefaultText(txtHighlightText);
                so.setShopeName(txtShopName);
                // CopyLogo handles its own exceptions, so the logo name is set and saved here
                // whatever the outcome of the copy.
                if (sourcePath != "")
                {
                    CopyLogo();
                    so.setImageLogo(nameImageLogo);
                }
                DbManager.settingTable.UpdateSpecifications(so);
                // Runs after the database update so that the subtitle refresh sees the newly saved
                // default text.
                intermediateObj.checkSubtitleEvery6Hour();

                Close();
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 14 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
 
        /// <summary>
        /// Unlocks configuration only when the typed password equals the fixed string literal; on a
        /// match the login tab's content is replaced by a ucConfiguration control.
        /// </summary>
        private void btnRegister_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (PasswordBoxConfig.Password.ToString().Equals("CONFIG_PASSWORD"))
                {
                    ucConfiguration config = new ucConfiguration(windowSetting, NameThemeForConfig, NameThemeTextForConfig, setObj);
                    tabLogin.Content = config;
                }
                else
                {
                    // A Windows Forms message box with Retry and Cancel is shown; its result is
                    // not read, so both buttons just dismiss it.
                    System.Windows.Forms.MessageBox.Show("رمز عبور صحیح نمی باشد", "هشدار", System.Windows.Forms.MessageBoxButtons.RetryCancel, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 15 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        /// <summary>
        /// Stores the chosen clock type, applies it to the main window through ClockType, then
        /// closes. If no clock radio button has fired, the empty string is what gets stored.
        /// </summary>
        private void BtnSaveClock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DbManager.settingTable.Update("ClockType", NewClockType);
                ClockType clkType = new ClockType(container, NewClockType);
                clkType.ApplyClockType();
                Close();
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 16" + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }

        /// <summary>
        /// Lets the user pick a logo image and previews it; nothing is copied or saved until
        /// btnSaveSpecifications_Click.
        /// </summary>
        private void BtnBrowseLogo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Multiselect = false;
                dlg.DefaultExt = ".png";
                // The filter lists every GDI+ image encoder's extensions; see GetImageFilter.
                dlg.Filter = GetImageFilter();
                // ShowDialog returns a nullable bool whose Value is false on cancel, so cancelling
                // the dialog leads to the message in the else branch.
                if (dlg.ShowDialog().Value)
                {
                    try
                    {
                        using Stream pickedLogo = dlg.OpenFile();
                        if (pickedLogo != null)
                        {

                            // Clearing sourcePath before building the preview means that a file
                            // which fails to load cancels any earlier pick instead of leaving a
                            // stale path to be copied on save.
                            sourcePath = "";
                            logoImg.Source = new BitmapImage(new Uri(dlg.FileName, UriKind.Absolute));
                            sourcePath = dlg.FileName;
                            // Takes the text after the last backslash: for "C:\pics\logo.png" the
                            // last backslash is at index 7, so index is 8 and the name is
                            // "logo.png"; with no backslash, -1 + 1 gives 0 and the whole string
                            // is kept.
                            int index = sourcePath.LastIndexOf("\\") + 1;
                            nameImageLogo = sourcePath.Substring(index);


                        }
                    }
                    catch (Exception exx)
                    {
                        System.Windows.MessageBox.Show(exx.TargetSite.ReflectedType.FullName+"## 17  .فایل انتخاب شده باید عکس باشد Class :" + this.GetType().Name);
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show("Problem occured, try again later");
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 18 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Deletes only images in the user slideshow folder: the preview's file name is looked up
        /// there, and a server image whose name is not present there is silently skipped.
        /// </summary>
        private void BtnDeleteImgSlide_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (imgLargeListBox.Source == null)
                {
                    System.Windows.MessageBox.Show("عکس انتخاب نشده است");

                }
                else if (imgLargeListBox.Source != null && ImgSourceCurrentSlide != null)
                {
                    string str = imgLargeListBox.Source.ToString();
                    String uriSlideshow = str.Replace("\\", "/");
                    int index = uriSlideshow.LastIndexOf("/") + 1;
                    String UriNew = uriSlideshow.Substring(index);
                    AllPath all = new AllPath();
                    String path = all.createUserSlideshowImage() + "\\" + UriNew;
                    if (File.Exists(path))
                    {
                        // Set before the dialog opens, so the slideshow counts as changed even if
                        // the user then declines the deletion.
                        isSlideshowImgChange = true;
                        // The dialog receives the path, the list, the list box and the preview so
                        // that it can delete the file and update all three itself.
                        WndMessageBox wndMsg = new WndMessageBox("حذف", path, imgLargeListBox.Source, lstSlideshow, lstBoxImgSlideshow, imgLargeListBox);
                        wndMsg.ShowDialog();

                    }

                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 19 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        /// <summary>
        /// Source path of the picked slide, assigned before CopySlideshow reads it.
        /// </summary>
        String sourcePathNewImgSlide = "";
        /// <summary>
        /// Destination path written by CopySlideshow and read afterwards to build the new list
        /// entry.
        /// </summary>
        String PathSaveImageUser = "";
        /// <summary>
        /// Result flag set by CopySlideshow, because that method swallows its own exceptions.
        /// </summary>
        bool canCopy = true;
        /// <summary>
        /// Copies the picked image into the user slideshow folder under its own file name and, only
        /// if the copy succeeded, appends a preloaded entry built from the copied file.
        /// </summary>
        private void BtnAddImgSlide_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Multiselect = false;
                openFileDialog.Filter = GetImageFilter();
                if (openFileDialog.ShowDialog().Value)
                {
                    try
                    {
                        using Stream pickedImage = openFileDialog.OpenFile();
                        if (pickedImage != null)
                        {
                            // Set as soon as a file is opened, before the copy is attempted.
                            isSlideshowImgChange = true;
                            sourcePathNewImgSlide = "";
                           
                            
                            sourcePathNewImgSlide = openFileDialog.FileName;
                            
                            String NameImgSLide = openFileDialog.SafeFileName;
                            CopySlideshow(NameImgSLide);
                            if (canCopy)
                            {
                                lstSlideshow.Add(new Slideshow() { imguri = CreateImageSource(PathSaveImageUser, true) });
                                lstBoxImgSlideshow.ItemsSource = lstSlideshow;
                                // List<T> raises no change notifications, so Items.Refresh is
                                // needed for the list box to show the appended entry.
                                lstBoxImgSlideshow.Items.Refresh();
                            }


                        }
                    }
                    catch (Exception exx)
                    {
                        // The branch is chosen by searching the exception message text for fixed
                        // English phrases.
                        if (exx.Message.ToString().Contains("already exists"))
                        {
                            System.Windows.MessageBox.Show("نام وارد شده تکراری است.");
                        }
                        else if (exx.Message.ToString().Contains("No imaging component suitable to complete this operation was found."))
                        {
                            System.Windows.MessageBox.Show(" .فایل انتخاب شده باید عکس باشد");
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("خطا رخ داد.");

                        }
                    }
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 20 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Builds an OpenFileDialog filter from the GDI+ image encoders: one "Image files" entry
        /// joining every extension with ";", then one entry per codec. With just BMP and PNG
        /// encoders the result is "Image files|*.bmp;*.dib;*.rle;*.png|BMP files
        /// (*.bmp;*.dib;*.rle)|*.bmp;*.dib;*.rle|PNG files (*.png)|*.png".
        /// </summary>
        private string GetImageFilter()
        {
            string sAllExtensions = string.Empty;
            string concatString = "";
            ImageCodecInfo[] info = ImageCodecInfo.GetImageEncoders();
            Dictionary<string, string> imgcodecDic = new Dictionary<string, string>();
            foreach (ImageCodecInfo ici in info)
            {
                sAllExtensions += concatString + ici.FilenameExtension.ToLower();
                // The separator is empty only before the first extension list, so the joined text
                // has no leading ";".
                concatString = ";";

                // Dictionary.Add throws if two codecs give the same description and extension
                // text.
                imgcodecDic.Add(ici.FormatDescription + " files (" + ici.FilenameExtension.ToLower() + ")", ici.FilenameExtension.ToLower());
            }

            string fileDialogFilter = string.Empty;
            concatString = "";
            // With no encoders both strings stay empty and the method returns an empty filter.
            if (!string.IsNullOrEmpty(sAllExtensions))
            {
                // The trailing "|" here separates the combined entry from the first codec entry,
                // which is why concatString stays empty for the first codec.
                fileDialogFilter += concatString + "Image files|" + sAllExtensions + "|";
            }


            foreach (KeyValuePair<string, string> ecodecset in imgcodecDic)
            {
                fileDialogFilter += concatString + ecodecset.Key + "|" + ecodecset.Value;

                // From the second codec on, "|" separates each description/pattern pair from the
                // one before it.
                concatString = "|";
            }
            return fileDialogFilter;
        }

        /// <summary>
        /// Stores the current NameTheme and closes; RDChecked has already stored the theme on every
        /// change.
        /// </summary>
        private void BtnSaveTheme_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DbManager.settingTable.Update("NameTheme", NameTheme);
                Close();
            }
            catch (Exception ex)
            {

                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 21 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }
        /// <summary>
        /// Shared handler for the ten theme radio buttons: it swaps the toolbar icons, takes the
        /// name of the first checked button, updates the slideshow background, replaces the three
        /// theme brushes for the whole application and stores the theme.
        /// </summary>
        private void RDChecked(Object sender, RoutedEventArgs e)
        {
            try
            {
                // change_icon_color reads the radio buttons directly, so it can run before
                // NameTheme is updated.
                change_icon_color();
                // If no theme button is checked, NameTheme keeps its previous value.
                if (rdBlue.IsChecked == true)
                {
                    NameTheme = "blue";
                }
                else if (rdPurple.IsChecked == true)
                {
                    NameTheme = "purple";
                }
                else if (rdGrey.IsChecked == true)
                {
                    NameTheme = "grey";
                }
                else if (rdGreen.IsChecked == true)
                {
                    NameTheme = "green";
                }
                else if (rdBlack.IsChecked == true)
                {
                    NameTheme = "black";
                }
                else if (rdPink.IsChecked == true)
                {
                    NameTheme = "pink";
                }
                else if (rdLightBlue.IsChecked == true)
                {
                    NameTheme = "lightBlue";
                }
                else if (rdOrange.IsChecked == true)
                {
                    NameTheme = "orange";
                }
                else if (rdBrown.IsChecked == true)
                {
                    NameTheme = "brown";
                }
                else if (rdLightGrey.IsChecked == true)
                {
                    NameTheme = "lightGrey";
                }
                // Must come after NameTheme is assigned, because change_back_slideshow reads that
                // field.
                change_back_slideshow();
                AllColors c = new AllColors();
                // setColorBg fills the AllColors instance, so the three getters below must come
                // after it.
                c.setColorBg(NameTheme);
                String light = c.getLight();
                String prim = c.getPrimary();
                String dark = c.getdark();
                // Replacing the resource entries updates controls that refer to these keys as
                // dynamic resources.
                Application.Current.Resources["brushDark"] = new BrushConverter().ConvertFromString(dark);
                Application.Current.Resources["brushLight"] = new BrushConverter().ConvertFromString(light);
                Application.Current.Resources["brushPrimary"] = new BrushConverter().ConvertFromString(prim);

                DbManager.settingTable.Update("NameTheme", NameTheme);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 22 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }

        /// <summary>
        /// Only records the chosen clock type; BtnSaveClock_Click is what stores and applies it.
        /// </summary>
        private void RDClockChecked(Object sender, RoutedEventArgs e)
        {
            try
            {
                if (rdDigital.IsChecked == true)
                {
                    NewClockType = "digital";
                }
                else if (rdAnalog.IsChecked == true)
                {
                    NewClockType = "analog";
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 23 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }

        }

        /// <summary>
        /// Applies and stores the text colour at once: setColorText fills the AllColors instance,
        /// and the text and price brushes are then replaced application-wide.
        /// </summary>
        private void RDCheckedText(Object sender, RoutedEventArgs e)
        {
            try
            {
                if (rdBlackText.IsChecked == true)
                {
                    TextColorTheme = "dark";
                }
                else if (rdWhiteText.IsChecked == true)
                {
                    TextColorTheme = "light";
                }

                AllColors c = new AllColors();
                c.setColorText(TextColorTheme);
                String textColor = c.getTextColor();
                String newPriceColor = c.getPriceColor();
                Application.Current.Resources["brushText"] = new BrushConverter().ConvertFromString(textColor);
                Application.Current.Resources["brushPrice"] = new BrushConverter().ConvertFromString(newPriceColor);
                DbManager.settingTable.Update("NameThemeText", TextColorTheme);
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 24 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Stores and applies the slideshow background: "dark" gives black, and "default" uses the
        /// primary shade of the stored theme.
        /// </summary>
        private void RDCheckedBackSlide(Object sender, RoutedEventArgs e)
        {
            try
            {
                if (rdBackSlideDark.IsChecked == true)
                {
                    DbManager.settingTable.Update("BackSlideshow", "dark");
                    container.gridAdvertising.Background = Brushes.Black;
                }
                else if (rdBackSlideDefault.IsChecked == true)
                {
                    DbManager.settingTable.Update("BackSlideshow", "default");
                    // The theme is read from the table, not from NameTheme, because that field
                    // stays empty until a theme radio button fires in this session.
                    DataTable dt = DbManager.settingTable.getSomeRecords("param='NameTheme'", null);
                    if (dt.Rows.Count == 1)
                    {
                        string value = dt.Rows[0].Field<string>("value");
                        AllColors c = new AllColors();
                        c.setColorBg(value);
                        String prim = c.getPrimary();
                        container.gridAdvertising.Background = (SolidColorBrush)new BrushConverter().ConvertFrom(prim);
                    }
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 25 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// File.Copy with two arguments does not overwrite, so a logo with an existing name throws;
        /// the exception is logged and the method returns normally.
        /// </summary>
        private void CopyLogo()
        {
            try
            {
                AllPath all = new AllPath();
                String PathSaveLogo = all.createLogoFolder() + "\\" + nameImageLogo;
                File.Copy(sourcePath, PathSaveLogo);
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 26 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Copies the picked slide into the user slideshow folder and reports the outcome through
        /// canCopy instead of throwing.
        /// </summary>
        private void CopySlideshow(String name)
        {
            try
            {
                // Reset first so that a failure on an earlier pick does not block this one.
                canCopy = true;
                AllPath all = new AllPath();
                PathSaveImageUser = all.createUserSlideshowImage() + "\\" + name;
                File.Copy(sourcePathNewImgSlide, PathSaveImageUser);
            }
            catch (Exception ex)
            {
                canCopy = false;
                // File.Copy without overwrite fails when the name already exists; that case shows
                // a duplicate-image message, and every failure is logged.
                if (ex.Message.ToString().Contains("already exists"))
                {
                    System.Windows.Forms.MessageBox.Show("تصویر انتخاب شده  تکراری می باشد", "خطا");
                }

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 27 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// With forcePreLoad the image is decoded at EndInit with OnLoad caching, so decoding
        /// errors surface here and the file is released afterwards; without it a plain BitmapImage
        /// is returned. Every call in this class passes true.
        /// </summary>
        private ImageSource CreateImageSource(String file, bool forcePreLoad)
        {
            if (forcePreLoad)
            {
                var src = new BitmapImage();
                src.BeginInit();
                src.UriSource = new Uri(file, UriKind.Relative);

                src.CacheOption = BitmapCacheOption.OnLoad;
                src.EndInit();
                return src;
            }
            else
            {
                return new BitmapImage(new Uri(file, UriKind.Relative));
            }
        }
        /// <summary>
        /// Stores the chosen animation style and reapplies it to every price row holding two
        /// elements; the fixed and fade branches differ only in the style string passed on.
        /// </summary>
        private void rdAnimCheked(Object sender, RoutedEventArgs e)
        {
            try
            {
                if (rdAnimFix.IsChecked == true)
                {
                    StyleTwoValue = "";
                    DbManager.settingTable.Update("StyleTwoValueRow", "fixedAnim");
                    List<Prices> LstPriceAndtext = Window1.lstPriceInput;
                    for (int i = 0; i < LstPriceAndtext.Count; i++)
                    {
                        if (LstPriceAndtext[i].numberElementEachRow == 2)
                        {
                            string side = LstPriceAndtext[i].side;
                            int rowPrice = LstPriceAndtext[i].RowPrice;
                            if (side.Equals("highlight"))
                            {
                                ucBaseRow baseRo = new ucBaseRow();
                                // RowPrice is one-based: a row with RowPrice 3 maps to
                                // dockRight.Children[2]. "highlight" rows live in dockRight and
                                // "LessImportant" rows in dockLeft; other side values are skipped.
                                StackPanel stPnl = (StackPanel)container.dockRight.Children[rowPrice - 1];
                                double height = stPnl.Height;
                                double wd = container.dockRight.ActualWidth;
                                stPnl.Height = height;

                                // The panel is pinned to the dock's current rendered width before
                                // setSettingRow rebuilds the row.
                                stPnl.Width = wd;
                                baseRo.Width = wd;
                                // The row control is taken from the panel's first child, and
                                // setSettingRow receives the row's items, the style name, the
                                // height and the panel.
                                baseRo = (ucBaseRow)stPnl.Children[0];
                                baseRo.setSettingRow(LstPriceAndtext[i].LstPriceAndtext, "fixedAnim", height, stPnl, baseRo);
                            }
                            else if (side.Equals("LessImportant"))
                            {
                                StackPanel stPnl = (StackPanel)container.dockLeft.Children[rowPrice - 1];
                                double height = stPnl.Height;
                                double wd = container.dockLeft.ActualWidth;
                                stPnl.Height = height;

                                stPnl.Width = wd;
                                ucBaseRow baseRo = (ucBaseRow)stPnl.Children[0];
                                baseRo.setSettingRow(LstPriceAndtext[i].LstPriceAndtext, "fixedAnim", height, stPnl, baseRo);
                            }
                        }

                    }

                    StyleTwoValue = "fixedAnim";
                }
                else if (rdAnimFade.IsChecked == true)
                {
                    StyleTwoValue = "";
                    DbManager.settingTable.Update("StyleTwoValueRow", "fadeAnim");
                    List<Prices> LstPriceAndtext = Window1.lstPriceInput;
                    for (int i = 0; i < LstPriceAndtext.Count; i++)
                    {
                        if (LstPriceAndtext[i].numberElementEachRow == 2)
                        {
                            string side = LstPriceAndtext[i].side;
                            int rowPrice = LstPriceAndtext[i].RowPrice;
                            if (side.Equals("highlight"))
                            {
                                StackPanel stPnl = (StackPanel)container.dockRight.Children[rowPrice - 1];
                                double height = stPnl.Height;
                                double wd = container.dockRight.ActualWidth;
                                stPnl.Height = height;
                                stPnl.Width = wd;
                                ucBaseRow baseRo = (ucBaseRow)stPnl.Children[0];
                                baseRo.setSettingRow(LstPriceAndtext[i].LstPriceAndtext, "fadeAnim", height, stPnl, baseRo);
                            }
                            else if (side.Equals("LessImportant"))
                            {
                                StackPanel stPnl = (StackPanel)container.dockLeft.Children[rowPrice - 1];
                                double height = stPnl.Height;
                                double wd = container.dockLeft.ActualWidth;
                                stPnl.Height = height;
                                stPnl.Width = wd;
                                ucBaseRow baseRo = (ucBaseRow)stPnl.Children[0];
                                baseRo.setSettingRow(LstPriceAndtext[i].LstPriceAndtext, "fadeAnim", height, stPnl, baseRo);
                            }
                        }

                    }
                    StyleTwoValue = "fadeAnim";
                }
            }
            catch (Exception ex)
            {


                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 28 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Rebuilds three TextBlock font-size styles from the slider value and stores the size; a
        /// value of 20 gives 20 for "stylefont", 16 for "stylefontTwoFixed" and 27 for
        /// "stylefontPrice".
        /// </summary>
        private void Slider_font_size_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                Slider slider = sender as Slider;

                SettingObject setO = DbManager.settingTable.readAllSetting();
                double NewCfont = slider_font_size.Value;

                // The label shows the rounded value over the slider maximum, e.g. "20/40".
                lbFontSize.Content = NewCfont.ToString("0") + "/" + slider.Maximum;
                Style style = new Style();
                Setter setter = new Setter();
                setter.Property = TextBlock.FontSizeProperty;
                setter.Value = NewCfont;
                style.TargetType = typeof(TextBlock);
                style.Setters.Add(setter);
                // Assigning a new Style to the key affects elements that take it as a dynamic
                // resource.
                Application.Current.Resources["stylefont"] = style;
                // Stored with the default double formatting, so 20.5 is saved as "20.5". Setting
                // the slider in InitFontSize also raises this handler when the value changes,
                // which stores the same size again.
                DbManager.settingTable.Update("Fontsize", "" + NewCfont);




                Style styleFixed = new Style();
                Setter setterFixed = new Setter();
                setterFixed.Property = TextBlock.FontSizeProperty;
                setterFixed.Value = NewCfont - 4;
                styleFixed.TargetType = typeof(TextBlock);
                styleFixed.Setters.Add(setterFixed);
                Application.Current.Resources["stylefontTwoFixed"] = styleFixed;

                Style stylePrice = new Style();
                Setter setterPrice = new Setter();
                setterPrice.Property = TextBlock.FontSizeProperty;
                setterPrice.Value = NewCfont + 7;
                stylePrice.TargetType = typeof(TextBlock);
                stylePrice.Setters.Add(setterPrice);
                Application.Current.Resources["stylefontPrice"] = stylePrice;
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 29 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }


        }

        /// <summary>
        /// SelectionChanged is a routed event that bubbles. Changes in tbContorlInternal and in
        /// lstBoxImgSlideshow also reach this handler; only tbControl's own tab changes are taken.
        /// </summary>
        private void TbControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource != tbControl)
                return;
            // Tabs are told apart by comparing header text; only the clock and slideshow tabs load
            // data, and the other branches do nothing.
            string currentSelectedItem = (tbControl.SelectedItem as TabItem).Header.ToString();
            String specification = tISpecification.Header.ToString();
            String Login = tabLogin.Header.ToString();
            String clock = tiClock.Header.ToString();
            String colorBack = tiColor.Header.ToString();
            String tiSlide = tiSlideshow.Header.ToString();
            if (currentSelectedItem.Equals(specification))
            {
            }
            else if (currentSelectedItem.Equals(Login))
            {
            }
            else if (currentSelectedItem.Equals(clock))
            {
                InitClock();
            }
            else if (currentSelectedItem.Equals(colorBack))
            {
            }
            else if (currentSelectedItem.Equals(tiSlide))
            {
                // Loaded every time the slideshow tab is selected, so images added or removed on
                // disk since the last visit appear.
                InitSlideshow();
                InitSlideshowRDButton();
            }
        }

        /// <summary>
        /// Inner tab control of the colour section; each selection reloads the matching settings,
        /// and picking the background tab also adds the colour swatches.
        /// </summary>
        private void TbContorlInternal_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {


            string currentSelected = (tbContorlInternal.SelectedItem as TabItem).Header.ToString();
            String color_bg = tabItembgZamine.Header.ToString();
            String anim = tabItemAnim.Header.ToString();
            String fontT = tabItemFontSize.Header.ToString();

            if (currentSelected.Equals(color_bg))
            {
                InitTheme();
                InitThemeText();
                InitColorShow();
            }
            else if (currentSelected.Equals(anim))
            {
                InitAnim();
            }
            else if (currentSelected.Equals(fontT))
            {
                InitFontSize();
            }
        }
        /// <summary>
        /// On hover, records the thumbnail's source and previews the file of the same name from the
        /// user slideshow folder.
        /// </summary>
        private void Image_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

            try
            {
                Image img = sender as Image;

                // Set before the preview is loaded, so it changes even if loading fails, for
                // example for a server image with no copy in the user folder.
                ImgSourceCurrentSlide = img.Source;
                string str = img.Source.ToString();
                String uriSlideshow = str.Replace("\\", "/");
                int index = uriSlideshow.LastIndexOf("/") + 1;
                String UriNew = uriSlideshow.Substring(index);
                AllPath all = new AllPath();
                String path = all.createUserSlideshowImage() + "\\" + UriNew;

                BitmapImage src = new BitmapImage();
                src.BeginInit();

                src.UriSource = new Uri(path, UriKind.RelativeOrAbsolute);
                // OnLoad caching releases the file once the preview is decoded, so the delete
                // dialog can remove it.
                src.CacheOption = BitmapCacheOption.OnLoad;
                src.EndInit();
                imgLargeListBox.Source = src;
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 30 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }


        }

        /// <summary>
        /// Lets the owner check whether slideshow images were added or a deletion was opened while
        /// this window was open.
        /// </summary>
        public bool getIsSlideshowChange()
        {
            return isSlideshowImgChange;
        }

        /// <summary>
        /// Chooses white toolbar icons for the black and lightBlue themes and black icons for every
        /// other theme, judged from the radio buttons' current state.
        /// </summary>
        private void change_icon_color()
        {
            try
            {
                if (rdBlack.IsChecked == true || rdLightBlue.IsChecked == true)
                {
                    container.imgBtnSetting.Source = new BitmapImage(new Uri("/Images/settingsIconWhite.png", UriKind.Relative));
                    container.imgBtnOjrat.Source = new BitmapImage(new Uri("/Images/ojrat_trans_white.png", UriKind.Relative));
                    container.imgBtnArchive.Source = new BitmapImage(new Uri("/Images/archive_trans_white.png", UriKind.Relative));
                    container.imgBtnTax.Source = new BitmapImage(new Uri("/Images/tax_white.png", UriKind.Relative));

                }
                else
                {
                    container.imgBtnSetting.Source = new BitmapImage(new Uri("/Images/settingsIconBlack.png", UriKind.Relative));
                    container.imgBtnOjrat.Source = new BitmapImage(new Uri("/Images/ojrat_trans_black.png", UriKind.Relative));
                    container.imgBtnArchive.Source = new BitmapImage(new Uri("/Images/archive_trans_black.png", UriKind.Relative));
                    container.imgBtnTax.Source = new BitmapImage(new Uri("/Images/tax_icon_black.png", UriKind.Relative));
                }

            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 31 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        /// <summary>
        /// Reapplies the slideshow background after a theme change: under "default" it takes the
        /// new theme's primary shade, under "dark" black; any other value or row count leaves it
        /// alone.
        /// </summary>
        private void change_back_slideshow()
        {
            try
            {
                DataTable dt = DbManager.settingTable.getSomeRecords("param='BackSlideshow'", null);
                if (dt.Rows.Count == 1)
                {
                    string value = dt.Rows[0].Field<string>("value");
                    if (value.Equals("default"))
                    {
                        AllColors c = new AllColors();
                        c.setColorBg(NameTheme);
                        String prim = c.getPrimary();
                        container.gridAdvertising.Background = (SolidColorBrush)new BrushConverter().ConvertFrom(prim);
                    }
                    else if (value.Equals("dark"))
                    {
                        container.gridAdvertising.Background = Brushes.Black;
                    }
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 32 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }


        /// <summary>
        /// Clears the logo preview and pending pick; when a logo name is stored, it also blanks
        /// that setting and asks infoObj to remove the displayed logo. The file in the logo folder
        /// is not touched here.
        /// </summary>
        private void BtnDeleteLogo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (logoImg.Source == null)
                {
                    System.Windows.MessageBox.Show("عکس انتخاب نشده است");
                    return;
                }
                else
                {
                    DataTable dt = DbManager.settingTable.getRecord("param='NameImageLogo'", null);
                    // A null table or a row count other than one leaves everything unchanged,
                    // including the preview.
                    if (dt != null)
                    {
                        if (dt.Rows.Count == 1)
                        {
                            string value = dt.Rows[0].Field<string>("value");
                            // An empty stored name means only an unsaved pick is showing, so only
                            // the window's own state is cleared.
                            if (value.Equals(""))
                            {
                                logoImg.Source = null;
                                nameImageLogo = "";
                                sourcePath = "";
                                isLogoDelete = true;
                            }
                            else if (!value.Equals(""))
                            {
                                isLogoDelete = true;
                                logoImg.Source = null;
                                nameImageLogo = "";
                                sourcePath = "";
                                DbManager.settingTable.Update("NameImageLogo", "");
                                infoObj.delete_image_logo();
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {

                 ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName+"## 33 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        /// <summary>
        /// Deletes every file in the logo folder returned by AllPath; subfolders are left in place.
        /// </summary>
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            AllPath all = new AllPath();
            DirectoryInfo di = new DirectoryInfo(all.createLogoFolder() + "\\");
            foreach (var file in di.GetFiles())
            {
                file.Delete();
            }
        }
    }

}
