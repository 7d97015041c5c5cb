// Stand-in for Windows' System.ServiceProcess, which Mono cannot serve on Linux (its
// ServiceController throws NotImplementedException). It reads each monitored machine's services
// from a plain text file named after the machine, in the folder that the environment variable
// SERVICEMONITOR_MACHINES names: one line a service, "service name | display name | status",
// where status is a ServiceControllerStatus name; lines starting with # are comments.
// Edit a machine's file to start, stop, pause, add or remove a service on that machine.
using System.Collections.Generic;
using System.IO;

namespace System.ServiceProcess
{
	/// <summary>
	/// The states of a service, at the values Windows gives them.
	/// </summary>
	public enum ServiceControllerStatus
	{
		Stopped = 1,
		StartPending = 2,
		StopPending = 3,
		Running = 4,
		ContinuePending = 5,
		PausePending = 6,
		Paused = 7
	}

	/// <summary>
	/// One service of one machine, as its machine file lists it.
	/// </summary>
	public class ServiceController
	{
		private readonly string serviceName;
		private readonly string displayName;
		private readonly ServiceControllerStatus status;

		private ServiceController(string serviceName, string displayName, ServiceControllerStatus status)
		{
			this.serviceName = serviceName;
			this.displayName = displayName;
			this.status = status;
		}

		public string ServiceName
		{
			get { return serviceName; }
		}

		public string DisplayName
		{
			get { return displayName; }
		}

		public ServiceControllerStatus Status
		{
			get { return status; }
		}

		/// <summary>
		/// Reads the services of a machine from its file; a machine with no file cannot be
		/// opened, as a machine whose service control manager cannot be reached.
		/// </summary>
		public static ServiceController[] GetServices(string machineName)
		{
			string folder = Environment.GetEnvironmentVariable("SERVICEMONITOR_MACHINES") ?? "";
			string path = Path.Combine(folder, machineName);
			if (!File.Exists(path))
			{
				throw new InvalidOperationException("Cannot open Service Control Manager on computer '" + machineName + "'.");
			}
			List<ServiceController> services = new List<ServiceController>();
			foreach (string line in File.ReadAllLines(path))
			{
				if (line.Trim() == "" || line.TrimStart().StartsWith("#"))
				{
					continue;
				}
				string[] fields = line.Split('|');
				if (fields.Length != 3)
				{
					throw new InvalidOperationException("Bad service line in '" + path + "': " + line);
				}
				ServiceControllerStatus status = (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), fields[2].Trim(), true);
				services.Add(new ServiceController(fields[0].Trim(), fields[1].Trim(), status));
			}
			return services.ToArray();
		}
	}
}
