/*
 * STAND-IN for Windows Management Instrumentation (System.Management), which Mono does not
 * implement. Only the classes that MachineOperator asks for, read from this machine: the processor
 * from /proc/cpuinfo, one network adapter per /sys/class/net interface and the disks under
 * /sys/block.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            // A property name that was never set throws KeyNotFoundException in this stub, where
            // System.Management throws a ManagementException.
            get { return properties[propertyName]; }
            internal set { properties[propertyName] = value; }
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementClass
    {
        private readonly string name;

        public ManagementClass(string path)
        {
            name = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            ManagementObjectCollection instances = new ManagementObjectCollection();
            switch (name)
            {
                case "Win32_Processor":
                    ManagementObject processor = new ManagementObject();
                    processor["ProcessorId"] = processorId(File.ReadAllLines("/proc/cpuinfo"));
                    instances.Add(processor);
                    break;
                case "Win32_NetworkAdapterConfiguration":
                    foreach (string adapter in Directory.GetDirectories("/sys/class/net"))
                    {
                        ManagementObject configuration = new ManagementObject();
                        configuration["MacAddress"] = read(adapter, "address").ToUpperInvariant();
                        // IPEnabled is true here only when operstate reads up and type is not 772,
                        // rather than from TCP/IP being bound, as Windows reports it.
                        configuration["IPEnabled"] = read(adapter, "operstate") == "up" && read(adapter, "type") != "772";
                        instances.Add(configuration);
                    }
                    break;
                case "Win32_DiskDrive":
                    foreach (string disk in Directory.GetDirectories("/sys/block").Where(d => Directory.Exists(Path.Combine(d, "device"))))
                    {
                        ManagementObject drive = new ManagementObject();
                        drive["SerialNumber"] = File.Exists(Path.Combine(disk, "serial")) ? read(disk, "serial") : File.Exists(Path.Combine(disk, "device/serial")) ? read(disk, "device/serial") : null;
                        instances.Add(drive);
                    }
                    break;
                default:
                    // An unknown class name throws ArgumentException here, where System.Management
                    // throws a ManagementException.
                    throw new ArgumentException("Not found: " + name);
            }
            return instances;
        }

        private static string read(string folder, string file)
        {
            return File.ReadAllText(Path.Combine(folder, file)).Trim();
        }

        /// <summary>
        /// x86: the CPUID signature (EDX feature bits from the flags, then EAX) as 16 hex digits;
        /// Arm: the main ID register as 8 hex digits.
        /// </summary>
        private static string processorId(string[] cpuinfo)
        {
            Func<string, string> field = key => cpuinfo.Where(l => l.Split(':')[0].Trim() == key).Select(l => l.Split(':')[1].Trim()).FirstOrDefault();
            if (field("cpu family") != null)
            {
                int family = int.Parse(field("cpu family")), model = int.Parse(field("model")), stepping = int.Parse(field("stepping"));
                int eax = (Math.Min(family, 15) << 8) | (Math.Max(family - 15, 0) << 20) | ((model & 15) << 4) | ((model >> 4) << 16) | stepping;
                string[] bits = "fpu vme de pse tsc msr pae mce cx8 apic - sep mtrr pge mca cmov pat pse36 pn clflush - dts acpi mmx fxsr sse sse2 ss ht tm ia64 pbe".Split(' ');
                string[] flags = field("flags").Split(' ');
                uint edx = Enumerable.Range(0, 32).Where(b => flags.Contains(bits[b])).Aggregate(0u, (sum, b) => sum | (1u << b));
                return edx.ToString("X8") + eax.ToString("X8");
            }
            Func<string, int> hex = key => Convert.ToInt32(field(key), 16);
            int midr = (hex("CPU implementer") << 24) | (hex("CPU variant") << 20) | (0xF << 16) | (hex("CPU part") << 4) | int.Parse(field("CPU revision"));
            return midr.ToString("X8");
        }
    }
}
