/*
 * Exercises COMHandler directly against a device process, and ends with the RGB panel presenter
 * using the same device through a test view. xUnit builds a new instance for each test, so each
 * test gets its own process, started as variant 0x02 with password "secret" and stopped in
 * Dispose. Flash writes and password changes therefore never carry over between tests. The handler
 * reaches the device only through PortName, which one test changes to show how a missing port is
 * reported.
 */
using System;
using System.Linq;
using USBCom;
using Views.Presenters.RGBPanelConfig;
using Xunit;

namespace Tests
{
    public class COMHandlerTests : IDisposable
    {
        /// <summary>
        /// Flash address the tests read and write; the RGB panel presenter also stores its colours
        /// here (see the last test).
        /// </summary>
        private const uint Row = 0x0800F000;
        private readonly DeviceStandIn _device = new DeviceStandIn(0x02, "secret");
        private readonly COMHandler _handler;

        public COMHandlerTests()
        {
            _handler = new COMHandler { PortName = _device.Port };
        }

        public void Dispose()
        {
            _device.Dispose();
        }

        /// <summary>
        /// Fills a GetData request with channel and address and lets GetChannelData fill in the
        /// row. It returns the same object, so callers can read PucDataRow even when the read
        /// failed.
        /// </summary>
        private GetData ReadRow(byte channel, uint address, out bool success, out string error)
        {
            var data = new GetData { UcChannelNmb = channel, UiAddress = address };
            success = _handler.GetChannelData(data, out error);
            return data;
        }

        [Fact]
        public void GetHWInfoGivesChannelZeroAndMarksTheOthersMissing()
        {
            // With 0 and 3 the handler returns three entries; only channel 0 exists on this
            // device, so the other two carry ChannelNotExist without failing the call.
            Assert.True(_handler.GetHWInfo(out HwGeneralData hwData, out string error, 0, 3), error);
            Assert.Equal(3, hwData.DataArray.Count);
            HwChannelData channel = hwData.DataArray[0];
            Assert.Equal(CDCCommonCommands.AckOK, channel.Error);
            Assert.Equal(0x02, channel.ResConfig);
            // FwVersion is the raw 32-bit value; the RGB presenter shows this device's version as
            // "AA:BB:CC:DD".
            Assert.Equal(0xAABBCCDDu, channel.FwVersion);
            Assert.Equal(new byte[] { 0x34, 0x00, 0x21, 0x00, 0x0C, 0x51, 0x33, 0x39, 0x39, 0x37, 0x36, 0x31 }, channel.FwSignature);
            Assert.All(hwData.DataArray.Skip(1), c => Assert.Equal(CDCCommonCommands.ChannelNotExist, c.Error));
        }

        [Fact]
        public void PasswordIsCheckedAndChanged()
        {
            // A prefix of the password is refused, and a change with the wrong current password
            // leaves the old one in force.
            Assert.True(_handler.SetPassword("secret"));
            Assert.False(_handler.SetPassword("secre"));
            Assert.False(_handler.ChangePassword("wrong", "other"));
            Assert.True(_handler.ChangePassword("secret", "other"));
            Assert.False(_handler.SetPassword("secret"));
            Assert.True(_handler.SetPassword("other"));
        }

        [Fact]
        public void SetChannelDataThenGetChannelDataGivesBackTheRow()
        {
            byte[] row = Enumerable.Range(1, 32).Select(i => (byte)i).ToArray();
            // IReturnValue starts at -1, so the AckOK check proves SetChannelData wrote its result
            // back into the object.
            var flashData = new ChannelFlashData { UiAddress = Row + 0x20, Data = row, COperation = 0x03, IReturnValue = -1 };
            _handler.SetChannelData(flashData);
            Assert.Equal(CDCCommonCommands.AckOK, flashData.IReturnValue);

            // Reading the written address returns the 32 bytes 1 to 32 unchanged.
            Assert.Equal(row, ReadRow(0, Row + 0x20, out bool success, out string error).PucDataRow);
            Assert.True(success, error);
            // The erase cleared the whole sector around the written row.
            Assert.All(ReadRow(0, Row, out success, out error).PucDataRow, b => Assert.Equal(0xFF, b));
        }

        [Fact]
        public void RefusedRequestsAndAMissingPortSurfaceTheirErrors()
        {
            // Channel 1 does not exist on this device, so the read is refused and the message
            // carries ack value 2.
            ReadRow(1, Row, out bool success, out string error);
            Assert.False(success);
            Assert.Equal("Error in request. Ack value: 2", error);

            var missingChannel = new ChannelFlashData { UcChannel = 1, UiAddress = Row, Data = new byte[4], COperation = 0x02, IReturnValue = -1 };
            _handler.SetChannelData(missingChannel);
            // For the missing channel IReturnValue keeps its starting -1, while the address
            // 0x08000000 gets 3 written back, so the two refusals are reported differently.
            Assert.Equal(-1, missingChannel.IReturnValue);
            var outside = new ChannelFlashData { UiAddress = 0x08000000, Data = new byte[4], COperation = 0x02 };
            _handler.SetChannelData(outside);
            Assert.Equal(3, outside.IReturnValue);

            // With a port name that has no device behind it, both calls fail; the read gives a
            // message and GetHWInfo leaves its out value null.
            _handler.PortName = "/dev/ttyACM99";
            ReadRow(0, Row, out success, out error);
            Assert.False(success);
            Assert.NotEmpty(error);
            Assert.False(_handler.GetHWInfo(out HwGeneralData hwData, out error));
            Assert.Null(hwData);
        }

        [Fact]
        public void RGBPanelConnectsAndSavesItsColoursToTheDevice()
        {
            // The view offers only the device's port; Raise fires the named view event for the
            // presenter.
            var view = new TestRGBPanelView { SerialPortNames = new[] { _device.Port } };
            new RGBPanelConfigPresenter(view);
            view.Raise("ViewLoaded");
            view.SelectedSerialPort = _device.Port;
            // A successful connect leaves Errors empty and records the port as the last connected
            // one.
            view.Raise("ConnectEvent");
            Assert.Empty(view.Errors);
            Assert.Equal("AA:BB:CC:DD", view.Firmware);
            Assert.True(view.Connected);
            Assert.Equal(_device.Port, view.LastConnectedSerialPort);

            view.SetColor(2, Tuple.Create<byte, byte, byte>(9, 8, 7));
            view.Raise("SaveToDeviceEvent");
            Assert.Empty(view.Errors);
            // The twelve bytes are four R, G, B triples in channel order: FF 00 00, 00 FF 00, the
            // 9 8 7 just set, then 80 00 80, the same defaults the library tests see.
            byte[] colours = { 0xFF, 0, 0, 0, 0xFF, 0, 9, 8, 7, 0x80, 0, 0x80 };
            Assert.Equal(colours, ReadRow(0, Row, out bool success, out string error).PucDataRow.Take(12));
        }
    }
}
