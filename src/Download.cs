using System;
using System.Net;
using WpfApp1.ui;


namespace WpfApp1
{
    class Download
    {
        public void DownloadFile(string link, string pathSave)
        {
            try
            {
                // This sets TLS 1.2 as the only protocol for the whole process, not just this
                // client.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                WebClient client = new WebClient();
                client.DownloadFile(link, pathSave);
            }
            catch (Exception excError)
            {
                // Failures are only logged; the caller is not told.
                ErrorHandling.WriteError2File(excError.TargetSite.ReflectedType.FullName + "## 1 " + excError.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
