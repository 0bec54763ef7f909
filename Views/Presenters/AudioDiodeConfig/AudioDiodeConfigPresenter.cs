/*
 * Presenter that links an audio-diode configuration view to a device on a serial port, and maps
 * model fields to and from the view. Connect reads hardware data and can check a password. It then
 * sets the input interface and visible panels from the reported hardware code, reads the stored
 * configuration at the product-config address and copies it into the view. Saving writes back to
 * the same address through the base SaveToDevice. The connect password check and the password
 * change both add to one attempt counter, _passwordAttempts, which is reset on success.
 */
using System;
using System.Text;
using USBCom;
using ConfigModels;
using Views.Interfaces;
using Views.Interfaces.AudioDiode;
using ConfigModels.AudioDiode;

namespace Views.Presenters.AudioDiodeConfig
{
    public class AudioDiodeConfigPresenter : ConfigAppPresenter<IAudioDiodeConfigView, AudioDiodeConfigModel>
    {
        public AudioDiodeConfigPresenter(IAudioDiodeConfigView view)
            : base(view)
        {
            view.ShowMicSettings(); // always have mic settings visible

            // Connect(true) prompts for a password and checks it. LoadFromDeviceEvent uses
            // Connect(false), which skips both steps but otherwise reloads the device the same
            // way.
            view.ConnectEvent += (s, e) => Connect(true);
            view.DisconnectEvent += (s, e) => Disconnect();
            view.SaveToDeviceEvent += OnSaveToDevice;
            view.LoadFromDeviceEvent += (s, e) => Connect(false);
            // Every edit re-applies enablement, so turning SAO on disables the audio-diode
            // settings and turning it off enables them again.
            view.ViewModified += (s, e) => view.AudioDiodeSettingsEnabled(!view.SAO);
            View.EventChangePassword += View_EventChangePassword;
        }


        /// <summary>
        /// MicSupport, InputIf and Firmware are not copied here; Connect sets them through
        /// SetViewHWConfig and GetFw.
        /// </summary>
        protected override void CopyModelToView(AudioDiodeConfigModel model, IAudioDiodeConfigView view)
        {
            base.CopyModelToView(model, view);

            view.T = model.T;
            view.Qt = model.Qt;
            view.Wt = model.Wt;
            view.T1 = model.T1;
            view.Qt1 = model.Qt1;
            view.Wt1 = model.Wt1;
            view.N = model.N;
            view.N1 = model.N1;
            view.M2S = model.M2S;
            // The model holds MST and SST one higher than the view, and CopyViewToModel adds the
            // one back. A model value of 3 shows as 2, and a model value of 0 wraps to 255 through
            // the byte cast.
            view.MST = (byte)(model.MST - 1);
            view.SRF = model.SRF;
            view.SAO = model.SAO;
            // Only NormalWithGhosting shows as true; any other op mode shows as false.
            view.OpModeNormal = model.OpMode == AudioDiodeConfigModel.EnumOpMode.NormalWithGhosting;

            view.Volume = model.Volume;
            view.SST = (byte)(model.SST - 1);
        }


        protected override AudioDiodeConfigModel CopyViewToModel(IAudioDiodeConfigView view)
        {
            AudioDiodeConfigModel model = base.CopyViewToModel(view);

            // Input interface
            AudioDiodeConfigModel.InterfaceType ifType = default(AudioDiodeConfigModel.InterfaceType);
            // The comparison ignores case: "USB" gives USBAudio and "Analog" gives LineIn. Any
            // other text, such as the empty string set for an illegal hardware code, leaves the
            // enum's default value.
            if (view.InputIf.ToLower() == "usb")
            {
                ifType = AudioDiodeConfigModel.InterfaceType.USBAudio;
            }
            if (view.InputIf.ToLower() == "analog")
            {
                ifType = AudioDiodeConfigModel.InterfaceType.LineIn;
            }
            model.InputIf = ifType;

            // Output interface
            model.OutputIf = AudioDiodeConfigModel.InterfaceType.LineIn;

            model.MicSupport = view.MicSupport;

            model.T = view.T;
            model.Qt = view.Qt;
            model.Wt = view.Wt;
            model.T1 = view.T1;
            model.Qt1 = view.Qt1;
            model.Wt1 = view.Wt1;
            model.N = view.N;
            model.N1 = view.N1;
            model.M2S = view.M2S;
            // Restores the one-based device value, so a view value of 2 is stored as 3; 255 wraps
            // back to 0.
            model.MST = (byte)(view.MST + 1);
            model.SRF = view.SRF;
            model.SAO = view.SAO;
            // A false flag always maps to NormalWithNoGhosting, so after a view round trip any
            // mode other than NormalWithGhosting comes back as NormalWithNoGhosting.
            model.OpMode = view.OpModeNormal ? AudioDiodeConfigModel.EnumOpMode.NormalWithGhosting : AudioDiodeConfigModel.EnumOpMode.NormalWithNoGhosting;

            model.Volume = view.Volume;
            model.SST = (byte)(view.SST + 1);
            
            return model;
        }


