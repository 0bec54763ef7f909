using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using BluetoothRadio;

namespace BluetoothLE
{
    /// <summary>
    /// Discovers Bluetooth LE devices, connects to one service of a device, and exchanges data
    /// through the service's characteristics. Events are raised on the radio's threads.
    /// </summary>
    public class BleManager
    {
        public event EventHandler<BTDiscoveryEventArgs> Added;
        public event EventHandler<BTDiscoveryEventArgs> Removed;
        /// <summary>
        /// Raised when a discovery run ends by itself, not after DiscoveryStop.
        /// </summary>
        public event EventHandler Completed;
        public event EventHandler<BTValueChangedEventArgs> ValueChanged;

        private Scanner _scanner;
        private BleDevice _device;
        private BleService _service;
        private readonly List<BleCharacteristic> _subscriptions = new List<BleCharacteristic>();

        public void DiscoveryStart()
        {
            DiscoveryStop();
            _scanner = new Scanner();
            _scanner.DeviceFound += (s, e) => Added?.Invoke(this, new BTDiscoveryEventArgs(e.Id, e.Name));
            _scanner.DeviceLost += (s, e) => Removed?.Invoke(this, new BTDiscoveryEventArgs(e.Id, e.Name));
            _scanner.Completed += (s, e) => Completed?.Invoke(this, EventArgs.Empty);
            _scanner.Start();
        }

        public void DiscoveryStop()
        {
            _scanner?.Stop();
            _scanner = null;
        }

        /// <summary>
        /// Drops any earlier connection first; throws when the device or the service is not there.
        /// </summary>
        public async Task ConnectAsync(string id, Guid serviceUuid)
        {
            await DisconnectAsync();
            _device = await BleDevice.FromIdAsync(id);
            _service = await _device.GetServiceAsync(serviceUuid);
        }

        /// <summary>
        /// Each notification of the characteristic is raised as ValueChanged with the time it
        /// arrived.
        /// </summary>
        public async Task SubscribeForNotification(Guid characteristicUuid)
        {
            BleCharacteristic characteristic = GetCharacteristic(characteristicUuid);
            characteristic.ValueChanged += OnCharacteristicValueChanged;
            _subscriptions.Add(characteristic);
            await characteristic.SubscribeAsync();
        }

        public async Task WriteStringAsync(Guid characteristicUuid, string text)
        {
            await GetCharacteristic(characteristicUuid).WriteAsync(Encoding.UTF8.GetBytes(text));
        }

        public Task DisconnectAsync()
        {
            foreach (BleCharacteristic characteristic in _subscriptions)
                characteristic.ValueChanged -= OnCharacteristicValueChanged;
            _subscriptions.Clear();
            _device?.Disconnect();
            _device = null;
            _service = null;
            return Task.CompletedTask;
        }

        private BleCharacteristic GetCharacteristic(Guid characteristicUuid)
        {
            if (_service == null)
                throw new InvalidOperationException("Not connected.");
            return _service.GetCharacteristic(characteristicUuid);
        }

        private void OnCharacteristicValueChanged(object sender, byte[] value)
        {
            ValueChanged?.Invoke(this, new BTValueChangedEventArgs(value, DateTimeOffset.Now));
        }
    }
}
