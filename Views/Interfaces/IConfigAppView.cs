/*
 * Common contract for configuration app views. Events report user commands (file handling, connect
 * and disconnect, device load and save, serial port refresh) and the view's lifecycle. Properties
 * and methods let a presenter set the title, status and file name, read the chosen serial port and
 * show dialogs and file pickers. Presenters subscribe to these events and respond through the
 * other members.
 */
using System;

namespace Views.Interfaces
{
    public interface IConfigAppView
    {
        event EventHandler NewFileEvent;
        event EventHandler OpenFileEvent;
        event EventHandler SaveFileEvent;
        event EventHandler SaveAsFileEvent;

        event EventHandler ConnectEvent;
        event EventHandler DisconnectEvent;

        event EventHandler SaveToDeviceEvent;
        event EventHandler LoadFromDeviceEvent;

        event EventHandler ViewLoaded;
        event EventHandler ViewModified;
        event EventHandler ViewClosing;

        event EventHandler SerialPortRefreshEvent;


        string ProductTitle { get; set; }
        string Status { get; set; }
        string CopywriteYear { get; set; }
        string Version { get; set; }

        string[] SerialPortNames { get; }
        string[] SerialPortItems { get; set; }
        /// <summary>
        /// The audio-diode presenter treats an empty value or "== Select ==" as no selection, and
        /// "DummyCOM" as a simulated device.
        /// </summary>
        string SelectedSerialPort { get; set; }
        string LastConnectedSerialPort { get; set; }
        string FileName { get; set; }

        bool NoDevice { get; }


        void SetViewTitle(string text);

        void Close();
        void ConfirmViewClosing(bool close);

        void ShowInfoDialog(string text, string caption = null);
        void ShowWarningDialog(string text, string caption = null);
        void ShowErrorDialog(string text, string caption = null);
        bool ShowYesNoDialog(string text, string caption = null);
        /// <summary>
        /// Returns a DialogResult, so callers can tell Cancel apart from No, unlike
        /// ShowYesNoDialog's bool.
        /// </summary>
        DialogResult ShowYesNoCancelDialog(string text, string caption = null);
        bool SelectFileForSave(string filter, out string filename);
        bool SelectFileForOpen(string filter, out string filename);

        void ShowConnected();
        void ShowDisconnected();
        void SaveSettings();
        void Clear();
    }
}
