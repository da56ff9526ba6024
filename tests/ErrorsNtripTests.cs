/*
 * Drives the error-list and NTRIP controls inside shown forms. Each control's Write event goes
 * through StandIn.OpenAndClose, so CfgReader and CfgWriter reach the device in a session of their
 * own. Other tests call the error-text table and the source-table parser directly. One test
 * fetches mountpoints from a python3 http.server that serves the stubs/caster folder. Find and
 * Pump are shared helpers: Find locates a named child at any depth, and Pump runs the message loop
 * so UI work queued by the controls gets done.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CommonUtils;
using SydaLin;
using SydaLin.CfgControls;
using Xunit;

namespace Tests
{
    // The Errors and NTRIP tabs.
    public class ErrorsNtripTests
    {
        /// <summary>
        /// One CAS row, a stream MP1, a NET row, a stream MP2 and the end marker, each closed by
        /// CRLF. With NET between the two streams, the parser must pass over a row of another type
        /// to reach MP2.
        /// </summary>
        const string Table = "SOURCETABLE 200 OK\r\nCAS;caster.example;2101;X;Y;0;CZE;50;14;0.0.0.0;0;http://x\r\n"
            + "STR;MP1;Prague;RTCM 3;1004(1);2;GPS;NET;CZE;50.08;14.42;1;0;sNTRIP;none;B;N;2400;\r\n"
            + "NET;NET;Net;B;N;http://x;none;x;none\r\nSTR;MP2;Brno;RTCM 3;1004(1);2;GPS;NET;CZE;49.2;16.6;1;0;sNTRIP;none;B;N;2400;\r\n"
            + "ENDSOURCETABLE\r\n";

        /// <summary>
        /// Takes the first match at any depth. An absent name throws IndexOutOfRangeException, and
        /// a control of another type throws InvalidCastException.
        /// </summary>
        static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true)[0];

        /// <summary>
        /// Stops when done returns true or after ten seconds of wall time. It does not fail on
        /// timeout, so the assertion that follows reports the failure.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; ) Application.DoEvents();
        }

        [Fact]
        public void ErrorsShownWithMeaningAndCleared()
        {
            using (var s = new StandIn())
            using (var form = new Form())
            {
                var control = new CfgErrorControl();
                // As Main.cfgErrorControl1_Write: clear when restart is set, then read again.
                control.Write += (cfg, restart) => s.OpenAndClose(dev =>
                {
                    // Clearing runs before ReadErrors, which is why the list is empty after
                    // buttonClear; if the read came first, the old rows would be shown again.
                    if (restart) new CfgWriter(dev).ClearErrors();
                    control.SetCfg(new CfgReader(dev).ReadErrors());
                });
                form.Controls.Add(control);
                // Button.PerformClick raises Click only when the button can be selected, which
                // needs it visible, so each control sits in a shown form.
                form.Show();
                var list = Find<ListView>(control, "listViewErrors");

                Find<Button>(control, "buttonRefresh").PerformClick();
                // Column 1 holds the meaning of the code, so the control has to look the reply up
                // in the error table rather than echo it.
                Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "^SCERR: 12" && i.SubItems[1].Text == "Sending data failed");

                Find<Button>(control, "buttonClear").PerformClick();
                Assert.Empty(list.Items);
                control.SetCfg(null);
            }
        }

        [Theory]
        [InlineData(null, SellezoErrorTable.ErrorTableEnum.ERROR_BUFFER, 1, "SIM card not inserted")]
        [InlineData("Cz", SellezoErrorTable.ErrorTableEnum.ERROR_BUFFER, 1, "SIM karta není vložena")]
        [InlineData("En", SellezoErrorTable.ErrorTableEnum.UDF, 2, "Unknown key in the condition")]
        [InlineData("Cz", SellezoErrorTable.ErrorTableEnum.UDF, 2, "Neznámý klíč v podmínce")]
        public void ErrorTableFollowsLanguage(string lang, SellezoErrorTable.ErrorTableEnum table, int code, string text)
        {
            // The field is private and static, shared by every test. Null gives English, as the
            // first case shows, and the finally block puts null back.
            FieldInfo f = typeof(National).GetField("m_TwoLetterISOLanguageName", BindingFlags.NonPublic | BindingFlags.Static);
            f.SetValue(null, lang);
            try
            {
                var t = new SellezoErrorTable(table);
                Assert.Equal(text, t.GetErrorText(code));
                Assert.Null(t.GetErrorText(999));
            }
            finally { f.SetValue(null, null); }
        }

        [Fact]
        public void SourceTableKeepsOnlyStreams()
        {
            // Only STR rows come back. Fields[1] being Prague shows that Fields holds the columns
            // after the tag, with the mountpoint at index 0, which ToString also returns.
            var rows = NTRIPGetSourceTable.ParseLinesFromSourceTable(new MemoryStream(Encoding.ASCII.GetBytes(Table)), "STR");
            Assert.Equal(new[] { "MP1", "MP2" }, rows.Select(r => r.ToString()));
            Assert.Equal("Prague", rows[0].Fields[1]);
        }

        [Fact]
        public void NtripWrittenAndReadBack()
        {
            using (var s = new StandIn())
            using (var form = new Form())
            {
                var control = new CfgNTRIPControl();
                control.Write += (cfg, restart) => s.OpenAndClose(dev => new CfgWriter(dev).WriteCfgNTRIP((CfgNTRIP)cfg, restart));
                form.Controls.Add(control);
                form.Show();
                control.SetCfg(new CfgNTRIP { m_Enabled = true, m_ServerIP = "caster.example", m_ServerPort = 2101, m_User = "u", m_Password = "p", m_Mountpoint = "MP2" });
                Find<Button>(control, "buttonSave").PerformClick();

                CfgNTRIP read = null;
                // A second session reads the settings afresh, so the comparison is against what
                // the device stored, not the object that was written.
                Assert.True(s.OpenAndClose(dev => read = new CfgReader(dev).ReadCfgNTRIP()));
                Assert.Equal((true, "caster.example", (int?)2101, "u", "p", "MP2"),
                    (read.m_Enabled, read.m_ServerIP, read.m_ServerPort, read.m_User, read.m_Password, read.m_Mountpoint));
            }
        }

        [Fact]
        public void MountpointsFetchedFromCaster()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "SydaLin.sln"))) dir = dir.Parent;
            // Port 0 lets the system choose a free port, which is read and released for the python
            // server to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string args = $"-m http.server --bind 127.0.0.1 {port} --directory {Path.Combine(dir.FullName, "stubs", "caster")}";
            using (var http = Process.Start(new ProcessStartInfo("python3", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            using (var form = new Form())
            {
                try
                {
                    // Each refused connect throws SocketException and returns false; the first
                    // success means the server is listening.
                    Pump(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
                    var control = new CfgNTRIPControl();
                    form.Controls.Add(control);
                    form.Show();
                    control.SetCfg(new CfgNTRIP { m_ServerIP = "127.0.0.1", m_ServerPort = port, m_Mountpoint = "BRNO0" });
                    var combo = Find<ComboBox>(control, "comboBoxMountpoint");

                    Find<Button>(control, "buttonMountpoints").PerformClick();
                    Pump(() => combo.Items.Count > 0);
                    Assert.Equal(new[] { "PRAG0", "BRNO0", "OSTR0", "VRS32" }, combo.Items.Cast<object>().Select(o => o.ToString()));
                    Assert.Equal("BRNO0", ((CfgNTRIP)control.GetCfg()).m_Mountpoint);
                }
                finally { http.Kill(); }
            }
        }
    }
}