        /// <summary>
        /// Each open time defaults to 600, with quiet and warning times of 60, which satisfies
        /// ValidateView's smaller-than rule. MST and SST default to 3, which shows as 2 in the
        /// view.
        /// </summary>
        protected override AudioDiodeConfigModel GetDefaultModel()
        {
            AudioDiodeConfigModel model = base.GetDefaultModel();
            model.T = 600;
            model.Qt = 60;
            model.Wt = 60;
            model.T1 = 600;
            model.Qt1 = 60;
            model.Wt1 = 60;
            model.N = 4;
            model.N1 = 4;
            model.M2S = true;
            model.MST = 3;
            model.SRF = false;
            model.SAO = false;
            model.OpMode = AudioDiodeConfigModel.EnumOpMode.NormalWithGhosting;

            model.Volume = 3;
            model.SST = 3;

            return model;
        }


        /// <summary>
        /// Sets SW configuration based on information obtained from device.
        /// Remark: resConfig can have unsupported values.
        /// </summary>
        /// <param name="resConfig">Resource config</param>
        /// <exception cref="Exception">Exception is thrown if unkown value is given</exception>
        private void SetViewHWConfig(int resConfig)
        {
            // Codes 0 and 6 share one branch. Codes 2 and 3 add mic support and show the mic
            // settings. Codes 4 and 5 mark audio as always open and hide the audio settings.
            // Within each pair, the first code selects USB input and the second selects Analog
            // input.
            switch (resConfig)
            {
                case 0:
                case 0x06:
                    View.AudioAlwaysOpen = false;
                    View.MicSupport = false;
                    View.InputIf = "USB";
                    View.ShowAudioSettings();
                    break;
                case 0x01:
                    View.AudioAlwaysOpen = false;
                    View.MicSupport = false;
                    View.InputIf = "Analog";
                    View.ShowAudioSettings();
                    break;
                case 0x02:
                    View.AudioAlwaysOpen = false;
                    View.MicSupport = true;
                    View.InputIf = "USB";
                    View.ShowMicSettings();
                    break;
                case 0x03:
                    View.AudioAlwaysOpen = false;
                    View.MicSupport = true;
                    View.InputIf = "Analog";
                    View.ShowMicSettings();
                    break;
                case 0x04:
                    View.AudioAlwaysOpen = true;
                    View.MicSupport = false;
                    View.InputIf = "USB";
                    View.HideAudioSettings();
                    break;
                case 0x05:
                    View.AudioAlwaysOpen = true;
                    View.MicSupport = false;
                    View.InputIf = "Analog";
                    View.HideAudioSettings();
                    break;
                default:
                    View.AudioAlwaysOpen = true;
                    View.MicSupport = false;
                    View.InputIf = "";
                    // The fields are set before the throw, so the view is left as always open,
                    // with no mic and an empty input. In Connect this throw happens before the
                    // configuration is read, so the catch there shows the error and the view is
                    // never marked connected.
                    throw new Exception(String.Format("Illegal hardware configuration reported by device ({0})", resConfig));
            }
        }


