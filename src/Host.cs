using System;
using System.Collections;
using System.ServiceProcess;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;

namespace DALNERIO
{
	/// <summary>
	/// Host - class defining a host to be monitored
	/// </summary>
	[Serializable]
    public class Host
	{
		// fields
		private string hostName;								// name of host to monitor
		private string comment;									// optional comment
		private bool suspended;									// is monitoring of this host suspended
		private string lastChange;								// date and time of last known service state change
		private string lastCheck;								// date and time of last check
		private bool alertState;								// has an alert been issued?
		private bool unreachable;								// is the host reachable?
		private bool unreachableAlreadyAlerted;					// has the host already alerted that it has become unreachable?
		private ArrayList previousServiceState;					// prior state of all services used to detect state changes
		private ArrayList currentServiceState;					// current state of all services used to detect state changes
		private ArrayList serviceExclusions;					// ArrayList of service names to exclude from monitoring
		private ArrayList events;								// ArrayList of events relating to the host
		private bool alertUseDefaults;							// take global defaults for alert actions
		private bool alertUseEmail;								// Send email?
		private bool alertUseBalloon;							// Show popup notification?
		private bool alertUseCommand;							// Run local command
		private int alertBalloonTimeOut;						// Timeout of balloon notification if not using global defaults
		private string alertEmailTo;							// Send alerts to this email address if not using the global defaults
		private string alertCommand;							// Run this local program
		private string alertCommandParameters;					// Command parameters
		private ArrayList alerts;								// ArrayList of current alerts

		/// <summary>
		/// Events - gets the collection of events
		/// </summary>
		public ArrayList Events
		{
			get { return events; }
		}

		/// <summary>
		/// ServiceExclusions - get/set the services excluded from monitoring
		/// </summary>
		public ArrayList ServiceExclusions
		{
			// gettor/settor
			get { return serviceExclusions; }
			set { serviceExclusions = value; }
		}

		/// <summary>
		/// HostName - get/set the host name
		/// </summary>
		public string HostName
		{
			// gettor/settor
			get { return hostName; }
			set { hostName = value; }
		}

		/// <summary>
		/// Comment - get/set the arbitrary comment
		/// </summary>
		public string Comment
		{
			// gettor/settor
			get { return comment; }
			set { comment = value; }
		}

		/// <summary>
		/// Suspended - get/set whether the host is suspended or not
		/// </summary>
		public bool Suspended
		{
			// gettor/settor
			get { return suspended; }
			set { suspended = value; }
		}

		/// <summary>
		/// LastChange - get/set the time of last known service state change
		/// </summary>
		public string LastChange
		{
			// gettor/settor
			get { return lastChange; }
			set { lastChange = value; }
		}

		/// <summary>
		/// LastCheck - returns the time of last check
		/// </summary>
		public string LastCheck
		{
			// gettor/settor
			get { return lastCheck; }
			set { lastCheck = value; }
		}

		/// <summary>
		/// AlertState - get/set whether an alert has been issued
		/// </summary>
		public bool AlertState
		{
			// gettor/settor
			get { return alertState; }
			set { alertState = value; }
		}

		/// <summary>
		/// Unreachable - get/set whether the host is unreachable
		/// </summary>
		public bool Unreachable
		{
			// gettor/settor
			get { return unreachable; }
			set { unreachable = value; }
		}
		
		/// <summary>
		/// UnreachableAlreadyAlerted - get/set whether the unreachable message has been shown
		/// </summary>
		public bool UnreachableAlreadyAlerted
		{
			// gettor/settor
			get { return unreachableAlreadyAlerted; }
			set { unreachableAlreadyAlerted = value; }
		}

		/// <summary>
		/// AlertUseDefaults - get/set whether the host should use the global defaults
		/// </summary>
		public bool AlertUseDefaults
		{
			// gettor/settor
			get { return alertUseDefaults; }
			set { alertUseDefaults = value; }
		}
		
