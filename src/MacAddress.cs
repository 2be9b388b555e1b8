using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace WpfApp1
{
    public class MacAddress
    {
        private string firstMacAddress = "";
        /// <summary>
        /// Returns the address of the first interface that is up and not loopback, in the order the
        /// OS lists them. PhysicalAddress.ToString gives hex digits without separators. The result
        /// is empty when no interface qualifies.
        /// </summary>
        public string GetMacAdd()
        {
            try
            {
                firstMacAddress = NetworkInterface
                    .GetAllNetworkInterfaces()
                    .Where(nic => nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .Select(nic => nic.GetPhysicalAddress().ToString())
                    .FirstOrDefault() ?? "";
            }
            catch (Exception x) { WpfApp1.ui.ErrorHandling.WriteError2File(x.TargetSite.ReflectedType.FullName + "##" + x.Message.ToString() + " Class :" + this.GetType().Name); }
            return firstMacAddress;
        }

        public string GetCutMac(int startindex,int len)
        {
            // Reads the address again on each call rather than reusing an earlier result.
            this.firstMacAddress = this.GetMacAdd();
            if (startindex >= 0)
            {
                // Out-of-range requests return a message string instead of throwing, so callers
                // cannot tell an error from an address by type. For a 12-character address, (6, 6)
                // returns the last six characters.
                if (startindex + len <= this.firstMacAddress.Length)
                    return this.firstMacAddress.Substring(startindex, len);
                else return "len is out of range";
            }
                
            else return "the start index is out of range";
        }
    }
}
