/*
 * Drives the WMBus, RTC and Charger configuration controls of a PRO model against a StandIn
 * terminal, and checks what each control parses from the replies. Commands go through
 * StandIn.ExecuteAtCommand, which opens a connection, sends one or two commands and closes again.
 * A change is therefore seen only if the terminal keeps it from one connection to the next. The
 * last two tests give raw reply strings straight to the parsers, without any terminal.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SydaLin;
using SydaLin.CfgControls;
using Xunit;

namespace Tests
{
    // The WMBus, RTC and Charger tabs of PRO models.
    public class ProTabsTests
    {
        [Fact]
        public void WMBusAddedDeviceIsListed()
        {
            // Device.m_DeviceStringPro selects the PRO model; StandIn otherwise starts the ProEth
            // one.
            using (var s = new StandIn(Device.m_DeviceStringPro))
            {
                // Both commands run in one connection: r[0] is the reply to the add and r[1] is
                // the list read right after it. If the connection fails, both stay empty strings.
                string[] r = s.ExecuteAtCommand(CfgWMBusCommands.CmdAddDevice("ABC", "1234", "400", null, null),
                    CfgWMBusCommands.CmdGetDevices());
                Assert.True(CfgCommands.IsOk(r[0]));

                // No delegates are set on this control, so it only parses the list it is given.
                var control = new CfgWMBusControl();
                control.ParseDeviceList(r[1]);
                // The device is matched on the code, serial and timeout passed to CmdAddDevice.
                Assert.Contains(control.Model.Devices, d => (d.Code, d.SerialNumber, d.Timeout) == ("ABC", "1234", "400"));

                // A US device: the version goes quoted, as the command's syntax gives it.
                r = s.ExecuteAtCommand(CfgWMBusCommands.CmdAddDevice("ABD", "5678", "0", "4c", "01"),
                    CfgWMBusCommands.CmdGetDevices());
                Assert.True(CfgCommands.IsOk(r[0]));
                control.ParseDeviceList(r[1]);
                // The version was sent as "4c" and is expected back in upper case.
                Assert.Contains(control.Model.Devices, d => (d.Code, d.Version, d.Device) == ("ABD", "4C", "01"));
            }
        }

        [Fact]
        public void WMBusExportKeepsTheMessagesWhenTheFileCannotBeWritten()
        {
            // The private static documents folder is reached by reflection so the export can be
            // pointed elsewhere. It is saved first and restored in the finally block, because the
            // field is static and shared.
            FieldInfo documents = typeof(AppConfig).GetField("m_userDocumentsDirectory", BindingFlags.NonPublic | BindingFlags.Static);
            object saved = documents.GetValue(null);
            using (var s = new StandIn(Device.m_DeviceStringPro))
            using (var control = new CfgWMBusControl { ExecuteAtCommand = s.ExecuteAtCommand, OpenAndCloseCom = s.OpenAndClose })
            {
                // A folder that exists and takes no new file.
                documents.SetValue(null, "/proc/");
                // Every message box is answered OK: the confirmation and the error.
                var answer = new Timer { Interval = 100 };
                // The control waits while a message box is open, so answering it is left to this
                // timer. It finds the boxes by the type name of their form.
                answer.Tick += (o, e) =>
                {
                    // ToList copies the open forms first, because closing a box changes
                    // Application.OpenForms.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        box.DialogResult = DialogResult.OK;
                };
                answer.Start();
                try
                {
                    // The private Export click handler is called directly, with a null sender.
                    typeof(CfgWMBusControl).GetMethod("buttonExport_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(control, new object[] { null, EventArgs.Empty });
                }
                finally
                {
                    answer.Stop();
                    documents.SetValue(null, saved);
                }
                // A fresh connection still reports two messages, so the export that failed to
                // write its file has not cleared them on the terminal.
                Assert.Contains("\"MESS_CNT\",2", s.ExecuteAtCommand(CfgWMBusCommands.CmdGetDevices())[0]);
            }
        }

        [Fact]
        public void RtcSetFromPcIsReadBack()
        {
            using (var s = new StandIn(Device.m_DeviceStringPro))
            {
                // The clock is first set to another time with an offset of -5 h, so the checks
                // below pass only if SetTimeFromPC overwrote it.
                s.ExecuteAtCommand(CfgRTCCommands.CmdSetTime(new DateTime(2001, 2, 3, 4, 5, 6), TimeSpan.FromHours(-5)));
                var control = new CfgRTCSettingsControl { ExecuteAtCommand = s.ExecuteAtCommand };
                Assert.True(control.SetTimeFromPC());

                DateTimeOffset? t = control.ParseSmartComTime(s.ExecuteAtCommand(CfgRTCCommands.CmdGetTime())[0]);
                Assert.True(t.HasValue);
                // The clock read back must be within 5 s of now and carry the PC's local offset.
                Assert.InRange((t.Value - DateTimeOffset.Now).TotalSeconds, -5, 5);
                Assert.Equal(DateTimeOffset.Now.Offset, t.Value.Offset);
            }
        }

        [Fact]
        public void ChargerLimitsSavedAndStarted()
        {
            using (var s = new StandIn(Device.m_DeviceStringPro))
            {
                var control = new CfgChargerControl { ExecuteAtCommand = s.ExecuteAtCommand };
                control.Model.Voltage = 14400;
                control.Model.Current = 2500;
                Assert.True(control.Model.SaveData());

                // Voltage is zeroed so that only LoadData can bring back 14400.
                control.Model.Voltage = 0;
                Assert.True(control.Model.LoadData());
                control.UpdateGUI();
                // UpdateGUI copies the model into the numericUpDownVoltage control, whose Value is
                // a decimal.
                Assert.Equal(14400m, ((NumericUpDown)control.Controls.Find("numericUpDownVoltage", true)[0]).Value);
                Assert.Equal(2500, control.Model.Current);

                // START must change the State reported after the command.
                string before = control.Model.State;
                Assert.True(control.Model.SendCommand(CfgChargerModel.CommandsEnum.START));
                Assert.NotEqual(before, control.Model.State);
            }
        }

        [Theory]
        [InlineData("+0200", 120)]
        [InlineData("-0330", -210)]
        public void ClockReplyKeepsItsOffset(string zone, int minutes)
        {
            // The reply holds the echoed command, then ^SCCLK with a yy/MM/dd date and a ±hhmm
            // zone, then OK. For example "-0330" means -(3×60+30) = -210 minutes.
            DateTimeOffset? t = new CfgRTCSettingsControl().ParseSmartComTime(
                "at^scclk?\r\r\n^SCCLK: \"20/08/04,11:50:04" + zone + "\"\r\nOK\r\n");
            // The year "20" must read as 2020, and the zone must become the offset.
            Assert.Equal(new DateTimeOffset(2020, 8, 4, 11, 50, 4, TimeSpan.FromMinutes(minutes)), t);
        }

        [Fact]
        public void ChargerReplyThatDoesNotMatchResetsToUnknown()
        {
            // Nonzero starting values show that the failed parse resets every field.
            var model = new CfgChargerModel { State = "IDLE", Voltage = 12, Current = 3 };
            Assert.False(model.ParseGetResult("at^scchg?\r\r\nERROR\r\n"));
            // A reply without an ^SCCLK line fails to parse and leaves State "UNKNOWN" with
            // Voltage and Current at 0.
            Assert.Equal(("UNKNOWN", 0, 0), (model.State, model.Voltage, model.Current));
        }
    }
}