		/// <summary>
		/// AlertUseEmail - get/set whether the host should send email alerts
		/// </summary>
		public bool AlertUseEmail
		{
			// gettor/settor
			get { return alertUseEmail; }
			set { alertUseEmail = value; }
		}

		/// <summary>
		/// AlertUseBalloon - get/set whether the host should use balloon popup alerts
		/// </summary>
		public bool AlertUseBalloon
		{
			// gettor/settor
			get { return alertUseBalloon; }
			set { alertUseBalloon = value; }
		}
		
		/// <summary>
		/// AlertUseCommand - get/set whether the host should use local command alerts
		/// </summary>
		public bool AlertUseCommand
		{
			// gettor/settor
			get { return alertUseCommand; }
			set { alertUseCommand = value; }
		}

		/// <summary>
		/// AlertBalloonTimeOut - get/set the alert balloon's time-out
		/// </summary>
		public int AlertBalloonTimeOut
		{
			// gettor/settor
			get { return alertBalloonTimeOut; }
			set { alertBalloonTimeOut = value; }
		}

		/// <summary>
		/// AlertEmailTo - get/set the address to send emails to (if not using defaults)
		/// </summary>
		public string AlertEmailTo
		{
			// gettor/settor
			get { return alertEmailTo; }
			set { alertEmailTo = value; }
		}

		/// <summary>
		/// AlertCommand - get/set the command to run on any event (if not using defaults)
		/// </summary>
		public string AlertCommand
		{
			// gettor/settor
			get { return alertCommand; }
			set { alertCommand = value; }
		}

		/// <summary>
		/// AlertCommandParameters - get/set the parameters for local command on any event (if not using defaults)
		/// </summary>
		public string AlertCommandParameters
		{
			// gettor/settor
			get { return alertCommandParameters; }
			set { alertCommandParameters = value; }
		}

		/// <summary>
		/// PreviousServiceState - get/set the previous state of services
		/// </summary>
		public ArrayList PreviousServiceState
		{
			// gettor/settor
			get { return previousServiceState; }
			set { previousServiceState = value; }
		}

		/// <summary>
		/// CurrentServiceState - get/set the current state of services
		/// </summary>
		public ArrayList CurrentServiceState
		{
			// gettor/settor
			get { return currentServiceState; }
			set { currentServiceState = value; }
		}
		
		/// <summary>
		/// AlertCount - get the number of alerts
		/// </summary>
		public int AlertCount
		{
			get { return alerts.Count; }
		}
		// ============================================================================
		// constructors
		// ============================================================================ 
		/// <summary>
		/// initializes the fields
		/// </summary>
		public Host()
		{
			hostName = "";
			comment = "";
			// A new host follows the global alert settings, with all of its own alert actions
			// switched off.
			alertUseDefaults = true;
			alertUseBalloon = false;
			alertUseEmail = false;
			alertUseCommand = false;
			alertState = false;
			// Per-host balloon timeout starts at the global default and matters only when the host
			// does not use the defaults.
			alertBalloonTimeOut = ServiceMonitor.defaultAlertBalloonTimeOut;
			alertEmailTo = "";
			alertCommand = "";
			previousServiceState = new ArrayList();
			currentServiceState = new ArrayList();
			serviceExclusions = new ArrayList();
			events = new ArrayList();
			alerts = new ArrayList();
		}

		// ----------------------------------------------------------------------------
		// AddHostEvent - add a host event to the ArrayList, removing the first element if
		//					ArrayList has maxEventsPerHost elements
		// ----------------------------------------------------------------------------
		public void AddHostEvent(string thisEvent)
		{
			// Keeps the list capped at maxEventsPerHost by dropping the oldest entry first; a
			// failure while trimming is ignored and the new event is still added.
			try
			{
				if (events.Count >= ServiceMonitor.maxEventsPerHost)
				{
					events.RemoveAt(0);
				}
			}
			catch
			{
			}
			events.Add(thisEvent);
		}

