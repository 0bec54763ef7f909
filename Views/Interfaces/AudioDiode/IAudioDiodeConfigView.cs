/*
 * Audio-diode view contract built on the common config view. It adds write-only firmware and
 * always-open indicators, timing and mode fields that the presenter both reads and writes, methods
 * to show or hide the mic and audio panels, and password dialogs.
 */
using System;

namespace Views.Interfaces.AudioDiode
{
    public interface IAudioDiodeConfigView : IConfigAppView
    {
        event EventHandler EventChangePassword;

        #region part displayed in settings tab
        string Firmware { set; }
        bool AudioAlwaysOpen { set; }
        bool MicSupport { get; set; }
        string InputIf { get; set; }
        ushort T { get; set; }
        ushort Qt { get; set; }
        ushort Wt { get; set; }
        ushort T1 { get; set; }
        ushort Qt1 { get; set; }
        ushort Wt1 { get; set; }
        byte N { get; set; }
        byte N1 { get; set; }
        bool M2S { get; set; }
        byte MST { get; set; }
        bool SRF { get; set; }
        bool SAO { get; set; }
        bool OpModeNormal { get; set; }
        #endregion

        #region part displayed in primary/secondary tab
        byte SST { get; set; }
        byte Volume { get; set; }
        #endregion
        
        void ShowMicSettings();
        void HideMicSettings();
        void ShowAudioSettings();
        void HideAudioSettings();
        bool SelectModel(out byte model);
        void AudioDiodeSettingsEnabled(bool value);
        /// <summary>
        /// The presenter treats a null return as a cancelled prompt and does not connect.
        /// </summary>
        String ShowEnterPassword();
        /// <summary>
        /// Null means cancelled; otherwise Item1 and Item2 are passed, in that order, to
        /// COMHandler.ChangePassword.
        /// </summary>
        Tuple<string, string> ShowChangePassword();
    }
}
