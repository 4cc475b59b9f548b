/*
 * Reads the hardware identifiers that the machine code is built from, through WMI: the processor
 * ID, the MAC address of the IP-enabled network adapter and the hard disk serial number.
 */
using System.Management;

namespace WordSearcher
{
    class MachineOperator
    {
        /// <summary>
        /// 获取CPU序列号
        /// </summary>
        /// <returns></returns>
        public string GetCpuID()
        {
            string cpuID = "";
            ManagementClass mc = new ManagementClass("Win32_Processor");
            foreach (ManagementObject mo in mc.GetInstances())
            {
                cpuID = mo["ProcessorId"].ToString();
            }
            return cpuID;
        }

        /// <summary>
        /// 获取网卡MAC地址
        /// </summary>
        /// <returns></returns>
        public string GetMacAddress()
        {
            string mac = "";
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            foreach (ManagementObject mo in mc.GetInstances())
            {
                if ((bool)mo["IPEnabled"])
                {
                    mac = mo["MacAddress"].ToString();
                    break;
                }
            }
            return mac;
        }

        /// <summary>
        /// 获取硬盘序列号
        /// </summary>
        /// <returns></returns>
        public string GetHardDiskID()
        {
            string hardDiskID = "";
            ManagementClass mc = new ManagementClass("Win32_DiskDrive");
            foreach (ManagementObject mo in mc.GetInstances())
            {
                hardDiskID = (string)mo["SerialNumber"];
            }
            return hardDiskID;
        }
    }
}
