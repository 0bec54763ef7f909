/*
 * Shows the audio diode configuration window. Each device setting is a property that reads and
 * writes the embedded ctrlAudioDioide control. The window height changes as the control's volume,
 * audio and microphone groups are shown or hidden. Model selection and passwords are asked for
 * through modal dialogs. Edits in the control are re-raised as the form's own modification event,
 * and the change-password menu item raises EventChangePassword. Connection changes go to
 * FormConfigBase and then to the control. The nullable heightOnOpen field is the shared height
 * baseline for all four show/hide methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Toolkit.WinForms.Extensions;
using Views.Interfaces;
using Views.Interfaces.AudioDiode;
using Views.WinForms;

namespace AudioDiodeConfigApp.Views
{
    public partial class FormAudioDiode : FormConfigBase, IAudioDiodeConfigView
    {
        /// <summary>
        /// Holds the window height captured on the first call to any show/hide method. Every later
        /// resize subtracts group heights from this baseline rather than from the current height,
        /// so calling hide twice does not shrink the window twice.
        /// </summary>
        private int? heightOnOpen = null;

        /// <summary>
        /// These dialogs are created once with the form and reused on every ShowDialog call.
        /// </summary>
        private readonly FormModelSelectionView _modelSelector = new FormModelSelectionView();
        private readonly FormEnterPassword _enterPassword = new FormEnterPassword();
        private readonly FormChangePassword _changePassword = new FormChangePassword();

        /// <summary>
        /// Raised with the form as sender when the tools menu's change-password item is clicked;
        /// the handler is attached in the constructor.
        /// </summary>
        public event EventHandler EventChangePassword;

        public FormAudioDiode()
        {
            InitializeComponent();

            // Forwards edits made in the control so the base form sees the view as modified.
            this.ctrlAudioDioide.ViewModified += CtrlAudioDioide_ViewModified;
            (MenuStrip.Items["toolsToolStripMenuItem"] as ToolStripDropDownItem).DropDownItems["toolStripMenuItemChangePassword"].Click +=
                (object s, EventArgs e) => EventChangePassword?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Write-only: the firmware string is only pushed to the control for display.
        /// </summary>
        public string Firmware
        {
            set
            {
                this.ctrlAudioDioide.Firmware = value;
            }
        }

        public string InputIf
        {
            get { return ctrlAudioDioide.InputInterface; }
            set
            {
                ctrlAudioDioide.InputInterface = value;
            }
        }

        /// <summary>
        /// Stored on the form as well as in the control, because ShowConnected reads the value back
        /// from here.
        /// </summary>
        private bool _micSupport;

        public bool MicSupport
        {
            get { return _micSupport; }
            set
            {
                _micSupport = value;
                ctrlAudioDioide.MicSupport = value;
            }
        }

        private bool _audioAlwaysOpen;
        public bool AudioAlwaysOpen
        {
            get { return _audioAlwaysOpen; }
            set
            {
                _audioAlwaysOpen = value;
                ctrlAudioDioide.AudioAlwaysOpen = value;
            }
        }

        /// <summary>
        /// T through Volume read and write the control directly. The designer's starting values
        /// include T = 600, Qt = 60, N = 4, MST = 255 and Volume = 3.
        /// </summary>
        public ushort T
        {
            get { return ctrlAudioDioide.T; }
            set { ctrlAudioDioide.T = value; }
        }
        public ushort Qt
        {
            get { return ctrlAudioDioide.Qt; }
            set { ctrlAudioDioide.Qt = value; }
        }
        public ushort Wt
        {
            get { return ctrlAudioDioide.Wt; }
            set { ctrlAudioDioide.Wt = value; }
        }
        public ushort T1
        {
            get { return ctrlAudioDioide.T1; }
            set { ctrlAudioDioide.T1 = value; }
        }
        public ushort Qt1
        {
            get { return ctrlAudioDioide.Qt1; }
            set { ctrlAudioDioide.Qt1 = value; }
        }
        public ushort Wt1
        {
            get { return ctrlAudioDioide.Wt1; }
            set { ctrlAudioDioide.Wt1 = value; }
        }
        public byte N
        {
            get { return ctrlAudioDioide.N; }
            set { ctrlAudioDioide.N = value; }
        }
        public byte N1
        {
            get { return ctrlAudioDioide.N1; }
            set { ctrlAudioDioide.N1 = value; }
        }
        public bool M2S
        {
            get { return ctrlAudioDioide.M2S; }
            set { ctrlAudioDioide.M2S = value; }
        }
        public byte MST
        {
            get { return ctrlAudioDioide.MST; }
            set { ctrlAudioDioide.MST = value; }
        }
        public bool SRF
        {
            get { return ctrlAudioDioide.SRF; }
            set { ctrlAudioDioide.SRF = value; }
        }
        public bool SAO
        {
            get { return ctrlAudioDioide.SAO; }
            set { ctrlAudioDioide.SAO = value; }
        }
        public bool OpModeNormal
        {
            get { return ctrlAudioDioide.OpModeNormal; }
            set { ctrlAudioDioide.OpModeNormal = value; }
        }
        public byte SST
        {
            get { return ctrlAudioDioide.SST; }
            set { ctrlAudioDioide.SST = value; }
        }
        public byte Volume
        {
            get { return ctrlAudioDioide.Volume; }
            set { ctrlAudioDioide.Volume = value; }
        }

        /// <summary>
        /// Shows the volume and audio groups without the microphone group, so the height is the
        /// baseline minus the mic group. For example, a baseline of 780 and a mic group of 120
        /// gives 660.
        /// </summary>
        public void ShowAudioSettings()
        {
            if (heightOnOpen is null)
            {
                heightOnOpen = Size.Height;
            }
            ctrlAudioDioide.SetVolumeSettingsVisible(true);
            ctrlAudioDioide.SetAudioDiodeSettingsVisible(true);
            ctrlAudioDioide.SetMicSettingsVisible(false);
            this.Size = new Size(Size.Width, (int)heightOnOpen - ctrlAudioDioide.GroupBoxMicHeight);
        }
        /// <summary>
        /// Hides all three groups and subtracts all three group heights from the baseline.
        /// </summary>
        public void HideAudioSettings()
        {
            if (heightOnOpen is null)
            {
                heightOnOpen = Size.Height;
            }
            ctrlAudioDioide.SetVolumeSettingsVisible(false);
            ctrlAudioDioide.SetAudioDiodeSettingsVisible(false);
            ctrlAudioDioide.SetMicSettingsVisible(false);

            this.Size = new Size(Size.Width, (int)heightOnOpen - ctrlAudioDioide.GroupBoxMicHeight - ctrlAudioDioide.GroupBoxAudioHeight - ctrlAudioDioide.GroupBoxVolumeHeight);
        }
        /// <summary>
        /// Restores the full baseline height with every group visible. Unlike the other show/hide
        /// methods, this work runs through UIThread.
        /// </summary>
        public void ShowMicSettings()
        {
            this.UIThread(delegate
            {
                if (heightOnOpen is null)
                {
                    heightOnOpen = Size.Height;
                }
                ctrlAudioDioide.SetVolumeSettingsVisible(true);
                ctrlAudioDioide.SetAudioDiodeSettingsVisible(true);
                ctrlAudioDioide.SetMicSettingsVisible(true);
                this.Size = new Size(Size.Width, (int)heightOnOpen);
            });
        }
        /// <summary>
        /// Changes only the mic group; the visibility of the volume and audio groups is left as it
        /// is.
        /// </summary>
        public void HideMicSettings()
        {
            if (heightOnOpen is null)
            {
                heightOnOpen = Size.Height;
            }
            ctrlAudioDioide.SetMicSettingsVisible(false);
            this.Size = new Size(Size.Width, (int)heightOnOpen - ctrlAudioDioide.GroupBoxMicHeight);
        }

        /// <summary>
        /// Any dialog result other than Cancel counts as a choice and returns ResConfig. On Cancel,
        /// model stays 0 and the method returns false.
        /// </summary>
        public bool SelectModel(out byte model)
        {
            model = 0;

            var dialogResult = _modelSelector.ShowDialog();

            if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                return false;
            }

            model = _modelSelector.ResConfig;

            return true;
        }

        /// <summary>
        /// The base update runs before the UI work. When audio is always open and there is no mic
        /// support, save-to-device and load-from-device are disabled in both the toolbar and the
        /// tools menu.
        /// </summary>
        public override void ShowConnected()
        {
            base.ShowConnected();

            this.UIThread(() =>
            {
                ctrlAudioDioide.ShowConnected();

                (MenuStrip.Items["toolsToolStripMenuItem"] as ToolStripDropDownItem).DropDownItems["toolStripSeparatorAdmin"].Visible = true;
                (MenuStrip.Items["toolsToolStripMenuItem"] as ToolStripDropDownItem).DropDownItems["toolStripMenuItemChangePassword"].Visible = true;

                if (AudioAlwaysOpen && !MicSupport)
                {
                    TopToolStrip.Items["toolStripButtonSaveToDevice"].Enabled = false;
                    TopToolStrip.Items["toolStripButtonLoadFromDevice"].Enabled = false;
                    (MenuStrip.Items["toolsToolStripMenuItem"] as ToolStripDropDownItem).DropDownItems["saveToDeviceToolStripMenuItem"].Enabled = false;
                    (MenuStrip.Items["toolsToolStripMenuItem"] as ToolStripDropDownItem).DropDownItems["loadFromDeviceToolStripMenuItem"].Enabled = false;
                }
            });
        }

        public override void ShowDisconnected()
        {
            // Here the base call itself runs inside UIThread. ShowMicSettings then resets the
            // window to its full baseline height.
            this.UIThread(() =>
            {
                base.ShowDisconnected();
                ctrlAudioDioide.ShowDisconnected();
                ShowMicSettings();
            });
        }

        public void AudioDiodeSettingsEnabled(bool value)
        {
            ctrlAudioDioide.AudioDiodeSettingsEnabled(value);
        }

        /// <summary>
        /// Returns null when the dialog does not end with OK, so callers can tell a cancel from an
        /// empty password.
        /// </summary>
        public string ShowEnterPassword()
        {
            if (this._enterPassword.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                return this._enterPassword.Password;
            }

            return null;
        }

        /// <summary>
        /// Returns the pair (current password, new password), or null if the dialog was not
        /// confirmed with OK.
        /// </summary>
        public Tuple<string, string> ShowChangePassword()
        {
            if (this._changePassword.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                return new Tuple<string, string>(this._changePassword.CurrentPassword, this._changePassword.NewPassword);
            }

            return null;
        }

        private void CtrlAudioDioide_ViewModified(object sender, EventArgs e)
        {
            // Re-raises the event with the form as sender, so subscribers to the view never see
            // the inner control.
            this.OnViewModified(EventArgs.Empty);
        }
    }
}
