/*
 * Runs a Bluetooth LE session with a button device. Discovery fills the view's device list, and
 * connecting subscribes to notifications and starts a one-shot 500 ms timer loop that checks
 * timeouts and joins notification chunks into JSON messages. Incoming messages drive a handshake:
 * an AUTH named BUTTON gets a CONFIGURATOR reply, a CONFIG message is stored and acknowledged, and
 * the first KEEPALIVE marks the link connected and pushes the stored configuration to the view.
 * Saving writes the view's model as JSON to the write characteristic. A no-device mode skips
 * Bluetooth and loads a built-in sample configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using BluetoothLE;
using ConfigModels.PTT;
using Views.Interfaces.PTT;

namespace Views.Presenters.PTTConfig
{
    /// <summary>
    /// The timer thread and the event handlers share _connected, both timestamps, the buffer stream
    /// and _configMessage.
    /// </summary>
    public class PTTConfigPresenter
    {
        /// <summary>
        /// Writes go to one characteristic of this service, and notifications arrive on another.
        /// </summary>
        const string _serviceUUID = "d973f2e0-b19e-11e2-9e96-0800200c9a66";
        const string _writeCharacteristicUUID = "d973f2e2-b19e-11e2-9e96-0800200c9a66";
        const string _readCharacteristicUUID = "d973f2e1-b19e-11e2-9e96-0800200c9a66";

        readonly IPTTConfigView _view;
        /// <summary>
        /// True only after the first keepalive, or in dummy mode, and not when the BLE link comes
        /// up. It also selects which timeout the timer applies.
        /// </summary>
        bool _connected = false;
        private string _btDeviceName;
        readonly BleManager _btManager = new BleManager();

        private const int _mainTimerInterval = 500;
        /// <summary>
        /// AutoReset is set to false on connect and the handler restarts the timer itself, so ticks
        /// do not overlap while a message is being handled.
        /// </summary>
        readonly Timer _mainTimer = new Timer(_mainTimerInterval);
        const int _valueChangedTimeout = 1000;
        const int _valueBufferLength = 1024;
        DateTime _valueChangedTimestamp;
        /// <summary>
        /// Null between messages. It is created on the first chunk with an initial capacity of 1024
        /// and grows if a message is longer.
        /// </summary>
        MemoryStream _valueBufferStream = null;

        /// <summary>
        /// Until the first keepalive, the device has 20 s from connecting to finish the handshake.
        /// After that, a gap of more than 8 s since the last keepalive disconnects.
        /// </summary>
        const int _connectTimeout = 20000;
        const int _keepaliveTimeout = 8000;
        DateTime _keepaliveTimestamp;

        PTTConfigMessage _configMessage = null;
        /// <summary>
        /// Only ViewLoaded is subscribed here; the command events are attached once the view has
        /// loaded.
        /// </summary>
        public PTTConfigPresenter(IPTTConfigView view)
        {
            _view = view;
            _view.ViewLoaded += OnViewLoaded;
        }

        private void OnViewLoaded(object sender, EventArgs e)
        {
            _view.ShowDisconnected();
            _view.ShowStoptDiscovering();
            _view.Status = "Ready";

            _view.Connect += OnConnect;
            _view.Disconnect += OnDisconnect;
            _view.DiscoverStart += OnDiscoverStart;
            _view.DiscoverStop += OnDiscoverStop;
            _view.Save += OnViewSave;
            _view.TriggerChanged += OnTriggerChanged;
        }
        /// <summary>
        /// BT_DATA_SEND triggers carry no duration, so a nonzero Duration on the trigger being
        /// edited is forced to 0. A null or non-Trigger selection is ignored.
        /// </summary>
        private void OnTriggerChanged(object sender, EventArgs e)
        {
            if (!(_view.CurrentTrigger is Trigger trigger))
                return;
            if (trigger.Action==Actions.BT_DATA_SEND && trigger.Duration!=0)
                trigger.Duration = 0;
        }

        private void OnDiscoverStart(object sender, EventArgs e)
        {
            _view.ShowStartDiscovering();
            SetViewStatus("Discovery started", 2000);
            _view.BTClearItems();
            // Handlers are attached for each discovery run and removed in DiscoveryStop, so they
            // are never attached twice.
            _btManager.Added += OnBtManagerAdded;
            _btManager.Removed += OnBtManagerRemoved;
            _btManager.Completed += OnBtManagerCompleted;
            // Results arrive through Added and Removed until Completed or a user stop runs
            // DiscoveryStop.
            _btManager.DiscoveryStart();
        }

        /// <summary>
        /// Exceptions are caught inside this async void handler so they do not escape the event. A
        /// failed write shows the error and tears the connection down; on success the view returns
        /// from the saving state to connected.
        /// </summary>
        private async void OnViewSave(object sender, EventArgs e)
        {
            if (!_view.Validated())
                return;
            try
            {
                _view.ShowSaving();
                var jsonString = _view.GetConfigModel().ToJson();

                await _btManager.WriteStringAsync(Guid.Parse(_writeCharacteristicUUID), jsonString);
                _view.ShowConnected();
            }
            catch (Exception ex)
            {
                _view.ShowError(ex.Message, "Bluetooth write error");
                await DisconnectAsync();
            }
        }
        /// <summary>
        /// Leaves the view in the connecting state. ShowConnected comes later from HandleKeepalive,
        /// after authentication and the config message.
        /// </summary>
        private async void OnConnect(object sender, EventArgs e)
        {
            if (_view.NoDevice)
            {
                DummyConnect();
                return;
            }
            if (_view.BTSelectedId == null)
                return;
            try
            {
                _btDeviceName = _view.BTSelectedName;
                _view.ShowConnecting();
                _connected = false;
                await _btManager.ConnectAsync(_view.BTSelectedId, Guid.Parse(_serviceUUID));
                await _btManager.SubscribeForNotification(Guid.Parse(_readCharacteristicUUID));
                _btManager.ValueChanged += BtManager_ValueChanged;

                // Both timestamps start now, so the 20 s connect timeout and the 1 s quiet period
                // are counted from this point.
                _valueChangedTimestamp = _keepaliveTimestamp = DateTime.Now;
                _mainTimer.AutoReset = false;
                _mainTimer.Elapsed += MainTimer_Elapsed;
                _mainTimer.Start();
            }
            catch (Exception ex)
            {
                _view.ShowError(ex.Message, "Bluetooth connection error");
                _view.ShowDisconnected();
            }
        }
        /// <summary>
        /// Sets _connected directly and never starts the timer, so no timeout check or message
        /// handling runs in this mode.
        /// </summary>
        void DummyConnect()
        {
            _configMessage = GetDummyModel();
            _btDeviceName = "Dummy-Device";
            _connected = true;
            _view.SetConfigModel(_configMessage);
            _view.ShowConnected();
            _view.BTName = _btDeviceName;
            SetViewStatus("Connected", 2000);
        }
        /// <summary>
        /// Compares the time since the last keepalive with the timeout for the current phase, for
        /// example 20000 ms while still handshaking. On expiry it disconnects and returns without
        /// restarting the timer, which ends the loop.
        /// </summary>
        private async void MainTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            int timeout = _connected ? _keepaliveTimeout : _connectTimeout;
            if (DateTime.Now.Subtract(_keepaliveTimestamp).TotalMilliseconds > timeout)
            {
                await DisconnectAsync();
                _view.ShowError("Device unreachable - disconnected.");
                return;
            }

            // Notification chunks are collected until 1000 ms pass without a new one, then they
            // are parsed as one message.
            if (DateTime.Now.Subtract(_valueChangedTimestamp).TotalMilliseconds > _valueChangedTimeout)
            {
                if (_valueBufferStream != null && _valueBufferStream.Length > 0)
                {
                    // ToArray copies the bytes. ValueChanged is detached while the message is
                    // handled, so chunks arriving then are not buffered.
                    await HandleValueChangedAsync(_valueBufferStream.ToArray());
                    _valueBufferStream = null;
                }
                // Reset even when nothing was buffered, so the quiet period is measured from this
                // check.
                _valueChangedTimestamp = DateTime.Now;
            }

            // Queues the next one-shot tick; reached only when no timeout disconnect happened.
            _mainTimer.Start();

        }
        /// <summary>
        /// Appends each notification's bytes and refreshes the quiet-period timestamp, so a message
        /// split across several notifications is joined before it is parsed.
        /// </summary>
        private void BtManager_ValueChanged(object sender, BTValueChangedEventArgs e)
        {
            if (_valueBufferStream == null)
                _valueBufferStream = new MemoryStream(_valueBufferLength);

            _valueBufferStream.Write(e.Buffer, 0, e.Buffer.Length);
            _valueChangedTimestamp = DateTime.Now;

        }

        private async void OnDisconnect(object sender, EventArgs e)
        {
            await DisconnectAsync();
        }
        /// <summary>
        /// Removing the Elapsed handler ends the timer loop, because that handler is what restarts
        /// the timer.
        /// </summary>
        private async Task DisconnectAsync()
        {
            _btManager.ValueChanged -= BtManager_ValueChanged;
            _mainTimer.Elapsed -= MainTimer_Elapsed;
            await _btManager.DisconnectAsync();
            _connected = false;
            _view.ShowDisconnected();
            SetViewStatus("Disconnected", 2000);
        }
        /// <summary>
        /// Unlike the base presenter, the timed reset always returns to Ready instead of the
        /// previous status. The default timeout is 2000 ms.
        /// </summary>
        private void SetViewStatus(string status, int timeout = 2000)
        {
            _view.Status = status;

            if (timeout == 0)
                return;

            Timer timer = new Timer(timeout);
            timer.Elapsed += (s, e) =>
            {
                timer.Stop();
                _view.Status = "Ready";
            };
            timer.Start();
        }
        /// <summary>
        /// When discovery completes, the same cleanup runs as for a user stop, without the
        /// BleManager stop call.
        /// </summary>
        private void OnBtManagerCompleted(object sender, EventArgs e)
        {
            DiscoveryStop();
        }

        private void OnBtManagerRemoved(object sender, BTDiscoveryEventArgs e)
        {
            _view.BTRemoveItem(e.Id);
        }

        private void OnBtManagerAdded(object sender, BTDiscoveryEventArgs e)
        {
            _view.BTAddItem(e.Id, e.Name);
        }

        private void OnDiscoverStop(object sender, EventArgs e)
        {
            _btManager.DiscoveryStop();
            DiscoveryStop();
        }
        /// <summary>
        /// Detaches the handlers added in OnDiscoverStart, so a later discovery run does not add
        /// them twice.
        /// </summary>
        private void DiscoveryStop()
        {
            _btManager.Added -= OnBtManagerAdded;
            _btManager.Removed -= OnBtManagerRemoved;
            _btManager.Completed -= OnBtManagerCompleted;
            _view.ShowStoptDiscovering();
            SetViewStatus("Discovery stopped", 2000);
        }
        /// <summary>
        /// Parses only the common envelope to read MessageType, then the chosen handler reparses
        /// the same bytes as its own type. Any exception is swallowed here, including the rethrown
        /// write failures, and finally reattaches the notification handler even after an early
        /// return.
        /// </summary>
        private async Task HandleValueChangedAsync(byte[] buffer)
        {
            try
            {
                _btManager.ValueChanged -= BtManager_ValueChanged;

                var message = JSonMessage.FromJson<JSonMessage>(buffer);
                if (message == null)
                    return;

                switch (message.MessageType)
                {
                    case MessageTypes.AUTH:
                        await HandleAuthenticationAsync(buffer);
                        break;
                    case MessageTypes.CONFIG:
                        await HandleGetConfigurationAsync(buffer);
                        break;
                    case MessageTypes.KEEPALIVE:
                        HandleKeepalive(buffer);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                _btManager.ValueChanged += BtManager_ValueChanged;
            }
        }
        /// <summary>
        /// Parse failures, and any message other than an AUTH whose name is BUTTON, are ignored
        /// without a reply. A failed reply write is rethrown with a session message.
        /// </summary>
        private async Task HandleAuthenticationAsync(byte[] buffer)
        {
            try
            {
                var message = JSonMessage.FromJson<AuthMessage>(buffer);
                if (message == null)
                    return;
                if (message.MessageType != MessageTypes.AUTH)
                    return;
                if (message.Params.Name != "BUTTON")
                    return;
            }
            catch
            {
                return;
            }

            try
            {
                var responseMessage = new AuthMessage("CONFIGURATOR");
                await _btManager.WriteStringAsync(Guid.Parse(_writeCharacteristicUUID), responseMessage.ToJson());
            }
            catch (Exception ex)
            {
                throw new Exception("Connection session failed: " + ex.Message);
            }
        }
        /// <summary>
        /// Clears the stored config first, so a malformed or non-CONFIG message leaves it null. A
        /// valid one is acknowledged with ACK and kept until the first keepalive hands it to the
        /// view.
        /// </summary>
        private async Task HandleGetConfigurationAsync(byte[] buffer)
        {
            try
            {
                _configMessage = null;
                var message = JSonMessage.FromJson<PTTConfigMessage>(buffer);
                if (message == null)
                    return;
                if (message.MessageType != MessageTypes.CONFIG)
                    return;
                _configMessage = message;
            }
            catch
            {
                return;
            }

            try
            {
                var responseMessage = new JSonMessage(MessageTypes.ACK);
                await _btManager.WriteStringAsync(Guid.Parse(_writeCharacteristicUUID), responseMessage.ToJson());
            }
            catch (Exception ex)
            {
                throw new Exception("Connection session failed: " + ex.Message);
            }
        }
        /// <summary>
        /// The first keepalive completes the connection and shows the stored config, which is null
        /// if no valid CONFIG came before it. BatteryLevel is read as a fraction: 0.874 shows as
        /// 87. Updating the timestamp keeps the 8 s timeout from firing.
        /// </summary>
        private void HandleKeepalive(byte[] buffer)
        {
            if (!_connected)
            {
                _connected = true;
                _view.SetConfigModel(_configMessage);
                _view.ShowConnected();
                _view.BTName = _btDeviceName;
                SetViewStatus("Connected", 2000);
            }
            var message = JSonMessage.FromJson<KeepaliveMessage>(buffer);
            if (message.MessageType == MessageTypes.KEEPALIVE)
                _view.ShowBatteryLevel((int)Math.Round(message.Params.BatteryLevel * 100));

            _keepaliveTimestamp = DateTime.Now;
        }
        /// <summary>
        /// Sample configuration for no-device mode, with three nicknames and five triggers.
        /// </summary>
        private PTTConfigMessage GetDummyModel()
        {
            return new PTTConfigMessage()
            {
                Params = new PTTParams
                {
                    Mode = Modes.MASTER,
                    Mac = "66:55:44:33:22:11",
                    Nicknames = new List<string>
                    {
                        "BT-1",
                        "BT-2",
                        "BT-3"
                    },
                    Triggers = new List<Trigger>
                    {
                        new Trigger
                        {
                            ButtonState=ButtonStates.SINGLE_CLICK,
                            Action=Actions.NFC_ID_SEND,
                            Duration=5,
                            State=States.CONFIGURATION,
                            Event=Events.NONE
                        },
                        new Trigger
                        {
                            ButtonState=ButtonStates.NONE,
                            Action=Actions.NFC_ID_SEND,
                            Duration=0,
                            State=States.NORMAL,
                            Event=Events.ON_DELETE
                        },
                        new Trigger
                        {
                            ButtonState=ButtonStates.NONE,
                            Action=Actions.BT_DATA_SEND,
                            Duration=0,
                            State=States.NORMAL,
                            Event=Events.MOTION
                        },
                        new Trigger
                        {
                            ButtonState=ButtonStates.DOUBLE_CLICK,
                            Action=Actions.NFC_ID_SEND,
                            Duration=5,
                            State=States.NORMAL,
                            Event=Events.ON_TOUCH
                        },
                        new Trigger
                        {
                            ButtonState=ButtonStates.SINGLE_CLICK,
                            Action=Actions.NFC_ID_SEND,
                            Duration=5,
                            State=States.NORMAL,
                            Event=Events.TIMEOUT
                        },

                    },
                }
            };
        }
    }
}
