using System;
using System.Windows.Forms;

namespace DALNERIO
{
	/// <summary>
	/// Program - the entry point of ServiceMonitor
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			// the ServiceMonitor constructor runs the message loop itself
			new ServiceMonitor();
		}
	}
}
