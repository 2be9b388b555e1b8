/*
 * Holds one set of prices as display-ready strings, filled in one of three ways. ExtractPrices and
 * ExtractPrices2 cut fixed-width digit fields out of a marked message; PriceTable.getLastPrice
 * fills the fields through the setters from a stored row; and the getters feed
 * PriceTable.InsertGheymat. ExtractPrices3 works differently: it parses a '#'-separated key:value
 * list, writes straight to DbManager's settings and three-price tables rather than to the fields,
 * then refreshes any open ojrat or arzeshAfzodeh window. Each parsing method logs exceptions
 * through ErrorHandling and returns normally, so a malformed message leaves the fields partly
 * updated instead of failing the caller.
 */
using System;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;
using WpfApp1.ui;

namespace WpfApp1
{
    public class PriceObject
    {
        /// <summary>
        /// Message markers; ExtractPrices searches for ZarbahaPrice, ExtractPrices2 for
        /// ZarbahaPrice2, and ExtractPrices3 removes the literal "#Zb#3P," which is ZarbahaPrice3
        /// followed by a comma.
        /// </summary>
        public static string ZarbahaPrice2 = "#ZarbahA#2Price";
        public static string ZarbahaPrice = "#ZarbahA#Price";
        public static string ZarbahaPrice3 = "#Zb#3P";
        public static string ZarbahaText1 = "#ZarbahA#Text1";
        public static string ZarbahaText2 = "#ZarbahA#Text2";
        public static string ZarbahaText3 = "#ZarbahA#Text3";
        public static string ZarbahaText3Title = "#ZarbahA#Text3#Title";
        public static string ZarbahaText3Delete = "#ZarbahA#Text3#Delete:";
        public static string ZartabloIMEI = "#ZarTablo#IMEI:";
        public static string ZarbahaDateTime = "#ZarbahA#DateTime";
        public static string ZartabloACK = "#ZarTablo#ACK";
        public static string ZartabloDTACK = "#ZarTablo#DTACK";
        public static string ZartabloTXT1ACK = "#ZarTablo#TXT1ACK";
        public static string ZartabloTXT2ACK = "#ZarTablo#TXT2ACK";
        public static string ZarbahaRowsContents = "#ZarbahA#RowsCONTENT";
        public static string ZartabloROWSACK = "#ZarTablo#ROWSACK";
        public static string ZarbahaArchive = "#ZarbahA#Archive";
        public static string ZarbahaStatus = "#ZarbahA#Status";
        public static string ZartabloIMEIVER = "";
        public static string ZarbahaUpgrade = "#ZarbahA#Upgrade:";
        public static string ZarbahaSetting = "#ZarbahA#Setting:";
        public static string ZarbahaSlideshowLink = "#ZarbahA#SlideShow#Link";
        public static string ZarbahaSlideshow = "#ZarbahA#SlideShow";
        public static string ZarbahaSlideshowDelete = "#ZarbahA#SlideShow#Delete:";
        public static string ZartabloSETTINGTACK = "#ZarTablo#SETTINGTACK";
        public static string ZartabloMSGUPGRADEACK = "#ZarTablo#MSGUPGRADEACK";
        
        public static string ZartabloARCHIVE = "#ZarTablo#ARCHIVE";
        public static string ZartabloARCHIVEACK = "#ZarTablo#ARCHIVEACK";
        public static string ZartabloINVALIDACK = "#ZarTablo#INVALIDACK";
        public static string ZartabloNEWSACK = "#ZarTablo#NEWSACK";
        public static string ZartabloSLIDESHOWACK = "#ZarTablo#SLIDESHOWACK";
        public static string ZartabloNEWSDELETEACK = "#ZarTablo#DELETETEXT3ACK:";
        public static string ZartabloSLIDESHOWDELETEACK = "#ZarTablo#SLIDESHOWDELETEACK:";
        /// <summary>
        /// Raw text that followed the price marker up to the first CRLF; ToString returns it and
        /// PriceTable stores it in the str column.
        /// </summary>
        private string priceStr;
        /// <summary>
        /// This and the fields below hold formatted strings, not numbers, and stay null until
        /// parsed or set.
        /// </summary>
        private string once;
        private string dolar;
        private string mazaneh;
        private string price1;
        private string price2;
        private string price3;
        private string price4;
        private string price5;
        private string sekeghadim;
        private string seke;
        private string nim;
        private string rob;
        private string gerami;
        private string date;
        private string time ;
        public PriceObject() { }

