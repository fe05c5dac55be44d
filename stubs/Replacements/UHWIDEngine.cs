// Replacement for UHWID's UHWIDEngine (not served here): hardware ids read from this machine's
// processor, disk and operating system installation.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UHWID
{
    public static class UHWIDEngine
    {
        /// <summary>
        /// From the processor and the disk.
        /// </summary>
        public static string SimpleUid => ToId(Processor() + "|" + Disk());

        /// <summary>
        /// From the processor, the disk and the operating system installation.
        /// </summary>
        public static string AdvancedUid => ToId(Processor() + "|" + Disk() + "|" + Read("/etc/machine-id"));

        private static string Processor()
        {
            string[] keys = { "vendor_id", "cpu family", "model", "model name", "stepping" };
            return string.Join(",", File.ReadLines("/proc/cpuinfo")
                .TakeWhile(line => line.Trim() != "")
                .Where(line => keys.Contains(line.Split(':')[0].Trim())));
        }

        private static string Disk()
        {
            var disk = new DriveInfo("/");
            return disk.DriveFormat + "," + disk.TotalSize;
        }

        private static string Read(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path).Trim() : "";
        }

        /// <summary>
        /// The text's MD5 hash written as a braced GUID.
        /// </summary>
        private static string ToId(string text)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).ToString("B").ToUpperInvariant();
            }
        }
    }
}