		// ----------------------------------------------------------------------------
		// PerformTest - tests the host for alerts
		//					clears current alerts and generates new ones in this function
		//					,first checks if the host is reachable, then tests for alert states
		// ----------------------------------------------------------------------------
		public ArrayList PerformTest (bool firstTest)
		{
			// This local list hides the alerts field, so PerformTest never fills the list that
			// GetAlerts and AlertCount return.
			ArrayList alerts = new ArrayList();				// local return array
			lastCheck = (DateTime.Now).ToString();

			// Reachability starts pessimistic; it is cleared only once resolution and the ping
			// both succeed, so every early return leaves the host flagged unreachable.
			unreachable = true;

			// resolve the host name to an IP address
			IPAddress primaryIP = GetPrimaryIP();

			// if host does resolve, test for state alert
			if (primaryIP != null)
			{
				ServiceMonitor.HostStatus icmpState = GetHostICMPState(primaryIP);
				// The first failed ping reports HostNotResponding and stamps lastChange; later
				// consecutive failures report HostDown without touching lastChange, so the change
				// time stays at the first failure.
				if (icmpState == ServiceMonitor.HostStatus.StillNotResponding)
				{
					alerts.Add(new HostAlert(HostName, HostAlert.HostAlertType.HostDown));
					return alerts;
				}
				else if ((icmpState == ServiceMonitor.HostStatus.NotResponding) || (icmpState == ServiceMonitor.HostStatus.Error))
				{
					lastChange = (DateTime.Now).ToString();
					alerts.Add(new HostAlert(HostName, HostAlert.HostAlertType.HostNotResponding));
					return alerts;
				}
				// at this point, host is up and reachable
				// execute various state change routines (each may throw it's own exceptions)
				// sets "unreachable" to false to indicate that the host is now up.

				unreachable = false;


				// for first tests, just update the 'previous' array prior to the next check
				if (firstTest)
				{
					// The first test only records a baseline; without it every existing service
					// would be reported as new on the next check.
					previousServiceState = GetStatusOfServices();
					lastChange = (DateTime.Now).ToString();
					return alerts;
				}	

				// get latest services state, compare with previous, make a copy into the 'Previous' state
				// and then return any alerts
				try
				{
					currentServiceState = GetStatusOfServices();

					alerts = GetServiceAlerts();
				}
				// catch any alerts in the sub-routines, and create an alert
				catch(ServiceMonitorException ex)
				{
					// A failure inside the service checks discards any partial alerts, so the
					// result is one host-level alert instead of a mix.
					alerts.Clear();
					// GetStatusOfServices only throws OtherError, so the HostDown and
					// DoesNotResolve branches depend on other throwers of ServiceMonitorException.
					switch (ex.Type)
					{
						case ServiceMonitorException.ExceptionType.HostDown:
						{
							alerts.Add(new HostAlert(HostName, HostAlert.HostAlertType.HostDown));
							break;
						}
						case ServiceMonitorException.ExceptionType.DoesNotResolve:
						{
							alerts.Add(new HostAlert(HostName, HostAlert.HostAlertType.DoesNotResolve));
							break;
						}
						case ServiceMonitorException.ExceptionType.OtherError:
						default:
						{
							alerts.Add(new HostAlert(HostName, HostAlert.HostAlertType.OtherError));
							break;
						}
					}
				}
				// lastChange moves only when this check produced at least one alert, including the
				// error alert from the catch.
				if (alerts.Count > 0)
				{
					lastChange = (DateTime.Now).ToString();
				}
	
				// make the current list the previous list ready for the next check
				previousServiceState = CurrentServiceState;
			}
			// if the host could not be resolved into an IP address
			else
			{
				lastChange = (DateTime.Now).ToString();
				alerts.Add(new HostAlert(HostName, HostAlert.HostAlertType.DoesNotResolve));
			}

			return alerts;
		}

		// ----------------------------------------------------------------------------
		// GetAlerts()
		//			returns the array of pending alerts
		// ----------------------------------------------------------------------------
		public ArrayList GetAlerts()
		{
			return alerts;
		}

