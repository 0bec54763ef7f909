/*
 * Drives the Audio Diode main window end to end through FormDriver. Each test sets properties on
 * the form or through its IConfigAppView side, queues answers for the dialogs a click will open,
 * and clicks a menu or tool strip item by name. It then checks the window's state and the logged
 * dialog texts. Tests that need hardware start a device process with DeviceStandIn and select its
 * port. Indexes into driver.Dialogs count every answered dialog in the order it opened, so adding
 * or removing a queued answer shifts every later index.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Views.Interfaces;
using Xunit;

namespace Tests
{
    public class AudioDiodeProgramTests
    {
        /// <summary>
        /// Searches the whole control tree, nested containers included, and Single throws unless
        /// exactly one control has that name, so a renamed or duplicated control fails here instead
        /// of returning the wrong one.
        /// </summary>
        private static T Control<T>(FormDriver driver, string name) where T : Control
        {
            return (T)driver.Form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Reaches an item in the Tools menu's drop-down by name; the tests read its Available
        /// setting, which follows the connection state.
        /// </summary>
        private static ToolStripItem Tool(FormDriver driver, string name)
        {
            return ((ToolStripDropDownItem)driver.Form.MenuStrip.Items["toolsToolStripMenuItem"]).DropDownItems[name];
        }

        [Fact]
        public void StartShowsTheDefaultsAndRefreshFindsANewPort()
        {
            using (var driver = new FormDriver())
            {
                IConfigAppView view = driver.Form;
                // With no edits the title shows the file name without a star.
                Assert.Equal("LANNELIA - Audio Diode Configuration Tool v1.7 (untitled.xml)", driver.Form.Text);
                Assert.Equal("Ready", view.Status);
                Assert.Equal(600, driver.Form.T);
                Assert.Equal(2, driver.Form.MST);
                // Index 0 is the prompt entry, so ports start at index 1; DummyCOM is absent when
                // the program starts without -nodevice.
                Assert.Equal("== Select ==", view.SerialPortItems[0]);
                Assert.DoesNotContain("DummyCOM", view.SerialPortItems);
                Assert.False(Tool(driver, "toolStripMenuItemChangePassword").Available);

                using (var device = new DeviceStandIn(0x02, "secret"))
                {
                    // A device started after the window opened is not in the list until Refresh
                    // reads the ports again.
                    Assert.DoesNotContain(device.Port, view.SerialPortItems);
                    driver.Click("toolStripButtonRefresh");
                    Assert.Contains(device.Port, view.SerialPortItems);
                }
            }
        }

        [Fact]
        public void EditsMarkTheTitleAndSaveAsThenOpenGivesThemBack()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            using (var driver = new FormDriver())
            {
                // Setting a property on the form counts as an edit, which puts a star before the
                // file name in the title.
                driver.Form.T = 700;
                Assert.EndsWith("(*untitled.xml)", driver.Form.Text);
                // The answer must be queued before Click, because Click does not return until the
                // Save As dialog it opens has been answered and closed.
                driver.EnterFileName(file).Click("saveAsToolStripMenuItem");
                Assert.EndsWith("(" + Path.GetFileName(file) + ")", driver.Form.Text);
                // No answer is queued because the saved configuration has no pending changes; a
                // prompt here would find the queue empty and stay open.
                driver.Click("newToolStripMenuItem");
                Assert.Equal(600, driver.Form.T);
                // Another program holding the file open for reading does not stop the load (an
                // error would take the OK).
                using (File.OpenRead(file))
                    driver.EnterFileName(file).Press("OK").Click("openToolStripMenuItem");
                Assert.Equal(700, driver.Form.T);
                // The two logged dialogs are the Save As and Open file dialogs; the queued OK is
                // left unused, which shows the load opened no message box.
                Assert.Equal(2, driver.Dialogs.Count);
            }
            File.Delete(file);
        }

        [Fact]
        public void PendingChangesAreAskedForAndInvalidTimesAreNotSaved()
        {
            using (var driver = new FormDriver())
            {
                // With T at its default 600, this Qt value is what makes the later save fail
                // validation; setting it also marks the configuration as changed.
                driver.Form.Qt = 600;
                // Cancel on the pending-changes prompt abandons New, so Qt keeps 600.
                driver.Press("Cancel").Click("newToolStripMenuItem");
                Assert.Equal(600, driver.Form.Qt);
                // Yes tries to save first; validation fails, OK closes the error box, and New does
                // not go on, so Qt is still 600.
                driver.Press("Yes").Press("OK").Click("newToolStripMenuItem");
                Assert.Equal(600, driver.Form.Qt);
                // Cutting at the first colon drops the caption of Dialogs[1], the prompt answered
                // with Yes, so only its text is compared.
                Assert.StartsWith(": Configuration has been modified.", driver.Dialogs[1].Substring(driver.Dialogs[1].IndexOf(':')));
                Assert.Contains("- Quiet Time must be smaller than Open Time.", driver.Dialogs[2]);
                Assert.StartsWith("Validation errors.", driver.Dialogs[2]);
                // No discards the edit, so New resets Qt to its default 60; the four dialogs are
                // three prompts and one validation error.
                driver.Press("No").Click("newToolStripMenuItem");
                Assert.Equal(60, driver.Form.Qt);
                Assert.Equal(4, driver.Dialogs.Count);
            }
        }

        [Fact]
        public void ConnectSaveToDeviceLoadAndChangePassword()
        {
            using (var device = new DeviceStandIn(0x03, "secret"))
            using (var driver = new FormDriver())
            {
                IConfigAppView view = driver.Form;
                view.SelectedSerialPort = device.Port;
                // EnterText fills the password prompt (Dialogs[0]) and OK closes the error box
                // that follows (Dialogs[1]).
                driver.EnterText("wrong").Press("OK").Click("toolStripButtonConnect");
                Assert.Equal("Password error: Password does not macth!", driver.Dialogs[1]);
                // A refused password leaves the window unconnected, so no firmware version is
                // shown.
                Assert.Equal("", Control<TextBox>(driver, "textBoxFirmware").Text);

                // No OK is queued, because a successful connect opens nothing after the password
                // prompt, which is Dialogs[2].
                driver.EnterText("secret").Click("toolStripButtonConnect");
                Assert.Equal("AA:BB:CC:DD", Control<TextBox>(driver, "textBoxFirmware").Text);
                // InputIf, MicSupport and the firmware text are filled from the device on connect.
                Assert.Equal("Analog", driver.Form.InputIf);
                Assert.True(driver.Form.MicSupport);
                Assert.True(Tool(driver, "toolStripMenuItemChangePassword").Available);

                // The stand-in's flash starts erased, so the defaults are written first.
                driver.Click("newToolStripMenuItem");
                driver.Form.T = 800;
                // Yes answers the first dialog and OK closes the result box; they are Dialogs[3]
                // and Dialogs[4].
                driver.Press("Yes").Press("OK").Click("toolStripButtonSaveToDevice");
                Assert.Equal("Configuration saved: Configuration saved to device.", driver.Dialogs[4]);
                driver.Form.T = 900;
                // T = 900 is unsaved; No answers the load's question (Dialogs[5]), and the load
                // brings back the 800 written to the device and the written default 60 for Qt1.
                driver.Press("No").Click("loadFromDeviceToolStripMenuItem");
                Assert.Equal(800, driver.Form.T);
                Assert.Equal(60, driver.Form.Qt1);

                // The texts go into the change-password dialog's boxes in tab order, current
                // password then new one; Dialogs[6] is that dialog and Dialogs[7] the result.
                driver.EnterText("secret", "changed").Press("OK").Click("toolStripMenuItemChangePassword");
                Assert.Equal("Change password: Password changed successfully.", driver.Dialogs[7]);
                // Disconnect opens no dialog, and the device process keeps the new password. The
                // old one is refused (Dialogs[8] prompt, Dialogs[9] error), and the new one
                // connects (Dialogs[10]).
                driver.Click("toolStripButtonDisconnect");
                driver.EnterText("secret").Press("OK").Click("toolStripButtonConnect");
                driver.EnterText("changed").Click("toolStripButtonConnect");
                Assert.Equal("Password error: Password does not macth!", driver.Dialogs[9]);
                Assert.Equal(11, driver.Dialogs.Count);
                Assert.Equal("AA:BB:CC:DD", Control<TextBox>(driver, "textBoxFirmware").Text);
            }
        }

        [Fact]
        public void ChangePasswordFailuresPastAnErrorStillReachTheLimit()
        {
            using (var device = new DeviceStandIn(0x03, "secret"))
            using (var driver = new FormDriver())
            {
                IConfigAppView view = driver.Form;
                view.SelectedSerialPort = device.Port;
                driver.EnterText("secret").Click("toolStripButtonConnect");
                // Each failed change logs two dialogs, the change-password dialog and the
                // OK-closed failure box, so these two attempts are Dialogs[1] to Dialogs[4].
                driver.EnterText("wrong", "new").Press("OK").Click("toolStripMenuItemChangePassword");
                driver.EnterText("wrong", "new").Press("OK").Click("toolStripMenuItemChangePassword");
                // The prompt is no port, so the third attempt ends in an error.
                view.SelectedSerialPort = "== Select ==";
                driver.EnterText("wrong", "new").Press("OK").Click("toolStripMenuItemChangePassword");
                Assert.StartsWith("Change password error: ", driver.Dialogs[6]);
                view.SelectedSerialPort = device.Port;
                // This fourth attempt is refused for too many attempts, which shows that the two
                // failures before the error still counted. The window disconnects and hides the
                // change-password item.
                driver.EnterText("wrong", "new").Press("OK").Click("toolStripMenuItemChangePassword");
                Assert.Equal("Change password: Number of attempts to change password excedded. Disconnecting.", driver.Dialogs[8]);
                Assert.False(Tool(driver, "toolStripMenuItemChangePassword").Available);
            }
        }

        [Fact]
        public void WithoutADeviceDummyCOMConnectsToTheDummySettings()
        {
            // -nodevice adds DummyCOM after the prompt entry; connecting to it loads fixed
            // settings with no device process running.
            using (var driver = new FormDriver("-nodevice"))
            {
                IConfigAppView view = driver.Form;
                Assert.Equal("DummyCOM", view.SerialPortItems[1]);
                view.SelectedSerialPort = "DummyCOM";
                // This test connects through the menu item instead of the tool strip button; Click
                // finds either.
                driver.EnterText("any").Click("connectToolStripMenuItem");
                Assert.Equal("10:11:12:19", Control<TextBox>(driver, "textBoxFirmware").Text);
                Assert.Equal(500, driver.Form.T);
                Assert.Equal(40, driver.Form.Wt);
                // The dummy settings hide the audio group and disable saving to the device.
                // Dialogs[0] is the connect prompt and Dialogs[1] the change-password dialog.
                Assert.False(Control<GroupBox>(driver, "groupBoxAudio").Visible);
                Assert.False(driver.Form.TopToolStrip.Items["toolStripButtonSaveToDevice"].Enabled);
                driver.EnterText("any", "other").Press("OK").Click("toolStripMenuItemChangePassword");
                Assert.Equal("Change password: Failed to change password.", driver.Dialogs[2]);
            }
        }

        [Fact]
        public void SAODisablesTheAudioDiodeSettingsAndCloseAsksThenRemembersThePort()
        {
            // The device outlives both windows, so its port is still listed when the second window
            // starts and can show as the remembered selection.
            using (var device = new DeviceStandIn(0x00, "secret"))
            {
                using (var driver = new FormDriver())
                {
                    // SAO switches the audio group off and on through Enabled, whereas the
                    // DummyCOM settings hide it.
                    driver.Form.SAO = true;
                    Assert.False(Control<GroupBox>(driver, "groupBoxAudio").Enabled);
                    driver.Form.SAO = false;
                    Assert.True(Control<GroupBox>(driver, "groupBoxAudio").Enabled);
                    ((IConfigAppView)driver.Form).SelectedSerialPort = device.Port;
                    // Cancel on the close question keeps the window open; No lets it close, which
                    // disposes the form.
                    driver.Press("Cancel").Click("exitToolStripMenuItem");
                    Assert.False(driver.Form.IsDisposed);
                    driver.Press("No").Click("exitToolStripMenuItem");
                    Assert.True(driver.Form.IsDisposed);
                }
                using (var driver = new FormDriver())
                {
                    // A fresh window selects the port that was selected when the previous one
                    // closed.
                    Assert.Equal(device.Port, ((IConfigAppView)driver.Form).SelectedSerialPort);
                }
            }
        }
    }
}
