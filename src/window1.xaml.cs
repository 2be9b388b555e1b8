/*
 * Runs the main price-board window: it builds the header controls, shows the serial, and places
 * the window on the second screen when there is one. On load it adds the date, phone, advertising,
 * news and store controls. CreateRowPhysical adds empty row panels to dockRight or dockLeft.
 * setNewThreePricesToLabels later fills those panels in child order from the grouped price tables
 * and rebuilds the subtitle ticker, so the panels must exist before it runs. The remaining
 * handlers open modal dialogs or update status texts and icons. Most methods catch every exception
 * and write it to the error file with a numbered tag, so a failing step leaves the window running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Globalization;
using System.Data.SQLite;
using System.Windows.Threading;
using System.Net.NetworkInformation;
using System.Windows.Input;
using WpfApp1.ui;
namespace WpfApp1
{
    public partial class Window1 : Window
    {
        /// <summary>
        /// Created in Window_Loaded_1 and passed to the settings and archive dialogs.
        /// Window_Closing_1 and btn_upgrade_Click close its socket only when it is not null.
        /// </summary>
        public Intermediate interObject;
        public SettingObject setObj;
        /// <summary>
        /// Set by the constructor to the newest Window1, and passed as the owner when the
        /// Intermediate object and the marquee text are set up.
        /// </summary>
        public static Window1 Current;
        public static Grid gridInfoSotre1;
        /// <summary>
        /// Created in the constructor, added to gridInfoSotre on load, and updated with shop data
        /// after the settings dialog closes.
        /// </summary>
        public ucInfoStore infoStore;
        /// <summary>
        /// Shows today's date text (setDateTime) and the last price-update label
        /// (setTimeDateUpdate).
        /// </summary>
        ucAllDate dateObj;
        /// <summary>
        /// Replaced by each call to setAdsToSlideshow; Button_Click_Setting refreshes it when the
        /// settings dialog reports a slideshow change.
        /// </summary>
        ucSlideShowAds slideShowAds;
        /// <summary>
        /// Set by Window_Closing_1 and btn_upgrade_Click; Window_Loaded_1 checks it to skip
        /// building the child controls.
        /// </summary>
        private bool isClosed;
        /// <summary>
        /// Converted to Persian digits in the constructor, then handed to ucFadeTxt on load.
        /// </summary>
        string[] lstPhonesElroro;
        ucFadeTxt fadeTxt;
        public const string DBNAME = "elroro_version2.db";
        public String AppVer = "4.02-14001011";
        public Window1()
        {
            try
            {
                // The window is maximized before it is shown; when a second screen exists, Left is
                // moved below so the maximized window opens on that screen.
                WindowState = System.Windows.WindowState.Maximized;
                // Current is assigned before InitializeComponent, so the static reference points
                // to this window during the rest of construction.
                Current = this;
                this.InitializeComponent();
                infoStore = new ucInfoStore();
                dateObj = new ucAllDate();

                setObj = null;

                // Each entry is rewritten in place with Persian digits, for example "0310" becomes
                // "۰۳۱۰".
                lstPhonesElroro = new string[] { "03100000000", "03100000001", "09100000000" };
                for (int n = 0; n < lstPhonesElroro.Count(); n++)
                {
                    lstPhonesElroro[n] = ConvertEnglishNumToPeresian(lstPhonesElroro[n]);
                }
                // The serial number from Serial is shown in tbShowSerial.
                Serial serialObj = new Serial();
                tbShowSerial.Text = serialObj.GetSerialNum();




                // Check if there is more than one screen attached to the PC
                var screenCount = System.Windows.Forms.Screen.AllScreens.Length;

                // With one screen the marquee is shown. With more, the marquee is hidden and Left
                // moves to the working area of AllScreens[1], the second entry in the system's
                // screen list.
                if (screenCount == 1)
                {
                    marqueeDisplay.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    marqueeDisplay.Visibility = System.Windows.Visibility.Hidden;
                    System.Drawing.Rectangle screenObj = System.Windows.Forms.Screen.AllScreens[1].WorkingArea;
                    Left = screenObj.Left;
                }


            }
            catch (Exception ex)
            {
                // The exception is logged with tag "## 1" and not rethrown, so the window still
                // opens even if only part of it was set up.
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }


        #region method
        /// <summary>
        /// Opens the settings dialog modally with the shared controls. Once it closes, the store
        /// header and the slideshow are updated from what the dialog reports.
        /// </summary>
        private void Button_Click_Setting(object sender, RoutedEventArgs e)
        {
            try
            {
                tabSetting settingWindow = new tabSetting(this,fadeTxt,dateObj,infoStore,interObject);
                settingWindow.ShowDialog();

                // so stays null when the dialog produced no settings object; in that case the
                // store header keeps its current text.
                if (settingWindow.so != null)
                {
                    infoStore.setText(settingWindow.so.getShopeName(), settingWindow.so.getEtahadieName(), settingWindow.so.getNameImgLogo());
                }

                // The slideshow is rebuilt from its source only when the dialog reports a change.
                if (settingWindow.getIsSlideshowChange())
                {
                    slideShowAds.Refresh();
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Runs in a fixed order. The status text is cleared, which also hides the server tick. A
        /// placeholder date is shown, and the Intermediate object is built. After that the visible
        /// controls are added.
        /// </summary>
        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty string never equals the connected literal, so the server tick icon
                // starts collapsed.
                showConnection("");

                // The placeholder stays until a real date arrives through setDateTime.
                setDateTime("0000/00/00", "00:00");
                interObject = new Intermediate(Current, fadeTxt, dateObj, infoStore);
                // Skipped once isClosed is set, so no controls are added to a window that is
                // already closing or upgrading.
                if (!isClosed)
                {
                    // ucFadeTxt receives the Persian-digit phone list and the grid that holds it.
                    fadeTxt = new ucFadeTxt(lstPhonesElroro, gridPhoneElroro);
                    gridPhoneElroro.Children.Add(fadeTxt);
                    gridAllDate.Children.Add(dateObj);
                    setAdsToSlideshow();
                    showNews();
                    // The marquee gets its text here, but the constructor made it visible only on
                    // a single-screen setup.
                    marqueeDisplay.setText(Current, "کامپیوتر شما به نمایشگر دوم متصل نیست.برای استفاده بهینه از این برنامه،کامپیوتر خود را به نمایشگر دوم متصل نموده و برنامه را مجددا اجرا نمایید");

                    gridInfoSotre.Children.Add(infoStore);
                    // Reads the stored update time, so the label shows it right after load.
                    setTimeDateUpdate();
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        public void showNews()
        {
            setNewsTopanel();
        }

        /// <summary>
        /// Adds one empty row slot to the right or left dock. counter is the number of rows on that
        /// side and row is this row's zero-based index. Sizes come from gridRight for both sides.
        /// </summary>
        public void CreateRowPhysical(Int64 counter, int row, String side)
        {
            try
            {
                ucBaseRow ucRow = new ucBaseRow();
                DbManager.settingTable.readAllSetting();
                // With counter+1 slices, the rows plus their margins fill the grid exactly. For
                // ActualHeight 600 and counter 4: heightRow = 120 and devHeight = 24. Four rows of
                // 120 plus four top margins of 24 plus the last row's bottom margin of 24 give
                // 600.
                Int64 fixCounter = counter + 1;
                double heightRow = gridRight.ActualHeight / fixCounter;
                double devHeight = heightRow / fixCounter;
                double rowWidth = gridRight.ActualWidth;
                ucRow.Width = rowWidth;
                ucRow.Height = heightRow;
                // side is compared case-sensitively. Any value other than "right" or "left" builds
                // the control but adds nothing.
                if (side.Equals("right"))
                {
                    // Only the last row (row == counter - 1) also gets a bottom margin, which
                    // closes the gap at the foot of the dock.
                    if (row == counter - 1)
                    {
                        StackPanel sp = new StackPanel()
                        {
                            Orientation = Orientation.Horizontal,
                            Height = heightRow,
                            Width = rowWidth,
                            Margin = new Thickness(0, devHeight, 0, devHeight)
                        };
                        sp.Children.Add(ucRow);
                        // Each panel is docked to the top, so panels stack in call order. That
                        // child order is the index setNewThreePricesToLabels uses to find each
                        // row.
                        DockPanel.SetDock(sp, Dock.Top);
                        dockRight.Children.Add(sp);
                    }
                    else
                    {
                        StackPanel sp = new StackPanel()
                        {
                            Orientation = Orientation.Horizontal,
                            Height = heightRow,
                            Width = rowWidth,
                            Margin = new Thickness(0, devHeight, 0, 0)
                        };
                        sp.Children.Add(ucRow);
                        DockPanel.SetDock(sp, Dock.Top);
                        dockRight.Children.Add(sp);
                    }

                }
                else if (side.Equals("left"))
                {
                    // Same layout as the right side, but the panel goes into dockLeft.
                    if (row == counter - 1)
                    {
                        StackPanel sp = new StackPanel()
                        {
                            Orientation = Orientation.Horizontal,
                            Height = heightRow,
                            Width = rowWidth,
                            Margin = new Thickness(0, devHeight, 0, devHeight)
                        };
                        sp.Children.Add(ucRow);
                        DockPanel.SetDock(sp, Dock.Top);
                        dockLeft.Children.Add(sp);
                    }
                    else
                    {
                        StackPanel sp = new StackPanel()
                        {
                            Orientation = Orientation.Horizontal,
                            Height = heightRow,
                            Width = rowWidth,
                            Margin = new Thickness(0, devHeight, 0, 0)
                        };
                        sp.Children.Add(ucRow);
                        DockPanel.SetDock(sp, Dock.Top);
                        dockLeft.Children.Add(sp);
                    }

                }


            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Fills the row panels made by CreateRowPhysical. Highlight prices go to dockRight and
        /// less important prices go to dockLeft, grouped by idPhysicalRow. Each group becomes one
        /// Prices entry in lstPriceInput. Last, the subtitle prices are joined into the scrolling
        /// ticker text.
        /// </summary>
        public void setNewThreePricesToLabels()
        {
            try
            {

                // Zero means no group is open yet; the first row read replaces it with that row's
                // id.
                Int64 oldIdPhysicalRow = 0;
                // Counts the groups written so far and is the index of the next dock child to
                // fill. A side needs at least as many docked panels as it has distinct ids, or the
                // indexer throws, the error is logged as "## 5", and the rest is skipped.
                int InRowAnim = 0;
                List<MultiplePrice> lstMultiPrice = new List<MultiplePrice>();
                List<SubtitlePrice> lstSubtitlePrice = new List<SubtitlePrice>();


                DataTable highlightPrice = DbManager.rowTitleTableObj.getHighlightPrice();
                DataTable lessImportantPrice = DbManager.rowTitleTableObj.getLessImportantPrice();
                DataTable subtitlePriceTable = DbManager.rowTitleTableObj.getSubtitlePrice();


                // One settings read supplies the animation style for every row on both sides.
                SettingObject sT = DbManager.settingTable.readAllSetting();

                // Replaced on each call, so the static list holds only this call's groups:
                // right-side groups first, then left-side groups.
                lstPriceInput = new List<Prices>();
                // One pass more than there are rows is deliberate: when i equals Rows.Count, the
                // group still being collected is written out. Rows must come grouped by
                // idPhysicalRow, because a group closes as soon as the id changes. For example,
                // ids 5,5,7 give: i=0 opens group 5, i=1 appends to it, i=2 writes [5,5] to
                // dockRight child 0 and opens 7, and i=3 writes [7] to child 1. An empty table
                // gives no pass.
                for (int i = 0; i <= highlightPrice.Rows.Count && highlightPrice.Rows.Count > 0; i++)
                {

                    // Opening branch: records the first row's id and starts the group with that
                    // row.
                    if (oldIdPhysicalRow.Equals(0))
                    {
                        oldIdPhysicalRow = highlightPrice.Rows[i].Field<Int64>("idPhysicalRow");

                        lstMultiPrice.Add(new MultiplePrice()
                        {
                            price = highlightPrice.Rows[i].Field<String>("threePrice"),
                            Txt = highlightPrice.Rows[i].Field<String>("nameRow"),
                            TxtMain = highlightPrice.Rows[i].Field<String>("NamePer"),
                            idThreePriceTbl = highlightPrice.Rows[i].Field<Int64>("pid")
                        });
                    }
                    else
                    {
                        // Final pass: there is no row at this index, so only the group still open
                        // is written out.
                        if (i == highlightPrice.Rows.Count)
                        {
                            Prices pR = new Prices();
                            pR.side = "highlight";
                            pR.numberElementEachRow = lstMultiPrice.Count;
                            pR.LstPriceAndtext = lstMultiPrice;
                            pR.typeAnim = sT.getStyleTwoValueRow();
                            // Each docked child is a StackPanel whose first child is the ucBaseRow
                            // from CreateRowPhysical; a different layout fails the casts.
                            StackPanel spInnerR = (StackPanel)dockRight.Children[InRowAnim];
                            double heightRow = spInnerR.Height;

                            double rowWidth = dockRight.ActualWidth;
                            // The height is written back unchanged, and the width is set to the
                            // dock's current ActualWidth.
                            spInnerR.Height = heightRow;
                            spInnerR.Width = rowWidth;
                            ucBaseRow ucBase = (ucBaseRow)spInnerR.Children[0];
                            // The row control receives the collected prices, the animation style,
                            // the row height and its own panel.
                            ucBase.setSettingRow(lstMultiPrice, sT.getStyleTwoValueRow(), heightRow, spInnerR, ucBase);
                            
                            pR.ucRow = ucBase;
                            lstMultiPrice = new List<MultiplePrice>();
                            InRowAnim += 1;
                            // InRowAnim is incremented before the assignment, so RowPrice numbers
                            // groups from 1.
                            pR.RowPrice = InRowAnim;
                            lstPriceInput.Add(pR);
                        }
                        else
                        {

                            // Same id as the open group: the row is appended to it.
                            if (oldIdPhysicalRow.Equals(highlightPrice.Rows[i].Field<Int64>("idPhysicalRow")))
                            {
                                oldIdPhysicalRow = highlightPrice.Rows[i].Field<Int64>("idPhysicalRow");

                                lstMultiPrice.Add(new MultiplePrice()
                                {
                                    price = highlightPrice.Rows[i].Field<String>("threePrice"),
                                    Txt = highlightPrice.Rows[i].Field<String>("nameRow"),
                                    TxtMain = highlightPrice.Rows[i].Field<String>("NamePer"),
                                    idThreePriceTbl = highlightPrice.Rows[i].Field<Int64>("pid")
                                });
                            }
                            else
                            {
                                // This check is always true here, as it repeats the else of the
                                // equality test. The open group is written out, and a new group
                                // starts with the current row.
                                if (!oldIdPhysicalRow.Equals(highlightPrice.Rows[i].Field<Int64>("idPhysicalRow")))
                                {
                                    Prices pR = new Prices();
                                    pR.side = "highlight";
                                    pR.numberElementEachRow = lstMultiPrice.Count;
                                    pR.LstPriceAndtext = lstMultiPrice;
                                    pR.typeAnim = sT.getStyleTwoValueRow();

                                    StackPanel spInnerR = (StackPanel)dockRight.Children[InRowAnim];
                                    double heightRow = spInnerR.Height;

                                    double rowWidth = dockRight.ActualWidth;
                                    spInnerR.Height = heightRow;
                                    spInnerR.Width = rowWidth;
                                    ucBaseRow ucBase = (ucBaseRow)spInnerR.Children[0];
                                    ucBase.setSettingRow(lstMultiPrice, sT.getStyleTwoValueRow(), heightRow, spInnerR, ucBase);
                                    
                                    pR.ucRow = ucBase;
                                    lstMultiPrice = new List<MultiplePrice>();

                                    // The new id becomes current only after the previous group has
                                    // been flushed into its panel.
                                    oldIdPhysicalRow = highlightPrice.Rows[i].Field<Int64>("idPhysicalRow");

                                    lstMultiPrice.Add(new MultiplePrice()
                                    {
                                        price = highlightPrice.Rows[i].Field<String>("threePrice"),
                                        Txt = highlightPrice.Rows[i].Field<String>("nameRow"),
                                        TxtMain = highlightPrice.Rows[i].Field<String>("NamePer"),
                                        idThreePriceTbl = highlightPrice.Rows[i].Field<Int64>("pid")
                                    });
                                    InRowAnim += 1;
                                    pR.RowPrice = InRowAnim;
                                    lstPriceInput.Add(pR);
                                }
                            }

                        }

                    }

                }
                //=============================left==============
                InRowAnim = 0;
                // The left pass starts from a clean state. Clear acts on the fresh list made by
                // the last right-side flush, so the lists already stored in lstPriceInput stay
                // intact.
                oldIdPhysicalRow = 0;
                lstMultiPrice.Clear();
                // Mirrors the right pass: it uses lessImportantPrice and dockLeft, and tags each
                // entry "LessImportant".
                for (int i = 0; i <= lessImportantPrice.Rows.Count && lessImportantPrice.Rows.Count > 0; i++)
                {

                    if (oldIdPhysicalRow.Equals(0))
                    {
                        oldIdPhysicalRow = lessImportantPrice.Rows[i].Field<Int64>("idPhysicalRow");

                        lstMultiPrice.Add(new MultiplePrice()
                        {
                            price = lessImportantPrice.Rows[i].Field<String>("threePrice"),
                            Txt = lessImportantPrice.Rows[i].Field<String>("nameRow"),
                            TxtMain = lessImportantPrice.Rows[i].Field<String>("NamePer"),
                             idThreePriceTbl = lessImportantPrice.Rows[i].Field<Int64>("pid")
                        });
                    }
                    else
                    {
                        if (i == lessImportantPrice.Rows.Count)
                        {
                            Prices pR = new Prices();
                            pR.side = "LessImportant";
                            pR.numberElementEachRow = lstMultiPrice.Count;
                            pR.LstPriceAndtext = lstMultiPrice;
                            pR.typeAnim = sT.getStyleTwoValueRow();

                            // Indexes dockLeft by the left pass's own counter, which restarted at
                            // zero.
                            StackPanel spInnerR = (StackPanel)dockLeft.Children[InRowAnim];
                            double heightRow = spInnerR.Height;

                            double rowWidth = dockLeft.ActualWidth;
                            spInnerR.Height = heightRow;
                            spInnerR.Width = rowWidth;
                            ucBaseRow ucBase = (ucBaseRow)spInnerR.Children[0];
                            ucBase.setSettingRow(lstMultiPrice, sT.getStyleTwoValueRow(), heightRow, spInnerR, ucBase);


                            pR.ucRow = ucBase;
                            lstMultiPrice = new List<MultiplePrice>();
                            InRowAnim += 1;
                            pR.RowPrice = InRowAnim;
                            lstPriceInput.Add(pR);
                        }
                        else
                        {

                            if (oldIdPhysicalRow.Equals(lessImportantPrice.Rows[i].Field<Int64>("idPhysicalRow")))
                            {
                                oldIdPhysicalRow = lessImportantPrice.Rows[i].Field<Int64>("idPhysicalRow");

                                lstMultiPrice.Add(new MultiplePrice()
                                {
                                    price = lessImportantPrice.Rows[i].Field<String>("threePrice"),
                                    Txt = lessImportantPrice.Rows[i].Field<String>("nameRow"),
                                    TxtMain = lessImportantPrice.Rows[i].Field<String>("NamePer"),
                                     idThreePriceTbl = lessImportantPrice.Rows[i].Field<Int64>("pid")
                                });
                            }
                            else
                            {
                                if (!oldIdPhysicalRow.Equals(lessImportantPrice.Rows[i].Field<Int64>("idPhysicalRow")))
                                {
                                    Prices pR = new Prices();
                                    pR.side = "LessImportant";
                                    pR.numberElementEachRow = lstMultiPrice.Count;
                                    pR.LstPriceAndtext = lstMultiPrice;
                                    pR.typeAnim = sT.getStyleTwoValueRow();


                                    StackPanel spInnerR = (StackPanel)dockLeft.Children[InRowAnim];
                                    double heightRow = spInnerR.Height;

                                    double rowWidth = dockLeft.ActualWidth;
                                    spInnerR.Height = heightRow;
                                    spInnerR.Width = rowWidth;
                                    ucBaseRow ucBase = (ucBaseRow)spInnerR.Children[0];
                                    ucBase.setSettingRow(lstMultiPrice, sT.getStyleTwoValueRow(), heightRow, spInnerR, ucBase);
                                    
                                    pR.ucRow = ucBase;
                                    lstMultiPrice = new List<MultiplePrice>();

                                    oldIdPhysicalRow = lessImportantPrice.Rows[i].Field<Int64>("idPhysicalRow");

                                    lstMultiPrice.Add(new MultiplePrice()
                                    {
                                        price = lessImportantPrice.Rows[i].Field<String>("threePrice"),
                                        Txt = lessImportantPrice.Rows[i].Field<String>("nameRow"),
                                        TxtMain = lessImportantPrice.Rows[i].Field<String>("NamePer"),
                                        idThreePriceTbl = lessImportantPrice.Rows[i].Field<Int64>("pid")
                                    });
                                    InRowAnim += 1;
                                    pR.RowPrice = InRowAnim;
                                    lstPriceInput.Add(pR);
                                }
                            }

                        }

                    }

                }

                //==========================================
                string subtitle = "";
                // Each subtitle price has its commas stripped and is parsed as int, so a value
                // above 2,147,483,647 or one with other symbols throws. The ticker is then not
                // updated, though the rows above are already filled.
                for (int i = 0; i < subtitlePriceTable.Rows.Count; i++)
                {
                    DataRow dR = subtitlePriceTable.Rows[i];
                    int priceSubtitlePriceInteger = int.Parse(dR.Field<String>("threePrice").Replace(",", ""));
                    string priceSubtitlePrice;
                    string formatCost = "N0"; // No decimal, with comma as thousands separator

                    // A fresh NumberFormatInfo with groups of 3 and "," as separator keeps the
                    // output independent of the machine culture: 1250000 formats as "1,250,000".
                    NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                    nfi.NumberGroupSizes = new int[] { 3 };
                    nfi.NumberGroupSeparator = ",";
                    priceSubtitlePrice = priceSubtitlePriceInteger.ToString(formatCost, nfi);

                    // Entries are written as "name : price" with six trailing spaces each, and the
                    // last spacing is not trimmed.
                    subtitle = subtitle + dR.Field<String>("NamePer") + " : " + priceSubtitlePrice + "      ";

                }
                // The ticker gets the complete string in one call, and then refreshAnim runs on
                // it.
                ucLeft2Right.SetText(subtitle, this);
                ucLeft2Right.refreshAnim();

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 5 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Removes tab characters from the date and shows "date  time", with two spaces, in the
        /// date control; the load step passes "0000/00/00" and "00:00".
        /// </summary>
        public void setDateTime(String date, String time)
        {
            try
            {
                date = date.Replace("\t", "");
                dateObj.tblockToday.Text = date + "  " + time;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 6 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Forwards the text to showConnection, so an error message replaces the connection status
        /// and hides the server tick.
        /// </summary>
        public void showError(String err)
        {
            try
            {
                showConnection(err);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 23 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// The server tick is visible only when s equals the fixed connected literal exactly; any
        /// other text, including "", collapses it. A null s throws, and the error is logged as "##
        /// 7".
        /// </summary>
        public void showConnection(String s)
        {
            try
            {
                if (s.Equals(".:: متصل به سرور ::."))
                {
                    iconTickServer.Visibility = Visibility.Visible;
                }
                else
                {
                    iconTickServer.Visibility = Visibility.Collapsed;
                }
                tbConnect.Text = s;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 7 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Same pattern as showConnection, applied to the internet tick icon and its text.
        /// </summary>
        public void InternetState(String s)
        {
            try
            {
                if (s.Equals("متصل به اینترنت"))
                {
                    iconTickInternet.Visibility = Visibility.Visible;
                }
                else
                {
                    iconTickInternet.Visibility = Visibility.Collapsed;
                }
                tbInternet.Text = s;

            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 8 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        /// <summary>
        /// Marks the window closed and closes the socket when one exists. e.Cancel is not touched,
        /// so the close always proceeds.
        /// </summary>
        public void Window_Closing_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                isClosed = true;
                if (interObject != null)
                {
                    interObject.CloseSocket();
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 9 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Replaces each ASCII digit 0 to 9 with the Persian digit at the same index. The
        /// replacements are not ASCII digits, so later passes never touch earlier output: "0310"
        /// becomes "۰۳۱۰". A null input throws inside the loop, is logged, and null is returned.
        /// </summary>
        public string ConvertEnglishNumToPeresian(string input)
        {
            try
            {
                string[] numbersPer = new string[] { "۰", "۱", "۲", "۳", "۴", "۵", "۶", "۷", "۸", "۹" };
                for (int n = 0; n < numbersPer.Length; n++)
                {
                    input = input.Replace(n.ToString(), numbersPer[n]);
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 9 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
            return input;
        }
        /// <summary>
        /// Opens the ojrat dialog modally, passing the settings freshly read from the database.
        /// </summary>
        private void Button_ojrat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ojrat o = new ojrat(DbManager.settingTable.readAllSetting());
                o.ShowDialog();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 10 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Restarts the socket first; the buttons below change visibility only if restartSocket
        /// returns without throwing.
        /// </summary>
        private void Btn_restart_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                interObject.restartSocket();
                btn_restart.Visibility = Visibility.Collapsed;
                btnArchive.Visibility = Visibility.Visible;
                btnSetting.Visibility = Visibility.Visible;
                button_ojrat.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 11 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Builds the last-update label from settings 'k' and 'T', reading each through its own
        /// reader.
        /// </summary>
        public void setTimeDateUpdate()
        {
            try
            {
                String dateTimeUpdateString = "";
                // Setting 'k' holds the date as YYYYMMDD digits and becomes "YYYY/MM/DD". A
                // shorter value throws in Substring, and the label is then left unchanged; the
                // readers are closed all the same.
                using SQLiteDataReader sqdrD = DbManager.settingTable.getFirstRecord("param='k'", null);
                // getFirstRecord can yield null, in which case that part of the label is skipped.
                if (sqdrD != null)
                {
                    while (sqdrD.Read())
                    {
                        string valueK = (string)sqdrD["value"];
                        string year = valueK.Substring(0, 4);
                        string month = valueK.Substring(4, 2);
                        string day = valueK.Substring(6, 2);
                        dateTimeUpdateString = year + "/" + month + "/" + day;
                    }
                    sqdrD.Close();
                }
                //for hour
                using SQLiteDataReader sqdrH = DbManager.settingTable.getFirstRecord("param='T'", null);
                if (sqdrH != null)
                {
                    while (sqdrH.Read())
                    {
                        string valueT = (string)sqdrH["value"];
                        string hour = valueT.Substring(0, 2);
                        string minute = valueT.Substring(2, 2);
                        string second = valueT.Substring(4, 2);
                        dateTimeUpdateString = dateTimeUpdateString + " _ " + hour + ":" + minute + ":" + second;
                    }
                    sqdrH.Close();
                }
                // When neither setting produced text, "^^-^^" is shown instead of an empty label.
                if (dateTimeUpdateString.Equals(""))
                {
                    dateTimeUpdateString = "^^-^^";
                }
                dateObj.lblUpdatePriceDateTime.Text = dateTimeUpdateString;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 12 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Marks the window closed and closes the socket, writing log lines before and after, and
        /// only then runs the upgrade.
        /// </summary>
        private void btn_upgrade_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                isClosed = true;
                if (interObject != null)
                {
                    ErrorHandling.WriteError2File("want to close socket");
                    interObject.CloseSocket();
                    ErrorHandling.WriteError2File("socket closed");
                }
                Upgrade u = new Upgrade();
                u.UpgradeExe();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 13 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        /// <summary>
        /// Static, so it is shared by every Window1. setNewThreePricesToLabels rebuilds it with one
        /// Prices entry per filled row group.
        /// </summary>
        public static List<Prices> lstPriceInput = new List<Prices>();
        /// <summary>
        /// Opens the archive window modally, passing the current settings together with the socket
        /// and the Intermediate object that owns it.
        /// </summary>
        private void btnArchive_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wndPreviousPriceShow w = new wndPreviousPriceShow(DbManager.settingTable.readAllSetting(), interObject.socket, interObject);
                w.ShowDialog();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 14 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        /// <summary>
        /// A stored Upgrade value of exactly "1" starts the upgrade without asking. Otherwise the
        /// user confirms with Yes or No before the window closes. With no matching row, Rows[0]
        /// throws and the error is logged as "## 15", so neither step happens.
        /// </summary>
        private void BtnCloseApp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DataTable dataTableUpgrade = DbManager.settingTable.getSomeRecords("param='Upgrade'", null);
                if (dataTableUpgrade.Rows[0].Field<string>("value").Equals("1"))
                {
                    Upgrade u = new Upgrade();
                    u.UpgradeExe();

                }
                else if (System.Windows.MessageBox.Show("آیا مایل به خروج از برنامه \"نرخنامه نمونه\" هستید؟",
                                                               "توجه!!!", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 15 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Builds today's Persian date as zero-padded year/month/day and shows every news item
        /// whose expdate is today or later.
        /// </summary>
        public void setNewsTopanel()
        {
            try
            {
                DateTime gregorian = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                PersianCalendar pc = new PersianCalendar();

                int year = pc.GetYear(gregorian);
                int month = pc.GetMonth(gregorian);
                int day = pc.GetDayOfMonth(gregorian);
                String date = "";
                // The four branches pad month and day below 10; month 3 and day 7 give "Y/03/07".
                // The padded form keeps the text comparison in the query in date order when
                // expdate is stored the same way.
                if (month < 10 && day >= 10)
                {
                    date = year + "/" + 0 + month + "/" + day;
                }
                else if (month < 10 && day < 10)
                {
                    date = year + "/" + 0 + month + "/" + 0 + day;
                }
                else if (month >= 10 && day < 10)
                {
                    date = year + "/" + month + "/" + 0 + day;
                }
                else
                {
                    date = year + "/" + month + "/" + day;
                }

                // News whose expdate is today or later is kept. The panel is emptied first, so a
                // deleted news goes and none is shown twice.
                panelNews.Children.Clear();
                // The filter uses ">" or "=" against the date string, so an item that expires
                // today is still shown.
                DataTable dtNews = DbManager.newsTbl.getSomeRecords("expdate >'" + date + "' or expdate ='" + date + "'", null);
                if (dtNews.Rows.Count >= 1)
                {
                    // Each matching row becomes one clickable block, in the order the table
                    // returns them.
                    for (int i = 0; i < dtNews.Rows.Count; i++)
                    {

                        createTextblockNews(dtNews, i);

                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 16 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Clears the advertising grid before adding a new slideshow, so repeated calls leave
        /// exactly one slideshow control there.
        /// </summary>
        public void setAdsToSlideshow()
        {
            gridAdvertising.Children.Clear();
            slideShowAds = new ucSlideShowAds();
            gridAdvertising.Children.Add(slideShowAds);

        }
        /// <summary>
        /// Holds only the block created last by createTextblockNews; earlier blocks are reachable
        /// only through panelNews.
        /// </summary>
        public System.Windows.Controls.TextBlock tblockNews;
        /// <summary>
        /// Finds the clicked news item by its title, with single quotes doubled. It acts only when
        /// exactly one row matches, so duplicate or unknown titles do nothing. Content starting
        /// with "http" is passed to iexplore.exe as its argument; any other content opens modally
        /// in WindowShowNewsCompelete.
        /// </summary>
        public void news_pressed(object sender, EventArgs eventArgs)
        {

            try
            {
                string textNews = ((System.Windows.Controls.TextBlock)sender).Text;
                DataTable dtNews = DbManager.newsTbl.getSomeRecords("titleNews ='" + (textNews ?? "").Replace("'", "''") + "'", null);
                if (dtNews.Rows.Count == 1)
                {
                    String description = dtNews.Rows[0].Field<string>("contentNews");
                    if (description.StartsWith("http"))
                    {
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("iexplore.exe", description));
                    }
                    else
                    {
                        WindowShowNewsCompelete w = new WindowShowNewsCompelete();
                        w.setText(textNews, description);
                        w.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 17 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Highlights the hovered block with the application's brushPrice background and brushText
        /// foreground. A missing resource yields null through "as", and the property is set to
        /// null.
        /// </summary>
        public void mouse_over(object sender, EventArgs eventArgs)
        {
            try
            {
                var backgroundBrush = Application.Current.Resources["brushPrice"] as SolidColorBrush;
                var textBrush = Application.Current.Resources["brushText"] as SolidColorBrush;
                System.Windows.Controls.TextBlock tb = (System.Windows.Controls.TextBlock)sender;
                tb.Background = backgroundBrush;
                tb.Foreground = textBrush;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 18 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Restores the brushPrimary background that createTextblockNews gives each block, undoing
        /// mouse_over.
        /// </summary>
        public void mouse_leave(object sender, EventArgs eventArgs)
        {
            try
            {
                var backgroundBrush = Application.Current.Resources["brushPrimary"] as SolidColorBrush;
                var textBrush = Application.Current.Resources["brushText"] as SolidColorBrush;

                System.Windows.Controls.TextBlock tb = (System.Windows.Controls.TextBlock)sender;
                tb.Background = backgroundBrush;
                tb.Foreground = textBrush;
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 19 " + ex.Message.ToString() + " Class :" + GetType().Name);

            }
        }
        /// <summary>
        /// Builds one clickable news block with hover and click handlers and adds it to panelNews.
        /// tblockNews keeps only the most recent block.
        /// </summary>
        private void createTextblockNews(DataTable dtNews, int i)
        {
            try
            {
                var backgroundBrush = Application.Current.Resources["brushPrimary"] as SolidColorBrush;
                var textBrush = Application.Current.Resources["brushText"] as SolidColorBrush;

                tblockNews = new System.Windows.Controls.TextBlock();

                tblockNews.VerticalAlignment = VerticalAlignment.Center;
                tblockNews.HorizontalAlignment = HorizontalAlignment.Center;
                tblockNews.TextAlignment = TextAlignment.Center;
                tblockNews.FontSize = 20;
                tblockNews.TextWrapping = System.Windows.TextWrapping.Wrap;
                tblockNews.Margin = new Thickness(10, 10, 10, 0);
                tblockNews.Padding = new System.Windows.Thickness(0, 10, 0, 10);
                tblockNews.Background = backgroundBrush;
                tblockNews.Foreground = textBrush;

                // All three handlers receive the TextBlock itself as sender, which the handlers
                // cast back to TextBlock.
                tblockNews.MouseDown += new System.Windows.Input.MouseButtonEventHandler(news_pressed);
                tblockNews.MouseEnter += new System.Windows.Input.MouseEventHandler(mouse_over);
                tblockNews.MouseLeave += new System.Windows.Input.MouseEventHandler(mouse_leave);

                // The displayed title is the key news_pressed uses for lookup, so it must match
                // titleNews exactly.
                tblockNews.Text = dtNews.Rows[i].Field<string>("titleNews");
                // Docked to the top, so blocks stack in the order they are added.
                DockPanel.SetDock(tblockNews, Dock.Top);
                panelNews.Children.Add(tblockNews);
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 20 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        /// <summary>
        /// Opens the about window modally.
        /// </summary>
        private void BtnAboutUs_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AboutUsWindow about = new AboutUsWindow();
                about.ShowDialog();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 21 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }
        /// <summary>
        /// Opens the arzeshAfzodeh dialog modally.
        /// </summary>
        private void Button_tax_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                arzeshAfzodeh o = new arzeshAfzodeh();
                o.ShowDialog();
            }
            catch (Exception ex)
            {
                ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 22 " + ex.Message.ToString() + " Class :" + GetType().Name);
            }
        }

        #endregion

    }
}
