using Views.Interfaces;

namespace AudioDiodeConfigApp.Views
{
    partial class FormAudioDiode : IConfigAppView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        event System.EventHandler IConfigAppView.NewFileEvent
        {
            add
            {
                base.NewFileEvent += value;
            }
            remove
            {
                base.NewFileEvent -= value;
            }
        }
        event System.EventHandler IConfigAppView.OpenFileEvent
        {
            add
            {
                base.OpenFileEvent += value;
            }
            remove
            {
                base.OpenFileEvent -= value;
            }
        }
        event System.EventHandler IConfigAppView.SaveFileEvent
        {
            add
            {
                base.SaveFileEvent += value;
            }
            remove
            {
                base.SaveFileEvent -= value;
            }
        }
        event System.EventHandler IConfigAppView.SaveAsFileEvent
        {
            add
            {
                base.SaveAsFileEvent += value;
            }
            remove
            {
                base.SaveAsFileEvent -= value;
            }
        }
        event System.EventHandler IConfigAppView.ConnectEvent
        {
            add
            {
                base.ConnectEvent += value;
            }
            remove
            {
                base.ConnectEvent -= value;
            }
        }
        event System.EventHandler IConfigAppView.DisconnectEvent
        {
            add
            {
                base.DisconnectEvent += value;
            }
            remove
            {
                base.DisconnectEvent -= value;
            }
        }
        event System.EventHandler IConfigAppView.SaveToDeviceEvent
        {
            add
            {
                base.SaveToDeviceEvent += value;
            }
            remove
            {
                base.SaveToDeviceEvent -= value;
            }
        }
        event System.EventHandler IConfigAppView.LoadFromDeviceEvent
        {
            add
            {
                base.LoadFromDeviceEvent += value;
            }
            remove
            {
                base.LoadFromDeviceEvent -= value;
            }
        }
        event System.EventHandler IConfigAppView.ViewLoaded
        {
            add
            {
                base.ViewLoaded += value;
            }
            remove
            {
                base.ViewLoaded -= value;
            }
        }
        event System.EventHandler IConfigAppView.ViewModified
        {
            add
            {
                base.ViewModified += value;
            }
            remove
            {
                base.ViewModified -= value;
            }
        }
        event System.EventHandler IConfigAppView.ViewClosing
        {
            add
            {
                base.ViewClosing += value;
            }
            remove
            {
                base.ViewClosing -= value;
            }
        }
        event System.EventHandler IConfigAppView.SerialPortRefreshEvent
        {
            add
            {
                base.SerialPortRefreshEvent += value;
            }
            remove
            {
                base.SerialPortRefreshEvent -= value;
            }
        }
        string IConfigAppView.ProductTitle
        {
            get
            {
                return base.ProductTitle;
            }
            set
            {
                base.ProductTitle = value;
            }
        }
        string IConfigAppView.Status
        {
            get
            {
                return base.Status;
            }
            set
            {
                base.Status = value;
            }
        }
        string IConfigAppView.CopywriteYear
        {
            get
            {
                return base.CopywriteYear;
            }
            set
            {
                base.CopywriteYear = value;
            }
        }
        string IConfigAppView.Version
        {
            get
            {
                return base.Version;
            }
            set
            {
                base.Version = value;
            }
        }
        string[] IConfigAppView.SerialPortNames
        {
            get
            {
                return base.SerialPortNames;
            }
        }
        string[] IConfigAppView.SerialPortItems
        {
            get
            {
                return base.SerialPortItems;
            }
            set
            {
                base.SerialPortItems = value;
            }
        }
        string IConfigAppView.SelectedSerialPort
        {
            get
            {
                return base.SelectedSerialPort;
            }
            set
            {
                base.SelectedSerialPort = value;
            }
        }
        string IConfigAppView.LastConnectedSerialPort
        {
            get
            {
                return base.LastConnectedSerialPort;
            }
            set
            {
                base.LastConnectedSerialPort = value;
            }
        }
        string IConfigAppView.FileName
        {
            get
            {
                return base.FileName;
            }
            set
            {
                base.FileName = value;
            }
        }
        bool IConfigAppView.NoDevice
        {
            get
            {
                return base.NoDevice;
            }
        }
        void IConfigAppView.SetViewTitle(string text)
        {
            base.SetViewTitle(text);
        }
        void IConfigAppView.Close()
        {
            base.Close();
        }
        void IConfigAppView.ConfirmViewClosing(bool close)
        {
            base.ConfirmViewClosing(close);
        }
        void IConfigAppView.ShowInfoDialog(string text, string caption)
        {
            base.ShowInfoDialog(text, caption);
        }
        void IConfigAppView.ShowWarningDialog(string text, string caption)
        {
            base.ShowWarningDialog(text, caption);
        }
        void IConfigAppView.ShowErrorDialog(string text, string caption)
        {
            base.ShowErrorDialog(text, caption);
        }
        bool IConfigAppView.ShowYesNoDialog(string text, string caption)
        {
            return base.ShowYesNoDialog(text, caption);
        }
        global::Views.Interfaces.DialogResult IConfigAppView.ShowYesNoCancelDialog(string text, string caption)
        {
            return base.ShowYesNoCancelDialog(text, caption);
        }
        bool IConfigAppView.SelectFileForSave(string filter, out string filename)
        {
            return base.SelectFileForSave(filter, out filename);
        }
        bool IConfigAppView.SelectFileForOpen(string filter, out string filename)
        {
            return base.SelectFileForOpen(filter, out filename);
        }
        void IConfigAppView.SaveSettings()
        {
            base.SaveSettings();
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.ctrlAudioDioide = new AudioDiodeConfigApp.Views.CtrlAudioDioide();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 55);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(630, 16);
            this.panel2.TabIndex = 5;
            // 
            // ctrlAudioDioide
            // 
            this.ctrlAudioDioide.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlAudioDioide.InputInterface = "";
            this.ctrlAudioDioide.Location = new System.Drawing.Point(0, 71);
            this.ctrlAudioDioide.M2S = true;
            this.ctrlAudioDioide.MST = ((byte)(255));
            this.ctrlAudioDioide.N = ((byte)(4));
            this.ctrlAudioDioide.N1 = ((byte)(4));
            this.ctrlAudioDioide.Name = "ctrlAudioDioide";
            this.ctrlAudioDioide.OpModeNormal = true;
            this.ctrlAudioDioide.Qt = ((ushort)(60));
            this.ctrlAudioDioide.Qt1 = ((ushort)(60));
            this.ctrlAudioDioide.SAO = false;
            this.ctrlAudioDioide.Size = new System.Drawing.Size(630, 646);
            this.ctrlAudioDioide.SRF = false;
            this.ctrlAudioDioide.SST = ((byte)(255));
            this.ctrlAudioDioide.T = ((ushort)(600));
            this.ctrlAudioDioide.T1 = ((ushort)(600));
            this.ctrlAudioDioide.TabIndex = 6;
            this.ctrlAudioDioide.Volume = ((byte)(3));
            this.ctrlAudioDioide.Wt = ((ushort)(60));
            this.ctrlAudioDioide.Wt1 = ((ushort)(60));
            // 
            // FormAudioDiode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(630, 744);
            this.Controls.Add(this.ctrlAudioDioide);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MinimumSize = new System.Drawing.Size(643, 39);
            this.Name = "FormAudioDiode";
            this.ProductTitle = "Audio Diode";
            this.SerialPortItems = new string[0];
            this.Version = "1.7";
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.ctrlAudioDioide, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel panel2;
        private CtrlAudioDioide ctrlAudioDioide;
    }
}
