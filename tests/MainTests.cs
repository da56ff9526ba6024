using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonUtils;
using Communication;
using hipconflib;
using SydaLin;
using SydaLinProgram;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs of the main form: start, communication settings, read, language, view, about, the
    /// terminal console, export/import and factory reset, driven through Main as a user would (its
    /// private handlers by name), and the common parts they rest on.
    /// </summary>
    public class MainTests
    {
        /// <summary>
        /// Only instance members are found. A wrong name makes GetField or GetMethod return null,
        /// and Get or Call then throws NullReferenceException.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

        /// <summary>
        /// An exception from the invoked method arrives wrapped in TargetInvocationException.
        /// </summary>
        static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }

        /// <summary>Starts the program's form; fresh drops the saved preferences first.</summary>
        static Main Start(bool fresh, StandIn standIn = null)
        {
            // File.Delete does not throw when the file is already absent.
            if (fresh) File.Delete(AppConfig.ApplicationDataDirectory + Main.m_IniFileName);
            // One Main per run in the program: drop the models and handlers of earlier tests' forms.
            ModelBase.PersistentModels.Clear();
            // Nulling the private static event field drops all its subscribers at once, including
            // those of closed forms.
            typeof(CommonUtils.National).GetField("OnLanguageChanged", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Main main = new Main();
            main.Show();
            if (standIn != null)
            {
                Get<ToolStripTextBox>(main, "tbedAddress").Text = "127.0.0.1";
                Get<Telnet>(main, "m_Telnet").m_TelnetPref.m_Port = standIn.Port;
            }
            return main;
        }

        static string MenuText(Main main) { return Get<ToolStripMenuItem>(main, "fileToolStripMenuItem").Text; }

        [Fact]
        public void FirstStartShowsAllTabsInEnglish()
        {
            Main main = Start(true);
            TabControl tabs = Get<TabControl>(main, "tabControl1");
            // With the ini deleted nothing is hidden, so all 13 pages are present.
            Assert.Equal(13, tabs.TabPages.Count);
            Assert.Equal("File", MenuText(main));
            Assert.DoesNotContain(tabs.TabPages.Cast<TabPage>(), t => t.Text.StartsWith("err("));
            Assert.EndsWith("(PRO)", Get<TabPage>(main, "tabPageWMBus").Text);
            Assert.EndsWith("(ETH)", Get<TabPage>(main, "tabPageEth").Text);
            main.Close();
        }

        [Fact]
        public void LanguageSwitchIsKeptAcrossRuns()
        {
            Main main = Start(true);
            // A page hidden during the switch comes back in the new language.
            TabPage errors = Get<TabPage>(main, "tabPage4");
            ToolStripItemCollection view = Get<ToolStripMenuItem>(main, "viewToolStripMenuItem").DropDownItems;
            // View items are ToolStripButtons whose Tag is the page they toggle; one click hides
            // the page and the next shows it again.
            view.Cast<ToolStripButton>().Single(i => i.Tag == errors).PerformClick();
            Get<ToolStripMenuItem>(main, "czToolStripMenuItem").PerformClick();
            Assert.Equal("Soubor", MenuText(main));
            view.Cast<ToolStripButton>().Single(i => i.Tag == errors).PerformClick();
            Assert.Equal("Chyby", errors.Text);
            // The list column on that page follows the language too, compared with
            // National.GetText for the current language.
            Assert.Equal(CommonUtils.National.GetText("CFG_ERR_COLUMN_RECORD"), errors.Controls[0].Controls.OfType<ListView>().Single().Columns[0].Text);
            main.Close();

            // Start(false) keeps the ini, so the Czech menu shows the language choice was saved.
            main = Start(false);
            Assert.Equal("Soubor", MenuText(main));
            Get<ToolStripMenuItem>(main, "engToolStripMenuItem").PerformClick();
            Assert.Equal("File", MenuText(main));
            main.Close();
        }

        [Fact]
        public void HiddenTabIsKeptAndComesBackInItsPlace()
        {
            Main main = Start(true);
            TabControl tabs = Get<TabControl>(main, "tabControl1");
            TabPage rs232 = Get<TabPage>(main, "tabPage2");
            // place is the page's index before hiding. After a restart, showing the page again
            // must put it back at that index.
            int place = tabs.TabPages.IndexOf(rs232);
            ToolStripItemCollection view = Get<ToolStripMenuItem>(main, "viewToolStripMenuItem").DropDownItems;
            ToolStripButton item = view.Cast<ToolStripButton>().Single(i => i.Tag == rs232);
            item.PerformClick();
            Assert.False(tabs.TabPages.Contains(rs232));
            main.Close();

            // The page stays hidden after a restart, so the hidden set is kept in the ini.
            main = Start(false);
            tabs = Get<TabControl>(main, "tabControl1");
            rs232 = Get<TabPage>(main, "tabPage2");
            Assert.False(tabs.TabPages.Contains(rs232));
            view = Get<ToolStripMenuItem>(main, "viewToolStripMenuItem").DropDownItems;
            view.Cast<ToolStripButton>().Single(i => i.Tag == rs232).PerformClick();
            Assert.Equal(place, tabs.TabPages.IndexOf(rs232));
            main.Close();
        }

        [Fact]
        public void SerialSettingsOfferOnlyStopBitsThatLoadAgain()
        {
            // A new folder under the temp path holds the settings written here and is removed at
            // the end.
            Comm comm = new Comm { StorageDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) };
            Directory.CreateDirectory(comm.m_StorageDir);
            comm.LoadSettings();
            Serial serial = new Serial(comm);
            serial.LoadSettings();
            SerialSettingsCtrl settings = new SerialSettingsCtrl();
            settings.cbCom.Items.Add("COM1"); // as a Windows machine lists its ports
            serial.SetSettingsControl(settings);
            // Each offered stop-bits value is saved and then loaded by a new Serial. The test
            // passes if LoadSettings accepts every one without throwing.
            foreach (object stopBits in settings.cbStopBits.Items)
            {
                settings.cbStopBits.SelectedItem = stopBits;
                settings.SaveSettings();
                new Serial(comm).LoadSettings();
            }
            Directory.Delete(comm.m_StorageDir, true);
        }

        [Fact]
        public void ReadSurvivesAnOddFirmwareAndAFailedJobReleasesTheTerminal()
        {
            using (StandIn standIn = new StandIn())
            {
                Main main = Start(true, standIn);
                // A firmware text of another form counts as 0.0: no encryption, no crash.
                Call(main, "GetFirmwareVersion", "");

                // A job that throws still leaves the device, closes the port and frees the menus.
                var e = Assert.Throws<TargetInvocationException>(() =>
                    Call(main, "OpenAndCloseComm", (OnComOpenedDelegate)(dev => throw new InvalidOperationException("job"))));
                // The inner message shows the job's own exception came through. Afterwards both
                // flags are false, the Comm is Disconnected, and a fresh ati through
                // main.ExecuteAtCommand still gets OK.
                Assert.Equal("job", e.InnerException.Message);
                Assert.False(Get<bool>(main, "flagOpen"));
                Assert.False(Get<bool>(main, "flagInProgress"));
                Assert.Equal(Mode.Disconnected, Get<Comm>(main, "m_Communication").Mode);
                Assert.True(CfgCommands.IsOk(main.ExecuteAtCommand("ati")[0]));
                main.Close();
            }
        }

        [Fact]
        public void ThreeStateButtonHoverAndVeto()
        {
            Bitmap hoverChecked = new Bitmap(1, 1);
            ThreeStateButton button = new ThreeStateButton { HoverImageChecked = hoverChecked };
            // In Indeterminate, HoverImage returns the HoverImageChecked bitmap itself.
            button.CheckState = CheckState.Indeterminate;
            Assert.Same(hoverChecked, button.HoverImage);

            // A vetoed change to Unchecked changes nothing; the next change is still announced.
            bool veto = false;
            int announced = 0;
            // abort arrives by ref; setting it true vetoes the coming change.
            button.BeforeSelect += (ThreeStateButton b, ref bool abort) => abort = veto;
            button.AfterSelect += b => announced++;
            veto = true;
            button.CheckState = CheckState.Unchecked;
            veto = false;
            // Resetting announced after the vetoed change makes the count cover only the change to
            // Checked, which still raises AfterSelect once.
            announced = 0;
            button.CheckState = CheckState.Checked;
            Assert.Equal(1, announced);
        }

        [Fact]
        public void SerializersKeepFilesAndLoadNoAssemblyTwice()
        {
            string file = Path.GetTempFileName();
            // A failed save keeps the file that was there.
            File.WriteAllText(file, "old");
            // ThrowsAny accepts InvalidOperationException or any subclass of it.
            Assert.ThrowsAny<InvalidOperationException>(() => GenericSerializer.SaveAs<object>(new Version(1, 2), file));
            Assert.Equal("old", File.ReadAllText(file));

            // A serializer with extra types is built once, not one new assembly a call (the runner
            // may load one or two of its own meanwhile).
            Type[] extra = { typeof(CommPref) };
            // A first round trip builds the serializer for these extra types before the assemblies
            // are counted.
            GenericSerializer.Deserialize<object>(GenericSerializer.Serialize<object>(new CommPref(), extra), extra);
            int loaded = AppDomain.CurrentDomain.GetAssemblies().Length;
            for (int i = 0; i < 10; i++)
                Assert.IsType<CommPref>(GenericSerializer.Deserialize<object>(GenericSerializer.Serialize<object>(new CommPref(), extra), extra));
            // Ten round trips may add up to three assemblies, whereas one new assembly per call
            // would add ten.
            Assert.InRange(AppDomain.CurrentDomain.GetAssemblies().Length - loaded, 0, 3);

            // An ini file written twice by one object keeps its section header.
            IniFile ini = new IniFile(file);
            // Each pass writes the version and a value, then flushes. After Load, the second
            // value, 2, is read from the Main section.
            for (int i = 1; i <= 2; i++)
            {
                ini.WriteVer("1");
                ini.WriteString("Main", "Port", i.ToString());
                ini.Flush();
            }
            ini.Load();
            Assert.Equal("2", ini.ReadString("Main", "Port", ""));
            File.Delete(file);
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            Start(true).Close();
            About about = new About();
            // Texts of the About form's top-level controls are joined so that one Contains finds
            // both the name and the assembly version.
            string texts = string.Join("|", about.Controls.Cast<Control>().Select(c => c.Text));
            Assert.Contains("Terminal configuration program", texts);
            Assert.Contains(typeof(Main).Assembly.GetName().Version.ToString(), texts);
        }

        [Fact]
        public void ConsoleSendsAndKeepsHistoryNewestFirst()
        {
            using (StandIn standIn = new StandIn())
            {
                Main main = Start(true, standIn);
                TextBox command = Get<TextBox>(main, "textBoxCommand");
                ListBox history = Get<ListBox>(main, "listBoxHistory");
                // ati3 is sent twice but listed once and moved to the top, so the history reads
                // ati3, ati4, ati.
                foreach (string cmd in new[] { "ati", "ati3", "ati4", "ati3" })
                {
                    command.Text = cmd;
                    Call(main, "buttonSend_Click", null, EventArgs.Empty);
                }
                // textBox2 collects the replies, including the full answer to ati: the device
                // string, CRLF and OK.
                Assert.Contains(Device.m_DeviceStringProEth + "\r\nOK\r\n", Get<TextBox>(main, "textBox2").Text);
                Assert.Equal(new[] { "ati3", "ati4", "ati" }, history.Items.Cast<string>());

                history.SelectedItem = "ati4";
                // Delete on the selected history entry removes it.
                Call(main, "listBoxHistory_KeyDown", history, new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "ati3", "ati" }, history.Items.Cast<string>());

                // Twenty-five more entries go in at the top, 27 in all. After a restart 20 remain,
                // with the newest, at24, first.
                for (int i = 0; i < 25; i++) history.Items.Insert(0, "at" + i);
                main.Close();
                main = Start(false);
                history = Get<ListBox>(main, "listBoxHistory");
                Assert.Equal(20, history.Items.Count);
                Assert.Equal("at24", history.Items[0]);
                main.Close();
            }
        }

        [Fact]
        public void ExportedFileWritesTheTerminalBack()
        {
            using (StandIn standIn = new StandIn())
            {
                Main main = Start(true, standIn);
                // Setting auth_ip to 1 turns IP access on, so the export holds IsEnabled true with
                // the address list the StandIn already has.
                standIn.ExecuteAtCommand("at^sccfg=\"auth_ip\",1");
                Call(main, "LoadConfiguration");
                Configuration cfg = new Configuration();
                // Only CfgMode is copied in by hand; the WMBus and Ethernet models still reach the
                // file, as the two Contains checks show.
                cfg.DataModel.CompatibilityModel.CfgMode = Get<CfgModeControl>(main, "cfgModeControl1").GetCfg() as CfgMode;
                string file = Path.GetTempFileName();
                Assert.True(cfg.SaveToFile(file));
                Assert.Contains("CfgWMBusModel", File.ReadAllText(file));
                Assert.Contains("CfgEthernetModel", File.ReadAllText(file));
                // Whitespace is stripped before matching, so the XML indentation does not matter.
                Assert.Contains("<IsEnabled>true</IsEnabled><Addresses><string>192.168.1.10</string></Addresses>", System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(file), @"\s", ""));

                // Each ExecuteAtCommand call sends its commands in turn. The APN, UDF list, IP
                // access list and auth_ip are all changed, so the import has each of them to
                // restore.
                standIn.ExecuteAtCommand("at^sccfg=\"GPRS_APN\",\"changed\"", "at^scudf=\"clear\"");
                standIn.ExecuteAtCommand("at^scipauth=\"clear\"", "at^sccfg=\"auth_ip\",0");
                Configuration back = new Configuration();
                Assert.True(back.ReadFromFile(file));
                Assert.True(standIn.OpenAndClose(dev =>
                {
                    // The models go out for the ETH type, and CfgMode is written on its own with
                    // CfgWriter in the same session.
                    back.SaveToDeviceWithoutOpening(dev, ModelBase.DeviceTypeEnum.SMARTCOM_PRO_ETH);
                    new CfgWriter(dev).WriteCfgMode(back.DataModel.CompatibilityModel.CfgMode, false);
                }));
                // read[0] answers at^sccfg? and read[1] answers at^scudf?, so the APN, the UDF
                // condition and AUTH_IP 1 are checked as the device now reports them.
                string[] read = standIn.ExecuteAtCommand("at^sccfg?", "at^scudf?");
                Assert.Contains("\"internet\"", read[0]);
                Assert.Contains("$DIN1&!$DIN2", read[1]);
                Assert.Contains("AUTH_IP\",1", read[0]);
                // Reloading into the form shows the IP access address restored after the clear.
                Call(main, "LoadConfiguration");
                Assert.Contains("192.168.1.10", Get<SydaLin.CfgControls.CfgIPAccessControl>(main, "cfgIPAccessControl1").Model.Addresses);
                // A missing file makes ReadFromFile return false rather than throw.
                Assert.False(back.ReadFromFile(file + ".missing"));
                main.Close();
            }
        }

        [Fact]
        public void FactoryResetBringsDefaultsBack()
        {
            using (StandIn standIn = new StandIn())
            {
                Main main = Start(true, standIn);
                standIn.ExecuteAtCommand("at^sccfg=\"GPRS_APN\",\"changed\"");
                // at^scfres goes through the form's own ExecuteAtCommand; the reload then shows
                // the APN back at "internet" instead of "changed".
                Assert.True(CfgCommands.IsOk(main.ExecuteAtCommand("at^scfres")[0]));
                Call(main, "LoadConfiguration");
                Assert.Equal("internet", (Get<CfgModeControl>(main, "cfgModeControl1").GetCfg() as CfgMode).m_Gprs_Apn);
                main.Close();
            }
        }
    }
}
