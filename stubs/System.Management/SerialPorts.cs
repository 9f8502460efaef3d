// Stand-in for what WMI knows of the serial ports: this machine's /dev/ttyS*, /dev/ttyUSB* and
// /dev/ttyACM* that exist, and the COMn links in the working directory (the device stand-in's
// among them), each with a COM number, as Win32_SerialPort shows them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
	internal static class SerialPorts
	{
		private static readonly string[] Kinds = { "ttyS", "ttyUSB", "ttyACM" };

		[DllImport("libc", SetLastError = true)]
		private static extern int readlink(string path, byte[] buffer, int size);

		/// <summary>
		/// A COMn link keeps its number; the devices no link points at take the lowest free
		/// numbers in the order ttyS, ttyUSB, ttyACM, each by its own number.
		/// </summary>
		public static IReadOnlyList<ManagementBaseObject> List()
		{
			var ports = new SortedDictionary<int, string>();
			foreach (string entry in Directory.GetFileSystemEntries(Directory.GetCurrentDirectory(), "COM*"))
			{
				Match match = Regex.Match(Path.GetFileName(entry), "^COM([0-9]+)$");
				if (match.Success)
				{
					ports[int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture)] = ReadLink(entry) ?? entry;
				}
			}

			int number = 1;
			foreach (string device in Kinds.SelectMany(Devices).Where(d => !ports.ContainsValue(d)).ToList())
			{
				while (ports.ContainsKey(number))
				{
					number++;
				}

				ports[number] = device;
			}

			return ports.Select(e => Describe(e.Key, e.Value)).ToList();
		}

		/// <summary>
		/// A ttyS the kernel knows no UART for (type 0) is left out.
		/// </summary>
		private static IEnumerable<string> Devices(string kind)
		{
			return Directory.GetFiles("/dev", kind + "*")
				.Select(d => (Path: d, Match: Regex.Match(Path.GetFileName(d), "^" + kind + "([0-9]+)$")))
				.Where(d => d.Match.Success)
				.OrderBy(d => int.Parse(d.Match.Groups[1].Value, CultureInfo.InvariantCulture))
				.Select(d => d.Path)
				.Where(d => kind != "ttyS" || ReadType(d) != "0");
		}

		private static string ReadType(string device)
		{
			string file = Path.Combine("/sys/class/tty", Path.GetFileName(device), "type");
			return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
		}

		private static string ReadLink(string path)
		{
			var buffer = new byte[4096];
			int count = readlink(path, buffer, buffer.Length);
			return count > 0 ? Encoding.UTF8.GetString(buffer, 0, count) : null;
		}

		private static ManagementBaseObject Describe(int number, string device)
		{
			string id = "COM" + number.ToString(CultureInfo.InvariantCulture);
			string name = device + " (" + id + ")";
			return new ManagementBaseObject(new Dictionary<string, object>
			{
				{ "DeviceID", id },
				{ "Caption", name },
				{ "Name", name },
				{ "Description", device },
			});
		}
	}
}
