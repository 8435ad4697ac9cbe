/*
 * Runs a tray alarm clock: the form loads saved settings from AlarmClock.ini, shows the alarm time
 * in a lime LED label, and starts a background thread that compares the clock against the alarm
 * time once a minute. When the times match, the thread hands SoundAlarm to the UI thread, which
 * plays a chime, shows a message, or both. The ON/OFF radio buttons, the Set Alarm dialog and the
 * Preferences dialog all change shared fields and then call Serialize, so the file always holds
 * the latest choices. The tray menu toggles the radio buttons, restores or hides the form, and
 * exits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Media;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;
using Microsoft.Win32;

namespace AlarmClock
{
    /// <summary>
    /// Summary description for AlarmClock.
    /// </summary>
    public class AlarmClock : System.Windows.Forms.Form
    {
        #region Windows Embeded Code

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.RadioButton radioButtonOff;
        private System.Windows.Forms.RadioButton radioButtonOn;
        private System.Windows.Forms.Button acknowledge;
        private System.Windows.Forms.Label led;
        public System.Windows.Forms.ContextMenu mainMenu;
        public System.Windows.Forms.ContextMenu notifyIconMenu;
        private System.Windows.Forms.MenuItem menuOpen;
        private System.Windows.Forms.MenuItem menuExit;
        private System.Windows.Forms.MenuItem menuHelp;
        private System.Windows.Forms.MenuItem menuAbout;
        private System.Windows.Forms.MenuItem menuSetAlarm;
        private System.Windows.Forms.MenuItem menuPreferences;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuOnOff;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuSetAlarm2;
        private System.Windows.Forms.MenuItem menuPreferences2;
        private System.Windows.Forms.MenuItem menuHide;

        /// <summary>
        /// Container that owns notifyIcon1, so disposing it removes the tray icon.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region variable declaration

        /// <summary>
        /// Tray icons for the on and off states, loaded in AlarmClock_Load before either radio
        /// button is checked.
        /// </summary>
        private Icon _iconOn;
        private Icon _iconOff;
        private bool _alarmOn;
        private bool _playChime = true;
        private bool _showMessage = true;
        /// <summary>
        /// Set by menuExit_Click so that a later restore request only activates windows instead of
        /// showing the form again.
        /// </summary>
        private bool _promptingForExit;
        private Color _ledColor = Color.FromArgb(0, 255, 0);
        /// <summary>
        /// Compared as text against DateTime.Now.ToShortTimeString(), so it only fires when the two
        /// strings match exactly.
        /// </summary>
        private string _alarmTime = "12:00 PM";
        private string _alarmMessage = "Alarm Sounded";
        private string _chimePath = Application.StartupPath + "\\Chime.wav";
        /// <summary>
        /// Parameterless signature used to marshal SoundAlarm onto the UI thread through
        /// BeginInvoke.
        /// </summary>
        private delegate void QuickDelegate();
        /// <summary>
        /// Kept between calls so acknowledge_Click can stop the chime that is playing; stays null
        /// until the first chime.
        /// </summary>
        private SoundPlayer _soundPlayer;
        #endregion

        // class for saving and restoring the AlarmClock settings
        [Serializable()]
        internal sealed class AlarmClockSettings
        {
            /// <summary>
            /// Field names are what SoapFormatter writes to the file, so renaming them changes the
            /// stored format.
            /// </summary>
            internal string _alarmTimex;
            internal string _alarmMessagex;
            internal string _chimePathx;

            internal bool _alarmOnx;
            internal bool _playChimex;
            internal bool _showMessagex;

            internal Color _ledColorx;


            internal AlarmClockSettings
                (
                string alarmTime,
                string alarmMessage,
                bool alarmOn,
                bool playChime,
                bool showMessage,
                Color ledColor,
                string chimePath
                )
            {
                this._alarmTimex = alarmTime;
                this._alarmMessagex = alarmMessage;
                this._alarmOnx = alarmOn;
                this._playChimex = playChime;
                this._showMessagex = showMessage;
                this._ledColorx = ledColor;
                this._chimePathx = chimePath;
            }
        }

        // constructor
        public AlarmClock()
        {
            // InitializeComponent sets StartPosition to CenterScreen; the lines after it switch to
            // Manual and place the form at the bottom-right corner of the primary working area.
            this.InitializeComponent();

            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Right - Width), (Screen.PrimaryScreen.WorkingArea.Bottom - Height));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmClock));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonOff = new System.Windows.Forms.RadioButton();
            this.radioButtonOn = new System.Windows.Forms.RadioButton();
            this.acknowledge = new System.Windows.Forms.Button();
            this.led = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.ContextMenu();
            this.menuSetAlarm = new System.Windows.Forms.MenuItem();
            this.menuPreferences = new System.Windows.Forms.MenuItem();
            this.menuHide = new System.Windows.Forms.MenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIconMenu = new System.Windows.Forms.ContextMenu();
            this.menuOpen = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuOnOff = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuSetAlarm2 = new System.Windows.Forms.MenuItem();
            this.menuPreferences2 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuExit = new System.Windows.Forms.MenuItem();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.ContextMenu = this.mainMenu;
            this.groupBox1.Controls.Add(this.radioButtonOff);
            this.groupBox1.Controls.Add(this.radioButtonOn);
            this.groupBox1.Controls.Add(this.acknowledge);
            this.groupBox1.Controls.Add(this.led);
            this.groupBox1.Location = new System.Drawing.Point(11, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(152, 128);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // radioButtonOff
            // 
            this.radioButtonOff.Location = new System.Drawing.Point(80, 96);
            this.radioButtonOff.Name = "radioButtonOff";
            this.radioButtonOff.Size = new System.Drawing.Size(48, 24);
            this.radioButtonOff.TabIndex = 3;
            this.radioButtonOff.Text = "O&FF";
            this.radioButtonOff.CheckedChanged += new System.EventHandler(this.radioButtonOff_CheckedChanged);
            // 
            // radioButtonOn
            // 
            this.radioButtonOn.Location = new System.Drawing.Point(32, 96);
            this.radioButtonOn.Name = "radioButtonOn";
            this.radioButtonOn.Size = new System.Drawing.Size(40, 24);
            this.radioButtonOn.TabIndex = 2;
            this.radioButtonOn.Text = "O&N";
            this.radioButtonOn.CheckedChanged += new System.EventHandler(this.radioButtonOn_CheckedChanged);
            // 
            // acknowledge
            // 
            this.acknowledge.Enabled = false;
            this.acknowledge.Location = new System.Drawing.Point(32, 56);
            this.acknowledge.Name = "acknowledge";
            this.acknowledge.Size = new System.Drawing.Size(88, 23);
            this.acknowledge.TabIndex = 1;
            this.acknowledge.Text = "&Acknowledge";
            this.acknowledge.Click += new System.EventHandler(this.acknowledge_Click);
            // 
            // led
            // 
            this.led.BackColor = System.Drawing.Color.Black;
            this.led.BorderStyle = BorderStyle.Fixed3D;
            this.led.ContextMenu = this.mainMenu;            
            this.led.ForeColor = System.Drawing.Color.Lime;
            this.led.Location = new System.Drawing.Point(26, 24);
            this.led.Name = "led";
            this.led.Size = new System.Drawing.Size(100, 23);
            this.led.TabIndex = 0;
            this.led.Text = "12:00 PM";
            this.led.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange
                (
                new System.Windows.Forms.MenuItem[]
                {
                this.menuSetAlarm,
                this.menuPreferences,
                this.menuHide
                }
                );

            // 
            // menuSetAlarm
            // 
            this.menuSetAlarm.Index = 0;
            this.menuSetAlarm.Text = "&Set Alarm";
            this.menuSetAlarm.Click += new System.EventHandler(this.menuSetAlarm_Click);
            // 
            // menuPreferences
            // 
            this.menuPreferences.Index = 1;
            this.menuPreferences.Text = "&Preferences";
            this.menuPreferences.Click += new System.EventHandler(this.menuPreferences_Click);
            //
            // menuHide
            //
            this.menuHide.Index = 2;
            this.menuHide.Text = "&Hide";
            this.menuHide.Click += new System.EventHandler(this.menuHide_Click);
            //
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenu = this.notifyIconMenu;
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // notifyIconMenu
            // 
            this.notifyIconMenu.MenuItems.AddRange
                (
                new System.Windows.Forms.MenuItem[]
                {
                this.menuOpen,
                this.menuItem5,
                this.menuOnOff,
                this.menuItem7,
                this.menuSetAlarm2,
                this.menuPreferences2,
                this.menuItem8,
                this.menuHelp,
                this.menuAbout,
                this.menuItem6,
                this.menuExit
                }
                );

            // 
            // menuOpen
            // 
            this.menuOpen.DefaultItem = true;
            this.menuOpen.Index = 0;
            this.menuOpen.Text = "&Open AlarmClock";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.Text = "-";
            // 
            // menuOnOff
            // 
            this.menuOnOff.Index = 2;
            this.menuOnOff.Text = "Turn On";
            this.menuOnOff.Click += new System.EventHandler(this.menuOnOff_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 3;
            this.menuItem7.Text = "-";
            // 
            // menuSetAlarm2
            // 
            this.menuSetAlarm2.Index = 4;
            this.menuSetAlarm2.Text = "&Set Alarm";
            this.menuSetAlarm2.Click += new System.EventHandler(this.menuSetAlarm_Click);
            // 
            // menuPreferences2
            // 
            this.menuPreferences2.Index = 5;
            this.menuPreferences2.Text = "&Preferences";
            this.menuPreferences2.Click += new System.EventHandler(this.menuPreferences_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 6;
            this.menuItem8.Text = "-";
            // 
            // menuHelp
            // 
            this.menuHelp.Index = 7;
            this.menuHelp.Text = "&Help";
            this.menuHelp.Click += new System.EventHandler(this.menuHelp_Click);
            // 
            // menuAbout
            // 
            this.menuAbout.Index = 8;
            this.menuAbout.Text = "&About";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 9;
            this.menuItem6.Text = "-";
            // 
            // menuExit
            // 
            this.menuExit.Index = 10;
            this.menuExit.Text = "E&xit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // AlarmClock
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb((byte)64,(byte)64,(byte)64);
            this.ClientSize = new System.Drawing.Size(174, 148);
            this.ContextMenu = this.mainMenu;
            this.Controls.Add(this.groupBox1);
            this.ForeColor = System.Drawing.Color.White;            
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;            
            this.Name = "AlarmClock";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "AlarmClock";
            this.WindowState = FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.AlarmClock_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AlarmClock_KeyUp);            
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        [STAThread]
        static void Main()
        {
            // check if another instance of AlarmClock is already running
            Process[] p = Process.GetProcessesByName("AlarmClock");

            // The lookup can include the running process itself, so a count of one means no other
            // copy is found; with more, Main returns without opening a window.
            if(p.Length <= 1)
            {                
                Application.Run(new AlarmClock());
            }
        }

        #region EventHandlers

        private void AlarmClock_Load(object sender, System.EventArgs e)
        {
            // Removes the title-bar buttons, so the form is closed only through the Exit menu
            // item.
            ControlBox = false;
            // Read values stored in serialized file on disk
            FileStream fs=null;
            SoapFormatter sf=null;
            AlarmClockSettings o;

            try
            {
                // deserailize onto an object
                fs = new FileStream(Application.StartupPath + "\\AlarmClock.ini", FileMode.OpenOrCreate);
                sf = new SoapFormatter(null, new StreamingContext(StreamingContextStates.File));

                o = (AlarmClockSettings)sf.Deserialize(fs);

                this._alarmTime = o._alarmTimex;
                this._alarmMessage = o._alarmMessagex;
                this._alarmOn = o._alarmOnx;
                this._ledColor = o._ledColorx;

                this._playChime = o._playChimex;
                this._showMessage = o._showMessagex;

                // both playChime and showMessage cannot be false
                if (!this._playChime && !this._showMessage)
                {
                    // Forces both alert types on, so an alarm always produces at least a chime or
                    // a message.
                    this._playChime = this._showMessage = true;
                }

                // The saved chime path is used only if the file still exists; otherwise the app
                // falls back to Chime.wav beside the executable, then to null.
                if (File.Exists(o._chimePathx))
                {
                    this._chimePath = o._chimePathx;
                }
                else
                {
                    // is the Chime.wav in the application startup
                    // directory
                    if(File.Exists(Application.StartupPath + "\\Chime.wav"))
                    {
                        _chimePath = Application.StartupPath + "\\Chime.wav";
                    }
                    else
                    {
                        this._chimePath = null;
                    }
                }        
            }
            catch
            {}//suppress               
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            // sets the new alarm clock with the stored settings            
            this.led.ForeColor = this._ledColor;
            this.led.Text = this._alarmTime;

            // create the manageable icons
            this._iconOn=new Icon(this.GetType(), "IconOn.ico");             
            this._iconOff = new Icon(this.GetType(), "IconOff.ico");
                        
            // Checking a radio button raises its CheckedChanged handler, which updates the tray
            // icon and menu text and calls Serialize, so loading rewrites the settings file. This
            // is why the icons must be created first.
            if(this._alarmOn)
            {
                this.radioButtonOn.Checked = true;
            }
            else
            {
                this.radioButtonOff.Checked = true;
            }

            // show icon in systemtray
            this.notifyIcon1.Visible = true;

            // Create a backgrond thread that continous checks time for a match 
            // with alarm
            // for optimized CPU utilization in average case(50%)
            // check time only after 63 secs
            Thread th = new Thread(new ThreadStart(this.CheckTime));
            // A background thread does not keep the process alive once the form closes.
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// Runs forever on the worker thread and only reads _alarmOn and _alarmTime; all UI work is
        /// handed to the UI thread.
        /// </summary>
        private void CheckTime()
        {
            while (true)
            {                                   
                // if system is set to on and the current time is equal to
                // alarm set time that soundthe alarm

                if (this._alarmOn
                && (this._alarmTime == System.DateTime.Now.ToShortTimeString()))
                {
                    // since thread tries to modift a windows form control
                    // in case of windows form apps only threads creatd on 
                    // main thread can modify controls
                    this.BeginInvoke(new QuickDelegate(this.SoundAlarm));
                }

                // sleep thread upto exact second the minute is reached
                Thread.Sleep((63 - DateTime.Now.TimeOfDay.Seconds) * 1000);
            }
        }

        /// <summary>
        /// Runs on the UI thread. The Acknowledge button is enabled first so the user can stop a
        /// chime that plays with no message.
        /// </summary>
        private void SoundAlarm()
        {
            // sounds the alarm

            // enable acknowledge button to allow the user to 
            // turn of oe chimes		
            this.acknowledge.Enabled = true;

            // play the chime asynchronously
            if (this._playChime)
            {
                this._soundPlayer = new SoundPlayer(this._chimePath);
                // Play is asynchronous, so the message dialog below can open while the chime is
                // still sounding.
                this._soundPlayer.Play();
            }

            // show alert reminder message
            if (this._showMessage)
            {
                AlarmMessage am = new AlarmMessage(this._ledColor, "AlarmClock", this._alarmMessage, false);
                am.TopMost = true;
                // The modal dialog blocks until the user dismisses it; the call that follows then
                // stops the chime and disables Acknowledge.
                am.ShowDialog(this);
                this.acknowledge_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Called after every accepted settings change and every on/off switch. FileMode.Create
        /// truncates the file, so it always holds a single snapshot of the current fields.
        /// </summary>
        private void Serialize()
        {        
            // writes data to the disk so that alarm can be 
            // retrieved back

            FileStream fs = new FileStream(Application.StartupPath + "\\AlarmClock.ini", FileMode.Create);
            SoapFormatter sf = new SoapFormatter(null, new StreamingContext(StreamingContextStates.File));

            AlarmClockSettings o = new AlarmClockSettings
                (
                this._alarmTime,
                this._alarmMessage,
                this._alarmOn,
                this._playChime,
                this._showMessage,
                this._ledColor,
                this._chimePath
                );
                

            // serialize onto disk
            sf.Serialize(fs, o);
            fs.Close();
        }
        private void radioButtonOn_CheckedChanged(object sender, System.EventArgs e)
        {           
            // Both radio buttons raise CheckedChanged when the selection moves, so each handler
            // acts only for the button that became checked.
            if(!this.radioButtonOn.Checked)
            {
                return;
            }
            this._alarmOn = true;

            this.menuOnOff.Text = "Turn Off";
            this.notifyIcon1.Icon = this._iconOn;
            this.notifyIcon1.Text = "AlarmClock : " + this._alarmTime;

            this.Serialize();
        }        
        private void radioButtonOff_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!this.radioButtonOff.Checked)
            {
                return;
            }

            // Stops any chime that is playing before the alarm is turned off; acknowledge_Click
            // tolerates a null player.
            this.acknowledge_Click(this, new EventArgs());
            this._alarmOn = false;

            this.menuOnOff.Text = "Turn On";
            this.notifyIcon1.Icon = this._iconOff;
            this.notifyIcon1.Text = "AlarmClock : Off";

            this.Serialize();
        }        
        /// <summary>
        /// Also used by the Open menu item. Owned forms such as an open alarm message are brought
        /// forward too.
        /// </summary>
        private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
        {
            // this restores alarm clock back to its original state
            // sets focus to itself
            this.Activate();

            // brings all owned forms to forward                    
            foreach (Form f in OwnedForms)
            {
                f.Activate();
            }

            // if user has selected exit under alarm clock menu 
            // just return
            if (this._promptingForExit)
            {
                return;
            }

            // restore form
            this.WindowState = FormWindowState.Normal;
            Show();
        }

        private void menuOpen_Click(object sender, System.EventArgs e)
        {
            this.notifyIcon1_DoubleClick(sender, e);
        }

        private void menuExit_Click(object sender, System.EventArgs e)
        {
            // disable the menu and close
            this._promptingForExit = true;
            this.menuOpen.Enabled = false;
            this.menuExit.Enabled = false;
            this.menuAbout.Enabled = false;
            Close();            
        }

        private void menuHelp_Click(object sender, System.EventArgs e)
        {
            Process.Start(Application.StartupPath + "\\Help\\Help.htm");
        }

        private void menuAbout_Click(object sender, System.EventArgs e)
        {
            // creating a new instance of Aboutbox.cs and showing it
            AlarmClockAboutBox ab = new AlarmClockAboutBox();
            ab.ShowDialog(this);
        }

        private void menuSetAlarm_Click(object sender, System.EventArgs e)
        {                        
            // The dialog is given the current values; on Cancel nothing changes and nothing is
            // saved.
            AlarmSet a = new AlarmSet(this._alarmTime, this._alarmMessage, this._ledColor);
            
            if(a.ShowDialog() == DialogResult.OK)
            {
                this._alarmMessage = a.AlarmMessage;
                // The LED text and the field are set together so the display matches what
                // CheckTime compares.
                this.led.Text = this._alarmTime = a.AlarmTime;

                if (this._alarmOn)
                {
                    this.notifyIcon1.Text = "AlarmClock : " + this._alarmTime;
                }
                else
                {
                    // The new time is still saved, but the user is warned that it will not fire
                    // until the alarm is turned on.
                    AlarmMessage am = new AlarmMessage(this._ledColor, "Warning", "Alarm time is set but \n alarm is currently OFF !", false);
                    am.ShowDialog();
                }

                this.Serialize();
            }
        }

        private void menuPreferences_Click(object sender, System.EventArgs e)
        {                        
            AlarmClockPrefs ac = new AlarmClockPrefs(this._ledColor, this._playChime, this._showMessage, this._chimePath);
            if(ac.ShowDialog() == DialogResult.OK)
            {
                this.led.ForeColor = this._ledColor = ac.LEDColor;                
                this._playChime = ac.PlayChime;
                this._showMessage = ac.ShowMessage;
                this._chimePath = ac.ChimePath;


                // The per-user Run key controls launching at login: the value is written with the
                // executable path or removed. Passing false to DeleteValue means a missing value
                // is not an error.
                RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (!ac.SystemStartUp)
                {
                    rk.DeleteValue("AlarmClock", false);
                }
                else
                {
                    rk.SetValue("AlarmClock", Application.ExecutablePath);
                }
                rk.Close();

                this.Serialize();
            }
        }

        /// <summary>
        /// Also called directly by SoundAlarm and the OFF handler, so it works whether or not a
        /// chime has ever played.
        /// </summary>
        private void acknowledge_Click(object sender, System.EventArgs e)
        {
            // stop the sounding of alarm
            if (this._soundPlayer != null)
            {
                this._soundPlayer.Stop();
            }
            this.acknowledge.Enabled = false;
            
        }

        private void AlarmClock_KeyUp(object sender, KeyEventArgs e)
        {
            // bind hot keys to forms
            if (e.Alt & e.KeyValue == (int)Keys.S)
            {
                this.mainMenu.Show(this.led, new Point(0, 0));
            }
            else if (e.KeyValue == (int)Keys.F1)
            {
                Process.Start(Application.StartupPath + "\\Help\\Help.htm");
            }

        }

        /// <summary>
        /// Works only through the radio buttons, so their handlers do the state change and the
        /// saving.
        /// </summary>
        private void menuOnOff_Click(object sender, System.EventArgs e)
        {
            if (this.radioButtonOn.Checked)
            {
                this.radioButtonOff.Checked = true;
            }
            else if (this.radioButtonOff.Checked)
            {
                this.radioButtonOn.Checked = true;
            }
        }

        private void menuHide_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }
        #endregion
    }
}
