/*
 * Keeps the app's settings as string key/value rows in a SQLite table and mirrors them in memory.
 * SettingObject holds one string per setting, with defaults for some of them set in its
 * constructor. SettingTable maps those settings to rows of a three-column table through the
 * BaseDbTable helpers. Reading goes from the table through readAllSetting into a SettingObject.
 * Writing goes from a SettingObject through Insert, InsertDefaultValue or the Update methods, each
 * of which stages column values in the base class's shared dic and clears it afterwards. Failures
 * are logged through ErrorHandling rather than thrown, so callers get empty, partial or null
 * results instead of exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows;
using WpfApp1.ui;

namespace WpfApp1
{
    /// <summary>
    /// In-memory copy of every setting, each stored as a string. Setters and getters pass values
    /// through unchanged, with no parsing or validation.
    /// </summary>
    public class SettingObject
    {
        /// <summary>
        /// Seven of these fields (ThemeText, Upgrade, Tax, profit, Pure, StyleTwoValueRow,
        /// fontsize) get no value in the constructor and stay null until their setter runs.
        /// </summary>
        private string HostDNS, IpAddress, PortNumber, EtehadiehName, IMEI, ShopeName, DefaultText, PhoneUser, nameImageLogo, Theme, ThemeText, Clock, Upgrade, Tax, profit, Pure, StyleTwoValueRow, fontsize, backSlideshow;

        /// <summary>
        /// readAllSetting starts from an object built here, so any key missing from the table keeps
        /// the value assigned below.
        /// </summary>
        public SettingObject()
        {
            try
            {
                // Default host, kept until a HostDNS row is read or setHostDNS is called.
                HostDNS = "http://priceboard.example";
                IpAddress = "";
                PortNumber = "";
                EtehadiehName = "";
                PhoneUser = "";
                IMEI = "";
                ShopeName = "";
                // Same default display text as TextObject.DEFAULT_TEXT.
                DefaultText = "زربها، تابلوهای اعلام قیمت طلا و سکه با امکان نمایش انواع قیمت، نمایش عکس، نگهداری و آرشیو قیمتهای گذشته";
                nameImageLogo = "";
                // Theme, clock and slideshow background start with named defaults, and
                // readAllSetting replaces them only when matching rows exist.
                Theme = "purple";
                Clock = "analog";
                backSlideshow = "default";
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 1 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// Stores the value exactly as given. Trimming of host, port, IP and serial happens in
        /// readAllSetting before these setters are called.
        /// </summary>
        public void setIp(string ip)
        {
            try
            {
                IpAddress = ip;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 2 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setPortNumber(string port)
        {
            try
            {
                PortNumber = port;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 3 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setHostDNS(string dns)
        {
            try
            {
                HostDNS = dns;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 4 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setEtehadiehName(string et)
        {
            try
            {
                EtehadiehName = et;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 5 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setIMEI(string imei)
        {
            try
            {
                IMEI = imei;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 6 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setShopeName(string sn)
        {
            try
            {
                ShopeName = sn;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 7 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setDefaultText(string dt)
        {
            try
            {
                DefaultText = dt;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 8 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setPhoneUser(string phone)
        {
            try
            {
                PhoneUser = phone;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 9 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setImageLogo(string nameImg)
        {
            try
            {
                nameImageLogo = nameImg;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 10 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setTheme(string nameTheme)
        {
            try
            {
                Theme = nameTheme;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 11 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setThemeText(string nameThemeText)
        {
            try
            {
                ThemeText = nameThemeText;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 12 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setClock(string typeClock)
        {
            try
            {
                Clock = typeClock;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 13 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setProfit(string p)
        {
            try
            {
                profit = p;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 14 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setTax(string t)
        {
            try
            {
                Tax = t;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 15 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setPure(string p)
        {
            try
            {
                Pure = p;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 16 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setUpgrade(string u)
        {
            try
            {
                Upgrade = u;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 17" + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setStyleTwoValueRow(string s)
        {
            try
            {
                StyleTwoValueRow = s;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 18 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setFontsize(string s)
        {
            try
            {
                fontsize = s;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 19 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void setBackSlideshow(string b)
        {
            try
            {
                backSlideshow = b;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 20 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public string getIp()
        {
            return IpAddress;
        }

        public string getPortNumber()
        {
            return PortNumber;
        }

        public string getHostDNS()
        {
            return HostDNS;
        }

        public string getEtahadieName()
        {
            return EtehadiehName;
        }

        public string getIMEI()
        {
            return IMEI;
        }

        public string getShopeName()
        {
            return ShopeName;
        }

        public string getDefaultText()
        {
            return DefaultText;
        }

        public string getPhoneUser()
        {
            return PhoneUser;
        }

        public string getNameImgLogo()
        {
            return nameImageLogo;
        }

        public string getNameTheme()
        {
            return Theme;
        }

        public string getNameThemeText()
        {
            return ThemeText;
        }

        public string getClock()
        {
            return Clock;
        }

        public string getTax()
        {
            return Tax;
        }

        public string getProfit()
        {
            return profit;
        }

        public string getPure()
        {
            return Pure;
        }

        public string getUpgrade()
        {
            return Upgrade;
        }

        public string getStyleTwoValueRow()
        {
            return StyleTwoValueRow;
        }

        public string getFontsize()
        {
            return fontsize;
        }

        public string getBackSlideshow()
        {
            return backSlideshow;
        }
    }

    /// <summary>
    /// Three-column table (id, param, value) in which each setting is one row keyed by its param
    /// text. The constants below are those param keys.
    /// </summary>
    public class SettingTable : BaseDbTable
    {
        //database field and properties
        public const string ID_FILED = "id";
        public const string PARAM_FILED = "param";
        public const string VALUE_FILED = "value";

        /// <summary>
        /// Param keys written to the param column. readAllSetting matches rows against them, mostly
        /// by substring.
        /// </summary>
        public const string HOST_DNS = "HostDNS";
        public const string SERVER_IP = "ServerIP";
        public const string SERVER_PORT = "ServerPort";
        public const string SHOP_NAME = "ShopName";
        /// <summary>
        /// The constant is named IMEI, but rows are stored and matched under the key "Serial".
        /// </summary>
        public const string IMEI = "Serial";
        public const string ETEHADIEH = "Etehadieh";
        public const string DEFAULT_TEXT = "DefaultText";
        public const string PHONE_USER = "PhoneUser";
        public const string IMAGE_LOGO = "NameImageLogo";
        public const string THEME = "NameTheme";
        public const string THEME_TEXT = "NameThemeText";
        public const string CLOCK_TYPE = "ClockType";
        public const string TAX = "Tax";
        public const string PROFIT = "Profit";
        public const string PURE = "Pure";
        public const string UPGRADE = "Upgrade";
        public const string STYLETWOVALUEROW = "StyleTwoValueRow";
        public const string FONTSIZE = "Fontsize";
        public const string BACKSLIDESHOW = "BackSlideshow";

        /// <summary>
        /// The table name and column count of three go to BaseDbTable. Slots 0–2 below are filled
        /// in column order, with id as an autoincrement integer key and param and value as text.
        /// </summary>
        public SettingTable(SQLiteCommand com) : base("tSettingTable", 3, com)
        {
            try
            {
                //define field name
                culomnFiledsName[0] = ID_FILED;
                culomnFiledsName[1] = PARAM_FILED;
                culomnFiledsName[2] = VALUE_FILED;
                //define field type
                culomnFiledsType[0] = " INTEGER PRIMARY KEY AUTOINCREMENT";
                culomnFiledsType[1] = TEXT_TYPE;
                culomnFiledsType[2] = TEXT_TYPE;
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 1 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// Adds one new row for the pair through the base Insert, which reads the shared dic. No
        /// existing row with the same param is removed, and the method returns 0 whether or not the
        /// insert succeeds.
        /// </summary>
        public long Insert(string par, string val)
        {
            try
            {
                // dic must be empty here, because Dictionary.Add throws on a key already present.
                // Clear below is skipped if Insert throws, which leaves both keys staged for the
                // next call.
                dic.Add(PARAM_FILED, par);
                dic.Add(VALUE_FILED, val);

                Insert();

                dic.Clear();
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 2 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
            return 0;
        }

        /// <summary>
        /// Writes only these seven keys, while InsertDefaultValue writes all nineteen.
        /// </summary>
        public void Insert(SettingObject so)
        {
            try
            {
                // Each call adds a row, so calling this method twice leaves two rows per key. If
                // getPortNumber returns null, ToString throws, the error is logged and the
                // remaining four inserts are skipped.
                Insert(HOST_DNS, so.getHostDNS());
                Insert(SERVER_IP, so.getIp());
                Insert(SERVER_PORT, so.getPortNumber().ToString());
                Insert(ETEHADIEH, so.getEtahadieName());
                Insert(SHOP_NAME, so.getShopeName());
                Insert(DEFAULT_TEXT, so.getDefaultText());
                Insert(IMEI, so.getIMEI());
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 3 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// Passes Delete a condition selecting rows whose param is ServerIP, then inserts one fresh
        /// row with the new IP.
        /// </summary>
        public void SaveHostIp(string ip)
        {
            try
            {
                Delete("param='" + SERVER_IP + "'");
                Insert(SERVER_IP, ip);
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 4 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// Returns the value of the first row whose param ends with the given text, or "" when none
        /// does. The pattern is LIKE '%' + param, so getValue("Text") matches both "DefaultText"
        /// and "NameThemeText". Single quotes are doubled to stay inside the SQL literal, and a
        /// null param becomes "", giving the pattern '%', which matches every row.
        /// </summary>
        public string getValue(string param)
        {
            DataTable mytable = getSomeRecords("param like '%" + (param ?? "").Replace("'", "''") + "'", null);
            if (mytable.Rows.Count == 0)
                return "";

            return mytable.Rows[0][VALUE_FILED].ToString();
        }

        /// <summary>
        /// Builds a SettingObject from every row. Rows are applied in table order, so a later row
        /// for the same key overwrites an earlier one.
        /// </summary>
        public SettingObject readAllSetting()
        {
            DataTable table = getSomeRecords(null, null);
            if (table != null)
            {
                SettingObject so = new SettingObject();
                try
                {
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        // Both columns go through ToString, so a NULL cell arrives as an empty
                        // string.
                        string nameParam = table.Rows[i][PARAM_FILED].ToString();
                        string valuParam = table.Rows[i][VALUE_FILED].ToString();
                        // Matching uses Contains, so the first key found anywhere in the param
                        // wins and rows matching no key are ignored. The two theme keys use Equals
                        // because "NameThemeText" contains "NameTheme"; with Contains, a
                        // NameThemeText row would be routed to setTheme. Only host, port, IP and
                        // serial values are trimmed, and the others keep their spacing.
                        if (nameParam.Contains(HOST_DNS))
                            so.setHostDNS(valuParam.Trim());
                        else if (nameParam.Contains(SERVER_PORT))
                            so.setPortNumber(valuParam.Trim());
                        else if (nameParam.Contains(SERVER_IP))
                            so.setIp(valuParam.Trim());
                        else if (nameParam.Contains(IMEI))
                            so.setIMEI(valuParam.Trim());
                        else if (nameParam.Contains(SHOP_NAME))
                            so.setShopeName(valuParam);
                        else if (nameParam.Contains(ETEHADIEH))
                            so.setEtehadiehName(valuParam);
                        else if (nameParam.Contains(DEFAULT_TEXT))
                            so.setDefaultText(valuParam);
                        else if (nameParam.Contains(PHONE_USER))
                            so.setPhoneUser(valuParam);
                        else if (nameParam.Contains(IMAGE_LOGO))
                            so.setImageLogo(valuParam);
                        else if (nameParam.Equals(THEME))
                            so.setTheme(valuParam);
                        else if (nameParam.Equals(THEME_TEXT))
                            so.setThemeText(valuParam);
                        else if (nameParam.Contains(CLOCK_TYPE))
                            so.setClock(valuParam);
                        else if (nameParam.Contains(TAX))
                            so.setTax(valuParam);
                        else if (nameParam.Contains(PROFIT))
                            so.setProfit(valuParam);
                        else if (nameParam.Contains(PURE))
                            so.setPure(valuParam);
                        else if (nameParam.Contains(UPGRADE))
                            so.setUpgrade(valuParam);
                        else if (nameParam.Contains(STYLETWOVALUEROW))
                            so.setStyleTwoValueRow(valuParam);
                        else if (nameParam.Contains(FONTSIZE))
                            so.setFontsize(valuParam);
                        else if (nameParam.Contains(BACKSLIDESHOW))
                            so.setBackSlideshow(valuParam);
                    }
                }
                catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 5 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
                // Reached even after a logged failure inside the loop, so the caller may get an
                // object holding only the rows applied before the error.
                return so;
            }

            // Null only when getSomeRecords returns null. An empty table instead yields an object
            // holding just the constructor defaults.
            return null;
        }

        /// <summary>
        /// Updates the Etehadieh, ShopName and DefaultText rows, each matched by param. The logo
        /// row is updated only when a logo name is set, so the constructor's empty default never
        /// overwrites a stored logo name.
        /// </summary>
        public void UpdateSpecifications(SettingObject so)
        {
            try
            {
                Update(ETEHADIEH, so.getEtahadieName());
                Update(SHOP_NAME, so.getShopeName());
                Update(DEFAULT_TEXT, so.getDefaultText());
                if (so.getNameImgLogo() != "")
                    Update(IMAGE_LOGO, so.getNameImgLogo());
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 6 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// Updates only the host DNS and port rows. The server IP is written separately by
        /// SaveHostIp.
        /// </summary>
        public void UpdateConfig(SettingObject so)
        {
            try
            {
                Update(HOST_DNS, so.getHostDNS());
                Update(SERVER_PORT, so.getPortNumber());
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 7 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// Stages a param/value pair in the shared dic for the next base write. Failures, such as a
        /// key already present, are logged rather than thrown.
        /// </summary>
        public void AddToDic(string par, string val)
        {
            try
            {
                dic.Add(PARAM_FILED, par);
                dic.Add(VALUE_FILED, val);
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 8 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        public void ClearDic()
        {
            try
            {
                dic.Clear();
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 9 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }

        /// <summary>
        /// Stages the new param and value in dic, passes base.Update the param column name and key,
        /// then clears dic. Because AddToDic logs its own errors, base.Update still runs even if
        /// staging failed. Returns 0 in every case.
        /// </summary>
        public long Update(string par, string val)
        {
            try
            {
                AddToDic(par, val);
                base.Update(PARAM_FILED, par);
                ClearDic();
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 10 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
            return 0;
        }

        /// <summary>
        /// Returns true when CheckHasData yields at least one row, since MoveNext on a fresh
        /// enumerator is true only if a first row exists. A null table or an exception gives false.
        /// </summary>
        public bool checkSettingTblHasData()
        {
            try
            {
                DataTable table = CheckHasData(tableName);
                if (table != null)
                {
                    IEnumerator enumerator = table.Rows.GetEnumerator();
                    return enumerator.MoveNext();
                }
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 11 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
            return false;
        }

        /// <summary>
        /// Writes all nineteen keys in one call, taking values straight from the object. Keys the
        /// constructor leaves unset are passed as null unless they were set first.
        /// </summary>
        public void InsertDefaultValue(SettingObject so)
        { //Inserts the default values to the table
            try
            {
                // The nineteen keys are distinct. A repeated key in this initializer would make
                // Dictionary.Add throw ArgumentException, and nothing would be written.
                IDictionary<string, string> keyValues = new Dictionary<string, string>
                {
                    { HOST_DNS, so.getHostDNS() },
                    { SERVER_IP, so.getIp() },
                    { SERVER_PORT, so.getPortNumber() },
                    { SHOP_NAME, so.getShopeName() },
                    { IMEI, so.getIMEI() },
                    { DEFAULT_TEXT, so.getDefaultText() },
                    { ETEHADIEH, so.getEtahadieName() },
                    { PHONE_USER, so.getPhoneUser() },
                    { IMAGE_LOGO, so.getNameImgLogo() },
                    { THEME, so.getNameTheme() },
                    { THEME_TEXT, so.getNameThemeText() },
                    { CLOCK_TYPE, so.getClock() },
                    { TAX, so.getTax() },
                    { PROFIT, so.getProfit() },
                    { PURE, so.getPure() },
                    { UPGRADE, so.getUpgrade() },
                    { STYLETWOVALUEROW, so.getStyleTwoValueRow() },
                    { FONTSIZE, so.getFontsize() },
                    { BACKSLIDESHOW, so.getBackSlideshow() }
                };
                // Hands the param and value column names, plus all pairs, to the base helper in a
                // single call.
                InsertDefaultDataToSettingTbl(PARAM_FILED, VALUE_FILED, keyValues);
            }
            catch (Exception e) { ErrorHandling.WriteError2File(e.TargetSite.ReflectedType.FullName + "## 12 " + e.Message.ToString() + " Class :" + this.GetType().Name); }
        }
    }
}
