/*
 * Turns the menu and tool strip clicks into events for a presenter, and gives that presenter calls
 * back into the window: dialogs, file pickers, the status line, the serial port list and the
 * connected state. Status and SetConnected go through UIThread, so background code may call them.
 * Closing is a two-step exchange: OnFormClosing raises ViewClosing, a handler may answer through
 * ConfirmViewClosing, and the answer decides whether the close is cancelled. The last connected
 * port is kept in Settings.Default, but it reaches the configuration file only when SaveSettings
 * is called.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Toolkit.WinForms.Extensions;
using Views.Properties;

namespace Views.WinForms
{
    /// <summary>
    /// Base window of the configuration tools: File and Tools menus, a tool strip with the same
    /// commands and the serial port list, and a status line. The commands are raised as the
    /// IConfigAppView events; the device commands are enabled only while connected.
    /// </summary>
    public partial class FormConfigBase : Form
    {
        public event EventHandler NewFileEvent;
        public event EventHandler OpenFileEvent;
        public event EventHandler SaveFileEvent;
        public event EventHandler SaveAsFileEvent;

        public event EventHandler ConnectEvent;
        public event EventHandler DisconnectEvent;

        public event EventHandler SaveToDeviceEvent;
        public event EventHandler LoadFromDeviceEvent;

        public event EventHandler ViewLoaded;
        public event EventHandler ViewModified;
        public event EventHandler ViewClosing;

        public event EventHandler SerialPortRefreshEvent;

        /// <summary>
        /// Written by ConfirmViewClosing while OnFormClosing is raising ViewClosing, and read by
        /// OnFormClosing right after that call.
        /// </summary>
        private bool _closeConfirmed;

        public FormConfigBase()
        {
            InitializeComponent();
        }

        public MenuStrip MenuStrip
        {
            get { return menuStrip; }
        }

        public ToolStrip TopToolStrip
        {
            get { return topToolStrip; }
        }

        public string ProductTitle { get; set; }
        public string CopywriteYear { get; set; }
        public string Version { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// Set when the program starts without a device; the port list then offers DummyCOM.
        /// </summary>
        public bool NoDevice { get; set; }

        /// <summary>
        /// May be set from any thread.
        /// </summary>
        public string Status
        {
            get { return toolStripStatusLabel.Text; }
            // The setter waits until the label has changed when it is called off the UI thread;
            // the getter reads the label directly.
            set { this.UIThread(() => toolStripStatusLabel.Text = value); }
        }

        public string[] SerialPortNames
        {
            // Asks the system again on each read, so it can differ from SerialPortItems, which
            // holds only what was last put in the combo box.
            get { return SerialPort.GetPortNames(); }
        }

        public string[] SerialPortItems
        {
            // Builds a new array on each read, so changing the returned array leaves the list
            // unchanged.
            get { return toolStripComboBoxSerialPort.Items.Cast<string>().ToArray(); }
            set
            {
                // Clearing first makes each assignment replace the list; without it, each refresh
                // would append the same names again.
                toolStripComboBoxSerialPort.Items.Clear();
                toolStripComboBoxSerialPort.Items.AddRange(value);
            }
        }

        public string SelectedSerialPort
        {
            // Gives null when nothing is selected.
            get { return toolStripComboBoxSerialPort.SelectedItem as string; }
            set { toolStripComboBoxSerialPort.SelectedItem = value; }
        }

        public string LastConnectedSerialPort
        {
            get { return Settings.Default.LastConnectedSerialPort; }
            // The new value stays in memory until SaveSettings is called.
            set { Settings.Default.LastConnectedSerialPort = value; }
        }

        public void SetViewTitle(string text)
        {
            Text = text;
        }

        /// <summary>
        /// Called by a ViewClosing handler; false keeps the window open.
        /// </summary>
        public void ConfirmViewClosing(bool close)
        {
            _closeConfirmed = close;
        }

        public void ShowInfoDialog(string text, string caption = null)
        {
            MessageBox.Show(this, text, caption ?? ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowWarningDialog(string text, string caption = null)
        {
            MessageBox.Show(this, text, caption ?? ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void ShowErrorDialog(string text, string caption = null)
        {
            MessageBox.Show(this, text, caption ?? ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool ShowYesNoDialog(string text, string caption = null)
        {
            return MessageBox.Show(this, text, caption ?? ProductTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>
        /// Both DialogResult enums number their members alike.
        /// </summary>
        public Interfaces.DialogResult ShowYesNoCancelDialog(string text, string caption = null)
        {
            // For example, Yes comes back from the message box as 6, and the cast gives the member
            // numbered 6.
            return (Interfaces.DialogResult)MessageBox.Show(this, text, caption ?? ProductTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public bool SelectFileForSave(string filter, out string filename)
        {
            return SelectFile(new SaveFileDialog(), filter, out filename);
        }

        public bool SelectFileForOpen(string filter, out string filename)
        {
            return SelectFile(new OpenFileDialog(), filter, out filename);
        }

        private bool SelectFile(FileDialog dialog, string filter, out string filename)
        {
            // Disposes the dialog it is given, so each call needs a fresh one, as both public
            // callers pass.
            using (dialog)
            {
                dialog.Filter = filter;
                // Cancel or closing the dialog gives a null filename and a false result; filename
                // is assigned on every path.
                filename = dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK ? dialog.FileName : null;
                return filename != null;
            }
        }

        public virtual void ShowConnected()
        {
            SetConnected(true);
        }

        /// <summary>
        /// Also hides the admin commands, which a subclass shows once connected.
        /// </summary>
        public virtual void ShowDisconnected()
        {
            SetConnected(false);
            toolStripSeparatorAdmin.Visible = false;
            toolStripMenuItemChangePassword.Visible = false;
        }

        private void SetConnected(bool connected)
        {
            this.UIThread(() =>
            {
                // Each chained assignment sets a menu item and its matching button together. For
                // connected = true, Connect is disabled and Disconnect, Save to device and Load
                // from device are enabled; false reverses all four.
                connectToolStripMenuItem.Enabled = toolStripButtonConnect.Enabled = !connected;
                disconnectToolStripMenuItem.Enabled = toolStripButtonDisconnect.Enabled = connected;
                saveToDeviceToolStripMenuItem.Enabled = toolStripButtonSaveToDevice.Enabled = connected;
                loadFromDeviceToolStripMenuItem.Enabled = toolStripButtonLoadFromDevice.Enabled = connected;
            });
        }

        public void SaveSettings()
        {
            Settings.Default.Save();
        }

        public void Clear()
        {
            FileName = string.Empty;
            // Status is cleared through UIThread; FileName is only a stored value.
            Status = string.Empty;
        }

        protected virtual void OnViewModified(EventArgs e)
        {
            ViewModified?.Invoke(this, e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Raised after base.OnLoad, so the form's own Load handlers run before the presenter
            // hears of it.
            ViewLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Defaults to true so that the window closes when there is no ViewClosing handler, or
            // when the handler never calls ConfirmViewClosing.
            _closeConfirmed = true;
            ViewClosing?.Invoke(this, EventArgs.Empty);
            // If a handler passed false, the close is cancelled and the window stays open.
            e.Cancel = !_closeConfirmed;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Each handler drops the clicked item and raises its event with the form as sender. A menu
        /// item and a button for the same command therefore look identical to the presenter.
        /// </summary>
        private void OnNewFile(object sender, EventArgs e) { NewFileEvent?.Invoke(this, EventArgs.Empty); }
        private void OnOpenFile(object sender, EventArgs e) { OpenFileEvent?.Invoke(this, EventArgs.Empty); }
        private void OnSaveFile(object sender, EventArgs e) { SaveFileEvent?.Invoke(this, EventArgs.Empty); }
        private void OnSaveAsFile(object sender, EventArgs e) { SaveAsFileEvent?.Invoke(this, EventArgs.Empty); }
        /// <summary>
        /// Exit goes through Close, so it passes OnFormClosing, and a ViewClosing handler can still
        /// keep the window open.
        /// </summary>
        private void OnExit(object sender, EventArgs e) { Close(); }
        private void OnConnect(object sender, EventArgs e) { ConnectEvent?.Invoke(this, EventArgs.Empty); }
        private void OnDisconnect(object sender, EventArgs e) { DisconnectEvent?.Invoke(this, EventArgs.Empty); }
        private void OnSaveToDevice(object sender, EventArgs e) { SaveToDeviceEvent?.Invoke(this, EventArgs.Empty); }
        private void OnLoadFromDevice(object sender, EventArgs e) { LoadFromDeviceEvent?.Invoke(this, EventArgs.Empty); }
        private void OnSerialPortRefresh(object sender, EventArgs e) { SerialPortRefreshEvent?.Invoke(this, EventArgs.Empty); }
    }
}
