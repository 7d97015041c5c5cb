/*
 * Holds what is known about one service on one host: its name and display name, its last
 * ServiceAlert.ServiceState, flags for being new, deleted or having failed a test, and the Host it
 * belongs to. Every field except the host can be changed through a property after construction.
 */
using System;

namespace DALNERIO
{
	/// <summary>
	/// Summary description for Service.
	/// </summary>
	/// 
	[Serializable]
	public class Service
	{
		// members
		private string name;
		private string displayName;
		private ServiceAlert.ServiceState status;
		private bool serviceIsNew;
		private bool serviceIsDeleted;
        private bool serviceTestFailed;

		private Host host;

		#region accessor methods
		public string Name
		{
			get { return name; }
			set { name = value; }
		}										// and Name


		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}										// and DisplayName


		public ServiceAlert.ServiceState Status
		{
			get	{ return status; }
			set	{ status = value; }
		}										// and Status


		public bool ServiceIsNew
		{
			get { return serviceIsNew; }
			set { serviceIsNew = value; }
		}										// and ServiceIsNew


		public bool ServiceIsDeleted
		{
			get { return serviceIsDeleted; }
			set { serviceIsDeleted = value; }
		}										// and ServiceIsDeleted


        /// <summary>
        /// Has no setter, so the owning Host stays the one passed to the constructor.
        /// </summary>
        public Host Host
        {
            get { return host; }
        }                                       // and Host


        public bool ServiceTestFailed
        {
            get     { return serviceTestFailed; }
            set     { serviceTestFailed = value; }
        }                                       // and ServiceTestFailed
        #endregion

        #region constructors and destructors
        /// <summary>
        /// Leaves status at its default, ServiceState.Stopped, since that is the enum's first
        /// member; serviceTestFailed also starts false.
        /// </summary>
        public Service(string myName, string myDisplayName, Host myHost)
		{
			name = myName;
			displayName = myDisplayName;
			serviceIsNew = false;
			serviceIsDeleted = false;

			host = myHost;
		}										// end Service(string ..)
		
        /// <summary>
        /// Runs the three-argument constructor first, so the flags and host are set before status
        /// replaces the Stopped default.
        /// </summary>
        public Service(string myName, string myDisplayName, Host myHost, ServiceAlert.ServiceState myStatus) : this (myName, myDisplayName, myHost)
		{
			status = myStatus;
		}										// and Service(string ..)
        #endregion

        #region structures, etcs
        /// <summary>
		/// This just defines the available service actions.
		/// </summary>
		public enum ServiceAction
		{
			Stop,
			Start,
			Pause,
			Resume,
			Restart
		}
		#endregion
	}										// end class Service
}
