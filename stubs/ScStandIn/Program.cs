// Stand-in for Windows' service control tool sc.exe and for shutdown.exe (the same program, copied as
// shutdown.exe by the build). Windows' service control manager cannot be had under Mono, so this keeps a
// service table in a state file (SC_STANDIN_STATE, default sc.state beside it: name, display name, state,
// start type, whether it can pause), changes it on each command and prints what sc prints.
// As shutdown.exe it only appends the request to shutdown.log beside it (SHUTDOWN_STANDIN_LOG) and
// never restarts anything.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ScStandIn
{
    class Service
    {
        public string Name, DisplayName;
        public int State, StartType;
        public bool CanPause;
    }

    static class Program
    {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        static readonly string[] States = { "", "STOPPED", "START_PENDING", "STOP_PENDING", "RUNNING", "CONTINUE_PENDING", "PAUSE_PENDING", "PAUSED" };
        static readonly string[] StartTypes = { "BOOT_START", "SYSTEM_START", "AUTO_START", "DEMAND_START", "DISABLED" };
        static readonly string[] StartWords = { "boot", "system", "auto", "demand", "disabled" };
        static readonly string Seed =
            "W3SVC\tWorld Wide Web Publishing Service\t4\t2\t1\n" +
            "MSSQLSERVER\tSQL Server (MSSQLSERVER)\t4\t2\t1\n" +
            "Spooler\tPrint Spooler\t4\t2\t0\n" +
            "wuauserv\tWindows Update\t1\t3\t0\n" +
            "RemoteRegistry\tRemote Registry\t1\t4\t0\n";

        static int Main(string[] args)
        {
            string self = Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]);
            if (self.Equals("shutdown", StringComparison.OrdinalIgnoreCase))
            {
                string log = Environment.GetEnvironmentVariable("SHUTDOWN_STANDIN_LOG") ?? Path.Combine(Dir, "shutdown.log");
                File.AppendAllText(log, DateTime.Now.ToString("s") + " shutdown " + string.Join(" ", args) + Environment.NewLine);
                return 0;
            }
            string stateFile = Environment.GetEnvironmentVariable("SC_STANDIN_STATE") ?? Path.Combine(Dir, "sc.state");
            if (!File.Exists(stateFile))
                File.WriteAllText(stateFile, Seed);
            var table = File.ReadAllLines(stateFile).Where(l => l.Length > 0).Select(l => l.Split('\t'))
                .Select(f => new Service { Name = f[0], DisplayName = f[1], State = int.Parse(f[2]), StartType = int.Parse(f[3]), CanPause = f[4] == "1" }).ToList();

            string verb = args.Length > 0 ? args[0].ToLowerInvariant() : "";
            var options = new Dictionary<string, string>();
            string name = null;
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i].EndsWith("=") && i + 1 < args.Length) options[args[i].ToLowerInvariant()] = args[++i];
                else if (name == null) name = args[i];
            }
            if (verb == "query" && name == null)
            {
                bool all = options.TryGetValue("state=", out var st) && st.ToLowerInvariant() == "all";
                foreach (var s in table.Where(s => all || s.State != 1))
                    PrintStatus(s, s.State, true);
                return 0;
            }
            var svc = table.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
            string api = verb == "query" ? "EnumQueryServicesStatus:OpenService" : "OpenService";
            if (svc == null)
                return Fail(api, 1060, "The specified service does not exist as an installed service.");
            switch (verb)
            {
                case "query":
                    PrintStatus(svc, svc.State, false);
                    return 0;
                case "qc":
                    // This prints only the type, start type, error control and display name. sc's
                    // qc also gives the binary path, load order group, tag, dependencies and the
                    // account the service runs as.
                    Console.WriteLine("[SC] QueryServiceConfig SUCCESS");
                    Console.WriteLine();
                    Console.WriteLine("SERVICE_NAME: " + svc.Name);
                    Console.WriteLine("        TYPE               : 10  WIN32_OWN_PROCESS");
                    Console.WriteLine("        START_TYPE         : " + svc.StartType + "   " + StartTypes[svc.StartType]);
                    Console.WriteLine("        ERROR_CONTROL      : 1   NORMAL");
                    Console.WriteLine("        DISPLAY_NAME       : " + svc.DisplayName);
                    return 0;
                case "start":
                    if (svc.StartType == 4)
                        return Fail("StartService", 1058, "The service cannot be started, either because it is disabled or because it has no enabled devices associated with it.");
                    if (svc.State != 1)
                        return Fail("StartService", 1056, "An instance of the service is already running.");
                    return Change(stateFile, table, svc, 2, 4);
                case "stop":
                case "pause":
                case "continue":
                    if (svc.State == 1)
                        return Fail("ControlService", 1062, "The service has not been started.");
                    if (verb != "stop" && !svc.CanPause)
                        return Fail("ControlService", 1052, "The requested control is not valid for this service.");
                    return verb == "stop" ? Change(stateFile, table, svc, 3, 1)
                        : verb == "pause" ? Change(stateFile, table, svc, 6, 7) : Change(stateFile, table, svc, 5, 4);
                case "config":
                    // Only the five words in StartWords are taken, matched case-insensitively. Any
                    // other value, including sc's delayed-auto, gives error 87 and leaves the
                    // table unchanged.
                    int type = options.TryGetValue("start=", out var word) ? Array.IndexOf(StartWords, word.ToLowerInvariant()) : -1;
                    if (type < 0)
                        return Fail("ChangeServiceConfig", 87, "The parameter is incorrect.");
                    svc.StartType = type;
                    Save(stateFile, table);
                    Console.WriteLine("[SC] ChangeServiceConfig SUCCESS");
                    return 0;
            }
            Console.WriteLine("DESCRIPTION:\n        SC is a command line program used for communicating with the\n        Service Control Manager and services.");
            return 1639;
        }

        // The command is carried out at once; like sc, the answer shows the pending state on the way there.
        static int Change(string stateFile, List<Service> table, Service svc, int pending, int final)
        {
            svc.State = final;
            Save(stateFile, table);
            PrintStatus(svc, pending, false);
            return 0;
        }

        static void Save(string stateFile, List<Service> table)
        {
            File.WriteAllLines(stateFile, table.Select(s => string.Join("\t", s.Name, s.DisplayName, s.State, s.StartType, s.CanPause ? 1 : 0)));
        }

        static void PrintStatus(Service s, int state, bool displayName)
        {
            Console.WriteLine();
            Console.WriteLine("SERVICE_NAME: " + s.Name);
            if (displayName)
                Console.WriteLine("DISPLAY_NAME: " + s.DisplayName);
            Console.WriteLine("        TYPE               : 10  WIN32_OWN_PROCESS");
            Console.WriteLine("        STATE              : " + state + "  " + States[state]);
            Console.WriteLine("                                (" + (state == 1 ? "NOT_STOPPABLE, NOT_PAUSABLE, IGNORES_SHUTDOWN" : "STOPPABLE, " + (s.CanPause ? "PAUSABLE" : "NOT_PAUSABLE") + ", ACCEPTS_SHUTDOWN") + ")");
            Console.WriteLine("        WIN32_EXIT_CODE    : 0  (0x0)");
            Console.WriteLine("        SERVICE_EXIT_CODE  : 0  (0x0)");
            Console.WriteLine("        CHECKPOINT         : 0x0");
            Console.WriteLine("        WAIT_HINT          : 0x0");
        }

        static int Fail(string api, int code, string message)
        {
            Console.WriteLine("[SC] " + api + " FAILED " + code + ":");
            Console.WriteLine();
            Console.WriteLine(message);
            Console.WriteLine();
            return code;
        }
    }
}
