// ****************************************************************
// System.Management (stand-in)
//
// Stands in for Windows' WMI, which is not here: Mono cannot run
// Serial.GetDeviceNames' Win32_PNPEntity query. Only the members
// that Serial.cs calls. Each entry COM<n> in the working folder that
// links to an existing device is one serial port; its Name is
// "<device> (COM<n>)" and its DeviceID the device's path.
// ****************************************************************
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        /// <summary>
        /// This stub ignores the query, unlike System.Management, which runs it against WMI. Get
        /// always lists the COM entries of the working folder.
        /// </summary>
        public ManagementObjectSearcher(string query)
        {
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementObject> ports = new List<ManagementObject>();
            foreach (string path in Directory.GetFileSystemEntries(Directory.GetCurrentDirectory()))
            {
                string name = Path.GetFileName(path);
                byte[] target = new byte[4096];
                int len;
                if (Regex.IsMatch(name, "^COM[0-9]+$") && (len = readlink(path, target, target.Length)) > 0 && File.Exists(path))
                {
                    string device = Encoding.UTF8.GetString(target, 0, len);
                    ports.Add(new ManagementObject(string.Format("{0} ({1})", device, name), device));
                }
            }
            return new ManagementObjectCollection(ports);
        }

        // nothing is held between calls
        public void Dispose()
        {
        }

        [DllImport("libc")]
        private static extern int readlink(string path, byte[] buf, int bufsiz);
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private List<ManagementObject> objects;

        public ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public int Count
        {
            get { return objects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private string name;
        private string device_id;

        public ManagementObject(string name, string device_id)
        {
            this.name = name;
            this.device_id = device_id;
        }

        public object GetPropertyValue(string propertyName)
        {
            switch (propertyName)
            {
                case "Name":     return name;
                case "DeviceID": return device_id;
            }
            throw new ArgumentException("Not found", "propertyName");
        }
    }
}
