using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Communication;
using SydaLin;

namespace Tests
{
    /// <summary>
    /// Starts the terminal stand-in (stubs/TerminalStandIn) on a free 127.0.0.1 port and talks to
    /// it through the program's own classes, joined as Main joins them. Dispose stops it.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private static readonly Dictionary<string, string> s_ModelKeys = new Dictionary<string, string>
        {
            { Device.m_DeviceStringOld, "plain" },
            { Device.m_DeviceStringPro, "pro" },
            { Device.m_DeviceStringEth, "eth" },
            { Device.m_DeviceStringProEth, "proeth" },
            { Device.m_DeviceStringProVending, "vending" },
            { Device.m_DeviceStringAC, "ac" },
            { Device.m_DeviceStringIQ, "iq" },
        };

        private readonly string m_Password;
        private readonly bool m_DataMode;
        private readonly string m_StorageDir;
        private readonly Process m_Process;
        private readonly StringBuilder m_Output = new StringBuilder();
        private readonly Comm m_Comm;
        private readonly Telnet m_Telnet;
        private Device m_Device;

        public int Port { get; }

        /// <summary>The Comm used by Open (one for the whole run, as in Main).</summary>
        public Comm Comm { get { return m_Comm; } }

        /// <summary>
        /// dataMode starts every connection in data mode (stand-in option --data-mode); Open then
        /// logs in with Device.SolveAtMode, the serial login, instead of Device.Login.
        /// </summary>
        public StandIn(string model = Device.m_DeviceStringProEth, string firmware = "1.9.17.8.2", string password = null, bool dataMode = false)
        {
            string key;
            if (!s_ModelKeys.TryGetValue(model, out key)) throw new ArgumentException("Unknown model: " + model, "model");
            m_Password = password;
            m_DataMode = dataMode;
            Port = FreePort();

            string args = string.Format("--port {0} --model {1} --firmware {2}", Port, key, Quote(firmware));
            if (!string.IsNullOrEmpty(password)) args += " --password " + Quote(password);
            if (dataMode) args += " --data-mode";
            m_Process = Start(FindExe(), args);
            WaitUntilListening();

            m_StorageDir = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_StorageDir);
            m_Comm = new Comm();
            m_Comm.StorageDir = m_StorageDir;
            m_Comm.LoadSettings();
            m_Telnet = new Telnet(m_Comm);
            m_Telnet.m_TelnetPref = new TelnetPref { m_Host = "127.0.0.1", m_Port = Port };
            m_Comm.SetCommObject(m_Telnet);
        }

        /// <summary>
        /// Opens a TCP Comm to the stand-in, logs in with `password` (Device.Login), detects the
        /// device (Device.GetDevice) and returns a Device on it, as Main.Init does. Null on failure.
        /// </summary>
        public Device Open(string password = null)
        {
            Close();
            m_Telnet.Open();
            DeviceInitState init = DeviceInitState.Data; // TCP, as Main.Init: Exit sends ATO
            DeviceState state = m_DataMode
                ? Device.SolveAtMode(m_Comm, password ?? "", out init)
                : Device.Login(m_Comm, password ?? "");
            if (state != DeviceState.Ok)
            {
                m_Telnet.Close();
                return null;
            }
            DeviceType type = Device.GetDevice(m_Comm);
            if (type != DeviceType.Sellezo)
            {
                m_Telnet.Close();
                return null;
            }
            m_Device = new Device(m_Comm, type, init);
            return m_Device;
        }

        /// <summary>Exits the device (ATO when it was found in data mode) and closes the connection.</summary>
        public void Close()
        {
            if (m_Device != null)
            {
                m_Device.Exit(m_Comm);
                m_Device = null;
            }
            m_Telnet.Close();
        }

        /// <summary>
        /// Runs one job the way Main.OpenAndCloseComm does: Open with the stand-in's own password
        /// (the stored one, in Main), call, Close. False when the connection could not be made.
        /// </summary>
        public bool OpenAndClose(OnComOpenedDelegate del)
        {
            Device dev = Open(m_Password);
            if (dev == null) return false;
            try
            {
                if (del != null) del(dev);
            }
            finally
            {
                Close();
            }
            return true;
        }

        /// <summary>Like Main.ExecuteAtCommand: both slots stay "" when the connection fails.</summary>
        public string[] ExecuteAtCommand(string cmd1, string cmd2 = null)
        {
            string[] result = { "", "" };
            OpenAndClose(dev =>
            {
                CfgWriter writer = new CfgWriter(dev);
                result[0] = writer.Write(cmd1);
                if (cmd2 != null)
                {
                    result[1] = writer.Write(cmd2);
                }
            });
            return result;
        }

        public void Dispose()
        {
            try { Close(); } catch { }
            try
            {
                if (!m_Process.HasExited) m_Process.Kill();
                m_Process.WaitForExit(5000);
            }
            catch (InvalidOperationException) { }
            m_Process.Dispose();
            if (m_StorageDir != null)
            {
                // Without MONO_IOMAP the log path "dir\Log.txt" is a file beside the directory.
                try { File.Delete(m_StorageDir + "\\Log.txt"); } catch { }
                try { Directory.Delete(m_StorageDir, true); } catch { }
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>stubs/TerminalStandIn/bin/Debug/net48/TerminalStandIn.exe under the folder holding SydaLin.sln.</summary>
        private static string FindExe()
        {
            string relative = Path.Combine("stubs", "TerminalStandIn", "bin", "Debug", "net48", "TerminalStandIn.exe");
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "SydaLin.sln")))
                {
                    string exe = Path.Combine(dir.FullName, relative);
                    if (!File.Exists(exe)) throw new FileNotFoundException("The terminal stand-in is not built", exe);
                    return exe;
                }
            }
            throw new FileNotFoundException("No folder holding SydaLin.sln above " + AppDomain.CurrentDomain.BaseDirectory);
        }

        private Process Start(string exe, string args)
        {
            bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            var psi = new ProcessStartInfo
            {
                FileName = windows ? exe : "mono",
                Arguments = windows ? args : Quote(exe) + " " + args,
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            Process p = Process.Start(psi);
            DataReceivedEventHandler keep = (s, e) => { if (e.Data != null) lock (m_Output) m_Output.AppendLine(e.Data); };
            p.OutputDataReceived += keep;
            p.ErrorDataReceived += keep;
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        private void WaitUntilListening()
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end)
            {
                if (m_Process.HasExited)
                {
                    m_Process.WaitForExit();
                    lock (m_Output) throw new InvalidOperationException("The terminal stand-in stopped: " + m_Output);
                }
                try
                {
                    using (var probe = new TcpClient())
                    {
                        probe.Connect(IPAddress.Loopback, Port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            try { m_Process.Kill(); } catch { }
            throw new TimeoutException("The terminal stand-in did not listen on port " + Port);
        }

        private static string Quote(string s)
        {
            return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
