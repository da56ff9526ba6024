// Stand-in for the real data terminal. It is not part of the program:
// it listens on 127.0.0.1 and answers the AT protocol of shared/PROTOCOL.md from an in-memory
// state that the writes change, so that the program and its tests can run without the device.
// One connection at a time; each connection starts at the password line (or in data mode with
// --data-mode). The state lives until the process stops; at^scfres restores the defaults.
//
// Usage: mono TerminalStandIn.exe --port N [--password P] [--model plain|pro|eth|proeth|vending|ac|iq]
//                                 [--firmware 1.9.17.8.2] [--data-mode]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace TerminalStandIn
{
    internal sealed class Options
    {
        public static readonly Dictionary<string, string> Models = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "plain", SydaLin.Device.m_DeviceStringOld },
            { "pro", SydaLin.Device.m_DeviceStringPro },
            { "eth", SydaLin.Device.m_DeviceStringEth },
            { "proeth", SydaLin.Device.m_DeviceStringProEth },
            { "vending", SydaLin.Device.m_DeviceStringProVending },
            { "ac", SydaLin.Device.m_DeviceStringAC },
            { "iq", SydaLin.Device.m_DeviceStringIQ },
        };

        public int Port = -1;
        public string Password = "";
        public string Model = SydaLin.Device.m_DeviceStringProEth;
        public string Firmware = "1.9.17.8.2";
        public bool DataMode;

        public static Options Parse(string[] args, out string error)
        {
            var o = new Options();
            error = null;
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                string next = i + 1 < args.Length ? args[i + 1] : null;
                switch (a)
                {
                    case "--port":
                        int port;
                        if (next == null || !int.TryParse(next, out port) || port < 1 || port > 65535) { error = "--port needs a number 1-65535"; return null; }
                        o.Port = port; i++;
                        break;
                    case "--password":
                        if (next == null) { error = "--password needs a value"; return null; }
                        o.Password = next; i++;
                        break;
                    case "--model":
                        string model;
                        if (next == null || !Models.TryGetValue(next, out model)) { error = "--model must be one of " + string.Join(", ", Models.Keys); return null; }
                        o.Model = model; i++;
                        break;
                    case "--firmware":
                        if (next == null || !Regex.IsMatch(next, @"^\d+(\.\d+){4}$")) { error = "--firmware needs five dotted numbers, e.g. 1.9.17.8.2"; return null; }
                        o.Firmware = next; i++;
                        break;
                    case "--data-mode":
                        o.DataMode = true;
                        break;
                    default:
                        error = "unknown option " + a;
                        return null;
                }
            }
            if (o.Port < 0) { error = "--port is required"; return null; }
            return o;
        }
    }

    internal static class Program
    {
        private static int Main(string[] args)
        {
            string error;
            Options opt = Options.Parse(args, out error);
            if (opt == null)
            {
                Console.Error.WriteLine("TerminalStandIn: " + error);
                Console.Error.WriteLine("usage: TerminalStandIn.exe --port N [--password P] [--model plain|pro|eth|proeth|vending|ac|iq] [--firmware 1.9.17.8.2] [--data-mode]");
                return 2;
            }

            var state = new TerminalState(opt.Model, opt.Firmware, opt.Password);
            var listener = new TcpListener(IPAddress.Loopback, opt.Port);
            try
            {
                listener.Start();
            }
            catch (SocketException ex)
            {
                Console.Error.WriteLine("TerminalStandIn: cannot listen on 127.0.0.1:" + opt.Port + ": " + ex.Message);
                return 1;
            }
            Console.WriteLine("TerminalStandIn: \"{0}\" firmware {1} listening on 127.0.0.1:{2}{3}{4}", opt.Model, opt.Firmware, opt.Port,
                string.IsNullOrEmpty(opt.Password) ? "" : ", password set", opt.DataMode ? ", data mode" : "");
            Console.Out.Flush();

            while (true)
            {
                Socket socket = listener.AcceptSocket();
                socket.NoDelay = true;
                try
                {
                    new Session(socket, state, opt.DataMode).Run();
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
                catch (Exception ex)
                {
                    // A fault in one session must not stop the stand-in for the next connection.
                    Console.Error.WriteLine("TerminalStandIn: " + ex);
                }
                finally
                {
                    try { socket.Shutdown(SocketShutdown.Both); } catch { }
                    socket.Close();
                }
            }
        }
    }

    /// <summary>A parameter value from a command line: its text and whether it was quoted.</summary>
    internal sealed class Token
    {
        public string Text;
        public bool Quoted;

        /// <summary>Splits the part after '=' on commas outside quotes; null when a quote is left open.</summary>
        public static List<Token> Split(string s)
        {
            var list = new List<Token>();
            var sb = new StringBuilder();
            bool inQuote = false;
            foreach (char c in s)
            {
                if (c == '"') inQuote = !inQuote;
                if (c == ',' && !inQuote)
                {
                    list.Add(From(sb.ToString()));
                    sb.Clear();
                }
                else sb.Append(c);
            }
            if (inQuote) return null;
            list.Add(From(sb.ToString()));
            return list;
        }

        private static Token From(string raw)
        {
            string t = raw.Trim();
            if (t.Length >= 2 && t[0] == '"' && t[t.Length - 1] == '"')
                return new Token { Text = t.Substring(1, t.Length - 2), Quoted = true };
            return new Token { Text = t, Quoted = false };
        }

        public string Name { get { return Text.ToUpperInvariant(); } }
    }

    internal enum Kind { Text, Number, Hex }

    /// <summary>One named setting of a `^PFX: "NAME",value` family.</summary>
    internal sealed class Param
    {
        public string Name;
        public Kind Kind;
        public string Default;
        public string Value;
        public Func<string, string> Normalize;   // returns the value to store, or null when invalid
        public Func<string> Computed;            // read-only value computed from other settings
    }

    /// <summary>A family of named settings read with `at^xxx?` and written with `at^xxx="NAME",v`.</summary>
    internal sealed class ParamTable
    {
        private readonly string m_Prefix;
        private readonly List<Param> m_Params = new List<Param>();
        private static readonly string[] s_Actions = { "SAVE", "RESTART", "SRESTART" };

        public ParamTable(string prefix)
        {
            m_Prefix = prefix;
        }

        public ParamTable Add(string name, Kind kind, string def, Func<string, string> normalize = null)
        {
            m_Params.Add(new Param { Name = name, Kind = kind, Default = def, Value = def, Normalize = normalize });
            return this;
        }

        public ParamTable AddComputed(string name, Func<string> computed)
        {
            m_Params.Add(new Param { Name = name, Kind = Kind.Text, Computed = computed });
            return this;
        }

        public string this[string name]
        {
            get { return m_Params.First(p => p.Name == name).Value; }
        }

        public void Reset()
        {
            foreach (Param p in m_Params) p.Value = p.Default;
        }

        public List<string> Rows()
        {
            var rows = new List<string>();
            foreach (Param p in m_Params)
            {
                string v = p.Computed != null ? p.Computed() : p.Value;
                rows.Add(p.Kind == Kind.Text
                    ? string.Format("{0} \"{1}\",\"{2}\"", m_Prefix, p.Name, v)
                    : string.Format("{0} \"{1}\",{2}", m_Prefix, p.Name, v));
            }
            return rows;
        }

        /// <summary>Applies `"NAME",value` or a bare `"save"` / `"restart"` / `"srestart"`.</summary>
        public bool Write(List<Token> args)
        {
            if (args.Count == 1 && args[0].Quoted && s_Actions.Contains(args[0].Name)) return true;
            if (args.Count != 2 || !args[0].Quoted) return false;
            Param p = m_Params.FirstOrDefault(x => x.Name == args[0].Name);
            if (p == null || p.Computed != null) return false;

            string v = args[1].Text;
            switch (p.Kind)
            {
                case Kind.Number:
                    int n;
                    if (!int.TryParse(v, NumberStyles.None, CultureInfo.InvariantCulture, out n)) return false;
                    v = n.ToString(CultureInfo.InvariantCulture);
                    break;
                case Kind.Hex:
                    if (!Regex.IsMatch(v, "^([0-9A-Fa-f]{2})*$")) return false;
                    v = v.ToUpperInvariant();
                    break;
            }
            if (p.Normalize != null)
            {
                v = p.Normalize(v);
                if (v == null) return false;
            }
            p.Value = v;
            return true;
        }
    }

    internal sealed class WMBusDevice
    {
        public string Code;
        public string Serial;
        public int Timeout;
        public int Version;
        public int DeviceType;
        public string Key;
    }

    /// <summary>Everything the terminal remembers between connections.</summary>
    internal sealed class TerminalState
    {
        public readonly string Model;
        public readonly string Password;
        public string Firmware;

        /// <summary>
        /// The serial number, module text, operator, ICCID and signal are fixed here and no command
        /// changes them, whereas a real terminal reports its own serial number, the ICCID of its
        /// SIM card and the signal it currently receives.
        /// </summary>
        public readonly string SerialNumber = "2107000154";
        public readonly string ModuleText = "Cinterion EHS6 REVISION 03.001";
        public readonly string Operator = "Test Mobile";
        public readonly string Iccid = "8942001234567890123";
        public readonly int Signal = 21;

        public readonly ParamTable Cfg = new ParamTable("^SCCFG:");
        public readonly ParamTable Port1 = new ParamTable("^SCPORT1:");
        public readonly ParamTable Port2 = new ParamTable("^SCPORT2:");
        public readonly ParamTable Ntrip = new ParamTable("^SCNTRIP:");
        public readonly ParamTable Eth = new ParamTable("^SCETH:");

        public int Rs232Lock, Rs232At, RingCount;
        public List<string> Errors, IpAuth, Udf, WMBusMessages;
        public List<WMBusDevice> WMBusDevices;
        public int WMBusMode, WMBusDecrypt;
        public string ChargerState;
        public int ChargerVoltage, ChargerCurrent;
        public TimeSpan ClockDelta;
        public string ClockZone;
        public string EthChannel, EthLed;

        public const int WMBusMaxDevices = 32;
        public const int WMBusStoreBytes = 4096;
        public const int IpAuthMax = 10;
        public const int UdfMax = 16;

        public TerminalState(string model, string firmware, string password)
        {
            Model = model;
            Firmware = firmware;
            Password = password ?? "";

            Func<string, string> mode = v => v.ToUpperInvariant() == "TCPCLIENT" || v.ToUpperInvariant() == "STANDALONE" ? v.ToUpperInvariant() : null;
            Func<string, string> bit = v => v == "0" || v == "1" ? v : null;
            Func<string, string> port = v => int.Parse(v) >= 1 && int.Parse(v) <= 65535 ? v : null;
            Func<string, string> positive = v => int.Parse(v) > 0 ? v : null;
            Func<string, string> ip = v => v.Length == 0 || IsIp(v) ? v : null;
            Func<string, string> method = v => v.ToUpperInvariant() == "DHCP" || v.ToUpperInvariant() == "FIXED" ? v.ToUpperInvariant() : null;

            Cfg.Add("MODE", Kind.Text, "TCPCLIENT", mode)
               .Add("GPRS_APN", Kind.Text, "internet")
               .Add("GPRS_USER", Kind.Text, "")
               .Add("GPRS_PASS", Kind.Text, "")
               .Add("LOCAL_IP", Kind.Text, "10.8.0.2")
               .Add("SERVER_IP", Kind.Text, "127.0.0.1")
               .Add("SERVER_PORT", Kind.Number, "1560", port)
               .Add("AUTH_PASS", Kind.Text, "")
               .Add("SIM_PIN", Kind.Text, "")
               .Add("ENCRYPT", Kind.Number, "0", bit)
               .Add("ENCRYPT_KEY", Kind.Hex, "")
               .Add("AUTH_IP", Kind.Number, "0", bit);

            foreach (ParamTable t in new[] { Port1, Port2 })
            {
                t.Add("BAUDRATE", Kind.Number, t == Port1 ? "115200" : "9600", positive)
                 .Add("DATA_BITS", Kind.Number, "8")
                 .Add("STOP_BITS", Kind.Number, "1")
                 .Add("PARITY", Kind.Number, "0")
                 .Add("FLOWCONTROL", Kind.Number, "0");
            }

            Ntrip.Add("ENABLED", Kind.Number, "0", bit)
                 .Add("HOST", Kind.Text, "127.0.0.1")
                 .Add("PORT", Kind.Number, "2101", port)
                 .Add("USER", Kind.Text, "")
                 .Add("PWD", Kind.Text, "")
                 .Add("MOUNTPOINT", Kind.Text, "");

            Eth.Add("METHOD", Kind.Text, "DHCP", method)
               .Add("IP", Kind.Text, "192.168.1.100", ip)
               .Add("MASK", Kind.Text, "255.255.255.0", ip)
               .Add("GATEWAY", Kind.Text, "192.168.1.1", ip)
               .Add("DNS1", Kind.Text, "192.168.1.1", ip)
               .Add("DNS2", Kind.Text, "192.168.1.2", ip)
               // With DHCP the address is the leased one, otherwise the fixed IP.
               .AddComputed("LOCAL_IP", () => Eth["METHOD"] == "FIXED" ? Eth["IP"] : "192.168.1.57");

            Reset();
        }

        public static bool IsIp(string s)
        {
            string[] parts = s.Split('.');
            int b;
            return parts.Length == 4 && parts.All(p => p.Length > 0 && p.Length <= 3 && p.All(char.IsDigit) && int.TryParse(p, out b) && b <= 255);
        }

        /// <summary>Factory defaults (firmware, model and password are not settings).</summary>
        public void Reset()
        {
            foreach (ParamTable t in new[] { Cfg, Port1, Port2, Ntrip, Eth }) t.Reset();
            Rs232Lock = 0;
            Rs232At = 1;
            RingCount = 1;
            Errors = new List<string> { "12", "3", "27" };
            IpAuth = new List<string> { "192.168.1.10" };
            Udf = new List<string> { "$DIN1&!$DIN2:SMS n[1]" };
            WMBusDevices = new List<WMBusDevice>
            {
                new WMBusDevice { Code = "LSE", Serial = "59721090", Timeout = 60, Version = 0, DeviceType = 0 }
            };
            WMBusMessages = new List<string>
            {
                "2E44A511909072590C077A1B0020052F2F0C13456300004C1300000000426C9F2C",
                "2E44A511909072590C077A1C0020052F2F0C13896300004C1300000000426CBF2C",
            };
            WMBusMode = 1;
            WMBusDecrypt = 0;
            ChargerState = "IDLE";
            ChargerVoltage = 24;
            ChargerCurrent = 10;
            ClockDelta = TimeSpan.Zero;
            TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            ClockZone = (offset < TimeSpan.Zero ? "-" : "+") + offset.Duration().ToString("hhmm", CultureInfo.InvariantCulture);
            EthChannel = "GSM";
            EthLed = "GSM";
        }
    }

    /// <summary>One TCP connection: login, command mode, data mode and the firmware upload.</summary>
    internal sealed class Session
    {
        private const string Ok = "\r\nOK\r\n";
        private const string Error = "\r\nERROR\r\n";
        private const int UploadSilenceMs = 10000;
        private const int MaxImageLength = 16 * 1024 * 1024;

        private enum Mode { Login, Command, Data, EscapePassword }

        private readonly Socket m_Socket;
        private readonly TerminalState m_State;
        private readonly List<byte> m_In = new List<byte>();
        private readonly byte[] m_ReadBuffer = new byte[8192];
        private Mode m_Mode;
        private bool m_Closed;

        public Session(Socket socket, TerminalState state, bool dataMode)
        {
            m_Socket = socket;
            m_State = state;
            m_Mode = dataMode ? Mode.Data : Mode.Login;
        }

        public void Run()
        {
            while (!m_Closed)
            {
                if (m_Mode == Mode.Data)
                {
                    WaitForEscape();
                    continue;
                }

                byte[] raw = ReadLine();
                if (raw == null) return;
                string line = Encoding.UTF8.GetString(raw);

                switch (m_Mode)
                {
                    case Mode.Login:
                        if (m_State.Password.Length == 0 || line == m_State.Password)
                        {
                            Send(Ok);
                            m_Mode = Mode.Command;
                        }
                        else
                        {
                            Send("\r\nERROR: WRONG PASSWORD\r\nPASSWORD:\r\n");
                        }
                        break;

                    case Mode.EscapePassword:
                        if (line == m_State.Password)
                        {
                            Send(Ok);
                            m_Mode = Mode.Command;
                        }
                        else
                        {
                            Send("\r\nERROR: WRONG PASSWORD\r\n");
                            m_Mode = Mode.Data;
                        }
                        break;

                    case Mode.Command:
                        if (line.Trim().Length == 0) break;
                        // The echo is the line exactly as received, up to and including its CR.
                        string echo = Encoding.UTF8.GetString(raw) + "\r";
                        string cmd = line.Trim().ToUpperInvariant();
                        if (cmd == "AT^SCUPGAT")
                        {
                            Upload(echo);
                        }
                        else if (cmd == "ATO")
                        {
                            Send(echo + "\r\nCONNECT\r\n");
                            m_Mode = Mode.Data;
                        }
                        else
                        {
                            Send(echo + Execute(line.Trim()));
                        }
                        break;
                }
            }
        }

        #region Input

        /// <summary>Waits for more bytes. 1 = got data, 0 = connection closed, -1 = timed out.</summary>
        private int Fill(int timeoutMs)
        {
            if (!m_Socket.Poll(timeoutMs < 0 ? -1 : timeoutMs * 1000, SelectMode.SelectRead)) return -1;
            int n;
            try
            {
                n = m_Socket.Receive(m_ReadBuffer);
            }
            catch (SocketException)
            {
                n = 0;
            }
            if (n == 0)
            {
                m_Closed = true;
                return 0;
            }
            m_In.AddRange(m_ReadBuffer.Take(n));
            return 1;
        }

        /// <summary>A line up to CR, without the CR and without any LF; null when the peer closed.</summary>
        private byte[] ReadLine()
        {
            while (true)
            {
                int cr = m_In.IndexOf((byte)'\r');
                if (cr >= 0)
                {
                    byte[] line = m_In.Take(cr).Where(b => b != (byte)'\n').ToArray();
                    m_In.RemoveRange(0, cr + 1);
                    return line;
                }
                if (Fill(-1) != 1) return null;
            }
        }

        /// <summary>Exactly n raw bytes; null on silence (UploadSilenceMs) or a closed connection.</summary>
        private byte[] ReadExact(int n)
        {
            while (m_In.Count < n)
            {
                if (Fill(UploadSilenceMs) != 1) return null;
            }
            byte[] data = m_In.Take(n).ToArray();
            m_In.RemoveRange(0, n);
            return data;
        }

        /// <summary>
        /// Data mode: lines get no answer. A bare "+++" (no CR after it) leads to command mode,
        /// through a password prompt when a password is configured.
        /// </summary>
        private void WaitForEscape()
        {
            var pending = new StringBuilder();
            while (true)
            {
                foreach (byte b in m_In)
                {
                    if (b == '\r' || b == '\n') pending.Clear();
                    else if (pending.Length < 4) pending.Append((char)b);
                }
                m_In.Clear();
                if (pending.ToString() == "+++")
                {
                    if (m_State.Password.Length > 0)
                    {
                        Send("\r\nPASSWORD:");
                        m_Mode = Mode.EscapePassword;
                    }
                    else
                    {
                        Send(Ok);
                        m_Mode = Mode.Command;
                    }
                    return;
                }
                if (Fill(-1) != 1) return;
            }
        }

        private void Send(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            m_Socket.Send(bytes);
        }

        #endregion

        #region Firmware upload

        /// <summary>
        /// AT^SCUPGAT: asks for the 16-byte header, checks the "SC" mark and the length (bytes
        /// 12-15, little-endian), then asks for the image in blocks of 1024 bytes. A successful
        /// upload makes the terminal report the version from header bytes 4-8.
        /// </summary>
        private void Upload(string echo)
        {
            Send(echo + "\r\n^SCUPGAT: 1,0-15\r\n");
            byte[] header = ReadExact(16);
            if (header == null)
            {
                UploadGiveUp();
                return;
            }
            if (header[0] != (byte)'S' || header[1] != (byte)'C')
            {
                Send("\r\n^SCUPGAT: 3,9\r\n");
                return;
            }
            int length = header[12] | header[13] << 8 | header[14] << 16 | header[15] << 24;
            if (length <= 0 || length > MaxImageLength)
            {
                Send("\r\n^SCUPGAT: 3,11\r\n");
                return;
            }

            int total = 16 + length;
            for (int start = 16; start < total; start += 1024)
            {
                int end = Math.Min(start + 1023, total - 1);
                Send(string.Format(CultureInfo.InvariantCulture, "\r\n^SCUPGAT: 1,{0}-{1}\r\n", start, end));
                if (ReadExact(end - start + 1) == null)
                {
                    UploadGiveUp();
                    return;
                }
            }
            // The image blocks read above are dropped and only header bytes 4-8 become the new
            // version, so nothing of the image itself is checked or kept, whereas a real firmware
            // upload has to take in the image to change the firmware.
            m_State.Firmware = string.Join(".", header.Skip(4).Take(5).Select(b => b.ToString(CultureInfo.InvariantCulture)));
            Send("\r\n^SCUPGAT: 2\r\n");
        }

        /// <summary>Silence ends the upload with the timeout code; a closed connection just ends it.</summary>
        private void UploadGiveUp()
        {
            m_In.Clear();
            if (!m_Closed) Send("\r\n^SCUPGAT: 3,8\r\n");
        }

        #endregion

        #region Commands

        private static string Reply(IEnumerable<string> lines)
        {
            var sb = new StringBuilder();
            foreach (string l in lines) sb.Append("\r\n").Append(l);
            sb.Append(Ok);
            return sb.ToString();
        }

        private static string Reply(params string[] lines)
        {
            return Reply((IEnumerable<string>)lines);
        }

        private static string Listed(string prefix, List<string> items, bool quote)
        {
            return Reply(items.Select((v, i) => string.Format("{0} {1}> {2}", prefix, i, quote ? "\"" + v + "\"" : v)));
        }

        /// <summary>The answer to one command line, after the echo.</summary>
        private string Execute(string line)
        {
            string head, argText = null;
            bool query = false;
            int eq = line.IndexOf('=');
            if (eq >= 0)
            {
                head = line.Substring(0, eq).Trim().ToUpperInvariant();
                argText = line.Substring(eq + 1);
            }
            else if (line.EndsWith("?"))
            {
                head = line.Substring(0, line.Length - 1).Trim().ToUpperInvariant();
                query = true;
            }
            else
            {
                head = line.ToUpperInvariant();
            }

            List<Token> args = null;
            if (argText != null)
            {
                args = Token.Split(argText);
                if (args == null) return Error;
            }
            bool plain = !query && args == null;
            TerminalState s = m_State;

            switch (head)
            {
                case "AT": return plain ? Ok : Error;
                case "ATI": return plain ? Reply(s.Model) : Error;
                case "ATI3": return plain ? Reply(s.Firmware) : Error;
                case "ATI4": return plain ? Reply(s.SerialNumber) : Error;
                case "AT^SIG": return query ? Reply("^SIG: " + s.Signal) : Error;
                case "AT^SCOP": return query ? Reply("^SCOP: \"" + s.Operator + "\"") : Error;
                case "AT^ICCID": return query ? Reply("^ICCID: " + s.Iccid) : Error;
                case "AT^SCMS": return query ? Reply(s.ModuleText) : Error;

                case "ATS0":
                    if (query) return Reply(s.RingCount.ToString(CultureInfo.InvariantCulture));
                    return SetInt(args, 0, 255, v => s.RingCount = v);

                case "AT^SCCFG": return Table(s.Cfg, query, args);
                case "AT^SCPORT1": return Table(s.Port1, query, args);
                case "AT^SCPORT2": return Table(s.Port2, query, args);
                case "AT^SCNTRIP": return Table(s.Ntrip, query, args);
                case "AT^SCETH": return Table(s.Eth, query, args);

                case "AT^SC232LOCK":
                    if (query) return Reply("^SC232LOCK: " + s.Rs232Lock);
                    return SetInt(args, 0, 1, v => s.Rs232Lock = v);
                case "AT^SC232AT":
                    if (query) return Reply("^SC232AT: " + s.Rs232At);
                    return SetInt(args, 0, 1, v => s.Rs232At = v);

                case "AT^SCERR":
                    return query ? Reply(s.Errors.Select(c => "^SCERR: " + c)) : Error;
                case "AT^SCERRCLEAR":
                    if (!plain) return Error;
                    s.Errors.Clear();
                    return Ok;

                case "AT^SCIPAUTH":
                    if (query) return Listed("^SCIPAUTH:", s.IpAuth, true);
                    return ListWrite(s.IpAuth, TerminalState.IpAuthMax, args, TerminalState.IsIp);
                case "AT^SCUDF":
                    if (query) return Listed("^SCUDF:", s.Udf, true);
                    return ListWrite(s.Udf, TerminalState.UdfMax, args, c => c.Length > 0 && c.Contains(":"), argText);

                case "AT^SCWMBUS": return WMBus(query, args);
                case "AT^SCCHG": return Charger(query, args);
                case "AT^SCCLK": return Clock(query, args);

                case "AT^SCETHCH":
                    if (query) return Reply("^SCETHCH: \"" + s.EthChannel + "\"");
                    return SetChoice(args, v => s.EthChannel = v);
                case "AT^SCETHLED":
                    if (query) return Reply("^SCETHLED: \"" + s.EthLed + "\"");
                    return SetChoice(args, v => s.EthLed = v);

                case "AT^SCFRES":
                    if (!plain) return Error;
                    s.Reset();
                    return Ok;

                case "AT^SCTEST":
                    if (!plain) return Error;
                    return "\r\nEntering the test mode" +
                           "\r\nGSM module: " + s.ModuleText + ", signal " + s.Signal +
                           "\r\nRS232: " + string.Join(",", s.Port1.Rows().Select(r => r.Substring(r.IndexOf(',') + 1))) +
                           "\r\nRS485: " + string.Join(",", s.Port2.Rows().Select(r => r.Substring(r.IndexOf(',') + 1))) +
                           "\r\nInputs and outputs: passed" +
                           "\r\nLeaving the test mode" + Ok;
            }
            return Error;
        }

        private static string Table(ParamTable table, bool query, List<Token> args)
        {
            if (query) return Reply(table.Rows());
            if (args == null) return Error;
            return table.Write(args) ? Ok : Error;
        }

        private static string SetInt(List<Token> args, int min, int max, Action<int> set)
        {
            int v;
            if (args == null || args.Count != 1 || args[0].Quoted
                || !int.TryParse(args[0].Text, NumberStyles.None, CultureInfo.InvariantCulture, out v) || v < min || v > max)
                return Error;
            set(v);
            return Ok;
        }

        private static string SetChoice(List<Token> args, Action<string> set)
        {
            if (args == null || args.Count != 1) return Error;
            string v = args[0].Name;
            if (v != "GSM" && v != "ETH") return Error;
            set(v);
            return Ok;
        }

        /// <summary>`="add","x"`, `="remove",id`, `="clear"` on an indexed list.</summary>
        private static string ListWrite(List<string> list, int max, List<Token> args, Func<string, bool> valid, string rawArgs = null)
        {
            if (args == null || args.Count == 0 || !args[0].Quoted) return Error;
            switch (args[0].Name)
            {
                case "ADD":
                    string value;
                    if (rawArgs != null)
                    {
                        // The value is everything after the first comma, so it may hold commas and quotes.
                        string rest = rawArgs.Substring(rawArgs.IndexOf(',') + 1).Trim();
                        if (args.Count < 2 || rest.Length < 2 || rest[0] != '"' || rest[rest.Length - 1] != '"') return Error;
                        value = rest.Substring(1, rest.Length - 2);
                    }
                    else
                    {
                        if (args.Count != 2 || !args[1].Quoted) return Error;
                        value = args[1].Text;
                    }
                    if (!valid(value) || list.Count >= max || list.Contains(value)) return Error;
                    list.Add(value);
                    return Ok;
                case "REMOVE":
                    int id;
                    if (args.Count != 2 || !TryIndex(args[1], list.Count, out id)) return Error;
                    list.RemoveAt(id);
                    return Ok;
                case "CLEAR":
                    if (args.Count != 1) return Error;
                    list.Clear();
                    return Ok;
            }
            return Error;
        }

        private static bool TryIndex(Token t, int count, out int id)
        {
            return int.TryParse(t.Text, NumberStyles.None, CultureInfo.InvariantCulture, out id) && id < count;
        }

        private static bool TryHexByte(Token t, out int value)
        {
            return int.TryParse(t.Text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value)
                && t.Text.Length <= 2 && value >= 0;
        }

        private string WMBus(bool query, List<Token> args)
        {
            TerminalState s = m_State;
            if (query)
            {
                var rows = new List<string>
                {
                    "^SCWMBUS: \"MODE\"," + s.WMBusMode,
                    "^SCWMBUS: \"DECRYPT\"," + s.WMBusDecrypt,
                    "^SCWMBUS: \"MESS_CNT\"," + s.WMBusMessages.Count,
                    "^SCWMBUS: \"GET_SPACE\"," + (TerminalState.WMBusStoreBytes - s.WMBusMessages.Sum(m => m.Length / 2)),
                };
                rows.AddRange(s.WMBusDevices.Select((d, i) => string.Format(CultureInfo.InvariantCulture,
                    "^SCWMBUS: {0}> \"{1}\",{2},{3},{4:X2},{5:X2}", i, d.Code, d.Serial, d.Timeout, d.Version, d.DeviceType)));
                return Reply(rows);
            }
            if (args == null || args.Count == 0 || !args[0].Quoted) return Error;

            int id, n;
            switch (args[0].Name)
            {
                case "DEV_ADD":
                {
                    // "dev_add","ABC",serial[,timeout[,"version",device]]
                    if (args.Count != 3 && args.Count != 4 && args.Count != 6) return Error;
                    if (!args[1].Quoted || !Regex.IsMatch(args[1].Text, "^[A-Za-z]{3}$")) return Error;
                    if (args[2].Quoted || !Regex.IsMatch(args[2].Text, "^[0-9]{1,8}$")) return Error;
                    var d = new WMBusDevice { Code = args[1].Name, Serial = long.Parse(args[2].Text).ToString(CultureInfo.InvariantCulture) };
                    if (args.Count >= 4 && (args[3].Quoted || !int.TryParse(args[3].Text, NumberStyles.None, CultureInfo.InvariantCulture, out d.Timeout)))
                        return Error;
                    if (args.Count == 6 && (!args[4].Quoted || !TryHexByte(args[4], out d.Version)
                        || args[5].Quoted || !TryHexByte(args[5], out d.DeviceType)))
                        return Error;
                    if (s.WMBusDevices.Count >= TerminalState.WMBusMaxDevices
                        || s.WMBusDevices.Any(x => x.Code == d.Code && x.Serial == d.Serial)) return Error;
                    s.WMBusDevices.Add(d);
                    return Ok;
                }
                case "DEV_REMOVE":
                    if (args.Count != 2 || !TryIndex(args[1], s.WMBusDevices.Count, out id)) return Error;
                    s.WMBusDevices.RemoveAt(id);
                    return Ok;
                case "DEV_CLEAR":
                    if (args.Count != 1) return Error;
                    s.WMBusDevices.Clear();
                    return Ok;
                case "MODE":
                    if (args.Count != 2 || !int.TryParse(args[1].Text, NumberStyles.None, CultureInfo.InvariantCulture, out n) || n > 15) return Error;
                    s.WMBusMode = n;
                    return Ok;
                case "DECRYPT":
                    if (args.Count != 2 || (args[1].Text != "0" && args[1].Text != "1")) return Error;
                    s.WMBusDecrypt = args[1].Text == "1" ? 1 : 0;
                    return Ok;
                case "KEY_ADD":
                    if (args.Count != 3 || !TryIndex(args[1], s.WMBusDevices.Count, out id)
                        || !Regex.IsMatch(args[2].Text, "^[0-9A-Fa-f]{32}$")) return Error;
                    s.WMBusDevices[id].Key = args[2].Text.ToUpperInvariant();
                    return Ok;
                case "GET_OLDEST":
                    if (args.Count != 1) return Error;
                    if (s.WMBusMessages.Count == 0) return Reply("^SCWMBUS: 13, \"no message\"");
                    string m = s.WMBusMessages[0];
                    return Reply(string.Format(CultureInfo.InvariantCulture, "^SCWMBUS: 15, \"len\",{0}, \"data\",\"{1}\"", m.Length / 2, m));
                case "DEL_OLDEST":
                    if (args.Count != 1) return Error;
                    if (s.WMBusMessages.Count == 0) return Reply("^SCWMBUS: 13, \"no message\"");
                    s.WMBusMessages.RemoveAt(0);
                    return Reply("^SCWMBUS: 16");
                case "DEL_ALL":
                    if (args.Count != 1) return Error;
                    s.WMBusMessages.Clear();
                    return Ok;
            }
            return Error;
        }

        private string Charger(bool query, List<Token> args)
        {
            TerminalState s = m_State;
            if (query)
            {
                return Reply("^SCCHG: \"STATE\",\"" + s.ChargerState + "\"",
                             "^SCCHG: \"MAX_VOLTAGE\"," + s.ChargerVoltage,
                             "^SCCHG: \"MAX_CURRENT\"," + s.ChargerCurrent);
            }
            if (args == null || args.Count == 0 || !args[0].Quoted) return Error;
            int n;
            switch (args[0].Name)
            {
                case "MAX_VOLTAGE":
                case "MAX_CURRENT":
                    if (args.Count != 2 || args[1].Quoted || !int.TryParse(args[1].Text, NumberStyles.None, CultureInfo.InvariantCulture, out n)) return Error;
                    if (args[0].Name == "MAX_VOLTAGE") s.ChargerVoltage = n; else s.ChargerCurrent = n;
                    return Ok;
                case "START":
                    if (args.Count != 1) return Error;
                    s.ChargerState = "CHARGING";
                    return Ok;
                case "STOP":
                    if (args.Count != 1) return Error;
                    s.ChargerState = "STOPPED";
                    return Ok;
                case "SRESTART":
                    if (args.Count != 1) return Error;
                    s.ChargerState = "IDLE";
                    return Ok;
            }
            return Error;
        }

        /// <summary>`^SCCLK: "yy/MM/dd,HH:mm:ss+HHMM"`; the clock runs on from the time last set.</summary>
        private string Clock(bool query, List<Token> args)
        {
            TerminalState s = m_State;
            if (query)
            {
                DateTime now = DateTime.Now + s.ClockDelta;
                return Reply("^SCCLK: \"" + now.ToString("yy'/'MM'/'dd','HH':'mm':'ss", CultureInfo.InvariantCulture) + s.ClockZone + "\"");
            }
            if (args == null || args.Count != 1 || !args[0].Quoted) return Error;
            Match m = Regex.Match(args[0].Text, @"^(\d{2})/(\d{2})/(\d{2}),(\d{2}):(\d{2}):(\d{2})([+-]\d{4})?$");
            if (!m.Success) return Error;
            Func<int, int> g = i => int.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture);
            DateTime set;
            try
            {
                set = new DateTime(2000 + g(1), g(2), g(3), g(4), g(5), g(6));
            }
            catch (ArgumentOutOfRangeException)
            {
                return Error;
            }
            s.ClockDelta = set - DateTime.Now;
            if (m.Groups[7].Success) s.ClockZone = m.Groups[7].Value;
            return Ok;
        }

        #endregion
    }
}