		// --------------------------------------------------------------------------------
		// Exclusion()
		//		takes a service name, and return whether the service is excluded
		//		arguments		thisService		- Service to be tested for exclusion
		// --------------------------------------------------------------------------------
		public ServiceMonitor.Exclusion Exclusion(string thisService)
		{
			// Matching is case-insensitive and both lists are always scanned fully, so a name in
			// both lists yields LocalAndGlobalExclusion.
			bool localExclusion = false;
			bool globalExclusion = false;

			// check the local hosts exclusion list
			foreach(string serviceExclusion in serviceExclusions)
			{
				if (serviceExclusion.ToLower() == thisService.ToLower())
				{
					localExclusion = true;
				}
			}
		
			// check the global exclusion list
			foreach(string serviceExclusion in ServiceMonitor.globalExclusions)
			{
				if (serviceExclusion.ToLower() == thisService.ToLower())
				{
					globalExclusion = true;
				}
			}

			// finally return the appropriate value
			if (globalExclusion)
			{
				if (localExclusion)
				{
					// in both lists
					return ServiceMonitor.Exclusion.LocalAndGlobalExclusion;
				}
				else
				{
					// in global list, but not local list
					return ServiceMonitor.Exclusion.GlobalExclusion;
				}
			}
			else
			{
				if (localExclusion)
				{
					// in local list, but not global list
					return ServiceMonitor.Exclusion.LocalExclusion;
				}
				else
				{
					// in neither list
					return ServiceMonitor.Exclusion.NoExclusion;
				}
			}
		}

		// ============================================================================
		// private subroutines
		// ============================================================================

		// ----------------------------------------------------------------------------
		// GetPrimaryIP - resolves the host
		// ----------------------------------------------------------------------------
		private IPAddress GetPrimaryIP()
		{
			IPAddress primaryIP;
			try
			{
				// save the DNS result incase we don't find more that one IP address
				primaryIP = Dns.GetHostAddresses(hostName)[0];
				IPAddress[] hostIP = Dns.GetHostAddresses(hostName);
				// test each IP address for a DNS lookup that results in the same DNS name as the monitored host
				foreach(IPAddress thisIP in hostIP)
				{
					try
					{
						IPHostEntry hostEntry = Dns.GetHostEntry(thisIP);
						// The last address whose reverse lookup matches hostName exactly
						// (case-sensitive) wins; a failed reverse lookup is skipped rather than
						// abandoning resolution.
						if (hostEntry.HostName == hostName)
						{
							primaryIP = thisIP;
						}
					}
					catch
					{
					}
				}
				return primaryIP;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Host.GetPrimaryIP Exception : " + ex.Message);
				// Null means the name did not resolve, and PerformTest turns it into a
				// DoesNotResolve alert.
				return null;
			}
		}

