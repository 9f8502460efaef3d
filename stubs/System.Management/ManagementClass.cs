// Stand-in for System.Management.ManagementClass (WMI is not there on Mono): whatever class it
// names, its instances are this machine's serial ports (SerialPorts).
namespace System.Management
{
	public class ManagementClass : IDisposable
	{
		public ManagementClass(string path)
		{
		}

		public ManagementObjectCollection GetInstances()
		{
			return new ManagementObjectCollection(SerialPorts.List());
		}

		public void Dispose()
		{
		}
	}
}
