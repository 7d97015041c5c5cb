using System;
using System.Xml.Serialization;

namespace DALNERIO
{
/// <summary>
/// The Alert class is the base for all the alert classes.
/// </summary>
public class Alert
{
  #region members
  protected string    _host;
  protected DateTime  _time;
  #endregion

  public Alert(string host)
  {
    _host = host;
    // Local time taken when the alert object is created, not when the alert is delivered.
    _time = DateTime.Now;
  }                                                         // and Alert()

  #region readonly properties
  public string HostName
  {
    get { return _host; }
  }

  public DateTime AlertTime
  {
    get { return _time; }
  }
  #endregion

  public string EmailTo
  {
    get
    {
      // Hosts are matched by exact, case-sensitive name, and the first match wins. If no host
      // matches, this throws rather than returning empty. If a host matches but has no address
      // configured, it returns String.Empty. A non-empty default takes precedence over the host's
      // own address when AlertUseDefaults is set.
      foreach (Host host in ServiceMonitor.serviceMonitorHosts)
      {
        if (host.HostName == _host)
        {
          if ((host.AlertUseDefaults) && (ServiceMonitor.defaultAlertEmailTo != String.Empty))
          {
            return ServiceMonitor.defaultAlertEmailTo;
          }
          if ((host.AlertUseEmail) && (host.AlertEmailTo != String.Empty))
          {
            return host.AlertEmailTo;
          }
          return String.Empty;
        }
      }
      throw new Exception("No email contact found for this alert");
    }

  }                                                         // and EmailTo


  public string RunCommand
  {
    get
    {
      // Same lookup and precedence as EmailTo, using the command values.
      foreach (Host host in ServiceMonitor.serviceMonitorHosts)
      {
        if (host.HostName == _host)
        {
          if ((host.AlertUseDefaults) && (ServiceMonitor.defaultAlertCommand != String.Empty))
          {
            return ServiceMonitor.defaultAlertCommand;
          }
          if ((host.AlertUseCommand) && (host.AlertCommand != String.Empty))
          {
            return host.AlertCommand;
          }
          return String.Empty;
        }
      }
      throw new Exception("No command found for this alert");
    }
  }                                                         // and RunCommand


    public string CommandParameters
    {
        get
        {
            // Same lookup and precedence as EmailTo, using the parameter values.
            foreach (Host host in ServiceMonitor.serviceMonitorHosts)
            {
                if (host.HostName == _host)
                {
                    if ((host.AlertUseDefaults) && (ServiceMonitor.defaultAlertCommandParameters != String.Empty))
                    {
                        return ServiceMonitor.defaultAlertCommandParameters;
                    }
                    if ((host.AlertUseCommand) && (host.AlertCommandParameters != String.Empty))
                    {
                        return host.AlertCommandParameters;
                    }
                    return String.Empty;
                }
            }
            throw new Exception("No parameters found for this alert");
        }
    }
}                                                           // end Alert


/// <summary>
/// The HostAlert class is used to create alerts based on host state.
/// </summary>
/// 
internal class HostAlert : Alert
{
  #region enums
  /// <summary>
  /// This enum provides summary information about the state of a host.
  /// </summary>
  public enum HostAlertType
  {
    HostNotResponding,  // host not responding
    HostDown,           // host down
    DoesNotResolve,     // host does not resolve
    AccessDenied,       // Win32 Access Denied exception
    OtherError          // something unknown happened
  }                                                         // end enum
  #endregion


  #region members
  private HostAlertType _hostAlert;
  #endregion

  #region constructors and destructors
  public HostAlert(string host, HostAlertType hostAlertType) : base(host)
  {
    _hostAlert = hostAlertType;
  }
  #endregion

  #region readonly properties
  public string EmailAlertText
  {
      // For example, host "SRV1" with DoesNotResolve gives "SRV1 could not be resolved".
      get     { return this._host + " " + this.GetStateText(this._hostAlert); }
  }

  public string BalloonAlertText
  {
      get     { return this._host + " " + this.GetStateText(this._hostAlert); }
  }

  public string EventLogText
  {
      // Uses two spaces after the time, while ApplicationLogText uses one. The time is formatted
      // in the current culture.
      get     { return this._time.ToString() + "  " + this._host + " " + this.GetStateText(this._hostAlert); }
  }

  public string ApplicationLogText
  {
      get     { return this._time.ToString() + " " + this._host + " " + this.GetStateText(this._hostAlert); }
  }

  /// <summary>
  /// Use this to tell HostNotResponding from HostDown, since both produce the same text.
  /// </summary>
  public HostAlertType Alert
  {
    get { return _hostAlert; }
  }

  public string AlertText
  {
      get     { return this.GetStateText(this._hostAlert); }
  }
  #endregion

