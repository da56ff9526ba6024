/*
 * Builds firmware images in memory, uploads them with CfgWriter.WriteFirmware inside a StandIn
 * session, and reads the outcome from the upload control's log box and progress bar. One run
 * finishes, one is stopped from a log handler, and one is refused for its mark.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonUtils;
using SydaLin;
using Xunit;

namespace Tests
{
    // Firmware upload through CfgWriter.WriteFirmware, as Main.firmwareDownload runs it.
    // Main.checkFirmwareData shows a modal box on every refusing path but the short file, and is
    // private to Main, so the file checks are covered here by the terminal's own refusal.
    public class FirmwareTests
    {
        /// <summary>
        /// A 16-byte header followed by the payload. The mark and 'C' start the header, and the
        /// payload length sits at offset 12 as a four-byte int in machine byte order. Each payload
        /// byte is (i * 7) cut to a byte.
        /// </summary>
        static byte[] Image(int payload, char mark = 'S')
        {
            var data = new byte[16 + payload];
            data[0] = (byte)mark; data[1] = (byte)'C';
            data[4] = 1; data[5] = 9;
            BitConverter.GetBytes(payload).CopyTo(data, 12);
            for (int i = 16; i < data.Length; i++) data[i] = (byte)(i * 7);
            return data;
        }

        static TextBox LogBox(CfgFwDownloadControl c) => (TextBox)c.Controls.Find("textBoxLog", true).Single();
        static int Progress(CfgFwDownloadControl c) => c.Controls.Find("progressBar1", true).OfType<ProgressBar>().Single().Value;

        static bool Upload(StandIn stand, CfgFwDownloadControl control, byte[] data)
        {
            bool ok = false;
            // WriteFirmware's result leaves through the lambda, since OpenAndClose's bool only
            // says whether the session ran.
            Assert.True(stand.OpenAndClose(dev => ok = new CfgWriter(dev).WriteFirmware(control, data)));
            return ok;
        }

        [Fact]
        public void GoodFileIsSentBlockByBlockToTheEnd()
        {
            var data = Image(3000);
            using (var stand = new StandIn())
            using (var control = new CfgFwDownloadControl())
            {
                Assert.True(Upload(stand, control, data));
                string log = LogBox(control).Text;
                Assert.Contains("0x0-0xF,", log);
                // The last range ends at the final byte: 16 + 3000 - 1 = 3015, logged as 0xBC7.
                Assert.Contains("0x" + (data.Length - 1).ToString("X") + ",", log);
                Assert.Contains(National.GetText("FW_UPLOAD_FINISHED"), log);
                // Progress reaches 1000 on a finished upload, while the stopped run stays below
                // it.
                Assert.Equal(1000, Progress(control));
            }
        }

        [Fact]
        public void StopDuringUploadCancelsIt()
        {
            using (var stand = new StandIn())
            using (var control = new CfgFwDownloadControl())
            {
                control.buttonStop.Enabled = true; // as Main.EnableControls(false) leaves it
                TextBox log = LogBox(control);
                // TextChanged fires during WriteFirmware, so Stop is clicked mid-upload once a
                // range starting at 0x10 is logged.
                log.TextChanged += (s, e) => { if (log.Text.Contains("0x10-")) control.buttonStop.PerformClick(); };

                Assert.False(Upload(stand, control, Image(5000)));
                // CancelUpgrade is false again after the upload gives up, so it does not carry
                // over to a next upload.
                Assert.False(control.CancelUpgrade);
                Assert.DoesNotContain(National.GetText("FW_UPLOAD_FINISHED"), log.Text);
                Assert.True(Progress(control) < 1000);
            }
        }

        [Fact]
        public void TerminalRefusesWrongMark()
        {
            using (var stand = new StandIn())
            using (var control = new CfgFwDownloadControl())
            {
                Assert.False(Upload(stand, control, Image(2000, 'X')));
                Assert.Contains(National.GetText("FW_ERROR_FW_MARK"), LogBox(control).Text);
            }
        }
    }
}