        /// <summary>
        /// Requests channel 0 at the given address. On failure it throws with the handler's error
        /// text; otherwise it decodes getVal's returned data row into a new model.
        /// </summary>
        protected override AudioDiodeConfigModel GetConfigFromDevice(COMHandler comHandler, uint address)
        {
            GetData getVal = new GetData
            {
                UiAddress = address,
                UcChannelNmb = 0
            };
            bool success = comHandler.GetChannelData(getVal, out string errMsg);
            if (!success)
                throw new Exception("Failed in comHandler.GetChannelData, error: " + errMsg);
            AudioDiodeConfigModel model = new AudioDiodeConfigModel();
            model.FromByteArray(getVal.PucDataRow);
            return model;
        }


        /// <summary>
        /// Collects every broken rule instead of stopping at the first, and shows them all in one
        /// dialog. Each rule needs a strict less-than, so equal values fail: Qt 600 with T 600 is
        /// reported.
        /// </summary>
        protected override bool ValidateView()
        {
            StringBuilder sb = new StringBuilder();
            if (View.Qt >= View.T)
            {
                sb.Append("- Quiet Time must be smaller than Open Time.").AppendLine();
            }
            if (View.Wt >= View.T)
            {
                sb.Append("- Warning Time must be smaller than Open Time").AppendLine();
            }
            if (View.Qt1 >= View.T1)
            {
                sb.Append("- Mic Quiet Time must be smaller than Mic Open Time.").AppendLine();
            }
            if (View.Wt1 >= View.T1)
            {
                sb.Append("- Mic Warning Time must be smaller than Mic Open Time.").AppendLine();
            }

            if (sb.Length > 0)
            {
                // The heading is inserted only once at least one issue has been found.
                sb.Insert(0, $"Please fix the folloiwng issues:{Environment.NewLine}{Environment.NewLine}");
                View.ShowErrorDialog(sb.ToString(), "Validation errors.");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Connect's password check and the password change share this counter, so their failures
        /// add up. For example, two failed changes followed by one wrong connect password reach 3.
        /// </summary>
        private const int MaxPasswordAttempts = 3;
        private int _passwordAttempts;
        private void View_EventChangePassword(object sender, EventArgs e)
        {
            var res = View.ShowChangePassword();
            // A cancelled dialog returns before the counter changes, so cancelling never counts as
            // an attempt.
            if (res == null)
                return;
            // The counter is incremented before the attempt, so failures, exceptions and the
            // always-failing DummyCOM port all count.
            _passwordAttempts++;
            try
            {
                bool success;
                if (View.SelectedSerialPort == "DummyCOM")
                {
                    success = false;
                }
                else
                {
                    COMHandler comHandler = new COMHandler
                    {
                        PortName = View.SelectedSerialPort
                    };

                    success = comHandler.ChangePassword(res.Item1, res.Item2);
                }
                if (success)
                {
                    View.ShowInfoDialog("Password changed successfully.", "Change password");
                    _passwordAttempts = 0;
                }
                else
                {
                    // An exception adds to the count without showing the limit message, so any
                    // failure at or past the limit disconnects.
                    if (_passwordAttempts >= MaxPasswordAttempts)
                    {
                        View.ShowErrorDialog("Number of attempts to change password excedded. Disconnecting.", "Change password");
                        // Reaching the limit here only disconnects, whereas Connect's password
                        // limit ends the process.
                        Disconnect();
                    }
                    else
                    {
                        View.ShowErrorDialog("Failed to change password.", "Change password");
                    }
                }
            }
            catch (Exception ex)
            {
                View.ShowErrorDialog("Failed to change password, error: " + ex.Message, "Change password error");
            }
        }


        protected override void OnSerialPortRefresh(object sender, EventArgs e)
        {
            base.OnSerialPortRefresh(sender, e);
            // The base refresh runs first, so the port list is updated before the connection is
            // dropped.
            Disconnect(); // Disconnect since selected com port might not be available 
        }


        private void OnSaveToDevice(object sender, EventArgs e)
        {
            // The same flash address used when reading the configuration in Connect.
            SaveToDevice((uint)ConfigModel.ConfigAddress.ProdConfig,
                (byte)ConfigModel.COperation.Program_Verify_Mask);
        }


        /// <summary>
        /// The steps run in this order: port selection check, then SavePendingChanges, where a
        /// false result returns without connecting, then the password prompt, hardware read,
        /// password check, panel setup, configuration read and copy to the view. An exception at
        /// any step goes to the single catch, so view updates made before the failure can remain.
        /// </summary>
        private void Connect(bool withPassword)
        {
            // The "== Select ==" placeholder counts as no selection.
            if (String.IsNullOrEmpty(View.SelectedSerialPort) || View.SelectedSerialPort == "== Select ==")
            {
                View.ShowWarningDialog("Please select a serial port.");
                return;
            }

            if (SavePendingChanges())
            {
                try
                {
                    string password = null;
                    if (withPassword)
                    {
                        password = View.ShowEnterPassword();
                        if (password == null) // null => cancel
                            return;
                    }

                    AudioDiodeConfigModel model = null;

                    // Get info from device
                    if (View.SelectedSerialPort == "DummyCOM")
                    {
                        // The simulated port skips the hardware read and password check. It uses a
                        // fixed firmware text and hardware code 0x04, which selects USB input,
                        // marks audio as always open and hides the audio settings.
                        model = GetDummyModel();
                        View.Firmware = "10:11:12:19";
                        SetViewHWConfig(0x04);
                    }
                    else
                    {
                        COMHandler comHandler = new COMHandler
                        {
                            PortName = View.SelectedSerialPort
                        };

                        // The hardware data is read before the password check, but it is only
                        // applied to the view after the check passes.
                        HwGeneralData hwCfg = GetHwData(comHandler);

                        if (withPassword) // check password, except when calling load from device
                        {
                            // The counter grows only when a password is checked. A failure below
                            // MaxPasswordAttempts returns without connecting, and the third
                            // counted failure shows a dialog and then exits the process with code
                            // 1.
                            _passwordAttempts++;
                            if (!comHandler.SetPassword(password))
                            {
                                if (_passwordAttempts >= MaxPasswordAttempts)
                                {
                                    View.ShowErrorDialog($"Number of attempts to enter password exceeded.{Environment.NewLine}Program will close.", "Password error");
                                    Environment.Exit(1);
                                }
                                else
                                {
                                    View.ShowErrorDialog("Password does not macth!", "Password error");
                                    return;                                     
                                }
                            }
                        }

                        // All ok!
                        View.Firmware = GetFw(hwCfg);
                        // Only the first DataArray entry's ResConfig is used. An unknown code
                        // throws here, before the configuration is read.
                        SetViewHWConfig(hwCfg.DataArray[0].ResConfig);

                        // This is the same address that OnSaveToDevice writes to.
                        model = GetConfigFromDevice(comHandler, (uint)ConfigModel.ConfigAddress.ProdConfig);
                    }

                    // update view and notify user
                    CopyModelToView(model, View);
                    // Marks the freshly loaded values as unmodified and detaches them from any
                    // file name, so they are not treated as edits to an open file.
                    ViewIsModified = false;
                    View.FileName = "";
                    SetViewTitle(string.Empty);
                    SetViewStatus("Connected", 2000);
                    View.ShowConnected();
                    // Resets the counter after any successful connect, including the simulated
                    // port and loads that skip the password.
                    _passwordAttempts = 0;
                }
                catch (Exception e)
                {
                    // The message names the port and the exception text. ShowConnected is never
                    // reached, so the view is not shown as connected.
                    View.ShowErrorDialog("Failed to connect to device on " + View.SelectedSerialPort + ", error: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Sets only the listed fields; MST, SST, Wt1, N, N1 and the rest keep whatever the model's
        /// constructor leaves, unlike GetDefaultModel's full set.
        /// </summary>
        private AudioDiodeConfigModel GetDummyModel()
        {
            return new AudioDiodeConfigModel
            {
                MicSupport = true,
                T = 500,
                Qt = 50,
                Wt = 40,
                T1 = 500,
                Qt1 = 50,
            };
        }
    }

}
