/*
 * Provides a modal preferences dialog for the alarm clock. The constructor seeds it with the
 * current LED color, chime and message flags, and chime path, and the caller reads the same
 * properties back after the dialog returns OK. A read-only text box shows both the chime path, as
 * its text, and the LED color, as its text color. Three radio buttons map to the chime and message
 * flags. The launch-on-startup checkbox is filled from the per-user Run registry key, and the
 * caller writes that key back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;

namespace AlarmClock
{
    /// <summary>
    /// Summary description for AlarmClockPrefs.
    /// </summary>
    internal class AlarmClockPrefs : System.Windows.Forms.Form
    {
        #region Windows Embeded Code
        private System.Windows.Forms.CheckBox sysStartUp;
        private System.Windows.Forms.Button ledColor;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button chime;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox led;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.RadioButton playChime;
        private System.Windows.Forms.RadioButton showMessage;
        private System.Windows.Forms.RadioButton both;
        private System.ComponentModel.Container components = null;

        #endregion

        #region variable declarations

        private bool _playChime;
        private bool _showMessage;
        private string _chimePath;

        // this field will be set to true as soon as the form is loaded
        // this will be used to catch any events 
        // that may get enabled due to 
        // setting show message and play chime checkboxes
        private bool _loaded;
        #endregion

        #region Constructors

        internal AlarmClockPrefs(Color ledColor, bool playChime, bool showMessage, string chimePath)
        {
            this.InitializeComponent();            
            this.StartPosition = FormStartPosition.Manual;
            // Overrides the CenterParent start position set by InitializeComponent and places the
            // dialog at the bottom-right corner of the primary working area.
            this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Right - Width), (Screen.PrimaryScreen.WorkingArea.Bottom - Height));
            LEDColor = ledColor;
            PlayChime = playChime;
            ShowMessage = showMessage;
            ChimePath= chimePath;

        }
        #endregion
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmClockPrefs));
            this.sysStartUp = new System.Windows.Forms.CheckBox();
            this.ledColor = new System.Windows.Forms.Button();
            this.chime = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.led = new System.Windows.Forms.TextBox();
            this.playChime = new System.Windows.Forms.RadioButton();
            this.showMessage = new System.Windows.Forms.RadioButton();
            this.both = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // sysStartUp
            // 
            this.sysStartUp.Location = new System.Drawing.Point(7, 96);
            this.sysStartUp.Name = "sysStartUp";
            this.sysStartUp.Size = new System.Drawing.Size(160, 16);
            this.sysStartUp.TabIndex = 6;
            this.sysStartUp.Text = "Launch on System Startup";
            // 
            // ledColor
            // 
            this.ledColor.Location = new System.Drawing.Point(88, 56);
            this.ledColor.Name = "ledColor";
            this.ledColor.Size = new System.Drawing.Size(80, 20);
            this.ledColor.TabIndex = 5;
            this.ledColor.Text = "&L.E.D. Color";
            this.ledColor.Click += new System.EventHandler(this.ledColor_Click);
            // 
            // chime
            // 
            this.chime.Location = new System.Drawing.Point(88, 32);
            this.chime.Name = "chime";
            this.chime.Size = new System.Drawing.Size(80, 20);
            this.chime.TabIndex = 4;
            this.chime.Text = "C&hime";
            this.chime.Click += new System.EventHandler(this.chime_Click);
            // 
            // button3
            // 
            this.button3.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button3.Location = new System.Drawing.Point(10, 120);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 7;
            this.button3.Text = "&Ok";
            // 
            // button4
            // 
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.Location = new System.Drawing.Point(90, 120);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 8;
            this.button4.Text = "&Cancel";
            // 
            // colorDialog1
            // 
            this.colorDialog1.AnyColor = true;
            this.colorDialog1.FullOpen = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "wave files (*.wav)|*.wav";
            this.openFileDialog1.Title = "Select a Chime Wave";
            // 
            // led
            // 
            this.led.BackColor = System.Drawing.Color.Black;
            this.led.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.led.ForeColor = System.Drawing.Color.Lime;
            this.led.Location = new System.Drawing.Point(8, 8);
            this.led.Name = "led";
            this.led.ReadOnly = true;
            this.led.Size = new System.Drawing.Size(160, 20);
            this.led.TabIndex = 3;
            this.led.TabStop = false;
            this.led.Text = "Chime Path";
            // 
            // playChime
            // 
            this.playChime.Location = new System.Drawing.Point(8, 32);
            this.playChime.Name = "playChime";
            this.playChime.Size = new System.Drawing.Size(64, 16);
            this.playChime.TabIndex = 0;
            this.playChime.Text = "Chime";
            this.playChime.CheckedChanged += new System.EventHandler(this.playChime_CheckedChanged);
            // 
            // showMessage
            // 
            this.showMessage.Location = new System.Drawing.Point(8, 48);
            this.showMessage.Name = "showMessage";
            this.showMessage.Size = new System.Drawing.Size(72, 16);
            this.showMessage.TabIndex = 1;
            this.showMessage.Text = "Message";
            this.showMessage.CheckedChanged += new System.EventHandler(this.showMessage_CheckedChanged);
            // 
            // both
            // 
            this.both.Location = new System.Drawing.Point(8, 64);
            this.both.Name = "both";
            this.both.Size = new System.Drawing.Size(48, 16);
            this.both.TabIndex = 2;
            this.both.Text = "Both";
            this.both.CheckedChanged += new System.EventHandler(this.both_CheckedChanged);
            // 
            // AlarmClockPrefs
            // 
            this.AcceptButton = this.button3;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb((byte)64, (byte)64, (byte)64);
            this.CancelButton = this.button4;
            this.ClientSize = new System.Drawing.Size(174, 148);
            this.Controls.Add(this.showMessage);
            this.Controls.Add(this.both);
            this.Controls.Add(this.led);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.chime);
            this.Controls.Add(this.ledColor);
            this.Controls.Add(this.sysStartUp);
            this.Controls.Add(this.playChime);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlarmClockPrefs";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.AlarmClockPrefs_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AlarmClockPrefs_KeyUp);
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The color is stored only as the text color of the path box, so what the caller reads
        /// back is what the user sees.
        /// </summary>
        internal Color LEDColor
        {
            set
            {
                this.led.ForeColor = value;
            }
            get
            {
                return this.led.ForeColor;
            }
        }

        internal bool PlayChime
        {
            set
            {
                this._playChime = value;
            }
            get
            {
                return this._playChime;
            }
        }

        internal bool ShowMessage
        {
            set
            {
                this._showMessage = value;
            }
            get
            {
                return this._showMessage;
            }
        }

        internal string ChimePath
        {
            set
            {
                // Sets the field and the visible path text together; this is also used after a
                // file is picked in chime_Click.
                this.led.Text = this._chimePath = value;
            }
            get
            {
                return this._chimePath;
            }
        }

        /// <summary>
        /// Read-only. The caller uses it to add or remove the Run registry value.
        /// </summary>
        internal bool SystemStartUp
        {
            get
            {
                return this.sysStartUp.Checked;
            }
        }
        #endregion

        #region EventHandlers
        private void AlarmClockPrefs_Load(object sender, System.EventArgs e)
        {
            ControlBox = false;
            // Both flags true selects Both; chime only selects Chime; any other combination,
            // including both false, selects Message.
            if (_playChime && _showMessage)
            {
                this.both.Checked = true;
            }
            else if (_playChime)
            {
                this.playChime.Checked = true;
            }
            else
            {
                this.showMessage.Checked = true;
            }

            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            // Any existing AlarmClock value under Run, whatever its contents, ticks the checkbox.
            this.sysStartUp.Checked = !((rk.GetValue("AlarmClock") == null));
            rk.Close();
            this._loaded = true;
        }
        private void AlarmClockPrefs_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.F1)
            {
                Process.Start(Application.StartupPath + "\\Help\\Help.htm");
            }
        }         
        private void chime_Click(object sender, System.EventArgs e)
        {
            // Opens the file picker in the current chime's folder, or in the application folder
            // when there is no chime path.
            if (_chimePath != null)
            {
                this.openFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(_chimePath);
            }
            else
            {
                this.openFileDialog1.InitialDirectory = Application.StartupPath;
            }

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.ChimePath = this.openFileDialog1.FileName;
            }
        }

        private void ledColor_Click(object sender, System.EventArgs e)
        {
            this.colorDialog1.Color = this.led.ForeColor;            
            // The dialog result is not checked. The dialog starts with the current color, so a
            // cancelled dialog normally leaves that color unchanged.
            this.colorDialog1.ShowDialog();
            this.led.ForeColor = this.colorDialog1.Color;
        }

        /// <summary>
        /// Each radio handler copies its own button's state into the flags, so the final values
        /// come from the combined checked and unchecked events of a selection change.
        /// </summary>
        private void playChime_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_loaded)
            {
                this.PlayChime = this.playChime.Checked;
            }
        }

        private void showMessage_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_loaded)
            {
                this.ShowMessage = this.showMessage.Checked;
            }
        }

        private void both_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_loaded)
            {
                // Both flags are set at once, turning chime and message on together, or off when
                // Both loses its check.
                this.PlayChime = this.ShowMessage = this.both.Checked;
            }
        }

        #endregion

    }
}
