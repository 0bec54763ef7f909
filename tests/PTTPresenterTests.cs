/*
 * Drives the PTT configuration presenter through a recording view and checks what it shows, using
 * the radio's shared button as the device. Each test loads a view, sets selection or trigger state
 * on it, raises view events by name, then polls the view's recorded output with WaitFor because
 * results arrive later. Static radio settings that a test changes are put back in finally blocks,
 * since every test here reuses the same button.
 */
using System.Collections.Generic;
using System.Linq;
using BluetoothRadio;
using ConfigModels.PTT;
using Views.Presenters.PTTConfig;
using Xunit;

namespace Tests
{
    public class PTTPresenterTests
    {
        /// <summary>
        /// Wires a new presenter to the view and raises ViewLoaded, the starting point for every
        /// test here. The presenter is not kept in a variable and is reached only through the
        /// view's events.
        /// </summary>
        private static TestPTTView LoadedView(bool noDevice = false)
        {
            var view = new TestPTTView { NoDevice = noDevice };
            new PTTConfigPresenter(view);
            view.Raise("ViewLoaded");
            return view;
        }

        [Fact]
        public void DiscoveryAddsTheButtonRemovesItOutOfRangeAndCompletes()
        {
            var view = LoadedView();
            // ScanTime is static radio state, so the shortened value is set back to 30000 in the
            // finally block.
            Radio.ScanTime = 2000;
            try
            {
                view.Raise("DiscoverStart");
                Assert.True(TestConfigView.WaitFor(() => view.Items.Contains(Radio.Button.Id), 2000));
                // Taking the button out of range during the scan must make the presenter remove
                // its id, which leaves the list empty.
                Radio.Button.InRange = false;
                Assert.True(TestConfigView.WaitFor(() => view.Items.Count == 0, 2000));
                Assert.True(TestConfigView.WaitFor(() => view.Shown.Last() == "DiscoveryStopped", 3000));
            }
            finally
            {
                Radio.Button.InRange = true;
                Radio.ScanTime = 30000;
            }
        }

        [Fact]
        public void ConnectShowsTheButtonsConfigSaveReplacesItAndSilenceDisconnects()
        {
            var view = LoadedView();
            view.BTSelectedId = Radio.Button.Id;
            view.BTSelectedName = Radio.Button.Name;
            // The connect is given up to 20 seconds. The checks that follow read the config,
            // battery level and name that the presenter put on the view.
            view.Raise("Connect");
            Assert.True(TestConfigView.WaitFor(() => view.Shown.Contains("Connected"), 20000));
            Assert.Equal("C8:FD:19:4A:3B:2E", view.Config.Params.Mac);
            Assert.Equal(Actions.NFC_ID_SEND, Assert.Single(view.Config.Params.Triggers).Action);
            Assert.Equal(80, view.BatteryLevel);
            Assert.Equal("PTT Button", view.BTName);

            // Editing the nickname on the view's model and raising Save must reach the button's
            // own config, and Mode is checked there as well.
            view.Config.Params.Nicknames = new List<string> { "Front desk" };
            view.Raise("Save");
            Assert.True(TestConfigView.WaitFor(() => (string)Radio.Button.Config["Nicknames"][0] == "Front desk", 2000));
            Assert.Equal("MASTER", (string)Radio.Button.Config["Mode"]);

            // With the button out of range, the presenter must report the loss on its own. The
            // entry just before the last must be Disconnected.
            Radio.Button.InRange = false;
            try
            {
                Assert.True(TestConfigView.WaitFor(() => view.Shown.Contains("Error: Device unreachable - disconnected."), 12000));
                Assert.Equal("Disconnected", view.Shown.Reverse().Skip(1).First());
            }
            finally
            {
                Radio.Button.InRange = true;
            }
        }

        [Fact]
        public void ChunksArrivingOverSecondsAreJoinedIntoOneMessage()
        {
            var view = LoadedView();
            view.BTSelectedId = Radio.Button.Id;
            // The test passes only if the MAC still arrives whole with this interval set. The
            // interval is put back to 0 in the finally block.
            Radio.Button.ChunkInterval = 400;
            try
            {
                view.Raise("Connect");
                Assert.True(TestConfigView.WaitFor(() => view.Shown.Contains("Connected"), 20000));
                Assert.Equal("C8:FD:19:4A:3B:2E", view.Config.Params.Mac);
            }
            finally
            {
                // Disconnect is raised whether or not the asserts held, so the connection ends
                // with the test.
                view.Raise("Disconnect");
                Radio.Button.ChunkInterval = 0;
            }
        }

        [Fact]
        public void ConnectWithoutADeviceShowsTheDummy()
        {
            var view = LoadedView(noDevice: true);
            // There is no WaitFor here, so the dummy config, name and Connected entry must be in
            // place as soon as Raise returns.
            view.Raise("Connect");
            Assert.Equal("66:55:44:33:22:11", view.Config.Params.Mac);
            Assert.Equal("Dummy-Device", view.BTName);
            Assert.Equal("Connected", view.Shown.Last());
        }

        [Fact]
        public void ABTDataSendTriggerHasNoDuration()
        {
            var view = LoadedView();
            var send = new Trigger { Action = Actions.BT_DATA_SEND, Duration = 5 };
            var nfc = new Trigger { Action = Actions.NFC_ID_SEND, Duration = 5 };
            // Both triggers start with Duration 5. After each is made current and TriggerChanged
            // is raised, only the BT_DATA_SEND trigger is set to 0.
            view.CurrentTrigger = send;
            view.Raise("TriggerChanged");
            view.CurrentTrigger = nfc;
            view.Raise("TriggerChanged");
            Assert.Equal(0, send.Duration);
            Assert.Equal(5, nfc.Duration);
        }
    }
}
