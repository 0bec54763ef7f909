/*
 * Presents the device's audio diode configuration as typed properties, each reading or writing one
 * child control, so a presenter can load values from a device and collect the user's edits. Every
 * editable control's change event goes to one handler that raises ViewModified, and setter calls
 * that change a value fire that event too, so loading values also signals a modification.
 * Firmware, MicSupport and AudioAlwaysOpen can only be set, and their check boxes do not toggle on
 * click, so they only show device state. The four groups are docked to the top, so hiding one lets
 * the groups beneath it move up.
 */
using System;
using System.Windows.Forms;

namespace AudioDiodeConfigApp.Views
{
    /// <summary>
    /// The Audio Diode settings: device information, audio diode, microphone and
    /// primary/secondary sections. Any edit raises ViewModified.
    /// </summary>
    public partial class CtrlAudioDioide : UserControl
    {
        public event EventHandler ViewModified;

        public CtrlAudioDioide()
        {
            InitializeComponent();
        }

        public string Firmware
        {
            set { textBoxFirmware.Text = value; }
        }

        public string InputInterface
        {
            get { return textBoxInputInterface.Text; }
            set { textBoxInputInterface.Text = value; }
        }

        public bool MicSupport
        {
            set { checkBoxMicSupport.Checked = value; }
        }

        public bool AudioAlwaysOpen
        {
            set { checkBoxAudioAlwaysOpen.Checked = value; }
        }

        /// <summary>
        /// The designer range is 0 to 65535, which is exactly ushort's range, so the setter cannot
        /// pass Maximum and the getter's cast loses nothing for whole values.
        /// </summary>
        public ushort T
        {
            get { return (ushort)numericUpDownT.Value; }
            set { numericUpDownT.Value = value; }
        }
        public ushort Qt
        {
            get { return (ushort)numericUpDownQt.Value; }
            set { numericUpDownQt.Value = value; }
        }
        public ushort Wt
        {
            get { return (ushort)numericUpDownWt.Value; }
            set { numericUpDownWt.Value = value; }
        }
        public ushort T1
        {
            get { return (ushort)numericUpDownT1.Value; }
            set { numericUpDownT1.Value = value; }
        }
        public ushort Qt1
        {
            get { return (ushort)numericUpDownQt1.Value; }
            set { numericUpDownQt1.Value = value; }
        }
        public ushort Wt1
        {
            get { return (ushort)numericUpDownWt1.Value; }
            set { numericUpDownWt1.Value = value; }
        }
        /// <summary>
        /// N, N1 and Volume use controls capped at 255, matching byte's range, so their setters
        /// stay in bounds.
        /// </summary>
        public byte N
        {
            get { return (byte)numericUpDownN.Value; }
            set { numericUpDownN.Value = value; }
        }
        public byte N1
        {
            get { return (byte)numericUpDownN1.Value; }
            set { numericUpDownN1.Value = value; }
        }
        public bool M2S
        {
            get { return checkBoxM2S.Checked; }
            set { checkBoxM2S.Checked = value; }
        }
        /// <summary>
        /// Zero-based index of the selected level; 255 means nothing selected, and so does any
        /// index past the list.
        /// </summary>
        public byte MST
        {
            // An empty selection is -1, which this cast turns into 255 in an unchecked context.
            // Setting 8 on the eight-item list stores -1 and reads back as 255.
            get { return (byte)comboBoxMST.SelectedIndex; }
            set { comboBoxMST.SelectedIndex = value < comboBoxMST.Items.Count ? value : -1; }
        }
        public bool SRF
        {
            get { return checkBoxSRF.Checked; }
            set { checkBoxSRF.Checked = value; }
        }
        public bool SAO
        {
            get { return checkBoxSAO.Checked; }
            set { checkBoxSAO.Checked = value; }
        }
        public bool OpModeNormal
        {
            get { return checkBoxOpModeNormal.Checked; }
            set { checkBoxOpModeNormal.Checked = value; }
        }
        /// <summary>
        /// Same index rule as MST.
        /// </summary>
        public byte SST
        {
            get { return (byte)comboBoxSST.SelectedIndex; }
            set { comboBoxSST.SelectedIndex = value < comboBoxSST.Items.Count ? value : -1; }
        }
        public byte Volume
        {
            get { return (byte)numericUpDownVolume.Value; }
            set { numericUpDownVolume.Value = value; }
        }

        /// <summary>
        /// The height is returned whether or not the group is currently visible.
        /// </summary>
        public int GroupBoxMicHeight
        {
            get { return groupBoxMic.Height; }
        }

        public int GroupBoxAudioHeight
        {
            get { return groupBoxAudio.Height; }
        }

        public int GroupBoxVolumeHeight
        {
            get { return groupBoxVolume.Height; }
        }

        public void SetVolumeSettingsVisible(bool visible)
        {
            groupBoxVolume.Visible = visible;
        }

        public void SetAudioDiodeSettingsVisible(bool visible)
        {
            groupBoxAudio.Visible = visible;
        }

        public void SetMicSettingsVisible(bool visible)
        {
            groupBoxMic.Visible = visible;
        }

        /// <summary>
        /// Disabling the group also disables every control inside it without changing their values.
        /// </summary>
        public void AudioDiodeSettingsEnabled(bool value)
        {
            groupBoxAudio.Enabled = value;
        }

        /// <summary>
        /// The firmware text stays empty after ShowDisconnected until Firmware is set again.
        /// </summary>
        public void ShowConnected()
        {
            textBoxFirmware.Enabled = true;
        }

        /// <summary>
        /// The firmware belongs to the device, so it is cleared.
        /// </summary>
        public void ShowDisconnected()
        {
            textBoxFirmware.Text = string.Empty;
            textBoxFirmware.Enabled = false;
        }

        private void OnSettingChanged(object sender, EventArgs e)
        {
            // Raised with this control as sender, whichever child changed, so handlers cannot tell
            // which setting was edited. With no subscriber the call does nothing.
            ViewModified?.Invoke(this, EventArgs.Empty);
        }
    }
}