  #region methods
  private string GetStateText(HostAlertType ha)
  {
    switch (ha)
    {
      case HostAlertType.AccessDenied     : return "denied access to the service control manager";

      case HostAlertType.DoesNotResolve   : return "could not be resolved";

      // Both values map to the same wording.
      case HostAlertType.HostNotResponding:
      case HostAlertType.HostDown        : return "is not responding";

      case HostAlertType.OtherError       : return "did not give a valid response";
    }
    // Reached only for a value outside the enum, such as an unchecked cast from an int.
    throw new Exception("Unknown HostState");
  }                                                         // end GetStateText()
  #endregion
}                                                           // end class HostAlert




/// <summary>
/// The ServiceAlert class is used to create alerts based on service state.
/// </summary>
/// 
public class ServiceAlert : Alert
{
  #region enums
  /// <summary>
  /// This enum provides summary information about the state of a service.
  /// </summary>
  /// <remarks>
  /// This summary does not give information about any errors the service may have,
  /// such as "Access Denied", etc, it just provides the current state of the service.
  /// </remarks>
  public enum ServiceState
  {
    /// <summary>
    /// Stopped is value 0, so it is the default for uninitialised fields of this type.
    /// </summary>
    Stopped,            // stopped
    Running,            // running
    Paused,             // paused
    PausePending,       // about to be paused
    ContinuePending,    // ready to resume
    StartPending,       // about to be started
    StopPending,        // about to be stopped
    /// <summary>
    /// New and Deleted have no ServiceControllerStatus counterpart, so ConvertToServiceState never
    /// returns them.
    /// </summary>
    New,                // normally this means the service has just been installed
    Deleted,            // normally this means the service has been uninstalled
    Unknown             // the state is not known
  }                                                       // end enum
  #endregion

  #region members
  private string _serviceName;
  private ServiceState _serviceState;
  #endregion

  #region constructors and destructors
  public ServiceAlert(string host, string service, ServiceState serviceState) : base(host)
  {
    _serviceName = service;
    _serviceState = serviceState;
  }
  #endregion


  #region readonly properties
  public string ServiceName
  {
    get { return _serviceName; }
  }

  public ServiceState State
  {
    get { return _serviceState; }
  }

  public string EmailAlertText
  {
    // For example, host "SRV1", service "Spooler" and Stopped give "SRV1 'Spooler' has stopped".
    get { return this._host + " '" + this._serviceName + "' " + this.GetStateText(_serviceState); }
  }

  public string BalloonAlertText
  {
    // Same example as a balloon: "'Spooler' has stopped on SRV1".
    get { return "'" + this._serviceName + "' " + this.GetStateText(_serviceState) + " on " + this._host; }
  }

  public string EventLogText
  {
    // Unlike the other texts, this one omits the host name.
    get { return this._time.ToString() + "  '" + this._serviceName + "' " + this.GetStateText(_serviceState); }
  }

  public string ApplicationLogText
  {
    get { return this._host + " : '" + this._serviceName + "' " + this.GetStateText(_serviceState); }
  }

  public string StateText
  {
      get     { return this.GetStateText(this._serviceState); }
  }
  #endregion

  #region structures, etcs
  /// <summary>
  /// This just simply transforms a ServiceControllerStatus variable to a ServiceState variable
  /// </summary>
  public static ServiceState ConvertToServiceState(System.ServiceProcess.ServiceControllerStatus scs)
  {
    // Every ServiceControllerStatus value is mapped here. Any other value is traced and then
    // throws.
    switch (scs)
    {
      case System.ServiceProcess.ServiceControllerStatus.ContinuePending:  return ServiceState.ContinuePending;
      case System.ServiceProcess.ServiceControllerStatus.Paused:           return ServiceState.Paused;
      case System.ServiceProcess.ServiceControllerStatus.PausePending:     return ServiceState.PausePending;
      case System.ServiceProcess.ServiceControllerStatus.Running:          return ServiceState.Running;
      case System.ServiceProcess.ServiceControllerStatus.StartPending:     return ServiceState.StartPending;
      case System.ServiceProcess.ServiceControllerStatus.Stopped:          return ServiceState.Stopped;
      case System.ServiceProcess.ServiceControllerStatus.StopPending:      return ServiceState.StopPending;
    }
    System.Diagnostics.Trace.WriteLine ("Illegal ServiceControllerStatus in ConvertToServiceState");
    throw new Exception("Illegal ServiceControllerStatus in ConvertToServiceState");
  }                                                   // end ConvertToServiceState()
  #endregion

  #region methods
  private string GetStateText(ServiceState s)
  {
    // All nine members have text, so only an out-of-range value reaches the throw.
    switch (s)
    {
      case ServiceState.ContinuePending   : return "is resuming";
      case ServiceState.Paused            : return "has paused";
      case ServiceState.PausePending      : return "is pausing";
      case ServiceState.Running           : return "has started";
      case ServiceState.StartPending      : return "is starting";
      case ServiceState.Stopped           : return "has stopped";
      case ServiceState.StopPending       : return "is stopping";
      case ServiceState.Deleted           : return "has been deleted";
      case ServiceState.New               : return "has been installed";
    }
    throw new Exception("Unknown ServiceState");
  }                                           // end GetStateText()
  #endregion
}                                                         // end class ServiceAlert
}                                                           // end namespace DALNERIO
