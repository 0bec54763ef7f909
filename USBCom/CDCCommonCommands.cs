/*
 * Defines the byte layout of the serial protocol used with the device: command ids, frame markers,
 * ack codes, and classes that write and read each wire structure field by field through
 * BinaryWriter and BinaryReader, which use little-endian order. A request is a RawMessage. It is
 * an 8-byte MsgHeader followed by a 4096-byte payload buffer, into which a command structure such
 * as ProdTableHeader or SetPwInfo is copied. The device answers with either a 2-byte AckMsg or a
 * full frame whose payload holds a structure such as GetInfo or a GetData row. Most classes expose
 * a static SizeOf that matches what their Serialize writes, and callers use it to check lengths
 * and to place data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Toolkit;
using Toolkit.Serialization;

namespace USBCom
{
    /// <summary>
    /// This class defines common DCD commands and structures
    /// </summary>
    public class CDCCommonCommands
    {
        /// <summary>
        /// Host => Device : Speciifies the device password
        /// </summary>
        public const byte SetPw = 0x01;

        /// <summary>
        ///  Host => Device : Changes the device password
        /// </summary>
        public const byte ChangePw = 0x02;

        /// <summary>
        /// Host => Device : Reports hardware info/status, returns a GET_INFO struct.
        /// </summary>
        public const byte ConfGetInfo = 0x03;

        /// <summary>
        /// Host => Device : Gets a specific 32-bit register.
        /// </summary>
        public const byte RegGetInfo = 0x05;
        /// <summary>
        /// Host => Device : Sets a specific 32-bit register.
        /// </summary>
        public const byte RegSetInfo = 0x06;
        /// <summary>
        /// Host => Device : Reads production datain 32-byte rows.
        /// </summary>
        public const byte ProdGetData = 0x0D;
        /// <summary>
        /// Host => Device : Reads/Writes/Erases production data in 32-byte rows.
        /// </summary>
        public const byte ProdSetData = 0x0E;


        /// <summary>
        /// Length of the signature block carried in GetInfo and copied into
        /// HwChannelData.FwSignature.
        /// </summary>
        public const int SignatureRowLen = 12;
        /// <summary>
        /// Size of every RawMessage payload buffer. Anything copied into it must fit, so a flash
        /// write's data can be at most 4096 - 8 = 4088 bytes once its ProdTableHeader is in front.
        /// </summary>
        public const int  AndCdcMaxDataArriving = 4096;   /* Max data size to get on CDC */
        /// <summary>
        /// Length of each request frame and the largest chunk InternalWriteRawData sends at once. A
        /// 60-byte frame leaves 60 - 8 = 52 payload bytes after the header, which is enough for the
        /// 37-byte GetData row or the 48-byte ChangePwInfo.
        /// </summary>
        public const byte MaxComMessageLen = 60;


        /// <summary>
        /// A reply that starts with this byte is a full frame (header plus payload), not a bare
        /// ack.
        /// </summary>
        public const byte SOM = 0xAA;       /* Start of message */
        /// <summary>
        /// A reply that starts with this byte is a 2-byte AckMsg whose second byte is the error
        /// code.
        /// </summary>
        public const byte SOA = 0x55;       /* Start of acknowledgement */

        public const byte AckOK = 0;          /* Everything is OK */
        /// <summary>
        /// COMHandler.WriteChannelFlashData treats this code as a non-failure and leaves
        /// IReturnValue unchanged.
        /// </summary>
        public const byte ChannelNotExist = 2; /* Channel does not exist */

        /* Bit map for erase used in PROD_GET_DATA */
        public const byte MaskFlashRead = 0x00;
        public const byte MaskFlashSectorErase = 0x01;
        public const byte MaskFlashWrite = 0x02;

        public const byte ESystemController = 0;
    };

    /// <summary>
    /// Fixed 8-byte frame header, in this wire order: marker, command id, two reserved words and
    /// the payload length. On read, UiDataLen decides how many payload bytes follow.
    /// </summary>
    internal class MsgHeader : SerializableObject
    {
        public byte UcSOM { get; set; }
        public byte UcCmdId { get; set; }
        public UInt16 WReserved1 { get; set; }
        public UInt16 WReserved2 { get; set; }
        public UInt16 UiDataLen { get; set; }
        public static int SizeOf { get { return 8; } }

        public override void Deserialize(BinaryReader r)
        {
            UcSOM = r.ReadByte();
            UcCmdId = r.ReadByte();
            WReserved1 = r.ReadUInt16();
            WReserved2 = r.ReadUInt16();
            UiDataLen = r.ReadUInt16();
        }

        public override void Serialize(BinaryWriter w)
        {
            w.Write(UcSOM);
            w.Write(UcCmdId);
            w.Write(WReserved1);
            w.Write(WReserved2);
            w.Write(UiDataLen);
        }
    }

    /// <summary>
    /// Fixed 4096-byte payload buffer with no serializer of its own; RawMessage writes and fills it
    /// directly.
    /// </summary>
    internal class MsgData
    {
        public static int SizeOf { get { return CDCCommonCommands.AndCdcMaxDataArriving; } }
        public byte[] UcData { get; } = new byte[CDCCommonCommands.AndCdcMaxDataArriving];
    }
    
    /// <summary>
    /// A full frame, header plus payload buffer, so SizeOf is 8 + 4096 = 4104 bytes.
    /// </summary>
    internal class RawMessage : SerializableObject
    {
        public static int SizeOf { get { return MsgHeader.SizeOf + MsgData.SizeOf; } }
        public MsgHeader MsgHeader { get; } = new MsgHeader();
        public MsgData MsgData { get; } = new MsgData();
        /// <summary>
        /// The constructor stores packetMaxLength as UiDataLen. Callers that send a smaller
        /// structure overwrite it, as SetPassword does with 24.
        /// </summary>
        public RawMessage(Byte iCommand, UInt16 packetMaxLength)
        {
            MsgHeader.UcSOM = CDCCommonCommands.SOM;
            MsgHeader.UcCmdId = iCommand;
            MsgHeader.UiDataLen = packetMaxLength;
        }

        public override void Serialize(BinaryWriter w)
        {
            MsgHeader.Serialize(w);
            // Writes the whole 4096-byte buffer whatever UiDataLen says, so the output is always
            // 4104 bytes and senders transmit only a prefix of it, such as the first 60 bytes.
            w.Write(MsgData.UcData);
        }

        public override void Deserialize(BinaryReader r)
        {
            MsgHeader.Deserialize(r);
            // Reads UiDataLen bytes, or fewer if the stream ends first, into the start of the
            // buffer; the rest of the buffer keeps its old content. A length above 4096 makes
            // CopyTo throw.
            r.ReadBytes(MsgHeader.UiDataLen).CopyTo(MsgData.UcData, 0);
        }
    }

    /// <summary>
    /// Two-byte reply: a marker byte, then an error code where 0 (AckOK) means success.
    /// </summary>
    internal class AckMsg : SerializableObject
    {
        public byte UcSOA { get; set; }
        public byte EAckErr { get; set; }
        public static int SizeOf { get { return 2; } }

        public override void Deserialize(BinaryReader r)
        {
            UcSOA = r.ReadByte();
            EAckErr = r.ReadByte();
        }

        public override void Serialize(BinaryWriter w)
        {
            w.Write(UcSOA);
            w.Write(EAckErr);
        }
    }

    /// <summary>
    /// Production-data row: channel, 32-bit address and a 32-byte row, so 1 + 4 + 32 = 37 bytes.
    /// </summary>
    public class GetData : SerializableObject
    {
        public byte UcChannelNmb { get; set; }
        public UInt32 UiAddress { get; set; }
        public static int SizeOf
        {
            get { return sizeof(byte) + sizeof(UInt32) + 32; }
        }
        public override void Deserialize(BinaryReader r)
        {
            UcChannelNmb = r.ReadByte();
            UiAddress = r.ReadUInt32();
            PucDataRow = r.ReadBytes(32);
        }

        public override void Serialize(BinaryWriter w)
        {
            w.Write(UcChannelNmb);
            w.Write(UiAddress);
            w.Write(PucDataRow);
        }

        /// <summary>
        /// The setter can replace the row. Serialize writes whatever array it holds, so a row other
        /// than 32 bytes moves the wire length away from SizeOf.
        /// </summary>
        public byte[] PucDataRow { get; set; } = new byte[32];
    }

    /// <summary>
    /// Status reply payload: two status bytes, a 32-bit firmware version and the 12-byte signature,
    /// so 6 + 12 = 18 bytes. ParseStatusResponse requires exactly this length.
    /// </summary>
    internal class GetInfo : SerializableObject
    {
        public byte UcHW_Status { get; set; }
        public byte UcConfigResists { get; set; }
        public UInt32 UiFW_Version { get; set; }
        public static int SizeOf { get { return 6 + CDCCommonCommands.SignatureRowLen; } }
        public byte[] PucSignatureRow { get; } = new byte[CDCCommonCommands.SignatureRowLen];

        public override void Deserialize(BinaryReader r)
        {
            UcHW_Status = r.ReadByte();
            UcConfigResists = r.ReadByte();
            UiFW_Version = r.ReadUInt32();
            // Copies into the fixed array so PucSignatureRow always stays 12 bytes long. If the
            // stream ends early, the tail of the array keeps its old bytes.
            r.ReadBytes(CDCCommonCommands.SignatureRowLen).CopyTo(PucSignatureRow, 0);
        }

        public override void Serialize(BinaryWriter w)
        {
            w.Write(UcHW_Status);
            w.Write(UcConfigResists);
            w.Write(UiFW_Version);
            w.Write(PucSignatureRow);
        }
    };

    /// <summary>
    /// Prefix of a ProdSetData payload: channel, operation flag, reserved word and 32-bit address,
    /// so 1 + 1 + 2 + 4 = 8 bytes. The data to write follows it directly.
    /// </summary>
    internal class ProdTableHeader : SerializableObject
    {
        public byte UcChannelNmb { get; set; }
        public byte UcOperationFlag { get; set; }
        public UInt16 WReserved { get; set; }
        public UInt32 UiAddress { get; set; }
        public static int SizeOf { get { return 8; } }

        public override void Deserialize(BinaryReader r)
        {
            UcChannelNmb = r.ReadByte();
            UcOperationFlag = r.ReadByte();
            WReserved = r.ReadUInt16();
            UiAddress = r.ReadUInt32();
        }

        public override void Serialize(BinaryWriter w)
        {
            w.Write(UcChannelNmb);
            w.Write(UcOperationFlag);
            w.Write(WReserved);
            w.Write(UiAddress);
        }
    }

    /// <summary>
    /// Fixed 24-byte, zero-padded password field.
    /// </summary>
    internal class SetPwInfo : SerializableObject
    {
        private const int MaxLength = 24;
        public static int SizeOf { get { return MaxLength; } }
        public string Password { get; set; }

        public override void Deserialize(BinaryReader r)
        {
            StringBuilder sb = new StringBuilder();
            // Reads all 24 bytes and drops every zero byte wherever it sits, not only trailing
            // ones. Each other byte becomes the char with that code.
            for (int i = 0; i < MaxLength; ++i)
            {
                byte c = r.ReadByte();
                if (c != 0)
                    sb.Append((char)c);
            }
            Password = sb.ToString();
        }

        public override void Serialize(BinaryWriter w)
        {
            // Truncates to 24 chars, then encodes as ASCII, where non-ASCII chars become '?'.
            // Zeros pad the result to exactly 24 bytes, so "abc" becomes 61 62 63 followed by 21
            // zeros. A null Password throws here.
            string s = Password.Length > MaxLength ? Password.Substring(0, MaxLength) : Password;
            var array = Encoding.ASCII.GetBytes(s);
            for (int i = 0; i < MaxLength; ++i)
            {
                byte value = i < array.Length ? array[i] : (byte) 0;
                w.Write(value);
            }
            w.Flush();    //to be Safe
        }
    };

    /// <summary>
    /// Two 24-byte fields back to back, current password then new password, 48 bytes in all. Each
    /// field is encoded and decoded the same way as SetPwInfo.
    /// </summary>
    internal class ChangePwInfo : SerializableObject
    {
        private const int MaxLength = 24;
        public static int SizeOf { get { return 48; } }
        public string CurrentPassword { get; set; }
        public string NewPassword { get; set; }

        public override void Deserialize(BinaryReader r)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < MaxLength; ++i)
            {
                byte c = r.ReadByte();
                if (c != 0)
                    sb.Append((char)c);
            }
            CurrentPassword = sb.ToString();

            sb.Clear();
            for (int i = 0; i < MaxLength; ++i)
            {
                byte c = r.ReadByte();
                if (c != 0)
                    sb.Append((char)c);
            }
            NewPassword = sb.ToString();
        }

        public override void Serialize(BinaryWriter w)
        {
            string s = CurrentPassword.Length > MaxLength ? CurrentPassword.Substring(0, MaxLength) : CurrentPassword;
            var array = Encoding.ASCII.GetBytes(s);
            for (int i = 0; i < MaxLength; ++i)
            {
                byte value = i < array.Length ? array[i] : (byte) 0x00;
                w.Write(value);
            }

            // The new password always starts at byte 24, whatever the current password's length,
            // because the first loop always writes 24 bytes.
            s = NewPassword.Length > MaxLength ? NewPassword.Substring(0, MaxLength) : NewPassword;
            array = Encoding.ASCII.GetBytes(s);
            for (int i = 0; i < MaxLength; ++i)
            {
                byte value = i < array.Length ? array[i] : (byte) 0x00;
                w.Write(value);
            }

            w.Flush();    //to be safe
        }
    }
}
