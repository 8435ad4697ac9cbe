/*
 * Shows the assembly's product name and version on a black, lime-lettered label with its
 * description below, in a fixed dialog whose Ok button is also the AcceptButton and returns
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace AlarmClock
{
    /// <summary>
    /// About box: the program's name, version and description.
    /// </summary>
    internal class AlarmClockAboutBox : System.Windows.Forms.Form
    {
        #region Windows Embeded Code
        private System.Windows.Forms.Label led;
        private System.Windows.Forms.Label description;
        private System.Windows.Forms.Button button1;
        #endregion

        #region Constructors

        internal AlarmClockAboutBox()
        {
            this.InitializeComponent();
            Assembly assembly = this.GetType().Assembly;
            this.led.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product
                + " " + assembly.GetName().Version;
            this.description.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute))).Description;
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.led = new System.Windows.Forms.Label();
            this.description = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // led
            // 
            this.led.BackColor = System.Drawing.Color.Black;
            this.led.BorderStyle = BorderStyle.Fixed3D;
            this.led.ForeColor = System.Drawing.Color.Lime;
            this.led.Location = new System.Drawing.Point(8, 8);
            this.led.Name = "led";
            this.led.Size = new System.Drawing.Size(158, 23);
            this.led.TabIndex = 0;
            this.led.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // description
            // 
            this.description.Location = new System.Drawing.Point(8, 40);
            this.description.Name = "description";
            this.description.Size = new System.Drawing.Size(158, 48);
            this.description.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(50, 96);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "&Ok";
            // 
            // AlarmClockAboutBox
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb((byte)64, (byte)64, (byte)64);
            this.ClientSize = new System.Drawing.Size(174, 128);
            this.Controls.Add(this.led);
            this.Controls.Add(this.description);
            this.Controls.Add(this.button1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlarmClockAboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About AlarmClock";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
