/*
 * Integration tests that build the real AlarmClock form and drive it through its menu items,
 * through controls looked up by Name and through the modal dialogs it opens. They check the label,
 * the tray text, the registry Run value and the settings kept across a restart. Each test starts
 * with no AlarmClock.ini and a fresh Chime.wav, and Dispose closes every clock Start made.
 * Answer's timer handles each modal dialog while the click that opened it is still inside
 * ShowDialog, so answers must come in the order the dialogs appear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace AlarmClockTests
{
    /// <summary>
    /// Drives the real AlarmClock as Main creates it, through its menus, controls found by Name and dialogs
    /// found in Application.OpenForms. The program keeps AlarmClock.ini and Chime.wav beside the running exe,
    /// here the test host's.
    /// </summary>
    public class AlarmClockTests : IDisposable
    {
        /// <summary>
        /// Application.StartupPath is the test host's folder, which can differ from the test
        /// assembly's BaseDirectory, where the shipped chime sits.
        /// </summary>
        private static readonly string Ini = Path.Combine(Application.StartupPath, "AlarmClock.ini");
        private static readonly string Chime = Path.Combine(Application.StartupPath, "Chime.wav");
        private static readonly string ShippedChime = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Chime.wav");
        private readonly List<Form> _clocks = new List<Form>();

        public AlarmClockTests()
        {
            // Deleting the ini makes every test start from the default settings, such as the 12:00
            // PM time and the Off state the tests assert.
            File.Delete(Ini);
            File.Copy(ShippedChime, Chime, true);
        }

        public void Dispose()
        {
            foreach (Form clock in this._clocks)
            {
                clock.Close();
            }
            File.Delete(Ini);
            File.Delete(Chime);
        }

        [Fact]
        public void SettingsAreKeptAcrossRestarts()
        {
            AlarmClock.AlarmClock clock = this.Start();
            Assert.Equal("12:00 PM", Find<Label>(clock, "led").Text);
            // Tray item 2 is the On/Off toggle; turning it on here lets the restart check that On
            // is kept.
            clock.notifyIconMenu.MenuItems[2].PerformClick();
            DateTime time = DateTime.Now.AddHours(-1);
            Answer(() => clock.mainMenu.MenuItems[0].PerformClick(), Fill(time, "Up"));
            clock.Close();

            AlarmClock.AlarmClock again = this.Start();
            // A new clock reads the ini, so this holds only if the time and the On state were
            // written by the time the first clock closed.
            Assert.Equal(time.ToShortTimeString(), Find<Label>(again, "led").Text);
            Assert.True(Find<RadioButton>(again, "radioButtonOn").Checked);
        }

        [Fact]
        public void OnOffSwitchesTheAlarmTheMenuAndTheTray()
        {
            AlarmClock.AlarmClock clock = this.Start();
            MenuItem onOff = clock.notifyIconMenu.MenuItems[2];
            // notifyIcon1 is private, so reflection reads it to check the tooltip text.
            NotifyIcon tray = (NotifyIcon)typeof(AlarmClock.AlarmClock)
                .GetField("notifyIcon1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(clock);
            Assert.Equal("Turn On", onOff.Text);
            Assert.Equal("AlarmClock : Off", tray.Text);

            onOff.PerformClick();
            Assert.True(Find<RadioButton>(clock, "radioButtonOn").Checked);
            Assert.Equal("Turn Off", onOff.Text);
            Assert.Equal("AlarmClock : 12:00 PM", tray.Text);

            // Switching off from the form's radio button must update the tray menu text and the
            // tooltip just as the menu item does.
            Find<RadioButton>(clock, "radioButtonOff").PerformClick();
            Assert.Equal("Turn On", onOff.Text);
            Assert.Equal("AlarmClock : Off", tray.Text);
        }

        [Fact]
        public void SetAlarmChangesTheTimeCancelNotAndWarnsWhileOff()
        {
            AlarmClock.AlarmClock clock = this.Start();
            Label led = Find<Label>(clock, "led");
            string shownMessage = null;
            Answer(() => clock.mainMenu.MenuItems[0].PerformClick(), dialog =>
            {
                shownMessage = Find<TextBox>(dialog, "alarmMessage").Text;
                Find<DateTimePicker>(dialog, "alarmTime").Value = DateTime.Today.AddHours(5);
                ((Button)dialog.CancelButton).PerformClick();
            });
            // Cancel must throw away the picked 05:00, leaving the label at its default.
            Assert.Equal("Alarm Sounded", shownMessage);
            Assert.Equal("12:00 PM", led.Text);

            DateTime time = DateTime.Today.AddHours(5).AddMinutes(45);
            string warning = null;
            // The tray's Set Alarm item is followed by a second dialog because the alarm is still
            // off; Fill answers the first, and the warning's Ok the second.
            Answer(() => clock.notifyIconMenu.MenuItems[4].PerformClick(), Fill(time, "Up"), dialog =>
            {
                warning = Find<Label>(dialog, "led").Text;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Assert.Equal(time.ToShortTimeString(), led.Text);
            Assert.Contains("alarm is currently OFF", warning);
        }

        [Fact]
        public void AlarmSoundsAtItsTimeAndIsAcknowledged()
        {
            AlarmClock.AlarmClock clock = this.Start();
            clock.notifyIconMenu.MenuItems[2].PerformClick();
            // Waits until second 40 or earlier, so the minute the alarm is set to has not passed
            // by the time the restarted clock checks it.
            while (DateTime.Now.Second > 40)
            {
                Thread.Sleep(1000);
            }
            Answer(() => clock.mainMenu.MenuItems[0].PerformClick(), Fill(DateTime.Now, "Time to go"));
            clock.Close();

            // chime and message: the message shows, and its OK acknowledges
            string message = null;
            // Start runs inside open so the timer can answer the alarm message that appears while
            // Pump keeps the new clock's messages flowing.
            Answer(() =>
            {
                clock = this.Start();
                Pump(() => message != null);
            }, dialog =>
            {
                message = Find<Label>(dialog, "led").Text;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Assert.Equal("Time to go", message);
            // Acknowledging through the message's Ok must leave the Acknowledge button disabled.
            Assert.False(Find<Button>(clock, "acknowledge").Enabled);

            // chime alone: Acknowledge is enabled until clicked
            Answer(() => clock.mainMenu.MenuItems[1].PerformClick(), dialog =>
            {
                Find<RadioButton>(dialog, "playChime").PerformClick();
                ((Button)dialog.AcceptButton).PerformClick();
            });
            clock.Close();
            // Restarting within the same minute sounds the alarm again, now with the chime-only
            // preference.
            Button acknowledge = Find<Button>(this.Start(), "acknowledge");
            Pump(() => acknowledge.Enabled);
            Assert.True(acknowledge.Enabled);
            acknowledge.PerformClick();
            Assert.False(acknowledge.Enabled);
        }

        [Fact]
        public void AboutOpensFromTheTrayAndClosesWithOk()
        {
            AlarmClock.AlarmClock clock = this.Start();
            string about = null;
            Answer(() => clock.notifyIconMenu.MenuItems[8].PerformClick(), dialog =>
            {
                about = Find<Label>(dialog, "led").Text;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Assert.StartsWith("AlarmClock 1.0", about);
            // After its Ok the about box must be closed rather than still open.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form.Name == "AlarmClockAboutBox");
        }

        [Fact]
        public void PreferencesAreAppliedKeptAndCancelled()
        {
            AlarmClock.AlarmClock clock = this.Start();
            Answer(() => clock.mainMenu.MenuItems[1].PerformClick(), dialog =>
            {
                Find<RadioButton>(dialog, "playChime").PerformClick();
                Find<CheckBox>(dialog, "sysStartUp").Checked = true;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            // Ticking start-up writes the exe path under the value AlarmClock in the current
            // user's Run key.
            Assert.Equal(Application.ExecutablePath, RunKey().GetValue("AlarmClock"));
            clock.Close();

            clock = this.Start();
            // Cancelling the preferences opened from tray item 5 must leave both changed controls
            // unapplied.
            Answer(() => clock.notifyIconMenu.MenuItems[5].PerformClick(), dialog =>
            {
                Find<RadioButton>(dialog, "both").PerformClick();
                Find<CheckBox>(dialog, "sysStartUp").Checked = false;
                ((Button)dialog.CancelButton).PerformClick();
            });
            bool chimeOnly = false, startUp = false;
            // Reopening shows the kept chime-only and start-up settings; unticking start-up and
            // pressing Ok removes the Run value, which also leaves the registry as it was.
            Answer(() => clock.notifyIconMenu.MenuItems[5].PerformClick(), dialog =>
            {
                chimeOnly = Find<RadioButton>(dialog, "playChime").Checked;
                startUp = Find<CheckBox>(dialog, "sysStartUp").Checked;
                Find<CheckBox>(dialog, "sysStartUp").Checked = false;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Assert.True(chimeOnly);
            Assert.True(startUp);
            Assert.Null(RunKey().GetValue("AlarmClock"));
        }

        [Fact]
        public void ChimeButtonOpensInTheFolderOfThePickedChime()
        {
            AlarmClock.AlarmClock clock = this.Start();
            // Clicking chime blocks inside the first answer while the file dialog shows; that
            // dialog is the second modal form found, so the second answer handles it before the
            // preferences Ok runs.
            Answer(() => clock.mainMenu.MenuItems[1].PerformClick(), dialog =>
            {
                Find<Button>(dialog, "chime").PerformClick();
                ((Button)dialog.AcceptButton).PerformClick();
            }, files =>
            {
                // The editable combo is the file name box; typing the shipped chime's full path
                // and pressing Open picks it.
                files.Controls.OfType<ComboBox>().Single(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = ShippedChime;
                files.Controls.OfType<Button>().Single(button => button.Text == "Open").PerformClick();
            });

            string folder = null;
            Answer(() => clock.mainMenu.MenuItems[1].PerformClick(), dialog =>
            {
                Find<Button>(dialog, "chime").PerformClick();
                ((Button)dialog.CancelButton).PerformClick();
            }, files =>
            {
                // The folder combo shows only the current folder's name, which must be the picked
                // chime's folder.
                folder = files.Controls.OfType<ComboBox>().Single(box => box.GetType().Name == "DirComboBox").Text;
                files.Close();
            });
            Assert.Equal(Path.GetFileName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')), folder);
        }

        private static RegistryKey RunKey()
        {
            return Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
        }

        private AlarmClock.AlarmClock Start()
        {
            AlarmClock.AlarmClock clock = new AlarmClock.AlarmClock();
            // Kept so that Dispose closes the clock even if the test fails first.
            this._clocks.Add(clock);
            clock.Show();
            // DoEvents lets the shown form handle its pending messages, such as Load, before the
            // test works with it.
            Application.DoEvents();
            return clock;
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all nested controls; Single throws unless exactly one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        // lets the clocks work until done, for at most five seconds
        private static void Pump(Func<bool> done)
        {
            // It returns quietly once the cap is reached, leaving the following assertion to fail.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        // fills in the Set Alarm dialog and confirms it
        private static Action<Form> Fill(DateTime time, string message)
        {
            return dialog =>
            {
                // Setting Value raises ValueChanged, so the dialog's label follows before Ok.
                Find<DateTimePicker>(dialog, "alarmTime").Value = time;
                Find<TextBox>(dialog, "alarmMessage").Text = message;
                ((Button)dialog.AcceptButton).PerformClick();
            };
        }

        // runs open, answering each dialog it shows, in turn, with the next answer; a dialog beyond them is closed
        private static void Answer(Action open, params Action<Form>[] answers)
        {
            List<Form> answered = new List<Form>();
            Exception error = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            // A Windows Forms timer ticks on this thread, and it can do so during open because
            // ShowDialog runs its own message loop.
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // The last unanswered modal form in OpenForms is taken, which for nested dialogs
                // is the newest one.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && !answered.Contains(form));
                if (dialog == null)
                {
                    return;
                }
                answered.Add(dialog);
                // The nth dialog found gets answers[n-1]; e.g. with two answers a third dialog is
                // only closed, and the count check at the end then fails.
                Action<Form> answer = answered.Count <= answers.Length ? answers[answered.Count - 1] : form => form.Close();
                // answered outside the tick, which does not come again while a dialog that the answer opens shows
                dialog.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        answer(dialog);
                    }
                    catch (Exception e)
                    {
                        // Only the first failure is kept; closing the dialog lets ShowDialog
                        // return, so open finishes instead of hanging.
                        error = error ?? e;
                        dialog.Close();
                    }
                });
            };
            timer.Start();
            open();
            // Disposing stops the timer, so no later dialog is answered by this call.
            timer.Dispose();
            if (error != null)
            {
                // Wrapping keeps the failed answer's exception, stack included, as the inner
                // exception.
                throw new TargetInvocationException(error);
            }
            // Fewer dialogs than answers, or extra ones, fail here.
            Assert.Equal(answers.Length, answered.Count);
        }
    }
}
