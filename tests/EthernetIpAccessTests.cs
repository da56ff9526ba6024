/*
 * Saves the Ethernet control's settings through StandIn.OpenAndClose, then reads them back with
 * the Ethernet model's three get commands and parsers. Other tests feed the parsers literal
 * replies and check which device type receives the model's commands. The IP access control sends
 * its AT commands through the static CfgCommands.ExecuteAtCommand hook instead; the test sets that
 * hook before use and clears it in finally. Find here wants exactly one control of the given name.
 */
using System.Linq;
using System.Windows.Forms;
using SydaLin;
using SydaLin.CfgControls;
using Xunit;
using Eth = SydaLin.CfgEthernetModel;

namespace Tests
{
    // The Ethernet and IP access tabs.
    public class EthernetIpAccessTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws when the name is absent and also when it appears more than once in the
            // tree.
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Fact]
        public void EthernetFixedAddressIsSavedAndReadBack()
        {
            using (var s = new StandIn())
            using (var control = new CfgEthernetControl { OpenAndCloseCom = s.OpenAndClose })
            {
                Find<RadioButton>(control, "radioButtonIPStatic").Checked = true;
                Find<RadioButton>(control, "radioButtonETH").Checked = true;
                Find<RadioButton>(control, "radioButtonLED_ETH").Checked = true;
                Find<TextBox>(control, "textBoxIP").Text = "192.168.10.20";
                Find<TextBox>(control, "textBoxSubnet").Text = "255.255.255.0";
                Find<TextBox>(control, "textBoxGateway").Text = "192.168.10.1";
                Find<TextBox>(control, "textBoxDNS1").Text = "8.8.8.8";
                Find<TextBox>(control, "textBoxDNS2").Text = "8.8.4.4";
                Find<Button>(control, "buttonSave").PerformClick();

                // Read back the way Main.LoadConfigurationWithoutOpening does.
                var back = new Eth();
                // All three reads share one session. Each Parse method fills only its own part of
                // the model, so together they rebuild what was saved.
                Assert.True(s.OpenAndClose(dev =>
                {
                    var w = new CfgWriter(dev);
                    // CfgWriter.Write sends a raw command and returns the reply text that the
                    // parser takes.
                    back.ParseGetResult(w.Write(CfgEthernetCommands.CmdGet()));
                    back.ParseGetPrimaryChannelResult(w.Write(CfgEthernetCommands.CmdGetPrimaryChannel()));
                    back.ParseGetLEDResult(w.Write(CfgEthernetCommands.CmdGetLED()));
                }));
                Assert.Equal(Eth.MethodEnum.FIXED, back.Method);
                Assert.Equal(new[] { "192.168.10.20", "255.255.255.0", "192.168.10.1", "8.8.8.8", "8.8.4.4" },
                    new[] { back.FixedIP, back.Mask, back.Gateway, back.DNS1, back.DNS2 });
                Assert.Equal(Eth.PrimaryChannelEnum.ETH, back.PrimaryChannel);
                // LEDSignalization also uses PrimaryChannelEnum, so ETH is the expected value for
                // both.
                Assert.Equal(Eth.PrimaryChannelEnum.ETH, back.LEDSignalization);
            }
        }

        [Fact]
        public void EthernetRepliesAreParsedAndARowlessReplyLeavesNothing()
        {
            var m = new Eth();
            // Each reply begins with the echoed command and CR CR LF, then one row per key and OK.
            // LOCAL_IP comes before IP here, and the check on (FixedIP, LocalIP) shows values are
            // placed by key, not by row order.
            Assert.True(m.ParseGetResult("at^sceth?\r\r\n^SCETH: \"METHOD\",\"DHCP\"\r\n^SCETH: \"LOCAL_IP\",\"10.0.0.7\"\r\n" +
                "^SCETH: \"IP\",\"10.0.0.5\"\r\nOK\r\n"));
            Assert.Equal((Eth.MethodEnum?)Eth.MethodEnum.DHCP, m.Method);
            Assert.Equal(("10.0.0.5", "10.0.0.7"), (m.FixedIP, m.LocalIP));
            Assert.True(m.ParseGetPrimaryChannelResult("at^scethch?\r\r\n^SCETHCH: \"ETH\"\r\nOK\r\n"));
            Assert.Equal(Eth.PrimaryChannelEnum.ETH, m.PrimaryChannel);
            Assert.True(m.ParseGetLEDResult("at^scethled?\r\r\n^SCETHLED: \"GSM\"\r\nOK\r\n"));
            Assert.Equal(Eth.PrimaryChannelEnum.GSM, m.LEDSignalization);

            // A reply with no rows returns false and also resets values: Method and LocalIP, set
            // by the first parse, are null afterwards.
            Assert.False(m.ParseGetResult("at^sceth?\r\r\nOK\r\n"));
            Assert.Null(m.Method);
            Assert.Null(m.LocalIP);
            // An ERROR reply returns false and resets LEDSignalization, which was GSM before.
            Assert.False(m.ParseGetLEDResult("at^scethled?\r\r\nERROR\r\n"));
            Assert.Null(m.LEDSignalization);
        }

        [Fact]
        public void EthernetSettingsGoOnlyToTheEthernetModel()
        {
            var m = new Eth { Method = Eth.MethodEnum.DHCP };
            // The plain PRO type gets no commands. The ETH type gets the method, then the save
            // command, and nothing for fields left unset.
            Assert.Empty(m.ToDevice(ModelBase.DeviceTypeEnum.SMARTCOM_PRO));
            Assert.Equal(new[] { CfgEthernetCommands.CmdSetMethod("DHCP"), CfgEthernetCommands.CmdSave() },
                m.ToDevice(ModelBase.DeviceTypeEnum.SMARTCOM_PRO_ETH));
        }

        [Fact]
        public void IpAccessSwitchedOnAndListEditedThroughTheTab()
        {
            using (var s = new StandIn())
            using (var control = new CfgIPAccessControl())
            using (var back = new CfgIPAccessControl())
            {
                // The hook is static, so it is cleared in finally to keep it from reaching other
                // tests.
                CfgCommands.ExecuteAtCommand = s.ExecuteAtCommand;
                try
                {
                    ListBox list = Find<ListBox>(control, "listBoxAddresses");
                    Find<Button>(control, "buttonRefresh").PerformClick();
                    // before counts the addresses the device already holds; the checks below skip
                    // past them.
                    int before = list.Items.Count;
                    Find<CheckBox>(control, "checkBoxEnabled").Checked = true;
                    // The second address has spaces around it and is stored trimmed.
                    foreach (string address in new[] { "10.1.1.1", " 10.2.2.2 " })
                    {
                        Find<TextBox>(control, "textBoxAddress").Text = address;
                        Find<Button>(control, "buttonAdd").PerformClick();
                    }
                    Assert.Equal(new[] { "10.1.1.1", "10.2.2.2" }, control.Model.Addresses.Skip(before));

                    list.SelectedIndex = before;
                    Find<Button>(control, "buttonRemove").PerformClick();
                    Assert.Equal(new[] { "10.2.2.2" }, control.Model.Addresses.Skip(before));
                    Assert.Equal(before + 1, list.Items.Count);

                    // A second control refreshed from the device sees both the switch and the
                    // list, although no save was clicked, so each change was written at once.
                    Find<Button>(back, "buttonRefresh").PerformClick();
                    Assert.True(back.IsEnabled);
                    Assert.Equal(control.Model.Addresses, back.Model.Addresses);

                    // Clearing and unticking empty the device list and turn access off; the first
                    // control's list box is emptied as well.
                    Find<Button>(control, "buttonClear").PerformClick();
                    Find<CheckBox>(control, "checkBoxEnabled").Checked = false;
                    Find<Button>(back, "buttonRefresh").PerformClick();
                    Assert.False(back.IsEnabled);
                    Assert.Empty(back.Model.Addresses);
                    Assert.Empty(list.Items);
                }
                finally
                {
                    CfgCommands.ExecuteAtCommand = null;
                }
            }
        }

        [Fact]
        public void IpAddressOutsideTheOctetRangeIsRefused()
        {
            // Four octets of 0 to 255 are needed: 256 fails in the first octet, and an address
            // with three octets fails.
            Assert.True(CfgInputValidator.IsIpAddress("255.0.10.199"));
            Assert.False(CfgInputValidator.IsIpAddress("256.1.1.1"));
            Assert.False(CfgInputValidator.IsIpAddress("10.1.1"));
        }
    }
}
