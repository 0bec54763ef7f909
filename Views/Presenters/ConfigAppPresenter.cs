/*
 * Drives a configuration editor view: it wires the view's events to new, open, save and save-as,
 * keeps a modified flag that decides when the user is asked about unsaved work, and round-trips a
 * generic model through XML files. Moving data between model and view goes through the
 * CopyModelToView and CopyViewToModel hooks that subclasses override. Each action that would
 * replace the current document first calls SavePendingChanges, which may itself run Save or
 * SaveAs. A shared serial-port list is rebuilt with a select prompt first, prefers the last used
 * port, and that port is remembered on close. Subclasses can also write the model to a device over
 * a COM handler and format firmware text from hardware data.
 */
using ConfigModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Timers;
using System.Xml;
using System.Xml.Serialization;
using USBCom;
using Views.Interfaces;

namespace Views.Presenters
{
    public partial class ConfigAppPresenter<TConfigView, TConfigModel>
        where TConfigView : class, IConfigAppView
        where TConfigModel : ConfigModel, new()
    {
        private readonly TConfigView _view;

        /// <summary>
        /// Shared by the open and save dialogs: XML files first, then all files.
        /// </summary>
        private const string fileDialogFilter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
        /// <summary>
        /// Set by the first view modification and cleared after new, load or a successful save; it
        /// adds the asterisk to the title and triggers the save prompt.
        /// </summary>
        protected bool ViewIsModified { get; set; }
        protected TConfigView View { get { return _view; } }

        /// <summary>
        /// Throws on a null view before subscribing anything. The file commands are wrapped in
        /// lambdas, so the event arguments are dropped and the bool results of Save and SaveAs are
        /// ignored.
        /// </summary>
        public ConfigAppPresenter(TConfigView view)
        {
            _view = view ?? throw new ArgumentNullException(nameof(view));
            View.ViewLoaded += OnViewLoadedEvent;
            View.ViewClosing += OnViewClosing;
            View.ViewModified += OnViewModified;
            View.NewFileEvent += (s, e) => NewFile();
            View.SaveFileEvent += (s, e) => Save();
            View.SaveAsFileEvent += (s, e) => SaveAs();
            View.OpenFileEvent += (s, e) => Open();
            View.SerialPortRefreshEvent += OnSerialPortRefresh;
        }
        /// <summary>
        /// Vetoes closing with ConfirmViewClosing(false) when the user cancels the save prompt or
        /// the save fails. Otherwise it remembers the selected port, unless the prompt entry is
        /// selected, and persists the view settings.
        /// </summary>
        private void OnViewClosing(object sender, EventArgs e)
        {
            if (!SavePendingChanges())
            {
                View.ConfirmViewClosing(false);
                return;
            }
            if (View.SelectedSerialPort != "== Select ==")
                View.LastConnectedSerialPort = View.SelectedSerialPort;
            View.SaveSettings();
        }
        /// <summary>
        /// Only the first change after a clean state redraws the title. SetViewTitle reads
        /// ViewIsModified, so the title gains its asterisk here.
        /// </summary>
        private void OnViewModified(object sender, EventArgs e)
        {
            if (!ViewIsModified)
            {
                ViewIsModified = true;
                SetViewTitle(View.FileName);
            }
        }
        /// <summary>
        /// Unsubscribes while updating, so that setting SerialPortItems and SelectedSerialPort
        /// cannot re-enter this handler if those setters raise the refresh event. The finally block
        /// restores the subscription even when an exception is thrown.
        /// </summary>
        protected virtual void OnSerialPortRefresh(object sender, EventArgs e)
        {
            try
            {
                View.SerialPortRefreshEvent -= OnSerialPortRefresh;

                List<string> serialPorts = GetSerialPortItems(View.SerialPortNames);
                // Index 0 is always the prompt, so the prompt is selected when the last port is
                // not listed. For example, ports {COM3, COM1} with last port COM1 and no dummy
                // give [prompt, COM1, COM3] with COM1 selected.
                string currentItem = serialPorts[0];
                if (serialPorts.Contains(View.LastConnectedSerialPort))
                    currentItem = View.LastConnectedSerialPort;

                View.SerialPortItems = serialPorts.ToArray();
                View.SelectedSerialPort = currentItem;
            }
            finally
            {
                View.SerialPortRefreshEvent += OnSerialPortRefresh;
            }
        }
        /// <summary>
        /// The port list is filled before NewFile resets the document. On first load ViewIsModified
        /// is still false, so NewFile does not prompt.
        /// </summary>
        private void OnViewLoadedEvent(object sender, EventArgs e)
        {
            OnSerialPortRefresh(this, EventArgs.Empty);
            NewFile();
            View.ShowDisconnected();
            SetViewStatus("Ready");
        }
        /// <summary>
        /// Sorts the caller's array in place, so the view's port-name array is reordered as well.
        /// </summary>
        private List<string> GetSerialPortItems(string[] portNames, string selectPrompt = "== Select ==")
        {
            List<string> serialPortItems = new List<string>();

            // select prompt
            serialPortItems.Add(selectPrompt);

            // add dummy port, if no device
            if (View.NoDevice)
                serialPortItems.Add("DummyCOM");

            // add port names in alphabetical order
            Array.Sort(portNames);
            serialPortItems.AddRange(portNames);
            return serialPortItems;
        }
        /// <summary>
        /// Does nothing if the user cancels the pending-changes prompt. Otherwise it loads the
        /// subclass default model and clears the file name, so the next Save goes through SaveAs.
        /// </summary>
        protected virtual void NewFile()
        {
            if (SavePendingChanges())
            {
                var model = GetDefaultModel();
                CopyModelToView(model, View);
                ViewIsModified = false;
                View.FileName = "";
                SetViewTitle(String.Empty);
            }
        }
        /// <summary>
        /// Cancelling either the save prompt or the file dialog leaves the current document
        /// unchanged.
        /// </summary>
        private void Open()
        {
            if (SavePendingChanges())
                if (View.SelectFileForOpen(fileDialogFilter, out string fileName))
                    LoadFile(fileName);
        }
        /// <summary>
        /// Validation runs before any dialog, and an empty file name (a new document) is routed to
        /// SaveAs. The bool result tells SavePendingChanges whether it may proceed.
        /// </summary>
        private bool Save()
        {
            if (!ValidateView())
                return false;
            if (string.IsNullOrEmpty(View.FileName))
                return SaveAs();
            else
                return SaveFile(View.FileName);
        }
        private bool SaveAs()
        {
            // Short-circuits: SaveFile runs only when the dialog returns a name, and a cancelled
            // dialog returns false.
            return View.SelectFileForSave(fileDialogFilter, out string fileName) && SaveFile(fileName);
        }

        /// <summary>
        /// Returns true when the document may be replaced: nothing is modified, the user chose No,
        /// or the user chose Yes and the save succeeded. Cancel or a failed save returns false.
        /// </summary>
        protected bool SavePendingChanges()
        {
            if (!ViewIsModified)
                return true;

            switch (View.ShowYesNoCancelDialog("Configuration has been modified." + Environment.NewLine + "Do you want to save your changes?"))
            {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.Yes:
                    return Save();

                // A No answer discards the changes and lets the caller continue.
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Opens with FileShare.ReadWrite so a file another process has open for writing can still
        /// be read. The model comes from XMLDeserialize. Any failure shows an error dialog and
        /// keeps the previous file name and modified flag.
        /// </summary>
        private void LoadFile(string fileName)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (XmlReader reader = XmlReader.Create(fs))
                {
                    var model = XMLDeserialize(reader);
                    
                    CopyModelToView(model, View);

                    // Cleared before SetViewTitle so the title shows no asterisk.
                    ViewIsModified = false;
                    View.FileName = fileName;
                    SetViewTitle(fileName);
                    SetViewStatus("File loaded", 2000);
                }
            }
            catch (Exception ex)
            {
                View.ShowErrorDialog(ex.Message, "Error loading file");
            }
        }
        /// <summary>
        /// FileMode.Create overwrites an existing file. The model is taken from the view only after
        /// the file has been opened.
        /// </summary>
        private bool SaveFile(string fileName)
        {
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings { Indent = true };

                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                using (XmlWriter writer = XmlWriter.Create(fs, settings))
                {
                    TConfigModel model = CopyViewToModel(View);

                    XMLSerialize(writer, model);

                    // Clearing the flag before SetViewTitle removes the asterisk, and the chosen
                    // name becomes the target for later plain Saves.
                    ViewIsModified = false;
                    View.FileName = fileName;
                    SetViewTitle(fileName);
                    SetViewStatus("File saved", 2000);
                    return true;
                }
            }
            catch (Exception ex)
            {
                View.ShowErrorDialog(ex.Message, "Error saving file");
                return false;
            }
        }

