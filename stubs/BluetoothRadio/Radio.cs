// Stand-in for the PC's Bluetooth LE radio (there is none here): a scanner, and the connection to a
// device's GATT service and characteristics, with the one simulated PTT button (PttButton.cs) as
// the only device in range. Only what BluetoothLE.BleManager calls.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BluetoothRadio
{
    public static class Radio
    {
        /// <summary>
        /// The simulated button; a test may take it out of range.
        /// </summary>
        public static PttButton Button { get; } = new PttButton();

        /// <summary>
        /// How long a scan runs before it completes by itself, in milliseconds.
        /// </summary>
        public static int ScanTime { get; set; } = 30000;
    }

    public class DeviceFoundEventArgs : EventArgs
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Reports devices coming into and leaving range, polling every 200 ms, until stopped or until
    /// Radio.ScanTime has passed, when it raises Completed.
    /// </summary>
    public class Scanner
    {
        public event EventHandler<DeviceFoundEventArgs> DeviceFound;
        public event EventHandler<DeviceFoundEventArgs> DeviceLost;
        public event EventHandler Completed;

        private Timer _timer;
        private DateTime _started;
        private bool _seen;

        public void Start()
        {
            _started = DateTime.Now;
            _seen = false;
            _timer = new Timer(Poll, null, 0, 200);
        }

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }

        private void Poll(object state)
        {
            lock (this)
            {
                if (_timer == null)
                    return;
                PttButton button = Radio.Button;
                var args = new DeviceFoundEventArgs { Id = button.Id, Name = button.Name };
                if (button.InRange != _seen)
                {
                    _seen = button.InRange;
                    (_seen ? DeviceFound : DeviceLost)?.Invoke(this, args);
                }
                if (DateTime.Now.Subtract(_started).TotalMilliseconds >= Radio.ScanTime)
                {
                    Stop();
                    Completed?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }

    /// <summary>
    /// A connection to a device in range.
    /// </summary>
    public class BleDevice
    {
        private readonly PttButton _button;

        private BleDevice(PttButton button)
        {
            _button = button;
        }

        public static Task<BleDevice> FromIdAsync(string id)
        {
            PttButton button = Radio.Button;
            if (button.Id != id || !button.InRange)
                throw new InvalidOperationException("Device " + id + " is not in range.");
            return Task.FromResult(new BleDevice(button));
        }

        public Task<BleService> GetServiceAsync(Guid serviceUuid)
        {
            if (serviceUuid != PttButton.ServiceUuid)
                throw new InvalidOperationException("Service " + serviceUuid + " not found on " + _button.Name + ".");
            return Task.FromResult(new BleService(_button));
        }

        public void Disconnect()
        {
            _button.EndSession();
        }
    }

    public class BleService
    {
        private readonly PttButton _button;

        internal BleService(PttButton button)
        {
            _button = button;
        }

        public BleCharacteristic GetCharacteristic(Guid characteristicUuid)
        {
            if (characteristicUuid != PttButton.NotifyUuid && characteristicUuid != PttButton.WriteUuid)
                throw new InvalidOperationException("Characteristic " + characteristicUuid + " not found.");
            return new BleCharacteristic(_button, characteristicUuid);
        }
    }

    /// <summary>
    /// ValueChanged carries each notification of at most 20 bytes.
    /// </summary>
    public class BleCharacteristic
    {
        private readonly PttButton _button;
        public Guid Uuid { get; }
        public event EventHandler<byte[]> ValueChanged;

        internal BleCharacteristic(PttButton button, Guid uuid)
        {
            _button = button;
            Uuid = uuid;
        }

        public Task SubscribeAsync()
        {
            if (Uuid != PttButton.NotifyUuid)
                throw new InvalidOperationException("Characteristic " + Uuid + " does not notify.");
            _button.StartSession(value => ValueChanged?.Invoke(this, value));
            return Task.CompletedTask;
        }

        public Task WriteAsync(byte[] value)
        {
            if (Uuid != PttButton.WriteUuid)
                throw new InvalidOperationException("Characteristic " + Uuid + " is not writable.");
            _button.Receive(value);
            return Task.CompletedTask;
        }
    }
}
