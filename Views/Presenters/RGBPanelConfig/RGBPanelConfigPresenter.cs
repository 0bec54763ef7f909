/*
 * Specializes the file presenter for a panel of RGB channels: the model is copied to and from the
 * view one color per channel, and a new document starts with four default colors. Connect reads
 * the firmware version over the selected serial port, or uses fixed text for DummyCOM, and keeps a
 * connected flag. A port refresh clears that flag when the selection no longer matches the last
 * connected port. Save-to-device writes the model to the product configuration address with
 * program-and-verify.
 */
using System;
using System.Collections.Generic;
using ConfigModels;
using ConfigModels.RGBPanel;
using USBCom;
using Views.Interfaces.RGBPanel;

namespace Views.Presenters.RGBPanelConfig
{
    public class RGBPanelConfigPresenter : ConfigAppPresenter<IRGBPanelView, RGBPanelConfigModel>
    {
        bool _connected = false;
        public RGBPanelConfigPresenter(IRGBPanelView view) : base(view)
        {
            view.ConnectEvent += OnConnect;
            view.DisconnectEvent += OnDisconnect;
            view.SaveToDeviceEvent += OnSaveToDevice;
        }
        /// <summary>
        /// Reads the Channels array. The channel count is set before the colors so that each index
        /// exists in the view.
        /// </summary>
        protected override void CopyModelToView(RGBPanelConfigModel model, IRGBPanelView view)
        {
            View.NumOfChannels = model.Channels.Length;
            for (int i = 0; i < model.Channels.Length; i++)
            {
                view.SetColor(i, new Tuple<byte, byte, byte>(model.Channels[i].R, model.Channels[i].G, model.Channels[i].B));
            }
        }
        protected override RGBPanelConfigModel CopyViewToModel(IRGBPanelView view)
        {
            RGBPanelConfigModel model = base.CopyViewToModel(view);
            // Cleared so that only the view's channels end up in the model.
            model.ChannelList.Clear();

            for (int i = 0; i < view.NumOfChannels; i++)
            {
                var color = view.GetColor(i);
                model.ChannelList.Add(new ChannelColor() { R = color.Item1, G = color.Item2, B = color.Item3 });
            }
            return model;
        }
        /// <summary>
        /// Does not call the base default, so Version and ProductInfo keep whatever the model
        /// constructor gives them.
        /// </summary>
        protected override RGBPanelConfigModel GetDefaultModel()
        {
            RGBPanelConfigModel model = new RGBPanelConfigModel();

            model.ChannelList.AddRange(new ChannelColor[] {
                new ChannelColor() { R = 0xFF, G = 0x00, B = 0x00 },
                new ChannelColor() { R = 0x00, G = 0xFF, B = 0x00 },
                new ChannelColor() { R = 0x00, G = 0x00, B = 0xFF },
                new ChannelColor() { R = 0x80, G = 0x00, B = 0x80 },
            });

            return model;
        }

        /// <summary>
        /// If the refresh moved the selection away from the connected port, the connection is
        /// dropped.
        /// </summary>
        protected override void OnSerialPortRefresh(object sender, EventArgs e)
        {
            base.OnSerialPortRefresh(sender, e);
            if (_connected && View.SelectedSerialPort != View.LastConnectedSerialPort)
                Disconnect();
        }

        private void OnConnect(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(View.SelectedSerialPort) || View.SelectedSerialPort == "== Select ==")
            {
                View.ShowWarningDialog("Please select a serial port.");
                return;
            }
            try
            {
                // Fixed text shown for DummyCOM; real ports replace it with GetFw output. If
                // GetHwData throws, _connected stays false and the error is shown.
                string fw = "10:11:12:19";
                if (View.SelectedSerialPort != "DummyCOM")
                {
                    var comHandler = new COMHandler
                    {
                        PortName = View.SelectedSerialPort
                    };
                    var hwData = GetHwData(comHandler);
                    fw = GetFw(hwData);
                }

                _connected = true;
                if (View.SelectedSerialPort != "== Select ==")
                    View.LastConnectedSerialPort = View.SelectedSerialPort;
                View.SaveSettings();
                View.SetFirmware(fw);
                SetViewStatus("Connected", 2000);
                View.ShowConnected();
            }
            catch (Exception ex)
            {
                View.ShowErrorDialog("Failed to coonect to device on " + View.SelectedSerialPort + ", error: " + ex.Message);
                _connected = false;
            }
        }
        private void OnSaveToDevice(object sender, EventArgs e)
        {
            // Passes Program_Verify instead of the base default Program_Verify_Mask.
            SaveToDevice((uint)ConfigModel.ConfigAddress.ProdConfig,
                (byte)ConfigModel.COperation.Program_Verify);
        }
        private void OnDisconnect(object sender, EventArgs e)
        {
            Disconnect();
        }
        /// <summary>
        /// The base method updates the view first, and then the local flag is cleared.
        /// </summary>
        protected override void Disconnect()
        {
            base.Disconnect();
            _connected = false;
        }
    }
}
