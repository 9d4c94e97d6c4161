// A stand-in for Microsoft SQL Server (not the real thing): a TDS listener on 127.0.0.1 that runs the T-SQL it receives on MariaDB.
using System;
using System.Configuration;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>Settings from App.config appSettings, overridden by SQLSTUB_* environment variables and --name=value arguments.</summary>
    internal sealed class Settings
    {
        public int ListenPort = 11433;
        public string MariaDb = "Server=127.0.0.1;Port=13306;User ID=root;Database=veltalix;SslMode=None;AllowUserVariables=True;CharacterSet=utf8mb4";
        public string SqlMode = "NO_BACKSLASH_ESCAPES,NO_ENGINE_SUBSTITUTION";
        public string ServerName = "SQLSTANDIN";
        public bool Verbose;
        public bool Dump;

        public static Settings Load(string[] args)
        {
            var s = new Settings();
            Func<string, string> get = name =>
            {
                string value = ConfigurationManager.AppSettings[name];
                string env = Environment.GetEnvironmentVariable("SQLSTUB_" + name.ToUpperInvariant());
                if (!string.IsNullOrEmpty(env)) value = env;
                foreach (var a in args)
                {
                    if (a.StartsWith("--" + name + "=", StringComparison.OrdinalIgnoreCase)) value = a.Substring(name.Length + 3);
                }
                return value;
            };
            string v;
            if (!string.IsNullOrEmpty(v = get("ListenPort"))) s.ListenPort = int.Parse(v, CultureInfo.InvariantCulture);
            if (!string.IsNullOrEmpty(v = get("MariaDb"))) s.MariaDb = v;
            if (!string.IsNullOrEmpty(v = get("SqlMode"))) s.SqlMode = v;
            if (!string.IsNullOrEmpty(v = get("ServerName"))) s.ServerName = v;
            if (!string.IsNullOrEmpty(v = get("Verbose"))) s.Verbose = v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (!string.IsNullOrEmpty(v = get("Dump"))) s.Dump = v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase);
            return s;
        }
    }

    internal static class Program
    {
        private static readonly object LogGate = new object();

        /// <summary>Logs every TDS message in hex (setting Dump=1), for debugging the protocol.</summary>
        public static bool Dump;

        /// <summary>Listens on 127.0.0.1:ListenPort; one thread per client. "--translate SQL" prints the MariaDB form of SQL and exits.</summary>
        private static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "--translate")
            {
                foreach (var st in Translator.Translate(args[1], new TranslateContext()))
                {
                    Console.WriteLine(st.Kind == StatementKind.Query ? st.Sql : st.Kind + " " + st.Name);
                }
                return 0;
            }
            var settings = Settings.Load(args);
            Dump = settings.Dump;
            // Only loopback connections are accepted, whereas SQL Server can also listen on other
            // network interfaces; there is no named-instance lookup either.
            var listener = new TcpListener(IPAddress.Loopback, settings.ListenPort);
            listener.Start();
            Log("SQL Server stand-in listening on 127.0.0.1:" + settings.ListenPort + ", MariaDB: " + HidePassword(settings.MariaDb));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var session = new Session(client, settings);
                new Thread(session.Run) { IsBackground = true, Name = "tds" }.Start();
            }
        }

        public static void Log(string message)
        {
            lock (LogGate)
            {
                Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + message);
            }
        }

        private static string HidePassword(string cs)
        {
            return System.Text.RegularExpressions.Regex.Replace(cs, @"(?i)(password|pwd)\s*=[^;]*", "$1=***");
        }
    }
}
