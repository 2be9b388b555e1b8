/*
 * Checks that the tables behind DbManager store and return the board's data: rows and their three
 * kinds of price, price snapshots, subtitle texts, news, slides and making-charge rates. Each test
 * first empties the tables it uses and then fills them through the calls the board uses, so the
 * results do not depend on the order in which the tests run. The shared "db" collection keeps
 * these tests from running at the same time as the others in that collection, since they all use
 * the same static tables.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WpfApp1;
using Xunit;

namespace WpfApp1.Tests
{
    [Collection("db")]
    public class BoardDataTests
    {
        /// <summary>
        /// Stores rows as Intermediate.extractRows stores "#R1:سکه_1#..." and the prices of
        /// "#k:...#V1:125,000,000#...#R1:V1_V2#R2:V3#..." as ExtractPrices3 stores them: plain
        /// values first, then V references, then '_' lists.
        /// </summary>
        private static void StoreRowsAndPrices()
        {
            // Both tables are emptied so that only the rows below exist when the getters are read.
            DbManager.rowTitleTableObj.DeleteAllRows();
            DbManager.threePriceTableObj.DeleteAllRows();
            // Each entry is a code, a title and a third value. The test expects R1 and R2 (marked
            // 1) among the highlighted prices, R3 (marked 2) among the less important ones, and N1
            // in the subtitle.
            string[,] rows = { { "R1", "سکه", "1" }, { "R2", "نیم سکه", "1" }, { "R3", "طلای 18 عیار", "2" },
                { "V1", "امامی", "0" }, { "V2", "بهار آزادی", "0" }, { "V3", "نیم", "0" }, { "V4", "هر گرم", "0" }, { "N1", "انس", "0" } };
            for (int i = 0; i < rows.GetLength(0); i++)
                DbManager.rowTitleTableObj.InsertMultipleColToTbl(rows[i, 0], rows[i, 1], rows[i, 2]);

            DbManager.threePriceTableObj.InsertToThreePriceOneValue("V1", "125,000,000");
            DbManager.threePriceTableObj.InsertToThreePriceOneValue("V2", "120,000,000");
            DbManager.threePriceTableObj.InsertToThreePriceOneValue("V3", "65,000,000");
            // Stored empty; R3, which refers to V4, is read back with the price 0.
            DbManager.threePriceTableObj.InsertToThreePriceOneValue("V4", "");
            DbManager.threePriceTableObj.InsertToThreePriceOneValue("N1", "2,650");
            // R2 refers to V3, so it is read back under its own title with V3's price, as "نیم
            // سکه|نیم سکه|65,000,000".
            DbManager.threePriceTableObj.InsertToThreePriceVValue("R2", "V3");
            DbManager.threePriceTableObj.InsertToThreePriceVValue("R3", "V4");
            // Two entries for R1 form a list. R1 is read back as one row per V, under each V's
            // title: امامی at 125,000,000 and بهار آزادی at 120,000,000.
            DbManager.threePriceTableObj.InsertToThreePriceMultipleValue("R1", "V1");
            DbManager.threePriceTableObj.InsertToThreePriceMultipleValue("R1", "V2");
        }

        private static DataRow OnlyRow(DataRowCollection rows)
        {
            // Assert.Single fails the test unless there is exactly one row, and returns that row.
            return Assert.Single(rows.Cast<DataRow>());
        }

        private static List<string> NamesAndPrices(DataTable dt)
        {
            // Joins the NamePer, nameRow and threePrice fields with '|', so a whole shown row
            // compares as one string.
            return dt.Rows.Cast<DataRow>().Select(r => r.Field<string>("NamePer") + "|" + r.Field<string>("nameRow") + "|" + r.Field<string>("threePrice")).ToList();
        }

        [Fact]
        public void StoredRowsAndPrices_GiveTheNamesAndPricesTheBoardShows()
        {
            StoreRowsAndPrices();

            Assert.Equal(new[] { "سکه|امامی|125,000,000", "سکه|بهار آزادی|120,000,000", "نیم سکه|نیم سکه|65,000,000" },
                NamesAndPrices(DbManager.rowTitleTableObj.getHighlightPrice()));
            // An empty price is stored as 0.
            Assert.Equal(new[] { "طلای 18 عیار|طلای 18 عیار|0" }, NamesAndPrices(DbManager.rowTitleTableObj.getLessImportantPrice()));

            DataTable subtitle = DbManager.rowTitleTableObj.getSubtitlePrice();
            Assert.Equal("انس", OnlyRow(subtitle.Rows).Field<string>("NamePer"));
            Assert.Equal("2,650", subtitle.Rows[0].Field<string>("threePrice"));
        }

        [Fact]
        public void PriceSnapshot_IsStored_AfterOneThatFailed()
        {
            DbManager.priceTable.DeleteAllRows();
            PriceObject p = new PriceObject();
            // A price message as the server sends it, with the marker first and CRLF last; the
            // parsed snapshot is stored below.
            p.ExtractPrices(PriceObject.ZarbahaPrice + "125012000650038001802165021700217502180021850216502650620\r\n");

            // A snapshot without its prices fails and stores nothing.
            DbManager.priceTable.InsertGheymat("1405/09/22", "14:30", null);
            DbManager.priceTable.InsertGheymat("1405/09/22", "14:31", p);

            // getLastPrice returns the one stored snapshot. Equal ToString output shows its prices
            // came back unchanged, and the single row shows the null snapshot left nothing behind.
            PriceObject last = DbManager.priceTable.getLastPrice();
            Assert.Equal("14:31", last.getTime());
            Assert.Equal(p.ToString(), last.ToString());
            Assert.Single(DbManager.priceTable.getSomeRecords(null, null).Rows);
        }

        [Fact]
        public void SubtitleText_IsStoredWithItsExpiryDate()
        {
            DbManager.textTable.DeleteAllRows();
            // The expiry date is also stored split into year, month and day, which are read back
            // below as 64-bit integers.
            DbManager.textTable.insertTextSubtitle("1405/09/22", "14:30", "حراج ویژه", "1410/12/29");
            // A date that is not year/month/day stores nothing.
            DbManager.textTable.insertTextSubtitle("1405/09/22", "14:30", "بدون تاریخ", "1410");

            // expdate is compared as text. With zero-padded year/month/day strings this orders
            // like the dates, so 1410/12/29 falls on or after 1405/09/22.
            DataRow row = OnlyRow(DbManager.textTable.getSomeRecords("expdate >'1405/09/22' or expdate ='1405/09/22'", null).Rows);
            Assert.Equal("حراج ویژه", row.Field<string>("text"));
            Assert.Equal(1410L, row.Field<long>("yearExpdate"));
            Assert.Equal(12L, row.Field<long>("monthExpdate"));
            Assert.Equal(29L, row.Field<long>("dayExpdate"));
            // A counter of 1 shows that the text with the expiry "1410" was not stored.
            Assert.Equal(1L, DbManager.textTable.countRowsTable(null).Rows[0].Field<long>("counter"));
        }

        [Fact]
        public void News_IsStoredAndDeletedByItsServerId()
        {
            DbManager.newsTbl.DeleteAllRows();
            DbManager.newsTbl.InsertToNews(new List<News>
            {
                new News { titleNews = "ساعت کاری", contentNews = "متن", expdateNews = "1410/12/29", idServer = 3, yearNews = 1410, monthNews = 12, dayNews = 29 },
                new News { titleNews = "خبر قدیمی", contentNews = "متن", expdateNews = "1400/01/01", idServer = 4, yearNews = 1400, monthNews = 1, dayNews = 1 }
            });

            // Window1.setNewsTopanel shows the news whose date is today or later.
            DataRow shown = OnlyRow(DbManager.newsTbl.getSomeRecords("expdate >'1405/09/22' or expdate ='1405/09/22'", null).Rows);
            // Only the news item expiring 1410/12/29 passes, because 1400/01/01 is before
            // 1405/09/22.
            Assert.Equal("ساعت کاری", shown.Field<string>("titleNews"));

            // The condition is text joined to the query; deleting idServer 3 leaves only idServer
            // 4.
            DbManager.newsTbl.Delete("idServer=" + 3);
            DataRow left = OnlyRow(DbManager.newsTbl.getSomeRecords(null, null).Rows);
            Assert.Equal(4L, left.Field<long>("idServer"));
        }

        [Fact]
        public void Slides_AreStoredAndDeletedByTheirServerId()
        {
            DbManager.slideshowTbl.DeleteAllRows();
            DbManager.slideshowTbl.InsertToSlideshow(new List<SlideshowObject>
            {
                new SlideshowObject { nameImg = "/a.png", expDate = "1400/01/01", idServer = 5, link = "http://host/a.png" },
                new SlideshowObject { nameImg = "/b.png", expDate = "1410/12/29", idServer = 6, link = "http://host/b.png" }
            });

            // Intermediate.checkSlideshowEvery6Hour removes the slides whose date has passed.
            DataRow expired = OnlyRow(DbManager.slideshowTbl.getSomeRecords("expdate < '1405/09/22'", null).Rows);
            // Only /a.png, dated 1400/01/01, falls before 1405/09/22.
            Assert.Equal("/a.png", expired.Field<string>("nameImg"));

            DbManager.slideshowTbl.Delete("idServer=" + 5);
            DataRow left = OnlyRow(DbManager.slideshowTbl.getSomeRecords(null, null).Rows);
            // The link property is stored in the linkImg column.
            Assert.Equal("http://host/b.png", left.Field<string>("linkImg"));
        }

        [Fact]
        public void MakingChargeRates_AreStoredAndDeleted()
        {
            DbManager.ojratTable.DeleteAllRows();
            DbManager.ojratTable.insert("15", "50000");
            DbManager.ojratTable.insert("7", "");

            // percent is text, so "15" sorts before "7" because '1' comes before '7'.
            DataTable rates = DbManager.ojratTable.getSomeRecords(null, "percent asc");
            Assert.Equal(2, rates.Rows.Count);
            Assert.Equal("15", rates.Rows[0].Field<string>("percent"));
            Assert.Equal("50000", rates.Rows[0].Field<string>("money"));

            // The row is deleted by its own id, read from the row just fetched, not by its
            // percent.
            DbManager.ojratTable.Delete("id=" + rates.Rows[0].Field<long>("id"));
            DataRow left = OnlyRow(DbManager.ojratTable.getSomeRecords(null, null).Rows);
            Assert.Equal("7", left.Field<string>("percent"));
        }
    }
}
