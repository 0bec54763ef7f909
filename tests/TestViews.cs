using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using ConfigModels.PTT;
using ConfigModels.USBFilter;
using Views.Interfaces;
using Views.Interfaces.PTT;
using Views.Interfaces.RGBPanel;
using Views.Interfaces.USBFilter;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A caller's own view for the library presenters: it records what the presenter shows and
    /// answers the dialogs as the test sets them.
    /// </summary>
    public class TestConfigView : IConfigAppView
    {
        public event EventHandler NewFileEvent, OpenFileEvent, SaveFileEvent, SaveAsFileEvent, ConnectEvent,
            DisconnectEvent, SaveToDeviceEvent, LoadFromDeviceEvent, ViewLoaded, ViewModified, ViewClosing,
            SerialPortRefreshEvent;

        public string ProductTitle { get; set; } = "Test";
        public string Status { get; set; }
        public string CopywriteYear { get; set; }
        public string Version { get; set; } = "1.0";
        public string[] SerialPortNames { get; set; } = new string[0];
        public string[] SerialPortItems { get; set; }
        public string SelectedSerialPort { get; set; }
        public string LastConnectedSerialPort { get; set; }
        public string FileName { get; set; }
        public bool NoDevice { get; set; }
        public string Title { get; private set; }
        public bool Connected { get; private set; }
        public List<string> Errors { get; } = new List<string>();
        public string FileToSave { get; set; }
        public string FileToOpen { get; set; }

        /// <summary>
        /// Raises one of the view's events by name, as the user's command would.
        /// </summary>
        public void Raise(string eventName)
        {
            // A field-like event keeps its delegate in a private instance field of the same name,
            // and GetField finds that field. The lookup is against TestConfigView, so only events
            // declared in this class can be raised. A misspelled name makes GetField return null,
            // and GetValue then throws. An event with no handlers holds null and is skipped.
            var handler = (EventHandler)typeof(TestConfigView).GetField(eventName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);
            handler?.Invoke(this, EventArgs.Empty);
        }

        public void SetViewTitle(string text) { Title = text; }
        public void Close() { }
        public void ConfirmViewClosing(bool close) { }
        public void ShowInfoDialog(string text, string caption = null) { }
        /// <summary>
        /// Warnings are stored as bare text, and errors as caption, colon and text. A null caption
        /// concatenates as empty, which gives ": text".
        /// </summary>
        public void ShowWarningDialog(string text, string caption = null) { Errors.Add(text); }
        public void ShowErrorDialog(string text, string caption = null) { Errors.Add(caption + ": " + text); }
        /// <summary>
        /// Yes/no prompts are always answered yes, and yes/no/cancel prompts are always answered
        /// No.
        /// </summary>
        public bool ShowYesNoDialog(string text, string caption = null) { return true; }
        public DialogResult ShowYesNoCancelDialog(string text, string caption = null) { return DialogResult.No; }

        public bool SelectFileForSave(string filter, out string filename)
        {
            // A null FileToSave acts like a cancelled dialog: the method passes out null and
            // returns false.
            filename = FileToSave;
            return filename != null;
        }

        public bool SelectFileForOpen(string filter, out string filename)
        {
            filename = FileToOpen;
            return filename != null;
        }

        public void ShowConnected() { Connected = true; }
        public void ShowDisconnected() { Connected = false; }
        public void SaveSettings() { }
        public void Clear() { }

        /// <summary>
        /// Waits up to timeout milliseconds for condition; returns whether it came true.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeout)
        {
            // The condition is checked before any sleep, so a condition that is already true
            // returns at once. Otherwise it is polled every 50 ms until it holds or more than
            // timeout milliseconds have passed. A 2000 ms limit gives about 40 checks, and the
            // wait can run past the limit by up to one sleep plus one check.
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeout)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }

    public class TestRGBPanelView : TestConfigView, IRGBPanelView
    {
        /// <summary>
        /// Colors are kept by channel number. GetColor on a channel that was never set throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<int, Tuple<byte, byte, byte>> _colors = new Dictionary<int, Tuple<byte, byte, byte>>();
        public int NumOfChannels { get; set; }
        public string Firmware { get; private set; }

        public void SetFirmware(string value) { Firmware = value; }
        public Tuple<byte, byte, byte> GetColor(int channel) { return _colors[channel]; }
        public void SetColor(int channel, Tuple<byte, byte, byte> rgbValue) { _colors[channel] = rgbValue; }
    }

    public class TestUSBFilterView : TestConfigView, IUSBFilterConfigView
    {
        public List<USBFilterConfigItem> BlackList { get; set; }
        public List<USBFilterConfigItem> WhiteList { get; set; }
        public string UsbIdFilename { get; set; }
        public string UsbClassFilename { get; set; }
        public Toolkit.Usbids.UsbIds UsbIds { get; private set; }

        public void SetUsbIds(Toolkit.Usbids.UsbIds value) { UsbIds = value; }
    }

    public class TestPTTView : IPTTConfigView
    {
        public event EventHandler ViewLoaded, Connect, Disconnect, DiscoverStart, DiscoverStop, Save, TriggerChanged;

        public string Status { get; set; }
        public string BTSelectedId { get; set; }
        public string BTSelectedName { get; set; }
        public string BTName { get; set; }
        public object CurrentTrigger { get; set; }
        public bool NoDevice { get; set; }
        public PTTConfigMessage Config { get; set; }
        /// <summary>
        /// Holds only the ids passed to BTAddItem, and the names are dropped. Every change is made
        /// under a lock on the list.
        /// </summary>
        public List<string> Items { get; } = new List<string>();
        /// <summary>
        /// A concurrent queue lets the presenter enqueue from other threads while a test enumerates
        /// a snapshot of what has been shown, in order.
        /// </summary>
        public ConcurrentQueue<string> Shown { get; } = new ConcurrentQueue<string>();
        /// <summary>
        /// Stays -1 until the presenter calls ShowBatteryLevel.
        /// </summary>
        public int BatteryLevel { get; private set; } = -1;

        public void Raise(string eventName)
        {
            // Uses the same reflection lookup as TestConfigView.Raise, but against this class's
            // own events.
            var handler = (EventHandler)typeof(TestPTTView).GetField(eventName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);
            handler?.Invoke(this, EventArgs.Empty);
        }

        public PTTConfigMessage GetConfigModel() { return Config; }
        public void SetConfigModel(PTTConfigMessage value) { Config = value; }
        public void BTClearItems() { lock (Items) Items.Clear(); }
        public void BTAddItem(string id, string name) { lock (Items) Items.Add(id); }
        public void BTRemoveItem(string id) { lock (Items) Items.Remove(id); }
        public void ShowConnecting() { Shown.Enqueue("Connecting"); }
        public void ShowConnected() { Shown.Enqueue("Connected"); }
        public void ShowDisconnected() { Shown.Enqueue("Disconnected"); }
        public void ShowSaving() { Shown.Enqueue("Saving"); }
        public void ShowStartDiscovering() { Shown.Enqueue("Discovering"); }
        public void ShowStoptDiscovering() { Shown.Enqueue("DiscoveryStopped"); }
        public void ShowBatteryLevel(int level) { BatteryLevel = level; }
        /// <summary>
        /// Validation always passes.
        /// </summary>
        public bool Validated() { return true; }
        /// <summary>
        /// The caption is dropped and the message is prefixed with "Error: ", which is the form the
        /// tests match against.
        /// </summary>
        public void ShowError(string message, string caption = null) { Shown.Enqueue("Error: " + message); }
    }
}