        /// <summary>
        /// The base hook does nothing; subclasses fill the view from the model. Called by NewFile
        /// and LoadFile.
        /// </summary>
        protected virtual void CopyModelToView(TConfigModel model, TConfigView view)
        {
        }
        /// <summary>
        /// Returns a fresh model; the overrides here call it and then fill the instance from the
        /// view.
        /// </summary>
        protected virtual TConfigModel CopyViewToModel(TConfigView view)
        {
            return new TConfigModel();
        }

        private void XMLSerialize(XmlWriter writer, TConfigModel model)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TConfigModel));
            serializer.Serialize(writer, model);
        }


        /// <summary>
        /// Version and ProductInfo are dereferenced without checks, so the model's constructor must
        /// create them.
        /// </summary>
        protected virtual TConfigModel GetDefaultModel()
        {
            TConfigModel model = new TConfigModel();

            model.Version.Major = 0;
            model.Version.Minor = 0;
            model.ProductInfo.Number = string.Empty;
            model.ProductInfo.Name = string.Empty;
            model.ProductInfo.Description = string.Empty;
            model.ProductInfo.Status = string.Empty;
            model.ProductInfo.Comment = string.Empty;

            return model;
        }

        /// <summary>
        /// Shows only the file name without its folder, or untitled.xml when there is no name, with
        /// an asterisk while modified. For example, a path ending in panel.xml shows (*panel.xml)
        /// after an edit.
        /// </summary>
        protected void SetViewTitle(string fileName)
        {
            string docName;
            if (String.IsNullOrEmpty(fileName))
                docName = "untitled.xml";
            else
                docName = Path.GetFileName(fileName);

            string status = ViewIsModified ? "*" : "";

            View.SetViewTitle($"LANNELIA - {View.ProductTitle} Configuration Tool v{View.Version} ({status}{docName})");

        }
        /// <summary>
        /// Captures the current status before overwriting it, so a timed message can put it back; a
        /// timeout of 0 keeps the new status. System.Timers.Timer raises Elapsed on a thread-pool
        /// thread, so the restore runs off the caller's thread.
        /// </summary>
        protected void SetViewStatus(string status, int timeout = 0)
        {
            string currentStatus = View.Status;
            View.Status = status;

            if (timeout == 0)
                return;

            Timer timer = new Timer(timeout);
            timer.Elapsed += (s, e) =>
            {
                // Stopping on the first tick makes the restore one-shot, because AutoReset
                // defaults to true.
                timer.Stop();
                View.Status = currentStatus;
            };
            timer.Start();
        }

        protected virtual bool ValidateView()
        {
            // no validation needed here
            // to be overridden in sub-classes
            return true;
        }
        /// <summary>
        /// Turns the handler's bool-plus-error-text result into an exception, so callers handle
        /// failure in a single catch.
        /// </summary>
        protected static HwGeneralData GetHwData(COMHandler comHandler)
        {
            if (!comHandler.GetHWInfo(out HwGeneralData hwData, out string errorInfo))
                throw new Exception("Failed to obtain device hardware configuration, error: " + errorInfo);
            return hwData;
        }

        /// <summary>
        /// Formats the first data entry's FwVersion as eight zero-padded hex digits in
        /// colon-separated pairs. For example, 0x1020304 becomes 01020304 and then 01:02:03:04.
        /// Inserting from right to left keeps the earlier positions valid.
        /// </summary>
        protected static string GetFw(HwGeneralData hwData)
        {
            if (hwData == null)
                throw new ArgumentNullException(nameof(hwData));

            StringBuilder sb = new StringBuilder(hwData.DataArray[0].FwVersion.ToString("X"));
            while (sb.Length < 8)
                sb.Insert(0, "0");
            sb.Insert(6, ':');
            sb.Insert(4, ':');
            sb.Insert(2, ':');
            return sb.ToString();
        }

        /// <summary>
        /// Wraps the model's byte form in a flash request for channel 0 at the given address. The
        /// size field is taken from the serialized length.
        /// </summary>
        private void SaveConfigToDevice(COMHandler comHandler, uint address, TConfigModel model, byte Operation)
        {
            var data = model.ToByteArray();
            var flashData = new ChannelFlashData
            {
                COperation = Operation,
                UcChannel = 0,
                UiAddress = address,
                Data = data,
                UiDataSize = (uint)data.Length
            };
            comHandler.SetChannelData(flashData);
        }
        /// <summary>
        /// Checks run in order: view validation, a real port selection, then user confirmation, and
        /// any of them can stop the write. With DummyCOM nothing is sent, but the success dialog
        /// and status still appear. Any exception disconnects the view and reports the port.
        /// </summary>
        protected void SaveToDevice(uint address,
            byte Operation = (byte)ConfigModel.COperation.Program_Verify_Mask)
        {
            if (!ValidateView())
                return;
            if (string.IsNullOrEmpty(View.SelectedSerialPort) || View.SelectedSerialPort == "== Select ==")
            {
                View.ShowWarningDialog("Please select a serial port.");
                return;
            }

            if (!View.ShowYesNoDialog($"You are about to change device configuration." + Environment.NewLine + "Are you sure?", "Confirm"))
                return;
            try
            {
                if (View.SelectedSerialPort!="DummyCOM")
                {
                    COMHandler comHandler = new COMHandler
                    {
                        PortName = View.SelectedSerialPort
                    };

                    TConfigModel model = CopyViewToModel(View);
                    SaveConfigToDevice(comHandler, address, model, Operation);
                }
                View.ShowInfoDialog("Configuration saved to device.", "Configuration saved");
                SetViewStatus("Configuration saved to device", 2000);
            }
            catch (Exception ex)
            {
                Disconnect();
                View.ShowErrorDialog("Failed to save to device on " + View.SelectedSerialPort + ", error: " + ex.Message);
            }
        }
        /// <summary>
        /// Overridable so subclasses can clear their own connection state after the view shows as
        /// disconnected.
        /// </summary>
        protected virtual void Disconnect()
        {
            View.ShowDisconnected();
        }
    }
}
