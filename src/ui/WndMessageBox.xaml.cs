/*
 * A yes/no confirmation dialog for three kinds of deletion, picked by which constructor built it:
 * a slideshow image file, a row of the ojrat table, or the stored logo name. The constructor
 * stores a sender name, and the Yes handler branches on it; the image constructor leaves the name
 * empty, so its Yes falls through to the file-deletion branch. After the dialog closes, the caller
 * can read is_delete_logo to learn whether a logo setting was actually cleared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using MessageBox = System.Windows.MessageBox;



namespace WpfApp1.ui

{
    /// <summary>
    /// Interaction logic for WndMessageBox.xaml
    /// </summary>

    public partial class WndMessageBox : Window
    {

        /// <summary>
        /// Set only by the delete_logo branch, and only when a non-empty logo name was found.
        /// </summary>
        public bool is_logo_delete = false;
        string txtwnd = "";
        string nameClassSender = "";
        ImageSource imageS;
        List<Slideshow> lstSlideShow = new List<Slideshow>();
        ListBox lstBox;
        Image imageLarge;
        ClassOjrat ojratObjectClass;
        ojrat ojratObject;
        private string path_image;

        /// <summary>
        /// Image-deletion constructor: keeps the file path, the slide list and the two controls
        /// that must be refreshed after the file is removed.
        /// </summary>
        public WndMessageBox(string txt, string path,ImageSource imgS, List<Slideshow> lst,ListBox box, Image img)
        {
            InitializeComponent();
            myInit(txt, path,imgS, lst, box, img);
        }
        /// <summary>
        /// Record-deletion constructor: keeps the row whose id is deleted and the ojrat window
        /// whose grid is refreshed afterwards.
        /// </summary>
        public WndMessageBox(string txt,string nameClass, ClassOjrat ojratObj,ojrat o)
        {
            try
            {
                InitializeComponent();
                this.txtwnd = txt;
                nameClassSender = nameClass;
                this.ojratObjectClass = ojratObj;
                this.ojratObject = o;
                this.tblockMessagebox.Text = "رکورد مورد نظر حذف شود؟";
                this.windowndMessageBox.Title = txtwnd;
            }
            catch (Exception e)
           {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 1 " + e.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Used with a sender name alone, such as delete_logo, where the Yes handler reads all it
        /// needs from the settings table.
        /// </summary>
        public  WndMessageBox(string txt, string nameClass)
        {
            InitializeComponent();
            this.txtwnd = txt;
            nameClassSender = nameClass;
            this.tblockMessagebox.Text = "عکس مورد نظر حذف شود؟";
            this.windowndMessageBox.Title = txtwnd;
        }
        private void myInit(string txt,string path, ImageSource imgS, List<Slideshow> lst, ListBox box, Image img)
        {
            try
            {
                this.txtwnd = txt;
                this.imageS = imgS;
                this.lstSlideShow = lst;
                this.path_image = path;
                this.lstBox = box;
                this.imageLarge = img;
                this.windowndMessageBox.Title = txtwnd;
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 2 " + e.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        private void BtnYesMessageBox_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Sender names are compared with case-sensitive ordinal Equals, so the caller must
                // pass them exactly as written here.
                if (this.nameClassSender.Equals("ojrat"))
                {
                    // The row is deleted before the grid is refreshed, so the refreshed grid no
                    // longer shows it.
                    DbManager.ojratTable.Delete("id=" + this.ojratObjectClass.id);
                    ojratObject.RefreshDataGrid();
                    this.windowndMessageBox.Close();
                }
                else if (this.nameClassSender.Equals("delete_logo"))
                {

                    // The logo name is taken only when exactly one row matches; zero or several
                    // rows leave it empty, and then nothing is updated and is_logo_delete stays
                    // false.
                    System.Data.DataTable dt = DbManager.settingTable.getRecord("param ='NameImageLogo'", null);
                    String nameImage = "";
                    if (dt.Rows.Count == 1)
                    {
                        nameImage = dt.Rows[0].Field<String>("value");
                    }
                    if (!nameImage.Equals(""))
                    {
                        DbManager.settingTable.Update("NameImageLogo", "");
                        this.is_logo_delete = true;

                    }
                    this.windowndMessageBox.Close();


                }else
                {
                    // The file is deleted first; if that throws, the catch logs it and the list
                    // and the dialog are left unchanged.
                    System.IO.File.Delete(path_image.ToString());
                    // Keeps only the file name: "C:\imgs\a.jpg" becomes "C:/imgs/a.jpg", the last
                    // slash is at 7, so the substring from 8 is "a.jpg"; with no slash LastIndexOf
                    // gives -1 and the whole string is kept.
                    string reelpath = path_image.ToString().Replace("\\", "/");
                    int start = reelpath.LastIndexOf("/") + 1;
                    reelpath = reelpath.Substring(start);
                    for (int i = 0; i < lstSlideShow.Count; i++)
                    {

                        string imageUri = lstSlideShow[i].imguri.ToString().Replace("\\", "/");
                        int s = imageUri.LastIndexOf("/") + 1;
                        // Slides are matched by file name alone, and only the first match is
                        // removed; the break also stops the loop from running on after the list
                        // has shifted.
                        if (imageUri.Substring(s).Equals(reelpath))
                        {
                            lstSlideShow.Remove(lstSlideShow[i]);
                            break;
                        }
                    }
                    // Setting ItemsSource to null and back makes the ListBox rebind to the same
                    // List, which raises no change notifications itself; the large preview is
                    // cleared because it may have shown the deleted image.
                    lstBox.ItemsSource = null;
                    lstBox.ItemsSource = lstSlideShow;
                    imageLarge.Source = null;
                    lstBox.Items.Refresh();
                    this.windowndMessageBox.Close();
                }
               
            }
            catch (Exception err)
            {
                ErrorHandling.WriteError2File(err.TargetSite.ReflectedType.FullName + "## 3 " + err.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        private void BtnNoMessageBox_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.windowndMessageBox.Close();
            }catch(Exception err)
            {
                ErrorHandling.WriteError2File(err.TargetSite.ReflectedType.FullName + "## 4 " + err.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Read by the caller after the dialog has closed.
        /// </summary>
        public bool is_delete_logo()
        {
            return this.is_logo_delete;
        }
    }
}
