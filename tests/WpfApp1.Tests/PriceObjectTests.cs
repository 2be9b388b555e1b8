/*
 * Feeds PriceObject fixed-width digit lines, each after its prefix constant, and checks the
 * comma-grouped prices its getters return. A line counts only when it ends in CR LF.
 */
using System.Globalization;
using WpfApp1;
using Xunit;

namespace WpfApp1.Tests
{
    public class PriceObjectTests
    {
        /// <summary>
        /// xUnit builds the class anew for each test, so the invariant culture, whose group
        /// separator is a comma, is set before every one.
        /// </summary>
        public PriceObjectTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void ExtractPrices_ReadsThe57DigitLine()
        {
            PriceObject p = new PriceObject();
            // As the asserts show, the leading 1250 comes back as 1,250,000 and 21650 as 216,500,
            // while 2650 stays 2650.
            p.ExtractPrices(PriceObject.ZarbahaPrice + "125012000650038001802165021700217502180021850216502650620" + "\r\n");

            Assert.Equal("1,250,000", p.getSekeGhadim());
            Assert.Equal("1,200,000", p.getSeke());
            Assert.Equal("650,000", p.getNim());
            Assert.Equal("380,000", p.getRob());
            Assert.Equal("180,000", p.getGerami());
            Assert.Equal("216,500", p.getPrice1());
            Assert.Equal("218,500", p.getPrice5());
            Assert.Equal("216,500", p.getMazane());
            Assert.Equal("2650", p.getOnce());
            Assert.Equal("6200", p.getDolar());
        }

        [Fact]
        public void ExtractPrices2_ReadsThe66DigitLine()
        {
            PriceObject p = new PriceObject();
            // This format scales differently from the first: 12500 becomes 12,500,000 and the
            // closing 6200 becomes 62,000.
            p.ExtractPrices2(PriceObject.ZarbahaPrice2 + "125001200065003800180021650021650021650021650021650021700026506200\r\n");

            Assert.Equal("12,500,000", p.getSekeGhadim());
            Assert.Equal("12,000,000", p.getSeke());
            Assert.Equal("6,500,000", p.getNim());
            Assert.Equal("3,800,000", p.getRob());
            Assert.Equal("1,800,000", p.getGerami());
            Assert.Equal("2,165,000", p.getPrice1());
            Assert.Equal("2,170,000", p.getMazane());
            Assert.Equal("2,650", p.getOnce());
            Assert.Equal("62,000", p.getDolar());
        }

        [Fact]
        public void APriceLineWithoutItsCrLf_ChangesNothing()
        {
            PriceObject p = new PriceObject();
            string line = PriceObject.ZarbahaPrice + "125012000650038001802165021700217502180021850216502650620";
            p.ExtractPrices(line + "\r\n");

            // Neither this call nor the next ends in CR LF, so both are ignored and the earlier
            // values stay.
            p.ExtractPrices(line.Replace("1250", "9999"));
            p.ExtractPrices2(PriceObject.ZarbahaPrice2 + "999991200065003800180021650021650021650021650021650021700026506200");

            Assert.Equal("1,250,000", p.getSekeGhadim());
            // ToString gives the digits of the last accepted line, without the prefix.
            Assert.Equal("125012000650038001802165021700217502180021850216502650620", p.ToString());
        }
    }
}
