/*
 * Checks the serial built from a prefix and part of the MAC, and how GetCutMac answers bad ranges.
 */
using WpfApp1;
using Xunit;

namespace WpfApp1.Tests
{
    public class SerialTests
    {
        [Fact]
        public void Serial_Has15Characters_FromItsPrefixAndTheMac()
        {
            string serial = new Serial().GetSerialNum();

            Assert.Equal(15, serial.Length);
            Assert.StartsWith("222202", serial);
        }

        [Fact]
        public void GetCutMac_AnswersOutOfRangeRequestsWithAMessage()
        {
            MacAddress mac = new MacAddress();
            int length = mac.GetMacAdd().Length;

            Assert.Equal(mac.GetMacAdd().Substring(2, 4), mac.GetCutMac(2, 4));
            // Starting one before the end with length 2 runs past the end, and GetCutMac returns a
            // message string instead of throwing.
            Assert.Equal("len is out of range", mac.GetCutMac(length - 1, 2));
            Assert.Equal("the start index is out of range", mac.GetCutMac(-1, 2));
        }
    }
}
