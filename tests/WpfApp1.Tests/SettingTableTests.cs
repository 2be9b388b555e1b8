/*
 * Runs against the shared database from DbFixture. The first test checks that a fresh start
 * creates every table and stores the first-run settings; the others check how edits, partial
 * updates and name lookups change what is stored. The tests share one database and xUnit does not
 * fix their order, so each resets the setting rows first. The db collection and the assembly
 * attribute keep the tests from running in parallel.
 */
using System.Data;
using WpfApp1;
using Xunit;

namespace WpfApp1.Tests
{
    [Collection("db")]
    public class SettingTableTests
    {
        /// <summary>
        /// The settings Intermediate.MyInitialize stores on the first run.
        /// </summary>
        private static SettingObject FirstRunSettings()
        {
            SettingObject so = new SettingObject();
            so.setHostDNS("http://ip.price-server.example");
            so.setPortNumber("1024");
            so.setEtehadiehName("نام اتحادیه");
            so.setShopeName("نام فروشگاه");
            so.setPhoneUser("09123456789");
            so.setIMEI("222202abcdef012");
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
            return so;
        }

        private static void StoreFirstRunSettings()
        {
            // Clearing before inserting gives each test the same starting rows, whatever earlier
            // tests changed.
            DbManager.settingTable.DeleteAllRows();
            DbManager.settingTable.InsertDefaultValue(FirstRunSettings());
        }

        [Fact]
        public void FirstRun_CreatesAllTables_AndStoresTheDefaultSettings()
        {
            BaseDbTable[] tables = { DbManager.priceTable, DbManager.settingTable, DbManager.textTable, DbManager.ojratTable,
                DbManager.rowTitleTableObj, DbManager.threePriceTableObj, DbManager.newsTbl, DbManager.slideshowTbl };
            // Each count query comes back as a one-row result, which shows the table exists.
            foreach (BaseDbTable table in tables)
                Assert.Single(table.countRowsTable(null).Rows);

            StoreFirstRunSettings();
            SettingObject so = DbManager.settingTable.readAllSetting();

            // Nineteen rows are stored, more than the sixteen values set above, and the IP and
            // pure settings read back empty.
            Assert.Equal(19, DbManager.settingTable.getSomeRecords(null, null).Rows.Count);
            Assert.Equal("http://ip.price-server.example", so.getHostDNS());
            Assert.Equal("1024", so.getPortNumber());
            Assert.Equal("", so.getIp());
            Assert.Equal("نام اتحادیه", so.getEtahadieName());
            Assert.Equal("نام فروشگاه", so.getShopeName());
            Assert.Equal("09123456789", so.getPhoneUser());
            Assert.Equal("222202abcdef012", so.getIMEI());
            Assert.Equal("lightBlue", so.getNameTheme());
            Assert.Equal("light", so.getNameThemeText());
            Assert.Equal("analog", so.getClock());
            Assert.Equal("fadeAnim", so.getStyleTwoValueRow());
            Assert.Equal("24", so.getFontsize());
            Assert.Equal("default", so.getBackSlideshow());
            Assert.Equal("0", so.getUpgrade());
            Assert.Equal("", so.getPure());
            // The stored default text equals the one a new SettingObject carries.
            Assert.Equal(new SettingObject().getDefaultText(), so.getDefaultText());

            // The next start finds the database and keeps what it holds.
            DbManager.OpenDB();
            Assert.Equal("1024", DbManager.settingTable.getValue("Port"));
        }

        [Fact]
        public void SettingsEdits_ReachTheStoredSettings()
        {
            StoreFirstRunSettings();
            // Update changes one setting by its stored name.
            DbManager.settingTable.Update("NameTheme", "black");
            DbManager.settingTable.Update("NameThemeText", "dark");

            SettingObject config = new SettingObject();
            config.setHostDNS("http://127.0.0.1");
            config.setPortNumber("5050");
            // UpdateConfig is given an object with only the host and port set, and both are
            // checked below.
            DbManager.settingTable.UpdateConfig(config);

            // Saving the IP twice must leave one ServerIP row holding the second value, as the
            // Single assert below checks.
            DbManager.settingTable.SaveHostIp("10.0.0.1");
            DbManager.settingTable.SaveHostIp("10.0.0.2");

            SettingObject so = DbManager.settingTable.readAllSetting();
            Assert.Equal("black", so.getNameTheme());
            Assert.Equal("dark", so.getNameThemeText());
            Assert.Equal("http://127.0.0.1", so.getHostDNS());
            Assert.Equal("5050", so.getPortNumber());
            Assert.Equal("10.0.0.2", so.getIp());
            // The first argument is a filter on the param column.
            Assert.Single(DbManager.settingTable.getSomeRecords("param='ServerIP'", null).Rows);
        }

        [Fact]
        public void UpdateSpecifications_KeepsTheStoredLogo_WhenNoNewOneIsGiven()
        {
            StoreFirstRunSettings();
            SettingObject withLogo = new SettingObject();
            withLogo.setShopeName("طلافروشی");
            withLogo.setEtehadiehName("اتحادیه طلا");
            withLogo.setDefaultText("متن");
            withLogo.setImageLogo("logo.png");
            // The first update sets a logo; the second leaves it unset.
            DbManager.settingTable.UpdateSpecifications(withLogo);

            SettingObject noLogo = new SettingObject();
            noLogo.setShopeName("طلافروشی دوم");
            DbManager.settingTable.UpdateSpecifications(noLogo);

            SettingObject so = DbManager.settingTable.readAllSetting();
            Assert.Equal("طلافروشی دوم", so.getShopeName());
            // The union name, not set on noLogo, is overwritten with an empty value, so only the
            // logo keeps its old value.
            Assert.Equal("", so.getEtahadieName());
            Assert.Equal("logo.png", so.getNameImgLogo());
        }

        [Fact]
        public void GetValue_MatchesTheEndOfTheName()
        {
            StoreFirstRunSettings();

            // Port finds the 1024 stored through setPortNumber, and fontsize finds the 24 from
            // setFontsize.
            Assert.Equal("1024", DbManager.settingTable.getValue("Port"));
            Assert.Equal("24", DbManager.settingTable.getValue("fontsize"));
            // Server yields an empty string, not null.
            Assert.Equal("", DbManager.settingTable.getValue("Server"));
            // The price sound plays only once a price message has stored A.
            Assert.Equal("", DbManager.settingTable.getValue("A"));
            // Insert adds the A row, after which the same lookup finds it.
            DbManager.settingTable.Insert("A", "1");
            Assert.Equal("1", DbManager.settingTable.getValue("A"));
        }
    }
}
