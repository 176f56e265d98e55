/*
 * Starts the server program under Mono as a child process, collects every line it prints, and
 * waits for it to announce that it is serving before any test runs. Tests then reach facades as
 * remoting proxies at tcp URLs built from the port and each facade's full type name. Put writes
 * rows directly through the data access layer. xUnit creates one instance for the server
 * collection and disposes it afterwards, which kills the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using Sylatro.Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts HisServer.exe under Mono once for all tests, on its own port, and keeps what it prints.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>HIS_TEST_PORT, when set, runs the server on another port (default 18086).</summary>
        public static readonly int Port = int.Parse(Environment.GetEnvironmentVariable("HIS_TEST_PORT") ?? "18086");
        private readonly Process process;
        private readonly List<string> output = new List<string>();

        public ServerFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "HisBackEnd.sln"))) dir = Path.GetDirectoryName(dir);
            string exe = Path.Combine(dir, "HisServer", "bin", "Debug", "net48", "HisServer.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + Port);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            process = Process.Start(start);
            // Lines arrive on other threads, so the list is locked on each add and on each read.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Start-up fails and reports everything printed so far if the ready line does not
            // appear within 60 seconds or the process exits first.
            if (WaitFor("HisServer serves", 60) == null)
                throw new InvalidOperationException("HisServer did not start: " + string.Join("\n", Output));
            // The client channel is registered at most once, since registering a second channel
            // named tcp would throw.
            if (ChannelServices.GetChannel("tcp") == null)
                ChannelServices.RegisterChannel(new TcpClientChannel(), false);
        }

        public string Url(Type facade)
        {
            return "tcp://127.0.0.1:" + Port + "/" + facade.FullName;
        }

        public T Get<T>()
        {
            // GetObject only builds a proxy; nothing reaches the server until a method is called
            // on it.
            return (T)Activator.GetObject(typeof(T), Url(typeof(T)));
        }

        public string[] Output
        {
            get { lock (output) return output.ToArray(); }
        }

        /// <summary>The first line the server printed that holds text, waiting up to the given seconds.</summary>
        public string WaitFor(string text, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                foreach (string line in Output) if (line.Contains(text)) return line;
                if (process.HasExited) return null;
                Thread.Sleep(100);
            }
            return null;
        }

        /// <summary>Puts in a row that no facade of the flow writes, with the values as @P0, @P1, ...</summary>
        public static void Put(string sql, params object[] values)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                QueryParameterCollection p = new QueryParameterCollection(values.Length);
                // Parameters are named by position, so the first value binds to @P0 and the second
                // to @P1.
                for (int i = 0; i < values.Length; i++) p.Add("@P" + i, values[i]);
                data.ExecuteNonQuery(sql, p);
            }
            finally
            {
                data.Close();
            }
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
