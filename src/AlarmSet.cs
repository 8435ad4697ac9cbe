/*
 * Lets the user pick an alarm time on an up-down picker and edit a message, mirroring the time on
 * a black label; the dialog docks at the bottom-right of the primary screen's working area, and
 * callers read AlarmTime and AlarmMessage after Ok.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace AlarmClock
{
    /// <summary>
    /// Dialog that sets the alarm time and the alarm message.
    /// </summary>
    internal class AlarmSet : System.Windows.Forms.Form
    {
        #region Windows Embeded Code
        private System.Windows.Forms.Label led;
        private System.Windows.Forms.DateTimePicker alarmTime;
        private System.Windows.Forms.TextBox alarmMessage;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        #endregion

        #region Constructors

        internal AlarmSet(string alarmTime, string alarmMessage, Color ledColor)
        {
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.Manual;
            // InitializeComponent has already sized the form, so subtracting Width and Height puts
            // its corner on the working area's corner.
            this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Right - Width), (Screen.PrimaryScreen.WorkingArea.Bottom - Height));
            this.led.ForeColor = ledColor;
            // The string must parse in the invariant culture, or FormatException is thrown;
            // ValueChanged fires only on a changed value, hence the direct label update next.
            this.alarmTime.Value = DateTime.Parse(alarmTime, CultureInfo.InvariantCulture);
            this.led.Text = this.AlarmTime;
            this.alarmMessage.Text = alarmMessage;
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.led = new System.Windows.Forms.Label();
            this.alarmTime = new System.Windows.Forms.DateTimePicker();
            this.alarmMessage = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // led
            // 
            this.led.BackColor = System.Drawing.Color.Black;
            this.led.BorderStyle = BorderStyle.Fixed3D;
            this.led.ForeColor = System.Drawing.Color.Lime;
            this.led.Location = new System.Drawing.Point(8, 8);
            this.led.Name = "led";
            this.led.Size = new System.Drawing.Size(76, 23);
            this.led.TabIndex = 3;
            this.led.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // alarmTime
            // 
            this.alarmTime.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            this.alarmTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.alarmTime.Location = new System.Drawing.Point(90, 9);
            this.alarmTime.Name = "alarmTime";
            this.alarmTime.ShowUpDown = true;
            this.alarmTime.Size = new System.Drawing.Size(76, 20);
            this.alarmTime.TabIndex = 0;
            this.alarmTime.ValueChanged += new System.EventHandler(this.alarmTime_ValueChanged);
            // 
            // alarmMessage
            // 
            this.alarmMessage.Location = new System.Drawing.Point(8, 40);
            this.alarmMessage.Name = "alarmMessage";
            this.alarmMessage.Size = new System.Drawing.Size(158, 20);
            this.alarmMessage.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(10, 72);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "&Ok";
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(90, 72);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "&Cancel";
            // 
            // AlarmSet
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb((byte)64, (byte)64, (byte)64);
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(174, 104);
            this.Controls.Add(this.led);
            this.Controls.Add(this.alarmTime);
            this.Controls.Add(this.alarmMessage);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlarmSet";
            this.ShowInTaskbar = false;
            this.Text = "Set Alarm";
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Short time in the current culture, e.g. 17:45 gives "5:45 PM" under en-US.
        /// </summary>
        internal string AlarmTime
        {
            get
            {
                return this.alarmTime.Value.ToShortTimeString();
            }
        }

        internal string AlarmMessage
        {
            get
            {
                return this.alarmMessage.Text;
            }
        }
        #endregion

        #region EventHandlers
        private void alarmTime_ValueChanged(object sender, System.EventArgs e)
        {
            this.led.Text = this.AlarmTime;
        }
        #endregion
    }
}
