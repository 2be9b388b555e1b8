/*
 * Requests the price archive when the window loads and shows it in the grid when Intermediate
 * raises OnSaveArchive. The handler is attached before the request is sent and detached when the
 * window closes, so an archive arriving later does not reach a closed window.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace WpfApp1.ui
{
    /// <summary>
    /// Interaction logic for wndPreviousPriceShow.xaml: asks the server for the archive of earlier
    /// prices and shows the list Intermediate.GetArchive hands over.
    /// </summary>
    public partial class wndPreviousPriceShow : Window
    {
        /// <summary>
        /// Set in the constructor before InitializeComponent, so Window_Loaded can use both.
        /// </summary>
        private ClientSocket socket;
        private Intermediate intermediateObj;

        public wndPreviousPriceShow(SettingObject so, ClientSocket s, Intermediate i)
        {
            try
            {
                socket = s;
                intermediateObj = i;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Subscribed before sending, so an answer that comes back quickly is not missed.
                intermediateObj.OnSaveArchive += ShowArchive;
                socket.Send(PriceObject.ZartabloARCHIVE);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void ShowArchive(List<ArchiveObject> lst)
        {
            try
            {
                // The grid is bound to the list object itself; each new archive replaces the whole
                // list.
                dataGridArchive.ItemsSource = lst;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Without this, Intermediate would keep a reference to the closed window through
                // the handler.
                intermediateObj.OnSaveArchive -= ShowArchive;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
    }
}
