/*
 * Builds a machine-based serial from the fixed prefix "222202" and part of a MAC address from
 * MacAddress.GetCutMac. When a processor ID can be read through WMI, its last two characters are
 * added as well. GetSerialNum rebuilds the value on every call and returns it only when it is
 * exactly 15 characters long. Any other length gives an error string instead.
 */
using System;
using System.Management;
using WpfApp1;
using WpfApp1.ui;

public class Serial
{
    private string serialNum;
    public Serial()
    {
        try
        {
            serialNum = "";
        }
        catch (Exception ex)
        {
            ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 1 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
        }
    }
    public void SetSerialNum(string serialNumber)
    {
        try
        {
            serialNum = serialNumber;
        }
        catch (Exception ex)
        {
            ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 2 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
        }
    }
    public string GetSerialNum()
    {
        // Rebuilding here overwrites any value given to SetSerialNum before the length check. If
        // building throws, serialNum keeps its earlier value.
        CreateUnqiueSerial();
        // The prefix is 6 characters, so the machine part must be 9. The branches below take 9 MAC
        // characters, or 7 MAC characters plus the 2-character CPU suffix.
        if (serialNum.Length == 15)
            return serialNum;
        else return "error happen serial";
    }
    public void CreateUnqiueSerial()
    {
        try
        {
            MacAddress mcAdd = new MacAddress();
            string macPart = "";
            string cpuid = getCpuId();
            // An empty cpuid means the WMI query failed or found no processor; in that case the
            // serial uses the MAC address alone.
            if (cpuid.Equals(""))
                macPart = mcAdd.GetCutMac(0, 9);
            else if (!cpuid.Equals(""))
                macPart = mcAdd.GetCutMac(0, 7) + cpuid;
            serialNum = "222202" + macPart;
        }
        catch (Exception ex)
        {
            ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 3 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
        }
    }
    private string getCpuId()
    {
        string cpuInfo = string.Empty;
        try
        {
            // Queries the WMI win32_processor class and reads its processorID property.
            ManagementClass mangnmt = new ManagementClass("win32_processor");
            ManagementObjectCollection mcol = mangnmt.GetInstances();

            foreach (ManagementObject strt in mcol)
            {
                if (cpuInfo == "")
                {
                    //Get only the first CPU's ID
                    cpuInfo = strt.Properties["processorID"].Value.ToString();
                    int le = cpuInfo.Length;
                    // Keeps only the last two characters: an ID ending in "A7" contributes "A7".
                    cpuInfo = cpuInfo.Substring(le - 2, 2);
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            ErrorHandling.WriteError2File(ex.TargetSite.ReflectedType.FullName + "## 4 " + ex.Message.ToString() + " Class :" + this.GetType().Name);
        }
        return cpuInfo;
    }

}
