/*
 * Exception that carries a category of monitoring failure and takes its message from that category
 * when it is built.
 */
#region Using directives

using System;
using System.Net.Sockets;
using System.Windows.Forms;

using DALNERIO;
using Microsoft.Win32;
#endregion

namespace DALNERIO
{
	public class ServiceMonitorException : ApplicationException
	{
		#region Variables
		private ExceptionType	_exceptionType;
		#endregion

		public enum ExceptionType
		{
			HostNotResponding	= 0,
			HostDown			= 1,
			OtherError			= 2,
			DoesNotResolve		= 3
		}

		public ServiceMonitorException(ExceptionType e) : base(ExceptionMessage(e))
		{
			_exceptionType = e;
		}

		public ExceptionType Type
		{
			get {return _exceptionType;}
		}

		/// <summary>
		/// HostNotResponding and HostDown share one message; OtherError and any value outside the
		/// enum fall to the default text.
		/// </summary>
		static string ExceptionMessage(ExceptionType _e)
		{
			switch (_e)
			{
				case ExceptionType.DoesNotResolve:
					return ("Does not resolve");
				case ExceptionType.HostNotResponding:
				case ExceptionType.HostDown:
					return ("Host is not responding");
				case ExceptionType.OtherError:
				default:
					return ("An unknown error was reported");
			}
		}
	}
}
