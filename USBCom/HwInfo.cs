/*
 * Holds what GetHWInfo collects. HwChannelData stores one channel's status, firmware version,
 * signature and ack error, and HwGeneralData keeps these records in query order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Toolkit.Serialization;

namespace USBCom
{
    public class HwChannelData : SerializableObject
    {
        public byte IChannelNum { get; set; }
        public byte HwStatus { get; set; }
        public byte ResConfig { get; set; }
        public UInt32 FwVersion { get; set; }
        public byte[] FwSignature { get; } = new byte[CDCCommonCommands.SignatureRowLen];
        public byte Error { get; set; }
        /// <summary>
        /// 1 + 1 + 1 + 4 + 12 + 1 = 20 bytes, matching Serialize field for field.
        /// </summary>
        public static int SizeOf { get { return 1 + 1 + 1 + 4 + CDCCommonCommands.SignatureRowLen + 1; } }

        public override void Deserialize(BinaryReader r)
        {
            IChannelNum = r.ReadByte();
            HwStatus = r.ReadByte();
            ResConfig = r.ReadByte();
            FwVersion = r.ReadUInt32();
            r.ReadBytes(CDCCommonCommands.SignatureRowLen).CopyTo(FwSignature, 0);
            Error = r.ReadByte();
        }

        public override void Serialize(BinaryWriter w)
        {
            w.Write(IChannelNum);
            w.Write(HwStatus);
            w.Write(ResConfig);
            w.Write(FwVersion);
            w.Write(FwSignature);
            w.Write(Error);
        }
    }

    public class HwGeneralData
    {
        public IList<HwChannelData> DataArray { get; } = new List<HwChannelData>();
    }
}