		// ----------------------------------------------------------------------------
		// GetHostICMPState - tests the host with ICMP
		// ----------------------------------------------------------------------------
		private ServiceMonitor.HostStatus GetHostICMPState(IPAddress thisIP)
		{
			try
			{
				HostIcmp hostIcmp = new HostIcmp();
				bool thisTest = hostIcmp.PerformTest(thisIP);
				if (!thisTest)
				{
					// After one NotResponding every later failure is StillNotResponding until a
					// ping succeeds again and clears the flag.
					if (!unreachableAlreadyAlerted)
					{
						unreachableAlreadyAlerted = true;
						return ServiceMonitor.HostStatus.NotResponding;
					}
					else
					{
						return ServiceMonitor.HostStatus.StillNotResponding;
					}
				}
				else 
				{
					unreachableAlreadyAlerted = false;
					return ServiceMonitor.HostStatus.NoAlert;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Host.GetHostICMPState Exception : " + ex.Message);
				return ServiceMonitor.HostStatus.Error;
			}
		}

		// ----------------------------------------------------------------------------
		// GetStatusOfServices - retrieves the host service status
		// ----------------------------------------------------------------------------
		private ArrayList GetStatusOfServices()
		{
			// get the current status of the host's services and add them to
			// the HostService ArrayList
			try
			{
				ArrayList hostService = new ArrayList();
				// Each ServiceController is wrapped in a Service that references this host, so the
				// state lists tie back to their host.
				ServiceController[] Services = ServiceController.GetServices(hostName);
				foreach (ServiceController thisController in Services)
				{
					hostService.Add(new Service(thisController.ServiceName, thisController.DisplayName, this, ServiceAlert.ConvertToServiceState(thisController.Status)));
				}
				return hostService;
			}
			catch (InvalidOperationException ex)
			{
				string innerMessage = (ex.InnerException != null) ? ex.InnerException.Message : "";
				string EventLogMessage = "An exception occurred when testing the host '" + hostName + ". The details of the exception are as follows:\r\n\r\n" + ex.Message + " " + innerMessage + "\r\n\r\nPlease report this message to software@vendor.example, along with any additional information that you think may be relevant.";
				EventLog.WriteEntry("ServiceMonitor", EventLogMessage, EventLogEntryType.Error);
				Trace.WriteLine("Host.GetStatusOfServices InvalidOperationException " + ex.Message);
				// Every failure, whatever its cause, is logged and converted to OtherError so
				// PerformTest can map it to a single host alert.
				throw new ServiceMonitorException(ServiceMonitorException.ExceptionType.OtherError);
			}
			catch (Exception ex)
			{
				string innerMessage = (ex.InnerException != null) ? ex.InnerException.Message : "";
				string EventLogMessage = "An exception occurred when testing the host '" + hostName + ". The details of the exception are as follows:\r\n\r\n" + ex.Message + " " + innerMessage + "\r\n\r\nPlease report this message to software@vendor.example, along with any additional information that you think may be relevant.";
				EventLog.WriteEntry("ServiceMonitor", EventLogMessage, EventLogEntryType.Error);
				Trace.WriteLine("Host.GetStatusOfServices Exception : " + ex.Message);
				throw new ServiceMonitorException(ServiceMonitorException.ExceptionType.OtherError);
			}
		}

		// ----------------------------------------------------------------------------
		// GetServiceAlerts - compares two HostService ArrayLists for service alert
		// ----------------------------------------------------------------------------
		private ArrayList GetServiceAlerts()
		{
			// get the array of service alert objects
			try
			{
					ArrayList	hostAlerts = new ArrayList();
				// check for change in running service state
					ArrayList	changedStateAlerts = GetChangedStateServices();
					foreach (Alert alert in changedStateAlerts)
					{
						hostAlerts.Add(alert);
					}

					// check for new running service
					ArrayList	newServiceAlerts = GetNewServices();
					foreach (Alert alert in newServiceAlerts)
					{
						hostAlerts.Add(alert);
					}

					// check for deleted service
					ArrayList	deletedServiceAlerts = GetDeletedServices();
					foreach (Alert alert in deletedServiceAlerts)
					{
						hostAlerts.Add(alert);
					}
				return hostAlerts;
			}
			catch (InvalidOperationException ex)
			{
				Trace.WriteLine("Host.GetServiceAlerts Exception : " + ex.Message);
				// Any failure in a comparison marks the host unreachable before rethrowing, even
				// though the ping succeeded.
				unreachable = true;
				throw;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Host.GetServiceAlerts Exception : " + ex.Message);
				unreachable = true;
				throw;			
			}
		}

		// ----------------------------------------------------------------------------
		// GetChangedStateServices - compare two HostService ArrayLists for services
		//									that have changed state
		// ----------------------------------------------------------------------------
		private ArrayList GetChangedStateServices()
		{
			try
			{
				ArrayList changedStateAlerts = new ArrayList();

				// check for changes in state, filtering out excluded services
				foreach(Service newService in currentServiceState)
				{
					// Exclusion is checked against the display name, while the match between old
					// and new states below uses the service name.
					if (Exclusion(newService.DisplayName) == ServiceMonitor.Exclusion.NoExclusion)
					{
						foreach(Service oldService in PreviousServiceState)
						{
							// A service is matched by Name here, but by DisplayName in
							// GetNewServices and GetDeletedServices, so a changed display name
							// shows up as deleted plus new rather than as a state change.
							if (oldService.Name == newService.Name)
							{
								// Only one alert per changed service; the alert carries the new
								// status.
								if (oldService.Status != newService.Status)
								{
									ServiceAlert serviceAlert = new ServiceAlert(hostName, newService.DisplayName, newService.Status);
									changedStateAlerts.Add(serviceAlert);
									AlertState = true;
								}
							}
						}
					}
				}

				return changedStateAlerts;
			}
			catch (InvalidOperationException ex)
			{
				Trace.WriteLine("Host.GetChangedServices Exception : " + ex.Message);
				unreachable = true;
				throw;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Host.GetChangedServices Exception " + ex.Message);
				unreachable = true;
				throw;
			}
		}


		// ----------------------------------------------------------------------------
		// GetNewServices - compare two HostService ArrayLists for new services
		// ----------------------------------------------------------------------------
		private ArrayList GetNewServices()
		{
			try
			{
				ArrayList newServiceAlerts = new ArrayList();

				// check for new services
				foreach(Service newService in currentServiceState)
				{
					if (Exclusion(newService.DisplayName) == ServiceMonitor.Exclusion.NoExclusion)
					{
						bool newServiceFound = false;
						foreach(Service oldService in PreviousServiceState)
						{
							// A service counts as new when no previous entry has the same display
							// name.
							if (oldService.DisplayName == newService.DisplayName)
							{
								newServiceFound = true;
							}
						}
						if (!(newServiceFound))
						{
							// The flag is set on the Service object in currentServiceState, which
							// becomes the previous state after this check.
							newService.ServiceIsNew = true;
							newServiceAlerts.Add(new ServiceAlert(HostName, newService.DisplayName, ServiceAlert.ServiceState.New));
							AlertState = true;
							// alert to running state if it is already running
							if (newService.Status == ServiceAlert.ServiceState.Running)
							{
								newServiceAlerts.Add(new ServiceAlert(HostName, newService.DisplayName, newService.Status));
							}
						}
					}
				}
				return newServiceAlerts;
			}
			catch (InvalidOperationException ex)
			{
				Trace.WriteLine("Host.GetNewServices Exception : " + ex.Message);
				unreachable = true;
				throw;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Host.GetNewServices Exception " + ex.Message);
				unreachable = true;
				throw;
			}
		}

		// ----------------------------------------------------------------------------
		// GetDeletedServices - compare two HostService ArrayLists to detect deleted services
		// ----------------------------------------------------------------------------
		private ArrayList GetDeletedServices()
		{
			try
			{
				ArrayList deletedServiceAlerts = new ArrayList();

				// check for removed services
				foreach(Service oldService in PreviousServiceState)
				{
					if (Exclusion(oldService.DisplayName) == ServiceMonitor.Exclusion.NoExclusion)
					{
						bool deletedServiceFound = false;
						foreach(Service newService in currentServiceState)
						{
							if (oldService.DisplayName == newService.DisplayName)
							{
								deletedServiceFound = true;
							}
						}
						if (!(deletedServiceFound))
						{
							oldService.ServiceIsDeleted = true;
							// if running state - stopped service alert
							if (oldService.Status != ServiceAlert.ServiceState.Stopped && oldService.Status != ServiceAlert.ServiceState.Unknown && oldService.Status != ServiceAlert.ServiceState.New && oldService.Status != ServiceAlert.ServiceState.Deleted)
							{
								deletedServiceAlerts.Add(new ServiceAlert(hostName, oldService.DisplayName, ServiceAlert.ServiceState.Stopped));
							}
							// deleted service alert
							deletedServiceAlerts.Add(new ServiceAlert(HostName, oldService.DisplayName, ServiceAlert.ServiceState.Deleted));
							AlertState = true;
						}
					}
				}

				return deletedServiceAlerts;
			}
			catch (InvalidOperationException ex)
			{
				Trace.WriteLine("Host.GetDeletedServices Exception : " + ex.Message);
				unreachable = true;
				throw;
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Host.GetDeletedServices Exception " + ex.Message);
				unreachable = true;
				throw;
			}
		}


		// ============================================================================
		// private methods for per-service alert actions
		// ============================================================================

		// ----------------------------------------------------------------------------
		// PerServiceEmailAlert - sends an email alert for a specific service
		// ----------------------------------------------------------------------------
		private void PerServiceEmailAlert(string alert, Service thisService)
		{
			// calculate the destination email address
			string toAddress = "";
			// The host's own address wins over the global default; when neither applies the
			// address stays empty.
			if (AlertUseEmail)
				toAddress = AlertEmailTo;
			else if (AlertUseDefaults && ServiceMonitor.defaultAlertUseEmail)
				toAddress = ServiceMonitor.defaultAlertEmailTo;
			else
				toAddress = "";

			// if we are not using a single batched email to all services
			if (! ServiceMonitor.emailMerge)
			{
				// calculate the message
				string message = Resources.ApplicationStrings.TxtTheFollowingEventHasOccured + Environment.NewLine + Environment.NewLine;
				string messageFooter = "";
				SMTPMailer.SendEmail(
					"<" + ServiceMonitor.defaultAlertEmailFrom + ">",		// fromaddress
					"<" + toAddress + ">",									// toaddress
					"",														// ccaddress
					"",														// bccaddress
					ServiceMonitor.defaultAlertEmailSubject,				// subject
					message + alert + messageFooter,						// message
					ServiceMonitor.SMTPServer,
					ServiceMonitor.SMTPPort,
					ServiceMonitor.SMTPAuth,
					ServiceMonitor.SMTPUsername,
					ServiceMonitor.SMTPPassword
					);
			}
		}

		// ----------------------------------------------------------------------------
		// PerServiceRunCommand - runs a local command for a specific service
		// ----------------------------------------------------------------------------
		private void PerServiceRunCommand(string alert, Service thisService)
		{
			// what command to run?
			string command = "";
			string commandParameters = "";
			// The host's own command wins over the global default; an empty command means nothing
			// is run.
			if (alertUseCommand)
			{
				command = alertCommand;
				commandParameters = alertCommandParameters;
			}
			else if (alertUseDefaults && ServiceMonitor.defaultAlertUseCommand)
			{
				command = ServiceMonitor.defaultAlertCommand;
				commandParameters = ServiceMonitor.defaultAlertCommandParameters;
			}
			else
			{
				command = "";
				commandParameters = "";
			}
			
			// if we have a command then run it (otherwise ignore it)
			if (command != "")
			{
				// replace the variables in the command parameters with the current values
				commandParameters = commandParameters.Replace("%h", hostName); commandParameters = commandParameters.Replace("%H", hostName);
				commandParameters = commandParameters.Replace("%s", thisService.DisplayName); commandParameters = commandParameters.Replace("%S", thisService.DisplayName);
				commandParameters = commandParameters.Replace("%t", thisService.Status.ToString()); commandParameters = commandParameters.Replace("%T", thisService.Status.ToString());
				// %d and %D each call DateTime.Now separately, so the two substitutions can differ
				// slightly.
				commandParameters = commandParameters.Replace("%d", (DateTime.Now).ToString()); commandParameters = commandParameters.Replace("%D", (DateTime.Now).ToString());
				// The alert text is substituted last, so placeholders inside it are left as they
				// are.
				commandParameters = commandParameters.Replace("%a", alert); commandParameters = commandParameters.Replace("%A", alert);
				// run the command
				try
				{
					// A failure to start the command shows a modal error dialog, which blocks this
					// thread until it is dismissed.
					Process.Start(command, commandParameters);
				}
				catch(Exception ex)
				{
					ErrorDialog errMsg = new ErrorDialog(Resources.ApplicationStrings.AppName, Resources.ApplicationStrings.ErrAlertCommand + Resources.ApplicationStrings.ErrorDetails + ex.Message , Resources.ApplicationStrings.ErrorHTTP + "erralertcommand.html", ErrorDialog.errorDialogIcon.dialogIconError);
					errMsg.ShowDialog();
				}
			}
		}
	}
}
