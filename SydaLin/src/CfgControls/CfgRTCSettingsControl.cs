/*
 * Shows the terminal's clock and sets it to the PC's time through the ExecuteAtCommand delegate,
 * which must be assigned before SetTimeFromPC runs. The set and a read are sent in one call, and
 * the read reply goes through ParseSmartComTime, so the text box shows what the terminal reports
 * afterwards.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SydaLin.CfgControls
{
    /// <summary>
    /// Shows the terminal's clock and sets it from the PC's time.
    /// </summary>
    public class CfgRTCSettingsControl : UserControl
    {
        #region Components

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxClock;
        private Label labelTime;
        private TextBox textBoxTime;
        private Button buttonSetFromPC;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxClock = new System.Windows.Forms.GroupBox();
            this.labelTime = new System.Windows.Forms.Label();
            this.textBoxTime = new System.Windows.Forms.TextBox();
            this.buttonSetFromPC = new System.Windows.Forms.Button();
            this.groupBoxClock.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxClock
            // 
            this.groupBoxClock.Controls.Add(this.labelTime);
            this.groupBoxClock.Controls.Add(this.textBoxTime);
            this.groupBoxClock.Controls.Add(this.buttonSetFromPC);
            this.groupBoxClock.Location = new System.Drawing.Point(3, 3);
            this.groupBoxClock.Name = "groupBoxClock";
            this.groupBoxClock.Size = new System.Drawing.Size(446, 60);
            this.groupBoxClock.TabIndex = 0;
            this.groupBoxClock.TabStop = false;
            this.groupBoxClock.Tag = "CFG_RTC_TERMINAL_CLOCK";
            this.groupBoxClock.Text = "Terminal clock";
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Location = new System.Drawing.Point(6, 27);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(78, 13);
            this.labelTime.TabIndex = 0;
            this.labelTime.Tag = "CFG_RTC_TIME";
            this.labelTime.Text = "Date and time:";
            // 
            // textBoxTime
            // 
            this.textBoxTime.Location = new System.Drawing.Point(110, 24);
            this.textBoxTime.Name = "textBoxTime";
            this.textBoxTime.ReadOnly = true;
            this.textBoxTime.Size = new System.Drawing.Size(200, 20);
            this.textBoxTime.TabIndex = 1;
            // 
            // buttonSetFromPC
            // 
            this.buttonSetFromPC.Location = new System.Drawing.Point(320, 22);
            this.buttonSetFromPC.Name = "buttonSetFromPC";
            this.buttonSetFromPC.Size = new System.Drawing.Size(120, 23);
            this.buttonSetFromPC.TabIndex = 2;
            this.buttonSetFromPC.Tag = "CFG_RTC_SET_FROM_PC";
            this.buttonSetFromPC.Text = "Set from PC";
            this.buttonSetFromPC.UseVisualStyleBackColor = true;
            this.buttonSetFromPC.Click += new System.EventHandler(this.buttonSetFromPC_Click);
            // 
            // CfgRTCSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.groupBoxClock);
            this.Name = "CfgRTCSettingsControl";
            this.Size = new System.Drawing.Size(456, 70);
            this.groupBoxClock.ResumeLayout(false);
            this.groupBoxClock.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Components

        // The text written by CfgRTCCommands.CmdSetTime, e.g. ^SCCLK: "20/08/04,11:50:04+0300"
        private static readonly Regex TimeRegex = new Regex(
            @"\^SCCLK:\s*""(?<time>[^""+-]+)(?<sign>[+-])(?<hour>[0-9]{2})(?<minute>[0-9]{2})""",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// Sends AT commands and returns one reply per command, in order; it is called without a
        /// null check.
        /// </summary>
        public ExecuteAtCommandDelegate ExecuteAtCommand { get; set; }

        public CfgRTCSettingsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parses the reply to CfgRTCCommands.CmdGetTime() and shows the time. Returns null (and
        /// clears the display) when the reply holds no valid time.
        /// </summary>
        public DateTimeOffset? ParseSmartComTime(string response)
        {
            DateTimeOffset? time = null;
            // A null response is matched as empty text, so it yields no time.
            Match m = TimeRegex.Match(response ?? "");
            DateTime local;
            // The time group stops before the first '+' or '-', so only the date and time reach
            // TryParseExact and the zone is read separately.
            if (m.Success && DateTime.TryParseExact(m.Groups["time"].Value, CfgRTCCommands.DateTimeFormat,
                CfgRTCCommands.DateTimeFormatInfo, DateTimeStyles.None, out local))
            {
                // The zone digits are hours then minutes, e.g. "+0300" gives 3:00 and "-0530"
                // gives -5:30.
                TimeSpan offset = new TimeSpan(int.Parse(m.Groups["hour"].Value), int.Parse(m.Groups["minute"].Value), 0);
                if (m.Groups["sign"].Value == "-")
                {
                    offset = offset.Negate();
                }
                // DateTimeOffset accepts offsets up to 14 hours only
                if (offset.Duration() <= TimeSpan.FromHours(14))
                {
                    // TryParseExact with DateTimeStyles.None gives an unspecified Kind, so
                    // DateTimeOffset accepts any offset within the range checked above.
                    time = new DateTimeOffset(local, offset);
                }
            }

            // Shown with an invariant format, e.g. an offset of three hours appears as
            // "UTC+03:00"; an invalid reply empties the box.
            textBoxTime.Text = time.HasValue
                ? time.Value.ToString("yyyy-MM-dd HH:mm:ss 'UTC'zzz", CultureInfo.InvariantCulture)
                : "";
            return time;
        }

        /// <summary>
        /// Sets the terminal's clock to the PC's local time and zone, then reads it again.
        /// Returns whether the terminal accepted the time.
        /// </summary>
        public bool SetTimeFromPC()
        {
            // Now is taken once so the time sent and the zone offset belong to the same instant,
            // even across a daylight-saving change.
            DateTime now = DateTime.Now;
            string[] replies = ExecuteAtCommand(CfgRTCCommands.CmdSetTime(now, TimeZoneInfo.Local.GetUtcOffset(now)),
                CfgRTCCommands.CmdGetTime());
            // The display is refreshed from the read whether or not the set succeeded.
            ParseSmartComTime(replies[1]);
            // Success depends only on the set reply.
            return CfgCommands.IsOk(replies[0]);
        }

        private void buttonSetFromPC_Click(object sender, EventArgs e)
        {
            if (!SetTimeFromPC())
            {
                // Shown only when the terminal rejected the set command.
                CfgCommands.ShowErrorMessage();
            }
        }
    }
}
