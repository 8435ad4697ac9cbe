/*
 * Shows one message on a black label, in a color the caller chooses, inside a fixed dialog with
 * the caller's title; its Ok button is also the AcceptButton and returns DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlarmClock
{
    /// <summary>
    /// Alert box that shows a message in the L.E.D. look.
    /// </summary>
    internal class AlarmMessage : System.Windows.Forms.Form
    {
        #region Windows Embeded Code
        private System.Windows.Forms.Label led;
        private System.Windows.Forms.Button button1;
        #endregion

        #region Constructors

        /// <summary>
        /// Runs after InitializeComponent so these values replace the designer's defaults, such as
        /// the lime text.
        /// </summary>
        internal AlarmMessage(Color ledColor, string caption, string message, bool showInTaskbar)
        {
            this.InitializeComponent();
            this.led.ForeColor = ledColor;
            this.Text = caption;
            this.led.Text = message;
            this.ShowInTaskbar = showInTaskbar;
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.led = new System.Windows.Forms.Label();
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
            this.led.Size = new System.Drawing.Size(158, 48);
            this.led.TabIndex = 0;
            this.led.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(50, 64);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "&Ok";
            // 
            // AlarmMessage
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb((byte)64, (byte)64, (byte)64);
            this.ClientSize = new System.Drawing.Size(174, 96);
            this.Controls.Add(this.led);
            this.Controls.Add(this.button1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlarmMessage";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