        /// <summary>
        /// Expects the marker followed by 57 digits: five 4-digit fields scaled by 1000, six
        /// 5-digit fields scaled by 10, a 4-digit once and a 3-digit dolar scaled by 10.
        /// </summary>
        public void ExtractPrices(string price)
        {
            try
            {
                // Without the marker the method returns and leaves every field as it was.
                int startIndex = price.IndexOf(PriceObject.ZarbahaPrice);
                if (startIndex == -1)
                    return;
                int priceLength = PriceObject.ZarbahaPrice.Length;
                price = price.Substring(priceLength + startIndex);
                startIndex = price.IndexOf("\r\n");
                // If no CRLF follows, IndexOf gives -1 and Substring throws, so nothing is
                // changed; the fields below are cut from price, not from priceStr.
                this.priceStr = price.Substring(0, startIndex);



                // Example: "0123" converts to 123, times 1000 is 123000, shown as "123,000" with a
                // comma group separator; "0000" gives 0, which "#,#" renders as an empty string.
                int currentprice = Convert.ToInt32(price.Substring(0, 4)) * 1000;
                this.sekeghadim = string.Format("{0:#,#}", currentprice);
                // Each field is removed once read, so the next always starts at index 0; a width
                // that differs from the sender shifts every later field.
                price = price.Substring(4);

                currentprice = Convert.ToInt32(price.Substring(0, 4)) * 1000;
                this.seke = string.Format("{0:#,#}", currentprice);
                price = price.Substring(4);

                currentprice = Convert.ToInt32(price.Substring(0, 4)) * 1000;
                this.nim = string.Format("{0:#,#}", currentprice);
                price = price.Substring(4);

                currentprice = Convert.ToInt32(price.Substring(0, 4)) * 1000;
                this.rob = string.Format("{0:#,#}", currentprice);
                price = price.Substring(4);

                currentprice = Convert.ToInt32(price.Substring(0, 4)) * 1000;
                this.gerami = string.Format("{0:#,#}", currentprice);
                price = price.Substring(4);

                // From here the width is 5 and the scale 10: "12345" becomes 123450, shown
                // "123,450".
                currentprice = Convert.ToInt32(price.Substring(0, 5)) * 10;
                this.price1 = string.Format("{0:#,#}", currentprice);
                price = price.Substring(5);

                currentprice = Convert.ToInt32(price.Substring(0, 5)) * 10;
                this.price2 = string.Format("{0:#,#}", currentprice);
                price = price.Substring(5);

                currentprice = Convert.ToInt32(price.Substring(0, 5)) * 10;
                this.price3 = string.Format("{0:#,#}", currentprice);
                price = price.Substring(5);

                currentprice = Convert.ToInt32(price.Substring(0, 5)) * 10;
                this.price4 = string.Format("{0:#,#}", currentprice);
                price = price.Substring(5);

                currentprice = Convert.ToInt32(price.Substring(0, 5)) * 10;
                this.price5 = string.Format("{0:#,#}", currentprice);
                price = price.Substring(5);

                currentprice = Convert.ToInt32(price.Substring(0, 5)) * 10;
                this.mazaneh = string.Format("{0:#,#}", currentprice);
                price = price.Substring(5);

                // once is not scaled and uses "{0}", so it gets no group separators and 0 shows as
                // "0".
                currentprice = Convert.ToInt32(price.Substring(0, 4));
                this.once = string.Format("{0}", currentprice);
                price = price.Substring(4);

                // Three digits times 10 with no grouping: "456" gives "4560".
                currentprice = Convert.ToInt32(price.Substring(0, 3)) * 10;
                this.dolar = string.Format("{0}", currentprice);
            }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// Same scheme with a 66-digit layout: widths 5, 5, 4, 4, 4 scaled by 1000, six 6-digit
        /// fields scaled by 10, a 4-digit once and a 4-digit dolar scaled by 10, with once and
        /// dolar grouped as well.
        /// </summary>
        public void ExtractPrices2(string price)
        {
            try
            {
                // Neither marker contains the other, since the 2 comes after the second '#', so
                // each method reacts only to its own message.
                int startIndex = price.IndexOf(PriceObject.ZarbahaPrice2);
                if (startIndex == -1)
                    return;
                int priceLength = PriceObject.ZarbahaPrice2.Length;
                price = price.Substring(priceLength + startIndex);
                startIndex = price.IndexOf("\r\n");
                this.priceStr = price.Substring(0, startIndex);



                // The largest value here is 99999 * 1000 = 99,999,000, which fits in an int.
                int currentprice = Convert.ToInt32(price.Substring(0, 5)) * 1000;
                this.sekeghadim = string.Format("{0:#,#}", currentprice);
                price = price.Substring(5);

                currentprice = Convert.ToInt32(price.Substring(0, 5)) * 1000;
                this.seke = string.Format("{0:#,#}", currentprice);
                price = price.Substring(5);

                currentprice = Convert.ToInt32(price.Substring(0, 4)) * 1000;
                this.nim = string.Format("{0:#,#}", currentprice);
                price = price.Substring(4);

                currentprice = Convert.ToInt32(price.Substring(0, 4)) * 1000;
                this.rob = string.Format("{0:#,#}", currentprice);
                price = price.Substring(4);

                currentprice = Convert.ToInt32(price.Substring(0, 4)) * 1000;
                this.gerami = string.Format("{0:#,#}", currentprice);
                price = price.Substring(4);

                // Six digits times 10: "123456" gives 1234560, shown "1,234,560".
                currentprice = Convert.ToInt32(price.Substring(0, 6)) * 10;
                this.price1 = string.Format("{0:#,#}", currentprice);
                price = price.Substring(6);

                currentprice = Convert.ToInt32(price.Substring(0, 6)) * 10;
                this.price2 = string.Format("{0:#,#}", currentprice);
                price = price.Substring(6);

                currentprice = Convert.ToInt32(price.Substring(0, 6)) * 10;
                this.price3 = string.Format("{0:#,#}", currentprice);
                price = price.Substring(6);

                currentprice = Convert.ToInt32(price.Substring(0, 6)) * 10;
                this.price4 = string.Format("{0:#,#}", currentprice);
                price = price.Substring(6);

                currentprice = Convert.ToInt32(price.Substring(0, 6)) * 10;
                this.price5 = string.Format("{0:#,#}", currentprice);
                price = price.Substring(6);

                currentprice = Convert.ToInt32(price.Substring(0, 6)) * 10;
                this.mazaneh = string.Format("{0:#,#}", currentprice);
                price = price.Substring(6);

                currentprice = Convert.ToInt32(price.Substring(0, 4));
                // Unlike ExtractPrices, once is grouped here: 1850 shows "1,850" and 0 shows an
                // empty string.
                this.once = string.Format("{0:#,#}", currentprice);
                price = price.Substring(4);

                currentprice = Convert.ToInt32(price.Substring(0, 4)) * 10;
                this.dolar = string.Format("{0:#,#}", currentprice);
            }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }


        /// <summary>
        /// Example: "#Zb#3P,#K:12#x:100V#y:1_2#" leaves segments K:12, x:100V and y:1_2. K goes to
        /// the settings table in the first pass, x to the V-value insert in the second, and y to
        /// two multiple-value inserts, 1 then 2, in the third.
        /// </summary>
        public void ExtractPrices3(string price)
        {
            try
            {
                // Replace removes every occurrence of the marker with its comma, not only the
                // first.
                string NewPrice = price.Replace("#Zb#3P,", "");
                // Everything up to and including the first remaining '#' is dropped; with no '#',
                // IndexOf gives -1 and Substring(0) keeps the whole text.
                int startIndex = NewPrice.IndexOf('#');
                string[] Prices = NewPrice.Substring(startIndex + 1).Split('#');
                // Length - 1 skips the final segment, which is whatever follows the last '#' and
                // is empty when the message ends with '#'.
                for(int i=0;i< Prices.Length - 1; i++)
                {
                    // A segment without ':' has no key_value[1], and the resulting exception ends
                    // all parsing through the catch; text after a second ':' is ignored.
                    string[] key_value = Prices[i].Split(':');

                    string key = key_value[0];

                    // Setting keys are written whatever their value contains, even '_' or 'V'.
                    if (isSettingKey(key))
                    {
                        DbManager.settingTable.Insert(key, key_value[1]);
                    }
                    else
                    {
                        // The first pass takes only plain values; an uppercase 'V' or an '_'
                        // defers the pair to a later pass.
                        if (!key_value[1].Contains('_') && !key_value[1].Contains('V'))
                            DbManager.threePriceTableObj.InsertToThreePriceOneValue(key, key_value[1]);
                    }
                    
                        
                }

                // The second pass takes values with 'V' and no '_'; because the passes run in
                // sequence, every plain value is stored before any V value, whatever order the
                // message lists them in.
                for (int i = 0; i < Prices.Length - 1; i++)
                {
                    string[] key_value = Prices[i].Split(':');

                    string key = key_value[0];

                    if (!isSettingKey(key))
                    {
                        if (!key_value[1].Contains('_') && key_value[1].Contains('V'))
                            DbManager.threePriceTableObj.InsertToThreePriceVValue(key, key_value[1]);
                    }
                }

                for (int i = 0; i < Prices.Length - 1; i++)
                {
                    string[] key_value = Prices[i].Split(':');

                    string key = key_value[0];

                    // Like the first two passes, this one leaves out the setting keys.
                    if (key_value[1].Contains('_') && !isSettingKey(key))
                    {
                        // Each '_'-separated piece is inserted under the same key in order, so
                        // "1__2" also passes an empty piece.
                        string[] multipleValues = key_value[1].Split('_');
                        for (int j = 0; j < multipleValues.Length; j++)
                        {
                            DbManager.threePriceTableObj.InsertToThreePriceMultipleValue(key, multipleValues[j]);
                        }
                    }                    
                }

                // Windows are refreshed only after all three passes, so they read the values just
                // stored.
                if (ojrat.flagIsOpen)
                {
                    // Every open window named windowOjrat is refilled with the whole settings
                    // list, read again from the table.
                    List<Window> windows = Application.Current.Windows.OfType<Window>().ToList();
                    for (int i = 0; i < windows.Count; i++)
                    {
                        if (windows[i].Name.Equals("windowOjrat"))
                        {
                            ((ojrat)windows[i]).FillDataGrid(DbManager.settingTable.readAllSetting());
                        }
                    }
                    
                }

                // Each open window named windowArzeshAfzodeh recalculates from the newly stored
                // values.
                if (arzeshAfzodeh.flagIsOpen)
                {
                    List<Window> windows = Application.Current.Windows.OfType<Window>().ToList();
                    for (int i = 0; i < windows.Count; i++)
                    {
                        if (windows[i].Name.Equals("windowArzeshAfzodeh"))
                        {
                            ((arzeshAfzodeh)windows[i]).calculate_all();
                        }
                    }
                }
                                
            }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// The keys of a price message that go to the settings table rather than the price table.
        /// </summary>
        private static bool isSettingKey(string key)
        {
            // The match is exact and case-sensitive: K and T are accepted in both cases, but A and
            // Pure only as written.
            return key.Equals("K") || key.Equals("k") || key.Equals("T") || key.Equals("t") || key.Equals("A") || key.Equals("Pure");
        }

        /// <summary>
        /// The setters store text as given with no parsing or formatting; PriceTable.getLastPrice
        /// uses them to rebuild an object from a row whose values were already formatted when
        /// saved.
        /// </summary>
        public void setOnce(string o)
        {
            try { this.once = o; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setMazane(string m)
        {
            try { this.mazaneh = m; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setDolar(string d)
        {
            try { this.dolar = d; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setPrice1(string r)
        {
            try { this.price1 = r; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setPrice2(string r)
        {
            try { this.price2 = r; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setPrice3(string r)
        {
            try { this.price3 = r; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setPrice4(string r)
        {
            try { this.price4 = r; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setPrice5(string r)
        {
            try { this.price5 = r; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setSekeghadim(string s)
        {
            try { this.sekeghadim = s; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setSeke(string s)
        {
            try { this.seke = s; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }
        public void setNimseke(string s)
        {
            try { this.nim = s; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setRobseke(string s)
        {
            try { this.rob = s; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setSekegerami(string s)
        {
            try { this.gerami = s; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setDate(string s)
        {
            try { this.date = s; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setTime(string s)
        {
            try { this.time = s; }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// The getters return the stored strings unchanged, null for any field never parsed or set;
        /// PriceTable.InsertGheymat writes them into one row.
        /// </summary>
        public string getSekeGhadim()
        {
            return this.sekeghadim;
        }

        public string getSeke()
        {
            return this.seke;
        }

        public string getNim()
        {
            return this.nim;
        }

        public string getRob()
        {
            return this.rob;
        }

        public string getGerami()
        {
            return this.gerami;
        }

        public string getPrice1()
        {
            return this.price1;
        }

        public string getPrice2()
        {
            return this.price2;
        }

        public string getPrice3()
        {
            return this.price3;
        }

        public string getPrice4()
        {
            return this.price4;
        }

        public string getPrice5()
        {
            return this.price5;
        }

        public string getMazane()
        {
            return this.mazaneh;
        }

        public string getOnce()
        {
            return this.once;
        }

        public string getDolar()
        {
            return this.dolar;
        }

        public string getDate()
        {
            return this.date;
        }

        public string getTime()
        {
            return this.time;
        }

        /// <summary>
        /// Returns the raw message text captured by ExtractPrices, ExtractPrices2 or setPriceStr
        /// rather than a summary of the fields, and null if none of them ran.
        /// </summary>
        public override string ToString()
        {
            return priceStr;
        }

        public void setPriceStr(string s)
        {
            priceStr = s;
        }
    }
}
