/*
 * Drives the two PowerShell wrappers directly. HCRemotePowerShellEngine runs single commands and
 * scripts over a remote runspace, and HCPowerShellBase runs on local and remote runspaces. Each
 * test connects to Host with the admin credentials. Random mailbox and role group names keep runs
 * apart, since the host keeps its state across connections.
 */
using System;
using System.Linq;
using System.Management.Automation.Runspaces;
using BRARENEX.Worker.ExchangeServer.PS;
using BRARENEX.Worker.PowerShellCore;
using SessionHost;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The PowerShell engines (003 PS, 014 core) as the workers call them, on the PowerShell stand-in
    /// (stubs/System.Management.Automation; the admin of exch1.example.local is set in its admins.txt).
    /// </summary>
    public class PowerShellTests
    {
        /// <summary>
        /// A different password for this host is refused, as WrongPasswordIsRefused shows.
        /// </summary>
        const string Host = "exch1.example.local", Admin = @"EXAMPLE\Administrator", Password = "Passw0rd!Exch";

        static HCRemotePowerShellEngine Remote()
        {
            var engine = new HCRemotePowerShellEngine();
            // Asserts the runspace opened, so later failures point at commands rather than the
            // connection.
            Assert.True(engine.InitializeRemoteRunspace(Admin, Password, Host));
            return engine;
        }

        /// <summary>
        /// Parameters come as name/value pairs: Cmd("Get-Mailbox", "Identity", x) adds the
        /// parameter Identity with value x.
        /// </summary>
        static Command Cmd(string name, params string[] parameters)
        {
            var command = new Command(name);
            for (var i = 0; i < parameters.Length; i += 2)
                command.Parameters.Add(parameters[i], parameters[i + 1]);
            return command;
        }

        static string NewAlias() => "u" + Guid.NewGuid().ToString("N").Substring(0, 10);

        [Fact]
        public void RemoteEngineSendsNewGetSetRemoveAndSeesEachChange()
        {
            var engine = Remote();
            var alias = NewAlias();
            Assert.True(engine.RunPowerShellCommand(Cmd("New-Mailbox", "Name", alias, "Alias", alias, "Office", "Paris")));
            Assert.Equal("Paris", engine.RunPowerShellGetCommand(Cmd("Get-Mailbox", "Identity", alias)).Single().Properties["Office"].Value);

            Assert.True(engine.RunPowerShellCommand(Cmd("Set-Mailbox", "Identity", alias, "Office", "Lyon")));
            // A second engine (another connection to the same host) sees the change.
            Assert.Equal("Lyon", Remote().RunPowerShellGetCommand(Cmd("Get-Mailbox", "Identity", alias)).Single().Properties["Office"].Value);

            Assert.True(engine.RunPowerShellCommand(Cmd("Remove-Mailbox", "Identity", alias)));
            // After removal, Get returns null rather than an empty result, and Set on the removed
            // mailbox returns false.
            Assert.Null(engine.RunPowerShellGetCommand(Cmd("Get-Mailbox", "Identity", alias)));
            Assert.False(engine.RunPowerShellCommand(Cmd("Set-Mailbox", "Identity", alias, "Office", "Nice")));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Assert.False(new HCRemotePowerShellEngine().InitializeRemoteRunspace(Admin, "wrong", Host));
            // The engine reports a bad password by returning false, while HCPowerShellBase throws
            // from its constructor.
            Assert.Throws<HcPowershellInstanceException>(() => new HCPowerShellBase(Host, Admin, "wrong", "dc1"));
        }

        [Fact]
        public void ScriptWithPipeAndHashtableUpdate()
        {
            var engine = Remote();
            var alias = NewAlias();
            Assert.True(engine.RunPowerShellCommand(Cmd("New-Mailbox", "Name", alias, "EmailAddresses", "smtp:" + alias + "@org1.example")));
            // One script string runs two statements. The hashtable Add/Remove swaps the mailbox's
            // address, then a pipeline filters and selects the mailbox, so only the added address
            // remains.
            var result = engine.RunPowerShellGetCommand(
                "Set-Mailbox -Identity '" + alias + "' -EmailAddresses @{Add='smtp:" + alias + "2@org1.example'; Remove='smtp:" + alias + "@org1.example'}; " +
                "Get-Mailbox | Where-Object { $_.Name -eq '" + alias + "' } | Select-Object Name,EmailAddresses");
            var addresses = (object[])result.Single().Properties["EmailAddresses"].Value;
            Assert.Equal(new object[] { "smtp:" + alias + "2@org1.example" }, addresses);
        }

        [Fact]
        public void PowerShellBaseRunsOnLocalAndRemoteRunspaces()
        {
            // Null host and credentials give a local runspace.
            Assert.True(new HCPowerShellBase(null, null, null, null).ExcecutePSCommand("Get-Module"));

            var remote = new HCPowerShellBase(Host, Admin, Password, "dc1");
            var alias = NewAlias();
            Assert.Single(remote.RunCommand(Cmd("New-RoleGroup", "Name", alias)));
            // RunCommand returns the output objects, while RunCommandEx returns only whether the
            // command succeeded.
            Assert.True(remote.RunCommandEx(Cmd("Add-RoleGroupMember", "Identity", alias, "Member", "someone")));
            Assert.Equal("someone", remote.RunCommand(Cmd("Get-RoleGroupMember", "Identity", alias)).Single().Properties["Name"].Value);
            // An unknown identity: the pipeline throws, and the base reports it as its own exception.
            var error = Assert.Throws<HcPowershellInstanceException>(() => remote.RunCommand(Cmd("Get-RoleGroup", "Identity", "no" + alias)));
            Assert.Contains("couldn't be found", error.InnerException.Message);
        }
    }
}
