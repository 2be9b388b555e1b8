/*
 * Connects the main window to a price server socket and to the local database, and turns server
 * messages into stored rows and updated screen elements. The constructor treats a missing database
 * file as a first run and shows a welcome dialog first. It then calls InitializeSocket before
 * MyInitialize, because MyInitialize calls socket.setPortIP. MyInitialize loads or seeds the
 * settings, applies them to application-wide resources and the window, builds the price rows, and
 * starts a per-minute subtitle timer and a startup DispatcherTimer. That timer and timerState form
 * a small state machine: connect first, then send an identification line after the Connect event.
 * Socket event handlers parse '#'-separated payloads, write to DbManager tables and refresh the
 * window, and every method logs exceptions to a file instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WpfApp1.ui;

namespace WpfApp1
{
    public class Intermediate
    {
        /// <summary>
        /// The constructor resolves this name with Path.GetFullPath, so it is taken relative to the
        /// process working directory. Whether that file exists decides if the welcome dialog is
        /// shown.
        /// </summary>
        public const String DBNAME = DbManager.DBNAME;

        /// <summary>
        /// GetArchive invokes this with the parsed list. If nothing is subscribed, the list is
        /// built and then dropped.
        /// </summary>
        public delegate void OnSaveArchiveDelegate(List<ArchiveObject> lst);
        public OnSaveArchiveDelegate OnSaveArchive;

        public delegate void OnShowNewsDelegate();
        public OnShowNewsDelegate OnShowNews;

        /// <summary>
        /// Selects what the next startUpTimer tick does. stsSTARTUP starts the client.
        /// stsAFTER_START sends the identification line and shows the connected text.
        /// stsAFTERCALLSUPPORTER only sends the identification line.
        /// </summary>
        enum startTimerState
        {
            stsSTARTUP = 0, stsAFTER_START, stsAFTERCALLSUPPORTER
        }

        private Window1 mainWnd;
        public ClientSocket socket;
        private DispatcherTimer startUpTimer;
        private PriceObject currentPrice;
        private TextObject currentText;
        private SettingObject so;
        /// <summary>
        /// Set only by uotDateTime messages and used to stamp stored texts. Both this and
        /// currentTime stay null until the first such message arrives.
        /// </summary>
        private String currentDate;
        private String currentTime;
        /// <summary>
        /// Non-null only when the database file was missing at start. MyInitialize uses it to tell
        /// whether a phone number was entered this run.
        /// </summary>
        WindowWelcome welcome;
        ucInfoStore infoStoreObj;
        ucFadeTxt fadeTxtObj;
        ucAllDate allDateObj;
        System.Windows.Forms.Timer TimerSubtitle;

        startTimerState timerState;

        /// <summary>
        /// Exceptions are logged, not rethrown, so a failure can leave socket or the timers unset.
        /// If the user declines the welcome dialog, the window is closed and neither the socket nor
        /// any timer is created.
        /// </summary>
        public Intermediate(Window1 w, ucFadeTxt fade, ucAllDate allD, ucInfoStore info)
        {
            try
            {
                mainWnd = w;
                fadeTxtObj = fade;
                allDateObj = allD;
                infoStoreObj = info;
                // Relative to the current working directory, so starting the program from another
                // folder makes it look for a different file.
                String pathDB = Path.GetFullPath(DBNAME);

                ErrorHandling.WriteError2File( pathDB );

                if (!File.Exists(pathDB))
                {
                    welcome = new WindowWelcome();
                    // ShowDialog blocks until the welcome window closes, so getIsAccept below
                    // reads its final state.
                    welcome.ShowDialog();

                    // InitializeSocket must run first: MyInitialize configures the socket created
                    // there and would throw on a null socket.
                    if (welcome.getIsAccept())
                    {
                        InitializeSocket();
                        MyInitialize();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("تا زمانی که شماره همراه خود را وارد نکرده اید قادر به استفاده از نرم افزار نمی باشید.");
                        mainWnd.Close();
                    }
                }
                else
                {
                    InitializeSocket();
                    MyInitialize();
                }
            }
            catch (Exception e)
            {
                // Every catch in this class writes one line: the reflected type name, a "## n"
                // marker naming the catch block, the exception message and this class name.
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 1 " + e.Message.ToString()+" Class :"+this.GetType().Name );
            }
        }

        /// <summary>
        /// Runs the whole start-up in a fixed order under one try block. Any exception skips all
        /// later steps. For example, a bad colour string stops the method before startUpTimer is
        /// created, so no connection is attempted and later calls to restartSocket or Connect fail
        /// into their own catch.
        /// </summary>
        private void MyInitialize()
        {
            try
            {
                DbManager.OpenDB();
                // countRowsTable returns a one-row table with an Int64 "counter" column. Here a
                // count of zero is how a first run is recognised.
                Int64 count = DbManager.settingTable.countRowsTable(null).Rows[0].Field<Int64>("counter");

                if (count == 0)
                { 
                    // The value from Serial is stored as the IMEI setting. startUpTimer_Tick sends
                    // it to the server in the identification line.
                    Serial serial_num = new Serial();

                    so = new SettingObject();
                    so.setHostDNS("http://ip.price-server.example");
                    so.setPortNumber("1024");
                    so.setEtehadiehName("نام اتحادیه");
                    so.setShopeName("نام فروشگاه");
                    // The phone number comes from the welcome dialog only when it was shown this
                    // run. Otherwise it is stored empty and sent empty at the handshake.
                    if (welcome != null)
                        so.setPhoneUser(welcome.getPhone());
                    else
                        so.setPhoneUser("");
                    so.setIMEI(serial_num.GetSerialNum());
                    so.setImageLogo("");                    
                    so.setTheme("lightBlue");
                    so.setThemeText("light");
                    so.setClock("analog");
                    so.setProfit("");
                    so.setTax("");
                    so.setUpgrade("0");
                    so.setStyleTwoValueRow("fadeAnim");
                    so.setFontsize("24");
                    so.setBackSlideshow("default");
                    // The defaults are persisted once, and the same object in memory drives the
                    // rest of this method. Later runs take the else branch and read them back.
                    DbManager.settingTable.InsertDefaultValue(so);
                }
                else
                {
                    so = DbManager.settingTable.readAllSetting();
                }

                //read background color
                AllColors colorObj = new AllColors();
                // AllColors turns the theme name into three colour strings, which are placed into
                // the application resources below.
                colorObj.setColorBg(so.getNameTheme());
                String light = colorObj.getLight();
                String primary = colorObj.getPrimary();
                String dark = colorObj.getdark();

                // Only the "black" and "lightBlue" themes get white toolbar icons; any other theme
                // name gets the black set. The default "lightBlue" therefore starts with white
                // icons.
                if (so.getNameTheme().Equals("black") || so.getNameTheme().Equals("lightBlue"))
                {
                    mainWnd.imgBtnSetting.Source = new BitmapImage(new Uri("/Images/settingsIconWhite.png", UriKind.Relative));
                    mainWnd.imgBtnOjrat.Source = new BitmapImage(new Uri("/Images/ojrat_trans_white.png", UriKind.Relative));
                    mainWnd.imgBtnArchive.Source = new BitmapImage(new Uri("/Images/archive_trans_white.png", UriKind.Relative));
                    mainWnd.imgBtnTax.Source = new BitmapImage(new Uri("/Images/tax_white.png", UriKind.Relative));
                }
                else
                {
                    mainWnd.imgBtnSetting.Source = new BitmapImage(new Uri("/Images/settingsIconBlack.png", UriKind.Relative));
                    mainWnd.imgBtnOjrat.Source = new BitmapImage(new Uri("/Images/ojrat_trans_black.png", UriKind.Relative));
                    mainWnd.imgBtnArchive.Source = new BitmapImage(new Uri("/Images/archive_trans_black.png", UriKind.Relative));
                    mainWnd.imgBtnTax.Source = new BitmapImage(new Uri("/Images/tax_icon_black.png", UriKind.Relative));
                }

                // Only the value "dark" changes the advertising background. Any other value keeps
                // whatever background the window already has.
                if(so.getBackSlideshow().Equals("dark"))
                {
                    mainWnd.gridAdvertising.Background = Brushes.Black;
                }

                // Replacing entries in Application.Current.Resources reaches only elements that
                // reference these keys dynamically. BrushConverter throws on an unrecognised
                // colour string, which aborts the rest of MyInitialize.
                Application.Current.Resources["brushDark"] = new BrushConverter().ConvertFromString(dark);
                Application.Current.Resources["brushLight"] = new BrushConverter().ConvertFromString(light);
                Application.Current.Resources["brushPrimary"] = new BrushConverter().ConvertFromString(primary);


                //read foreground color
                colorObj.setColorText(so.getNameThemeText());
                // The text colours come from a separate text theme setting, so background and text
                // themes can be combined freely.
                String textColor = colorObj.getTextColor();
                String priceColor = colorObj.getPriceColor();

                Application.Current.Resources["brushText"] = new BrushConverter().ConvertFromString(textColor);
                Application.Current.Resources["brushPrice"] = new BrushConverter().ConvertFromString(priceColor);

                // Three TextBlock styles are derived from the same font size setting, so changing
                // that one value rescales normal, price and fixed text together.
                Style stylefont = new System.Windows.Style();
                Setter s = new System.Windows.Setter();
                s.Property = TextBlock.FontSizeProperty;
                s.Value = Convert.ToDouble(so.getFontsize());
                stylefont.TargetType = typeof(TextBlock);
                stylefont.Setters.Add(s);
                Application.Current.Resources["stylefont"] = stylefont;

                Style styleFontPrice = new System.Windows.Style();
                Setter sFontPrice = new System.Windows.Setter();
                sFontPrice.Property = TextBlock.FontSizeProperty;
                // Price text is 7 points larger: the default 24 gives 31.
                sFontPrice.Value = Convert.ToDouble(so.getFontsize()) + 7;
                styleFontPrice.TargetType = typeof(TextBlock);
                styleFontPrice.Setters.Add(sFontPrice);
                Application.Current.Resources["stylefontPrice"] = styleFontPrice;

                Style styleFixed = new System.Windows.Style();
                Setter sStyleFixed = new System.Windows.Setter();
                sStyleFixed.Property = TextBlock.FontSizeProperty;
                // The fixed style is 4 points smaller: the default 24 gives 20.
                sStyleFixed.Value = Convert.ToDouble(so.getFontsize()) - 4;
                styleFixed.TargetType = typeof(TextBlock);
                styleFixed.Setters.Add(sStyleFixed);
                Application.Current.Resources["stylefontTwoFixed"] = styleFixed;

                //Set clock type
                ClockType clkType = new ClockType(mainWnd, so.getClock());
                // ClockType receives the window and the clock setting (default "analog") and
                // applies it to the window.
                clkType.ApplyClockType();


                //set eshtahadye name & logo
                mainWnd.infoStore.setText(so.getShopeName(), so.getEtahadieName(), so.getNameImgLogo());

                //Socket Initializtion
                String ip = so.getIp();
                // An empty port setting falls back to 1024. A non-numeric value makes
                // Convert.ToInt32 throw, and the startup timer is then never created.
                String port = so.getPortNumber();
                if (port == "")
                    port = "1024";

                String dns = so.getHostDNS();
                socket.setPortIP(Convert.ToInt32(port), ip, dns);


                //check if must must first create physical row
                if (DbManager.rowTitleTableObj.countRowsTable(null).Rows[0].Field<Int64>("counter") != 0)
                {
                    // Rows are built only when row titles are stored. The three-price labels are
                    // filled only when price data is stored as well, so a first run shows no rows
                    // until the server sends them.
                    makePhysicalRow();

                    if (DbManager.threePriceTableObj.countRowsTable(null).Rows[0].Field<Int64>("counter") != 0)
                    {
                        mainWnd.setNewThreePricesToLabels();
                    }
                }

                //check subtitle
                checkSubtitleEvery6Hour();
                // Both refreshes run once here, before either timer exists. Afterwards only the
                // subtitle check is repeated by TimerSubtitle.
                checkSlideshowEvery6Hour();

                TimerSubtitle = new System.Windows.Forms.Timer();
                // 60,000 ms, so the subtitle check runs every minute despite the method's name.
                // This Windows Forms timer raises Tick through the message loop of the thread that
                // created it.
                TimerSubtitle.Interval = 1000 * 60;//per minute
                TimerSubtitle.Tick += TimerSubtitle_Tick;
                TimerSubtitle.Enabled = true;

                //starting up timer
                timerState = startTimerState.stsSTARTUP;

                // This DispatcherTimer constructor overload starts the timer immediately.
                // timerState is set to stsSTARTUP just before, so the first tick, about 10 seconds
                // later, starts the client.
                startUpTimer = new DispatcherTimer(TimeSpan.FromSeconds(10), DispatcherPriority.Normal, startUpTimer_Tick, mainWnd.Dispatcher);
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 2 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Creates the client with the window's dispatcher and subscribes each handler in this
        /// class to its socket event. If this throws, socket stays null and MyInitialize fails at
        /// setPortIP.
        /// </summary>
        private void InitializeSocket()
        {
            try
            {
                socket = new ClientSocket(mainWnd.Dispatcher);
                socket.OnReadData += new _OnSocketEvents3(ReadData);
                socket.OnAcceptConnection += new _OnSocketEvents(Connect);
                socket.OnError += new _OnSocketEvents2(Error);
                socket.OnInternetStatusChange += new _OnSocketEvents1(InternetAccess);
                socket.OnGetArchive += new _OnSocketEvents2(GetArchive);
                socket.OnStatus += new _OnSocketEvents2(getStatus);
                socket.OnUpgrade += new _OnSocketEvents2(getUpgrade);
                socket.OnSetting += new _OnSocketEvents2(setSettings);

                socket.onNews += new _OnSocketEvents2(setNews);
                socket.onDeleteNews += new _OnSocketEvents2(DeleteNews);

                socket.onSlideshow += new _OnSocketEvents2(setSlideshow);
                socket.onDeleteSlideshow += new _OnSocketEvents2(deleteSlideshow);
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 3 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Does not reconnect. It re-arms startUpTimer in the stsAFTERCALLSUPPORTER state, so the
        /// next tick resends the identification line. The delay is the last interval set: 3 seconds
        /// after a Connect event, otherwise 10. If startUpTimer was never created, the exception is
        /// logged.
        /// </summary>
        public void restartSocket()
        {
            try
            {
                //starting up timer
                timerState = startTimerState.stsAFTERCALLSUPPORTER;
                startUpTimer.IsEnabled = true;
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 4 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Each branch disables the timer, so every arming gives exactly one action. The stsSTARTUP
        /// branch only starts the client; the state moves on only when the socket raises
        /// OnAcceptConnection and Connect re-arms the timer.
        /// </summary>
        private void startUpTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (timerState == startTimerState.stsSTARTUP)
                {
                    //prepering and connecting to server
                    socket.StartClient();
                    // Nothing here retries. If the socket never raises its accept event, no
                    // further tick happens until restartSocket or Connect enables the timer again.
                    startUpTimer.IsEnabled = false;
                }

                if (timerState == startTimerState.stsAFTER_START)
                {
                    String IMEI = so.getIMEI();
                    String phone = so.getPhoneUser();
                    // The identification line is the fixed "#ZarTablo#" prefix followed by
                    // "IMEI:", "#VER:" and "#Phone:" fields, each ended by a carriage return. It
                    // uses the stored settings and the window's AppVer.
                    socket.Send("#ZarTablo#" + "IMEI:" + IMEI + "\r" + "#VER:" + mainWnd.AppVer + "\r" + "#Phone:" + phone + "\r");
                    mainWnd.showConnection(".:: متصل به سرور ::.");

                    startUpTimer.IsEnabled = false;
                }
                else
                {
                    // Same line as the stsAFTER_START branch, but the connection text is left as
                    // it is.
                    if (timerState == startTimerState.stsAFTERCALLSUPPORTER)
                    {
                        String IMEI = so.getIMEI();
                        String phone = so.getPhoneUser();
                        socket.Send("#ZarTablo#" + "IMEI:" + IMEI + "\r" + "#VER:" + mainWnd.AppVer + "\r" + "#Phone:" + phone + "\r");
                        startUpTimer.IsEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Maps the socket's boolean internet status to one of two fixed status texts in the
        /// window.
        /// </summary>
        public void InternetAccess(object sender, Boolean access)
        {
            try
            {
                if (access == true)
                    mainWnd.InternetState("متصل به اینترنت");
                else
                    mainWnd.InternetState("اینترنت قطع است");
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 6 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        public void Error(object sender, String s)
        {
            try
            {
                mainWnd.showError(s);
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 7 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Runs when the socket reports that a connection was accepted. It shortens the interval to
        /// 3 seconds and switches to stsAFTER_START, so the identification line goes out 3 seconds
        /// later.
        /// </summary>
        public void Connect(Object sender)
        {
            try
            {
                startUpTimer.Interval = TimeSpan.FromSeconds(3);
                startUpTimer.IsEnabled = true;
                timerState = startTimerState.stsAFTER_START;
                mainWnd.showConnection("تلاش برای اتصال به سرور.... لطفا منتظر بمانید");
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 8 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Dispatches on the UpdateObjectType value chosen by the socket. Any incoming message
        /// first sets the window to the connected text, whatever its type. Types not handled below
        /// are ignored after that.
        /// </summary>
        public void ReadData(object sender, String str, ClientSocket.UpdateObjectType uot)
        {
            try
            {
                mainWnd.showConnection(".:: متصل به سرور ::.");

                if (uot == ClientSocket.UpdateObjectType.uotPrice || uot == ClientSocket.UpdateObjectType.uotPrice2
                    || uot == ClientSocket.UpdateObjectType.uotPrice3)
                {
                    // One PriceObject is created on the first price message and reused for every
                    // later price message.
                    if (currentPrice == null)
                        currentPrice = new PriceObject();

                    if (uot == ClientSocket.UpdateObjectType.uotPrice)
                    {
                        currentPrice.ExtractPrices(str);
                    }
                    else
                    {
                        if (uot == ClientSocket.UpdateObjectType.uotPrice2)
                        {
                            currentPrice.ExtractPrices2(str);
                        }
                        else
                        {
                            if (uot == ClientSocket.UpdateObjectType.uotPrice3)
                            {
                                // For uotPrice3, the stored three-price rows and six setting rows
                                // are deleted before parsing. If no row titles are stored, the
                                // deletions still happen but nothing new is parsed or shown.
                                deletePerviousDataThreePriceTable();
                                deleteSomePerviousDataSettingTable();

                                if (hasDataInRowTable())
                                {
                                    currentPrice.ExtractPrices3(str);
                                    mainWnd.setNewThreePricesToLabels();
                                    mainWnd.setTimeDateUpdate();

                                    // Makes the four buttons visible again; getStatus hides them
                                    // when the server answers "Invalid".
                                    mainWnd.btnArchive.Visibility = Visibility.Visible;
                                    mainWnd.btnSetting.Visibility = Visibility.Visible;
                                    mainWnd.button_ojrat.Visibility = Visibility.Visible;
                                    mainWnd.button_tax.Visibility = Visibility.Visible;
                                }
                            }
                        }
                    }

                    // The sound is played for all three price types, including a uotPrice3 message
                    // that was skipped for lack of row titles.
                    PlaySound();
                }
                else
                {
                    if (uot == ClientSocket.UpdateObjectType.uotDateTime)
                    {
                        // After the prefix, the payload is read as fixed-width digits: 4, 2 and 2
                        // characters for the date, then 2 and 2 for the time. For a payload
                        // starting "123456789012", currentDate becomes "1234/56/78" and
                        // currentTime "90:12". A shorter payload throws, and the previous date and
                        // time are kept.
                        int pos = PriceObject.ZarbahaDateTime.Length;
                        String str2 = str.Substring(pos);

                        String date = str2.Substring(0, 4) + "/";
                        date += str2.Substring(4, 2) + "/";
                        date += str2.Substring(6, 2);

                        currentDate = date;

                        date = str2.Substring(8, 2) + ":";
                        date += str2.Substring(10, 2);

                        currentTime = date;

                        mainWnd.setDateTime(currentDate, currentTime);
                    }
                    else
                    {
                        if (uot == ClientSocket.UpdateObjectType.uotText1)
                        {
                            // The text after the prefix is shown at once and stored with a null
                            // expiry. It is stamped with the last received date and time, which
                            // are null before any date message.
                            int pos = PriceObject.ZarbahaText1.Length;
                            String str2 = str.Substring(pos);

                            mainWnd.ucMessages.SetText(str2, mainWnd);
                            DbManager.textTable.insertText(currentDate, currentTime, str2, null);
                        }
                        else
                        {
                            // The payload has the form "subtitle#EXPDATE:expiry". For example,
                            // "abc#EXPDATE:X" gives subtitle "abc" and expiry "X". Without the
                            // marker the method returns before anything is shown or stored.
                            if (uot == ClientSocket.UpdateObjectType.uotText2)
                            {
                                int pos = PriceObject.ZarbahaText2.Length;
                                str = str.Substring(pos);

                                String expDate = "#EXPDATE:";
                                pos = str.IndexOf(expDate);

                                if (pos == -1)
                                    return;

                                String subtitle = str.Substring(0, pos);

                                str = str.Substring(pos);

                                pos = expDate.Length;
                                str = str.Substring(pos);

                                mainWnd.ucMessages.SetText(subtitle, mainWnd);

                                // The expiry string is stored as received. checkSubtitleEvery6Hour
                                // compares it as text against a zero-padded yyyy/MM/dd date, so it
                                // must use the same layout to filter correctly.
                                DbManager.textTable.insertTextSubtitle(currentDate, currentTime, subtitle, str);

                                // Rebuilds the ticker from every stored text that has not expired.
                                // The single subtitle set a few lines above is replaced by that
                                // combined text unless the check throws.
                                checkSubtitleEvery6Hour();
                            }
                            else
                            {
                                // For uotRowsContent, all row titles are deleted before the new
                                // ones are inserted. If parsing fails partway, the table keeps
                                // only the rows inserted before the failure.
                                if (uot == ClientSocket.UpdateObjectType.uotRowsContent)
                                {
                                    //delete previose rows
                                    deletePerviousDataRowTitleTable();

                                    //extract rows
                                    extractRows(str);
                                }
                            }}}}
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 9 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Wraps the delete so a failure is logged and ReadData still goes on to extractRows.
        /// </summary>
        public void deletePerviousDataRowTitleTable()
        {
            try
            {
                DbManager.rowTitleTableObj.DeleteAllRows();
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 10 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        public void deletePerviousDataThreePriceTable()
        {
            try
            {
                DbManager.threePriceTableObj.DeleteAllRows();
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 11 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Removes six parameter rows by exact name. "K" and "k" are separate keys and both are
        /// deleted. "A" is also the key PlaySound checks before playing.
        /// </summary>
        public void deleteSomePerviousDataSettingTable()
        {
            try
            {
                DbManager.settingTable.Delete("param='K'");
                DbManager.settingTable.Delete("param='k'");
                DbManager.settingTable.Delete("param='A'");
                DbManager.settingTable.Delete("param='t'");

                DbManager.settingTable.Delete("param='T'");
                DbManager.settingTable.Delete("param='Pure'");
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 12 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// The text after the first ':' holds records separated by '#', each with fields separated
        /// by '_'. The loop stops one short of res.Length, so the segment after the last '#' is
        /// ignored. A record with fewer than nine fields throws, and the whole list is dropped
        /// without calling OnSaveArchive.
        /// </summary>
        public void GetArchive(object sender, String str)
        {
            try
            {
                List<ArchiveObject> tmpLst = new List<ArchiveObject>();

                int i = str.IndexOf(":");
                i += 1;

                var res = str.Substring(i).Split('#');

                // Each iteration builds a new object, so every list entry is a separate instance.
                ArchiveObject archObj = new ArchiveObject();
                for (int k = 0; k < res.Length - 1; k++)
                {
                    String[] data = res[k].Split('_');

                    archObj = new ArchiveObject();
                    // radif is the 1-based position of the record in the message.
                    archObj.radif = (k + 1) + "";
                    archObj.dateArchive = data[0];
                    archObj.timeArchive = data[1];
                    archObj.mazaneh = seprate_three_digits(data[2]);

                    // Divides the value in field 2 by 4.3318 and rounds it to the nearest hundred.
                    // For 43318: 43318 / 4.3318 = 10000, / 100 = 100, rounded to 100, × 100 =
                    // 10000, shown as "10,000". Math.Round rounds exact halves to the even
                    // neighbour.
                    Double s = Math.Round((int.Parse(data[2]) / 4.3318 / 100)) * 100;
                    archObj.har_geram = seprate_three_digits(s.ToString());

                    archObj.once = seprate_three_digits(data[3]);
                    archObj.dolar = seprate_three_digits(data[4]);
                    // The four coin fields get "000" appended before formatting, so "12345" is
                    // shown as "12,345,000".
                    archObj.seke = seprate_three_digits(data[5] + "000");
                    archObj.nimSeke = seprate_three_digits(data[6] + "000");
                    archObj.robSeke = seprate_three_digits(data[7] + "000");
                    archObj.sekeGerami = seprate_three_digits(data[8] + "000");

                    tmpLst.Add(archObj);
                }

                if (OnSaveArchive != null)
                    OnSaveArchive(tmpLst);
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 13 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Downloads the file named in the message next to the executable under a fixed name. Only
        /// after a successful download does it set the "Upgrade" setting to "1" and show the
        /// upgrade button. Any rejected link or failed download returns without changing either.
        /// </summary>
        public void getUpgrade(object sender, String str)
        {
            try
            {
                AllPath globalObj = new AllPath();
                String localPath = globalObj.getPathExe() + @"\elroro2.exe";

                ErrorHandling.WriteError2File("path new version : " + localPath);

                // Replace removes every occurrence of the prefix, not only a leading one.
                String path = str.Replace(PriceObject.ZarbahaUpgrade, "");

                // The new version is taken only from the host of the price server the board is
                // connected to.
                Uri link;
                // A string that is not an absolute URI also fails here and returns silently. The
                // host comparison ignores case.
                if (!Uri.TryCreate(path, UriKind.Absolute, out link) || !link.Host.Equals(socket.Host, StringComparison.OrdinalIgnoreCase))
                    return;

                Download down = new Download();
                if (!down.DownloadFile(path, localPath))
                    return;

                DbManager.settingTable.Update("Upgrade", "1");

                mainWnd.btn_upgrade.Visibility = Visibility.Visible;
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 14 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }
        
        /// <summary>
        /// Only an exact, case-sensitive "Invalid" after the first ':' has an effect. Any other
        /// status does nothing, and it does not make the hidden buttons visible again.
        /// </summary>
        public void getStatus(object sender, String str)
        {
            try
            {
                int i = str.IndexOf(":");
                i += 1;

                if (str.Substring(i).Equals("Invalid"))
                {
                    mainWnd.btnArchive.Visibility = Visibility.Hidden;
                    mainWnd.btnSetting.Visibility = Visibility.Hidden;
                    mainWnd.button_ojrat.Visibility = Visibility.Hidden;
                    mainWnd.btnAboutUs.Visibility = Visibility.Hidden;
                    mainWnd.button_tax.Visibility = Visibility.Hidden;

                    // The label is added to dockRight, which makePhysicalRow clears. A later row
                    // rebuild removes this label.
                    Label l = new Label();
                    l.Content = "برای فعال سازی با شماره 02100000000-1 تماس بگیرید";
                    l.FontSize = 20;
                    l.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    l.Foreground = Brushes.White;
                    DockPanel.SetDock(l, Dock.Top);

                    mainWnd.dockRight.Children.Add(l);
                }
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 15 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// The payload is a list of "key:value" pairs separated by '#', split at the first ':'
        /// only, so values may contain colons. "Tax:9#Profit:7" updates "Tax" to "9" and "Profit"
        /// to "7". A segment without ':' throws; pairs already applied stay. Only the database
        /// changes, not the settings object or the resources built from it.
        /// </summary>
        public void setSettings(object sender, String str)
        {
            try
            {
                String strStp = str.Replace(PriceObject.ZarbahaSetting, "");
                
                String[] allSet = strStp.Split('#');

                for(int i = 0; i < allSet.Length; i++)
                {
                    var value = allSet[i].Split(new char[] { ':' }, 2);
                    DbManager.settingTable.Update(value[0], value[1]);
                }
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 16 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Each '#' segment is "nameEng:namePer" or "nameEng:namePer_priority". "R1:abc_1" inserts
        /// nameEng "R1", namePer "abc" and priority "1". Without '_' the priority is empty. A
        /// segment without ':' throws, which skips makePhysicalRow and leaves the rows inserted so
        /// far.
        /// </summary>
        public void extractRows(String str)
        {
            try
            {
                str = str.Replace(PriceObject.ZarbahaRowsContents + "#", "");

                var valuesAll = str.Split('#');

                for (int i = 0; i < valuesAll.Length; i++)
                {
                    var value = valuesAll[i].Split(':');
                    String nameEng = value[0];

                    String namePer = value[1];
                    String priority = "";

                    // The Persian name and priority are split at '_'. Only the first two parts are
                    // used, so any further '_' parts are dropped.
                    if (value[1].Contains('_') == true)
                    {
                        var names = value[1].Split('_');
                        namePer = names[0];
                        priority = names[1];
                    }


                    DbManager.rowTitleTableObj.InsertMultipleColToTbl(nameEng, namePer, priority);
                }

                // makePhysicalRow builds only rows with priority '1' (right) or '2' (left). Rows
                // with an empty or other priority are stored but not displayed.
                makePhysicalRow();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 17 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            } 
        }


        /// <summary>
        /// Segment 0, before the first '#', is skipped, and more than two segments are required.
        /// Each later segment is "key:value" split at the first ':'. One News object is built per
        /// message: a repeated key overwrites the earlier value and unknown keys are ignored. The
        /// record is then inserted and the news panel refreshed.
        /// </summary>
        public void setNews(object sender, String str)
        {
            try
            {
                var allStr = str.Replace(PriceObject.ZarbahaText3, "").Split('#');

                if (allStr.Length > 2)
                {
                    News n = new News();
                    List<News> lNews = new List<News>();
                    
                    for (int i = 1; i < allStr.Length; i++)
                    {
                        var x = allStr[i].Split(new char[] { ':' }, 2);
                        if (x[0].Equals("Title"))
                        {
                            n.titleNews = x[1];
                        }
                        else
                        {
                            // The key must match exactly, including the two U+200C characters in
                            // front of "Content".
                            if (x[0].Equals("\u200C\u200CContent"))
                            {
                                n.contentNews = x[1];
                            }
                            else
                            {
                                if (x[0].Equals("EXPDATE"))
                                {
                                    // The expiry is kept as text and also split at '/' into year,
                                    // month and day. A part that is not an integer throws, and the
                                    // news item is not stored.
                                    n.expdateNews = x[1];
                                    var l = x[1].Split('/');
                                    n.yearNews = int.Parse(l[0]);
                                    n.monthNews = int.Parse(l[1]);
                                    n.dayNews = int.Parse(l[2]);
                                }
                                else
                                {
                                    if (x[0].Equals("Id"))
                                        n.idServer = int.Parse(x[1]);
                                }
                            }
                        }
                    }
                    lNews.Add(n);
                    DbManager.newsTbl.InsertToNews(lNews);

                    mainWnd.setNewsTopanel();
                }
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 18 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Exactly one segment is expected, and only the part after the first ':' is used as the
        /// id. A non-numeric id deletes nothing but still refreshes the panel. A segment without
        /// ':' throws, and the refresh is skipped.
        /// </summary>
        public void DeleteNews(object sender, String str)
        {
            try
            {
                var allStr = str.Replace(PriceObject.ZarbahaText3Delete, "").Split('#');

                if(allStr.Length == 1)
                {
                    var x = allStr[0].Split(':');
                    int idServer;
                    if (int.TryParse(x[1], out idServer))
                        DbManager.newsTbl.Delete("idServer=" + idServer);
                }

                mainWnd.setNewsTopanel();
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 19 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Same layout as setNews, with the keys "Link", "EXPDATE" and "Id". The record is inserted
        /// before the image is downloaded, and DownloadFile's result is not checked, so the row
        /// exists even if the download fails.
        /// </summary>
        public void setSlideshow(object sender, String str)
        {
            try
            {
                var allStr = str.Replace(PriceObject.ZarbahaSlideshow, "").Split('#');

                if (allStr.Length > 2)
                {
                    SlideshowObject n = new SlideshowObject();
                    List<SlideshowObject> lSlides = new List<SlideshowObject>();

                    for (int i = 1; i < allStr.Length; i++)
                    {
                        var x = allStr[i].Split(new char[] { ':' }, 2);
                        if (x[0].Equals("Link"))
                        {
                            n.link = x[1];

                            // The name is taken from the last '/' inclusive, so "x/y/pic.png"
                            // gives "/pic.png". A link without '/' makes LastIndexOf return -1 and
                            // Substring throws.
                            int ilast = x[1].LastIndexOf('/');
                            String st = x[1].Substring(ilast);
                            n.nameImg = st;
                        }
                        else
                        {
                            if (x[0].Equals("EXPDATE"))
                            {
                                n.expDate = x[1];
                                var l = x[1].Split('/');
                                n.yearNews = int.Parse(l[0]);
                                n.monthNews = int.Parse(l[1]);
                                n.dayNews = int.Parse(l[2]);
                            }
                            else
                            {
                                if (x[0].Equals("Id"))
                                    n.idServer = int.Parse(x[1]);
                            }
                        }
                    }
                    lSlides.Add(n);
                    DbManager.slideshowTbl.InsertToSlideshow(lSlides);

                    AllPath gOBJ = new AllPath();
                    String path = gOBJ.createServerSlideshowImage() + "\\" + n.nameImg;
                    Download d = new Download();
                    d.DownloadFile(n.link, path);

                    mainWnd.setAdsToSlideshow();
                }
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 20 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// The image name is read before the row is deleted, because once the row is gone it can no
        /// longer be looked up. If the id does not match exactly one row, st stays empty and is
        /// still passed to deleteSlideshowImgServer.
        /// </summary>
        public void deleteSlideshow(object sender, String str)
        {
            try
            {
                var allStr = str.Replace(PriceObject.ZarbahaSlideshowDelete, "").Split('#');

                if (allStr.Length == 1)
                {
                    var x = allStr[0].Split(':');
                    int idServer;
                    if (int.TryParse(x[1], out idServer))
                    {
                        DataTable dt = DbManager.slideshowTbl.getSomeRecords("idServer=" + idServer, null);
                        String st = "";
                        if (dt.Rows.Count == 1)
                        {
                            st = dt.Rows[0].Field<string>("nameImg");
                        }
                        DbManager.slideshowTbl.Delete("idServer=" + idServer);

                        AllPath gObj = new AllPath();
                        gObj.deleteSlideshowImgServer(st);
                    }
                }

                mainWnd.setAdsToSlideshow();
            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 21 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// The melody plays only while setting "A" is non-empty. Load reads the file synchronously,
        /// and SoundPlayer.Play then plays it on another thread. A missing file throws and is
        /// logged.
        /// </summary>
        public void PlaySound()
        {
            try
            {
                if (!DbManager.settingTable.getValue("A").Equals(""))
                {
                    var path = System.Windows.Forms.Application.StartupPath + @"\Sounds\melody.wav";

                    SoundPlayer simpleSound = new SoundPlayer(path);
                    simpleSound.Load();
                    simpleSound.Play();
                }

            }
            catch (Exception e)
            {
                ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 22 " + e.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Has the BackgroundWorker DoWork signature. The MediaPlayer is local, and Open loads the
        /// media asynchronously before Play starts it.
        /// </summary>
        private void play_sound_backgrondworker(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {

                Uri uri = new Uri(System.Windows.Forms.Application.StartupPath + @"\Sounds\14.wav", UriKind.RelativeOrAbsolute);
                System.Windows.Media.MediaPlayer player = new System.Windows.Media.MediaPlayer();
                player.Open(uri);
                player.Play();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 23 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// socket is set to null after closing, so a second call does nothing. Handlers that read
        /// socket afterwards, such as getUpgrade and the timer tick, throw and log.
        /// </summary>
        public void CloseSocket()
        {
            try
            {
                if (socket != null)
                {
                    socket.CloseSocket();
                    socket = null;
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 24 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Clears both dock panels, counts stored titles whose priotity column is '1' for the right
        /// side and '2' for the left, and asks the window for one row per index. Three right-side
        /// titles give CreateRowPhysical(3, 0, "right"), (3, 1, "right") and (3, 2, "right").
        /// </summary>
        public void makePhysicalRow()
        {
            try
            {
                mainWnd.dockLeft.Children.Clear();
                mainWnd.dockRight.Children.Clear();

                Int64 countData = DbManager.rowTitleTableObj.countRowsTable("NameEng like 'R%'").Rows[0].Field<Int64>("counter");
                DataTable dtR = DbManager.rowTitleTableObj.countRowsTable("priotity='1'");
                DataTable dtL = DbManager.rowTitleTableObj.countRowsTable("priotity='2'");


                Int64 countRight = dtR.Rows[0].Field<Int64>("counter");
                Int64 countLeft = dtL.Rows[0].Field<Int64>("counter");

                for (int i = 0; i < countRight; i++)
                {
                    mainWnd.CreateRowPhysical(countRight, i, "right");
                }

                for (int i = 0; i < countLeft; i++)
                {
                    mainWnd.CreateRowPhysical(countLeft, i, "left");
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 25 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// True when the row title table holds at least one row. ReadData uses it to skip a
        /// uotPrice3 update.
        /// </summary>
        private Boolean hasDataInRowTable()
        {
            if (DbManager.rowTitleTableObj.countRowsTable(null).Rows[0].Field<Int64>("counter") == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Shows every stored text whose expiry is today or later, plus the default text. The match
        /// compares strings, so it works only because the date is built as fixed-width yyyy/MM/dd.
        /// </summary>
        public void checkSubtitleEvery6Hour()
        {
            try
            {
                DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                PersianCalendar pc = new PersianCalendar();
                int persianYear = pc.GetYear(dt);
                int persianMonth = pc.GetMonth(dt);
                int persianDay = pc.GetDayOfMonth(dt);

                String expDate = "";
                // The four branches zero-pad month and day. Month 3, day 7 gives "/03/07", and
                // month 11, day 25 gives "/11/25".
                if (persianMonth < 10 && persianDay >= 10)
                    expDate = persianYear + "/0" + persianMonth + "/" + persianDay;
                else if (persianMonth < 10 && persianDay < 10)
                    expDate = persianYear + "/0" + persianMonth + "/0" + persianDay;
                else if (persianMonth >= 10 && persianDay < 10)
                    expDate = persianYear + "/" + persianMonth + "/0" + persianDay;
                else if(persianMonth >= 10 && persianDay >= 10)
                    expDate = persianYear + "/" + persianMonth + "/" + persianDay;

                DataTable currentLstText = DbManager.textTable.getSomeRecords("expdate >'"+expDate+"' or expdate ='"+expDate+"'", null);


                // A new TextObject replaces the previous one on every call.
                currentText = new TextObject();

                String st = "";
                if (currentLstText.Rows.Count >= 1)
                {
                    // Each text is wrapped as "** text **" and followed by spaces. With texts a
                    // and b the ticker becomes "** a **" and "** b **", each padded with spaces,
                    // plus the default text in the same form when it is non-empty.
                    for(int i = 0; i < currentLstText.Rows.Count; i++)
                        st = st + "** " + currentLstText.Rows[i].Field<String>("text") + " **              ";

                    DataTable dtTxtDefault = DbManager.settingTable.getSomeRecords("param='DefaultText'", null);
                    if (!dtTxtDefault.Rows[0].Field<String>("value").Equals(""))
                    {
                        st = st + "** " + dtTxtDefault.Rows[0].Field<String>("value") + " **         ";
                    }

                    currentText.setText(st);
                }
                else
                {
                    //read defaul txt from setting
                    DataTable dtTxtDefault = DbManager.settingTable.getSomeRecords("param='DefaultText'", null);

                    st = st + dtTxtDefault.Rows[0].Field<String>("value");
                    currentText.setText(st);
                }


                mainWnd.ucMessages.SetText(currentText.getText(), mainWnd);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 26 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Uses the same zero-padded Persian date as checkSubtitleEvery6Hour. It deletes slides
        /// whose expiry is strictly before today, with their image files, then reloads the
        /// slideshow. A slide expiring today stays, just as a subtitle expiring today is still
        /// shown.
        /// </summary>
        public void checkSlideshowEvery6Hour()
        {
            try
            {
                DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                PersianCalendar pc = new PersianCalendar();
                int persianYear = pc.GetYear(dt);
                int persianMonth = pc.GetMonth(dt);
                int persianDay = pc.GetDayOfMonth(dt);

                String expDate = "";
                if (persianMonth < 10 && persianDay >= 10)
                    expDate = persianYear + "/0" + persianMonth + "/" + persianDay;
                else if (persianMonth < 10 && persianDay < 10)
                    expDate = persianYear + "/0" + persianMonth + "/0" + persianDay;
                else if (persianMonth >= 10 && persianDay < 10)
                    expDate = persianYear + "/" + persianMonth + "/0" + persianDay;
                else if (persianMonth >= 10 && persianDay >= 10)
                    expDate = persianYear + "/" + persianMonth + "/" + persianDay;

                DataTable currentLstSlideshow = DbManager.slideshowTbl.getSomeRecords("expdate < '" + expDate + "'", null);

                if (currentLstSlideshow.Rows.Count >= 1)
                {
                    for (int i = 0; i < currentLstSlideshow.Rows.Count; i++)
                    {
                        String nameImg = currentLstSlideshow.Rows[i].Field<string>("nameImg");
                        // idServer is read as Int64, so the column must hold 64-bit integers or
                        // Field throws.
                        Int64 idServer = currentLstSlideshow.Rows[i].Field<Int64>("idServer");
                        DbManager.slideshowTbl.Delete("idServer=" + idServer);

                        AllPath gObj = new AllPath();
                        gObj.deleteSlideshowImgServer(nameImg);
                    }
                }

                mainWnd.setAdsToSlideshow();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 26 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Called by TimerSubtitle once a minute and refreshes only the ticker text.
        /// </summary>
        private void TimerSubtitle_Tick(Object Sender, EventArgs e)
        {
            try
            {
                checkSubtitleEvery6Hour();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 27 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
            }
        }

        /// <summary>
        /// Parses the input as Int32 and formats it with ',' between groups of three digits:
        /// "1234567" becomes "1,234,567". Values above 2,147,483,647 throw. For example, a coin
        /// field "2147484" with "000" appended is 2,147,484,000, which overflows and drops the
        /// whole archive list.
        /// </summary>
        private String seprate_three_digits(String s)
        {
            int value = int.Parse(s);
            string format = "N0";

            NumberFormatInfo dotFormat = new NumberFormatInfo();
            dotFormat.NumberGroupSizes = new int[] { 3 };
            dotFormat.NumberGroupSeparator = ",";

            return value.ToString(format, dotFormat);
        }
    }
}
