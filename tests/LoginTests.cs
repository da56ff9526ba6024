/*
 * Runs log-in and the command/data-mode checks over a TCP Comm opened on a StandIn. The
 * constructor shortens Device.TelnetTimeout and Dispose restores it. Since that timeout is static,
 * the Login collection keeps these tests from running alongside other collections. Connect opens
 * the transport without logging in and gathers all traffic in m_Log, which AtoSent searches
 * afterwards.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Communication;
using SydaLin;
using Xunit;

namespace Tests
{
    [CollectionDefinition("Login", DisableParallelization = true)]
    public class LoginCollection { }

    /// <summary>
    /// Log-in over TCP (Device.Login), and the serial rules of Device.SolveAtMode and Device.Exit
    /// driven over the TCP transport, against the terminal stand-in.
    /// </summary>
    [Collection("Login")]
    public class LoginTests : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so this keeps the value that
        /// held before the test lowered it.
        /// </summary>
        private readonly int m_TelnetTimeout = Device.TelnetTimeout;
        private readonly StringBuilder m_Log = new StringBuilder();

        public LoginTests()
        {
            // Silence to ATI means data mode; a shorter wait for it keeps these tests quick.
            Device.TelnetTimeout = 2000;
        }

        public void Dispose()
        {
            Device.TelnetTimeout = m_TelnetTimeout;
        }

        // Opens the stand-in's TCP Comm without logging in; sent and received text is collected
        // in m_Log. StandIn.Dispose closes it.
        private Comm Connect(StandIn standIn)
        {
            Comm comm = standIn.Comm;
            // The lock is taken here and in AtoSent, so appends and the read never overlap.
            comm.LogData += data => { lock (m_Log) m_Log.Append(data); };
            comm.m_CommObject.Open();
            Assert.Equal(Mode.Connected, comm.Mode);
            return comm;
        }

        private bool AtoSent()
        {
            // Looks for Device.m_ToDataMode anywhere in the log, whether sent or received.
            lock (m_Log) return m_Log.ToString().Contains(Device.m_ToDataMode);
        }

        [Theory]
        [InlineData("secret", "secret", DeviceState.Ok)]
        [InlineData("secret", "bad", DeviceState.WrongPassword)]
        [InlineData(null, "", DeviceState.Ok)]
        public void Login_over_tcp_checks_the_password(string configured, string given, DeviceState expected)
        {
            // The third case configures no password and gives an empty one, which logs in.
            using (StandIn standIn = new StandIn(password: configured))
            {
                Assert.Equal(expected, Device.Login(Connect(standIn), given));
            }
        }

        [Fact]
        public void Failed_connect_releases_socket_and_log_for_the_next_session()
        {
            using (StandIn standIn = new StandIn())
            {
                Telnet telnet = (Telnet)standIn.Comm.m_CommObject;
                // Bound to port 0 and stopped at once, the listener yields a port that nothing
                // listens on, so Open fails.
                var silent = new TcpListener(IPAddress.Loopback, 0);
                silent.Start();
                int deadPort = ((IPEndPoint)silent.LocalEndpoint).Port;
                silent.Stop();

                telnet.m_TelnetPref.m_Port = deadPort;
                telnet.Open();
                Assert.Equal(Mode.Disconnected, standIn.Comm.Mode);
                telnet.m_TelnetPref.m_Port = standIn.Port;
                // With the port restored, the same Telnet object connects and logs in, so the
                // failed attempt held nothing back.
                Assert.Equal(DeviceState.Ok, Device.Login(Connect(standIn), ""));
                telnet.Close();
                // The log file is read only after Close, and the marker shows that the second
                // session wrote to it.
                Assert.Contains("-->>", File.ReadAllText(standIn.Comm.m_StorageDir + "\\Log.txt"));
            }
        }

        [Fact]
        public void Login_after_a_wrong_password_takes_the_next_one()
        {
            using (StandIn standIn = new StandIn(password: "secret"))
            {
                Comm comm = Connect(standIn);
                Assert.Equal(DeviceState.WrongPassword, Device.Login(comm, "bad"));
                // The same Comm accepts a second attempt after a refusal.
                Assert.Equal(DeviceState.Ok, Device.Login(comm, "secret"));
            }
        }

        [Theory]
        [InlineData(Device.m_DeviceStringProEth)]
        [InlineData(Device.m_DeviceStringIQ)]
        public void Command_mode_answers_ATI_and_Exit_leaves_it(string model)
        {
            using (StandIn standIn = new StandIn(model))
            {
                Comm comm = Connect(standIn);
                Assert.Equal(DeviceState.Ok, Device.Login(comm, ""));
                DeviceInitState init;
                Assert.Equal(DeviceState.Ok, Device.SolveAtMode(comm, "", out init));
                Assert.Equal(DeviceInitState.Commands, init);

                // With Commands as the starting state, Exit must not send the data-mode command.
                new Device(comm) { m_InitState = init }.Exit(comm);
                Assert.False(AtoSent());
            }
        }

        [Fact]
        public void Data_mode_is_escaped_with_plus_and_Exit_returns_to_it()
        {
            using (StandIn standIn = new StandIn(dataMode: true))
            {
                Comm comm = Connect(standIn);
                DeviceInitState init;
                // SolveAtMode has to leave data mode itself and report Data, so Exit then sends
                // Device.m_ToDataMode to put the device back.
                Assert.Equal(DeviceState.Ok, Device.SolveAtMode(comm, null, out init));
                Assert.Equal(DeviceInitState.Data, init);

                new Device(comm) { m_InitState = init }.Exit(comm);
                Assert.True(AtoSent());
            }
        }

        [Theory]
        [InlineData("secret", DeviceState.Ok)]
        [InlineData("bad", DeviceState.WrongPassword)]
        [InlineData(null, DeviceState.WrongPassword)]
        public void Data_mode_password_prompt(string given, DeviceState expected)
        {
            using (StandIn standIn = new StandIn(password: "secret", dataMode: true))
            {
                DeviceInitState init;
                // With a password set in data mode, SolveAtMode answers the prompt with given;
                // null is refused just like a wrong password.
                Assert.Equal(expected, Device.SolveAtMode(Connect(standIn), given, out init));
            }
        }
    }
}
