/*
 * Runs as a Windows service that, on start, opens one WCF ServiceHost for each service listed in
 * the application's system.serviceModel/services configuration and keeps them in a list. Each
 * configured name is resolved as a type from the assembly that defines LoggingService. On stop the
 * hosts are closed and the list is emptied. Start and stop outcomes go to an event log through a
 * helper that ignores logging failures.
 */
using BRARENEX.Provisioning.Services;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;

namespace BRARENEX.Service.Provisioning
{
    public class ProvisioningService : ServiceBase
    {
        private readonly List<ServiceHost> _serviceHosts;
        private System.ComponentModel.IContainer components;
        private System.Diagnostics.EventLog eventLog;

        public ProvisioningService()
        {
            InitializeComponent();
            eventLog.Source = "CloudProvisioning";
            eventLog.Log = "GFSProduct";
            _serviceHosts = new List<ServiceHost>();
        }

        protected override void OnStart(string[] args)
        {
            ServiceHost serviceHost = null;
            try
            {
                // Configured service names must be full type names in this assembly; a name it
                // lacks yields a null type, the ServiceHost constructor then throws, and hosts
                // already opened stay in the list.
                var referencedAssembly = Assembly.GetAssembly( typeof( LoggingService ) );

                var servicesSection = ConfigurationManager.GetSection( "system.serviceModel/services" ) as ServicesSection;
                if ( servicesSection != null )
                {
                    foreach ( ServiceElement serviceElement in servicesSection.Services )
                    {
                        serviceHost = new ServiceHost( referencedAssembly.GetType( serviceElement.Name ) );
                        serviceHost.Open();

                        _serviceHosts.Add( serviceHost );
                    }
                }

                WriteErrorLog( "The Hardcover Provisioning Service has started." );
            }
            catch (Exception ex)
            {
                WriteErrorLog("Cloud Provisioning: Client Service Start-OnStart" + ex.Message);
            }
        }

        protected override void OnStop()
        {
            try
            {
                // Hosts are closed in the order they were opened.
                foreach( var serviceHost in _serviceHosts.ToList() )
                {
                    serviceHost.Close();
                }
                _serviceHosts.Clear();

                WriteErrorLog( "The Hardcover Provisioning Service has stopped." );
            }
            catch (Exception ex)
            {
                WriteErrorLog("Hardcover Provisioning: Provisioning Service Start-OnStop" + ex.Message);
            }
        }

        private void WriteErrorLog(string Message)
        {
            try
            {
                // Exceptions are swallowed because this is called from catch blocks, where a throw
                // would escape OnStart or OnStop.
                eventLog.WriteEntry(Message);
            }
            catch { }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            eventLog = new System.Diagnostics.EventLog();

            ((System.ComponentModel.ISupportInitialize)(eventLog)).BeginInit();
            this.ServiceName = "CloudProvisioning";
            ((System.ComponentModel.ISupportInitialize)(eventLog)).EndInit();
        }
    }
}
