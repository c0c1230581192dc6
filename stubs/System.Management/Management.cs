// Stand-in for System.Management (WMI, a Windows service that can't be had here; Mono's own
// System.Management throws NotImplementedException). It holds only what RegistationManager
// calls, answered from this machine's real data:
// - win32_logicaldisk.deviceid="X:" gives VolumeSerialNumber, the file system id (statvfs) of
//   the file system that holds X (under Mono the path root is "/", so the one holding "/");
// - win32_processor gives one instance, the first processor of /proc/cpuinfo, whose processorID
//   is made of its identification fields (vendor, family, model and stepping on x86; implementer,
//   architecture, variant, part and revision on Arm).
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace System.Management
{
    public class PropertyData
    {
        public object Value { get; internal set; }
    }

    public class ManagementObject
    {
        private readonly string path;

        public ManagementObject(string path)
        {
            this.path = path;
            Properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);
        }

        public Dictionary<string, PropertyData> Properties { get; private set; }

        public object this[string propertyName]
        {
            get { return Properties[propertyName].Value; }
        }

        /// <summary>
        /// Reads the properties of the object that the path names.
        /// </summary>
        public void Get()
        {
            int dot = path.IndexOf('.');
            string classname = dot < 0 ? path : path.Substring(0, dot);
            if (!classname.Equals("win32_logicaldisk", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Not supported: " + path);
            string deviceid = path.Substring(dot + 1).Split('"')[1];
            string volume = deviceid.TrimEnd(':');
            if (volume.Length == 1 && volume != "/")
                volume += ":\\";
            byte[] buffer = new byte[512];
            if (statvfs(volume, buffer) != 0)
                throw new IOException("Not found: " + deviceid);
            // struct statvfs on 64-bit Linux: eight 8-byte counters, then f_fsid
            ulong fsid = BitConverter.ToUInt64(buffer, 64);
            Properties["VolumeSerialNumber"] = new PropertyData { Value = fsid.ToString("X8") };
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int statvfs(string path, byte[] buffer);
    }

    public class ManagementObjectCollection : IEnumerable
    {
        internal readonly List<ManagementObject> objects = new List<ManagementObject>();

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        private static readonly string[] identification = { "vendor_id", "cpu family", "model", "stepping",
            "CPU implementer", "CPU architecture", "CPU variant", "CPU part", "CPU revision" };
        private readonly string classname;

        public ManagementClass(string path)
        {
            classname = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (!classname.Equals("win32_processor", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Not supported: " + classname);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                if (line.Trim().Length == 0 && fields.Count > 0)
                    break;
                int colon = line.IndexOf(':');
                if (colon > 0)
                    fields[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            List<string> id = new List<string>();
            foreach (string key in identification)
            {
                if (fields.ContainsKey(key))
                    id.Add(fields[key]);
            }
            if (id.Count == 0)
                throw new IOException("No processor identification in /proc/cpuinfo");
            ManagementObject processor = new ManagementObject("win32_processor");
            processor.Properties["processorID"] = new PropertyData { Value = string.Join("-", id.ToArray()) };
            ManagementObjectCollection instances = new ManagementObjectCollection();
            instances.objects.Add(processor);
            return instances;
        }
    }
}
