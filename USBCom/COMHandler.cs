/*
 * Talks to the device over one shared SerialPort with request-and-acknowledge exchanges. Each
 * public operation applies the stored settings through ConfigPort, opens the port, runs its
 * exchanges and ends in a using block that disposes the port. An exchange writes a 60-byte frame
 * taken from a serialized RawMessage, then reads two bytes. SOA there means a bare ack with an
 * error code; for status and row requests, SOM means those bytes began a full reply frame, and the
 * remaining 58 bytes are read next. GetHWInfo and GetChannelData turn exceptions into false plus a
 * message, while SetChannelData, SetPassword and ChangePassword let them propagate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Threading;
using Toolkit;
using Toolkit.Serialization;

namespace USBCom
{
    public class COMHandler
    {
        private const int BaudRateDefault = 9600;
        private const int DataBitsDefault = 8;
        private const Parity ParityDefault = Parity.None;
        private const StopBits StopBitsDefault = StopBits.One;
        private const bool DtrEnableDefault = false;
        private const Handshake HandshakeDefault = Handshake.None;
        private const int ReadTimeoutDefault = 2000;
        private const int WriteTimeoutDefault = 2000;

        private readonly SerialPort _serialPort = new SerialPort();

        public string PortName { get; set; }
        public int BaudRate { get; set; } = BaudRateDefault;
        public int DataBits { get; set; } = DataBitsDefault;
        public StopBits StopBits { get; set; } = StopBitsDefault;
        public Parity Parity { get; set; }
        public bool DtrEnable { get; set; }
        public Handshake Handshake { get; set; }
        public int ReadTimeout { get; set; } = ReadTimeoutDefault;
        public int WriteTimeout { get; set; } = WriteTimeoutDefault;

        #region HW Info

        /// <summary>
        /// Queries channels startCh through endCh - 1 one at a time over one open port; the
        /// defaults cover 0 to 31. hwData is created before the loop, so after a failure it still
        /// holds the channels read before the exception.
        /// </summary>
        public bool GetHWInfo(out HwGeneralData hwData, out string strError, int startCh = 0, int endCh = USBComDefs.MaxChannelCounter)
        {
            strError = null;
            hwData = null;
            try
            {
                ConfigPort(PortName);
                using (_serialPort)
                {
                    Helper.Log(String.Format("Getting info for {0} channels...", endCh));
                    _serialPort.Open();

                    hwData = new HwGeneralData();
                    for (int i = startCh; i < endCh; ++i)
                    {
                        Helper.Log(string.Format("Retrieving hardware info for channel #{0}...",i));
                        var hwChannelData = new HwChannelData { IChannelNum = (byte) i};
                        GetDeviceStatus(hwChannelData);
                        hwData.DataArray.Add(hwChannelData);                       
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                strError = ex.Message;
                return false;
            }
        }

        private void GetDeviceStatus(HwChannelData hwData)
        {
            // Sends ConfGetInfo with the channel number as payload byte 0. Only the first 60 of
            // the 4104 serialized bytes go out.
            var msg = new RawMessage(CDCCommonCommands.ConfGetInfo, CDCCommonCommands.MaxComMessageLen);
            msg.MsgData.UcData[0] = hwData.IChannelNum;

            InternalWriteRawData(msg.ToByteArray(), CDCCommonCommands.MaxComMessageLen);

            var ackMsg = new AckMsg();
            ackMsg.FromByteArray(InternalReadData(AckMsg.SizeOf));

            // Any first byte other than SOA or SOM ends the exchange with an exception.
            if (ackMsg.UcSOA != CDCCommonCommands.SOA && ackMsg.UcSOA != CDCCommonCommands.SOM)
            {
                throw new Exception("Invalid magic number detected in read stream value");
            }

            if (ackMsg.UcSOA == CDCCommonCommands.SOA)
            {
                // Bare ack: only the device's error code is stored, and the status fields stay
                // unfilled.
                hwData.Error = ackMsg.EAckErr;
            }
            else /* SOM == ucRx*/
            {
                hwData.Error = CDCCommonCommands.AckOK;
                // The two bytes already read were the frame's SOM and command id, so 60 - 2 = 58
                // bytes remain. These are 6 header bytes (two reserved words and the length), then
                // up to 52 payload bytes, of which UiDataLen are copied.
                using (MemoryStream stream = new MemoryStream(InternalReadData(CDCCommonCommands.MaxComMessageLen - AckMsg.SizeOf)))
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // The first two header fields were consumed as the ack, so they are zeroed;
                    // ParseStatusResponse only uses the length and payload.
                    msg.MsgHeader.UcSOM = 0;
                    msg.MsgHeader.UcCmdId = 0;
                    msg.MsgHeader.WReserved1 = reader.ReadUInt16();
                    msg.MsgHeader.WReserved2 = reader.ReadUInt16();
                    msg.MsgHeader.UiDataLen = reader.ReadUInt16();
                    reader.ReadBytes(msg.MsgHeader.UiDataLen).CopyTo(msg.MsgData.UcData, 0);
                    ParseStatusResponse(msg,  hwData);
                }
            }
        }

        /// <summary>
        /// Throws unless the payload is exactly 18 bytes (GetInfo.SizeOf), then copies the decoded
        /// fields into the channel record.
        /// </summary>
        private void ParseStatusResponse(RawMessage data, HwChannelData hwData)
        {
            var getInfoData = new GetInfo();
            if (data.MsgHeader.UiDataLen != GetInfo.SizeOf)
            {
                throw new Exception(string.Format("Invalid data length of {0} class. Expected {1} bytes, got {2} bytes.", nameof(GetInfo), GetInfo.SizeOf, data.MsgHeader.UiDataLen));
            }
            getInfoData.FromByteArray(data.MsgData.UcData);

            hwData.HwStatus = getInfoData.UcHW_Status;
            hwData.ResConfig = getInfoData.UcConfigResists;
            hwData.FwVersion = getInfoData.UiFW_Version;
            getInfoData.PucSignatureRow.CopyTo(hwData.FwSignature, 0);
        }

        #endregion


        #region Com functions
        /// <summary>
        /// Throws ArgumentNullException for a null or empty name. The port is closed first because
        /// SerialPort refuses a PortName change while open.
        /// </summary>
        private void ConfigPort(string portName)
        {
            if (string.IsNullOrEmpty(portName))
            {
                throw new ArgumentNullException(nameof(portName));
            }
            if (_serialPort.IsOpen)
            {
                _serialPort.Close();
            }
            _serialPort.PortName = portName;
            _serialPort.BaudRate = BaudRate;
            _serialPort.DataBits = DataBits;
            _serialPort.Parity = Parity;
            _serialPort.StopBits = StopBits;
            _serialPort.DtrEnable = DtrEnable;
            _serialPort.Handshake = Handshake;
            _serialPort.ReadTimeout = ReadTimeout;
            _serialPort.WriteTimeout = WriteTimeout;
        }

        /// <summary>
        /// Sends the first iSize bytes of data in chunks of at most 60, so 116 bytes go out as 60
        /// then 56. A size of zero or less sends nothing.
        /// </summary>
        private void InternalWriteRawData(byte[] data, int iSize)
        {
            int sizeToWrite = iSize;
            int global_pos = 0;

            while (sizeToWrite > 0)
            {
                var currentPageSize = Math.Min(sizeToWrite, CDCCommonCommands.MaxComMessageLen);
                _serialPort.Write(data, global_pos, currentPageSize);
                sizeToWrite -= currentPageSize;
                global_pos += currentPageSize;
            }
        }

        /// <summary>
        /// Polls every 20 ms until enough bytes are buffered or msTimeout passes. It reads exactly
        /// iDesiredSize bytes and leaves any extra bytes in the port buffer for the next read.
        /// </summary>
        private byte[] InternalReadData(int iDesiredSize, long msTimeout = ReadTimeoutDefault)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            while (_serialPort.BytesToRead < iDesiredSize)
            {
                Thread.Sleep(20);
                // The timeout is checked only after a sleep and uses msTimeout rather than the
                // ReadTimeout property, so the wait can overrun by about one 20 ms step.
                if (_serialPort.BytesToRead < iDesiredSize && sw.ElapsedMilliseconds > msTimeout)
                {
                    break;
                }
            }
            sw.Stop();

            if (_serialPort.BytesToRead >= iDesiredSize)
            {
                var readData = new byte[iDesiredSize];
                // Read can return fewer bytes than asked; that case also ends in the
                // TimeoutException below.
                if (_serialPort.Read(readData, 0, iDesiredSize) == iDesiredSize)
                {
                    return readData;
                }
            }
            throw new TimeoutException("Serial port read failed by timeout");

        }
        #endregion

        #region get/set flash erase time
        /// <summary>
        /// Runs one flash write on a freshly configured port. Configuration, open, write, timeout
        /// and marker errors all reach the caller, and the ack result is left in data.IReturnValue.
        /// </summary>
        public void SetChannelData(ChannelFlashData data)
        {
            ConfigPort(PortName);
            using (_serialPort)
            {
                _serialPort.Open();

                WriteChannelFlashData(data);

                _serialPort.Close();
            };
        }

        /// <summary>
        /// On true, data.PucDataRow holds the row the device returned; on false, strErr holds the
        /// exception message.
        /// </summary>
        public bool GetChannelData(GetData data, out string strErr, int iMaxDataSize = -1)
        {
            strErr = null;
            try
            {
                ConfigPort(PortName);
                using (_serialPort)
                {
                    _serialPort.Open();

                    WriteChannelGetData(data);

                    return true;
                }
            }
            catch (Exception ex)
            {
                strErr = ex.Message;
                return false;
            }
        }
        #endregion
        #region set/change Password
        public bool SetPassword(string password)
        {
            var info = new SetPwInfo {Password = password};

            // The constructor's length of 60 is replaced by 24, so the header announces only the
            // password field. The frame sent is 60 bytes: 8 header, 24 password and 28 zero bytes.
            var rawMsg = new RawMessage(CDCCommonCommands.SetPw, CDCCommonCommands.MaxComMessageLen)
            {
                MsgHeader = {UiDataLen = (ushort) SetPwInfo.SizeOf}
            };
            var inf = info.ToByteArray();
            Array.Copy(inf, rawMsg.MsgData.UcData, inf.Length);
            using (_serialPort)
            {
                // ConfigPort runs inside the using block, so a failure there still disposes the
                // port.
                ConfigPort(PortName);
                _serialPort.Open();
                InternalWriteRawData(rawMsg.ToByteArray(), CDCCommonCommands.MaxComMessageLen);
                // True only when the ack code is AckOK. A wrong marker or a timeout throws
                // instead.
                bool success = ReadAckMsg().EAckErr == CDCCommonCommands.AckOK;
                _serialPort.Close();
                return success;
            }
        }

        public bool ChangePassword(string currentPassword, string newPassword)
        {
            var info = new ChangePwInfo {CurrentPassword = currentPassword, NewPassword = newPassword};
            var infoArray = info.ToByteArray();
            // 8 header bytes plus the 48-byte payload make 56 bytes, which fit in the 60-byte
            // frame; the last 4 bytes are zero.
            var rawMsg = new RawMessage(CDCCommonCommands.ChangePw, CDCCommonCommands.MaxComMessageLen)
            {
                MsgHeader = {UiDataLen = (ushort) ChangePwInfo.SizeOf}
            };
            Array.Copy(infoArray, rawMsg.MsgData.UcData, infoArray.Length);

            using (_serialPort)
            {
                ConfigPort(PortName);
                _serialPort.Open();
                InternalWriteRawData(rawMsg.ToByteArray(), CDCCommonCommands.MaxComMessageLen);
                bool success = ReadAckMsg().EAckErr == CDCCommonCommands.AckOK;
                _serialPort.Close();
                return success;
            }
        }

        /// <summary>
        /// Accepts only a bare ack that starts with SOA. A full-frame reply throws.
        /// </summary>
        private AckMsg ReadAckMsg()
        {
            var result = new AckMsg();
            result.FromByteArray(InternalReadData(AckMsg.SizeOf));
            if (result.UcSOA != CDCCommonCommands.SOA)
                throw new Exception("Invalid magic number detected in COM response on SetPw");
            return result;
        }
        #endregion

        #region Firmware update
        /// <summary>
        /// request GET_DATA data
        /// </summary>
        private void WriteChannelGetData(GetData data)
        {
            // The request payload is the channel at byte 0 and the address at bytes 1 to 4, in the
            // machine's byte order from BitConverter. For example, address 0x1000 on a
            // little-endian host becomes 00 10 00 00.
            var msg = new RawMessage(CDCCommonCommands.ProdGetData, CDCCommonCommands.MaxComMessageLen);
            
            msg.MsgData.UcData[0] = data.UcChannelNmb;
            var arr = BitConverter.GetBytes(data.UiAddress);
            msg.MsgData.UcData[1] = arr[0];
            msg.MsgData.UcData[2] = arr[1];
            msg.MsgData.UcData[3] = arr[2];
            msg.MsgData.UcData[4] = arr[3];
            InternalWriteRawData(msg.ToByteArray(), CDCCommonCommands.MaxComMessageLen);

            // The ack bytes stay in the stream so that, on a full reply, they join the next 58
            // bytes to form the whole 60-byte frame from its SOM onward.
            using (MemoryStream stream = new MemoryStream())
            {
                var ackMsg = new AckMsg();
                stream.Write(InternalReadData(AckMsg.SizeOf), 0, AckMsg.SizeOf);
                ackMsg.FromByteArray(stream.ToArray());

                if (ackMsg.UcSOA != CDCCommonCommands.SOA && ackMsg.UcSOA != CDCCommonCommands.SOM)
                {
                    throw new Exception("Invalid magic number detected in COM response on PROD_GET_DATA");
                }
                if (ackMsg.UcSOA == CDCCommonCommands.SOA)
                {
                    // An SOA reply here means the device rejected the request, so its error code
                    // is thrown.
                    throw new Exception($"Error in request. Ack value: {ackMsg.EAckErr}");
                }

                stream.Write(InternalReadData(CDCCommonCommands.MaxComMessageLen - AckMsg.SizeOf), 0, CDCCommonCommands.MaxComMessageLen - AckMsg.SizeOf);
                msg.FromByteArray(stream.ToArray());

                // Any announced length of at least 37 bytes is accepted.
                if (msg.MsgHeader.UiDataLen < GetData.SizeOf)
                {
                    throw new Exception($"Invalid data length of GET_DATA structure. Expected : {GetData.SizeOf} bytes, got {msg.MsgHeader.UiDataLen} bytes");
                }


                // The GetData layout puts the row at payload offset 5, after channel and address.
                Array.Copy(msg.MsgData.UcData, 5, data.PucDataRow, 0, 32);
            }
        }

        /// <summary>
        /// configure Flash
        /// </summary>
        private void WriteChannelFlashData(ChannelFlashData data)
        {
            // The payload is the 8-byte ProdTableHeader followed by the data, and UiDataLen counts
            // both. The frame sent is UiDataLen + 8 bytes, so 32 data bytes give UiDataLen 40 and
            // 48 bytes in one chunk. Data over 4088 bytes throws when copied.
            var msg = new RawMessage(CDCCommonCommands.ProdSetData, (ushort)(ProdTableHeader.SizeOf + data.Data.Length));
            
            var info = new ProdTableHeader {UcChannelNmb = data.UcChannel, UcOperationFlag = data.COperation, UiAddress = data.UiAddress};
            info.ToByteArray().CopyTo(msg.MsgData.UcData, 0);
            data.Data.CopyTo(msg.MsgData.UcData, ProdTableHeader.SizeOf);

            InternalWriteRawData(msg.ToByteArray(), msg.MsgHeader.UiDataLen + MsgHeader.SizeOf);
            var ackMsg = new AckMsg();
            ackMsg.FromByteArray(InternalReadData(AckMsg.SizeOf));

            if (ackMsg.UcSOA != CDCCommonCommands.SOA)
            {
                throw new Exception("Invalid magic number detected in COM response on PROD_SET_DATA");
            }

            // ChannelNotExist returns early and leaves IReturnValue as it was. Any other code,
            // including AckOK, is stored without throwing.
            if (ackMsg.EAckErr != CDCCommonCommands.AckOK)
            {
                if (ackMsg.EAckErr == CDCCommonCommands.ChannelNotExist) /* device does not know about erase channels*/
                {
                    return;
                }
            }
            data.IReturnValue = ackMsg.EAckErr;
        }
        #endregion
    }
}
