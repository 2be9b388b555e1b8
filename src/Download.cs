/*
 * Fetches a remote file and saves it to a local path, reporting success as a boolean and logging
 * any failure.
 */
using System;
using System.Net;
using WpfApp1.ui;


namespace WpfApp1
{
    class Download
    {
        /// <summary>
        /// True when the file was saved; a failure is logged and gives false.
        /// </summary>
        public bool DownloadFile(string link, string pathSave)
        {
            try
            {
                // This setting is process-wide, so later requests made by other code also use only
                // TLS 1.2.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using WebClient client = new WebClient();
                client.DownloadFile(link, pathSave);
                return true;
            }
            catch (Exception excError)
            {
                ErrorHandling.WriteError2File(excError.TargetSite.ReflectedType.FullName + "## 1 " + excError.Message.ToString() + " Class :" + this.GetType().Name);
                return false;
            }
        }
    }
}
