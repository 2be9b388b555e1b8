/*
 * Works out and creates the folders the app keeps images in, and picks numbered .png file names
 * inside them. Most folders sit under the process's current directory, but getPathDirectoryImage
 * starts from the entry assembly's folder instead. Each method catches its own exceptions and logs
 * them through ErrorHandling.WriteError2File with a numbered tag. The path-returning methods hand
 * back the shared path field, so a failed call returns whatever an earlier call left there. The
 * create methods call Directory.CreateDirectory, which also makes any missing parent folders, so
 * calling them again is harmless.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Drawing.Text;
using WpfApp1.ui;
using System.Windows.Media;

namespace WpfApp1
{
    public class AllPath
    {
        /// <summary>
        /// Shared result field; a method whose try block throws before assigning it returns the
        /// previous call's value, or null on the first call.
        /// </summary>
        string path;

        public string getPathExe()
        {
            try
            {
                // Folder of the entry assembly's file, which need not match
                // Environment.CurrentDirectory used by getSetupPath.
                path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return path;
        }
        public string getSetupPath()
        {
            try
            {
                // The process working directory, which can change at run time, so later calls may
                // give a different root.
                path = Environment.CurrentDirectory;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return path;
        }

        public string getPathDirectoryImage()
        {
            try
            {
                string fp = getPathExe();
                path = "";
                // Keeps all but the last two segments of the exe folder: C:\App\bin\Debug splits
                // into C:, App, bin, Debug, the loop keeps C:\App\, and the result is
                // C:\App\Images\.
                string[] strArr = fp.Split('\\');
                for (int i = 0; i < strArr.Length - 2; i++)
                    path += strArr[i] + @"\";
                path += @"Images\";
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return path;
        }

        public string getPathSaveImage()
        {
            try
            {
                // createImageFolder returns no trailing separator, and nextFreeImageName appends
                // the file name directly, so one is added here.
                path = nextFreeImageName(createImageFolder() + @"\");
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return path;
        }

        /// <summary>
        /// The next name in folder, which ends with a separator, is the file count plus one,
        /// counting files of any extension: three files give 4.png. A name already taken moves on
        /// to the next free number.
        /// </summary>
        private string nextFreeImageName(string folder)
        {
            int leng = Directory.GetFiles(folder, "*", SearchOption.TopDirectoryOnly).Length;
            while (File.Exists(folder + (leng + 1).ToString() + ".png"))
                leng++;
            return folder + (leng + 1).ToString() + ".png";
        }

        public string getPathDirectoryServerSlideShowImage()
        {
            try
            {
                // Returned without a trailing separator, unlike the user folder below.
                path = createServerSlideshowImage();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return path;
        }
        public string getPathDirectoryUserSlideShowImage()
        {
            try
            {
                // The folder createUserSlideshowImage makes and the slideshow reads.
                path = createUserSlideshowImage() + @"\";
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 6 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return path;
        }

        public string getPathSaveUserImageSlideshow()
        {
            try
            {
                // The folder already ends with a separator, as nextFreeImageName requires.
                path = nextFreeImageName(getPathDirectoryUserSlideShowImage());
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 7 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return path;
        }

        public bool isServerSlideFile(ImageSource imgS)
        {
            string[] dirs = null;
            try
            {
                dirs = Directory.GetFiles(getPathDirectoryServerSlideShowImage());
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 8 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            // True only when the string form of imgS equals one of the full file paths exactly,
            // character for character.
            return dirs.Contains(imgS.ToString());
        }




        /// <summary>
        /// Creates &lt;current directory&gt;\Images. full is set before CreateDirectory, so the
        /// path string is returned even when creation fails.
        /// </summary>
        public string createImageFolder()
        {
            string full = null;
            try
            {
                full = getSetupPath() + @"\Images";
                Directory.CreateDirectory(full);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 9 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return full;
        }

        public string createServerSlideshowImage()
        {
            string full = null;
            try
            {
                createImageFolder();
                // CreateDirectory builds SlideShowImg too if it is missing.
                full = getSetupPath() + @"\Images\SlideShowImg\ServerImages";
                Directory.CreateDirectory(full);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 10 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return full;
        }
        public string createUserSlideshowImage()
        {
            string full = null;
            try
            {
                createImageFolder();
                full = getSetupPath() + @"\Images\SlideShowImg\UserImages";
                Directory.CreateDirectory(full);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 11 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return full;
        }

        public string createLogoFolder()
        {
            // Starts as an empty string rather than null, so a failure before assignment returns
            // "".
            string full = "";
            try
            {
                createImageFolder();
                full = getSetupPath() + @"\Images\logoFolder";
                Directory.CreateDirectory(full);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 12 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
            return full;
        }

        public int getCountFileInFolder(string p)
        {
            // Counts files in every subfolder as well, unlike nextFreeImageName, which counts only
            // the top level. Exceptions are not caught here and reach the caller.
            return Directory.GetFiles(p, "*", SearchOption.AllDirectories).Length;
        }

        public void deleteSlideshowImgServer(string name)
        {
            // Makes sure the server folder exists, then deletes name inside it. Nothing is caught
            // here, so a delete failure reaches the caller.
            string fp = createServerSlideshowImage();
            File.Delete(fp + "\\" + name);
        }







    }


}
