/*
 * Converts the audio gating settings to and from the device's byte layout through Serialize and
 * Deserialize, which SerializableObject's ToByteArray and FromByteArray call. Deserialize must
 * read the fields in exactly the order Serialize writes them, so adding, removing or moving a
 * property means changing both methods together.
 */
using System.IO;

namespace ConfigModels.AudioDiode
{
    /// <summary>
    /// Audio gating device settings; the device bytes are 24 bytes in field order, which fit one
    /// 32-byte flash row.
    /// </summary>
    public class AudioDiodeConfigModel : ConfigModel
    {
        /// <summary>
        /// Written as one byte, with USBAudio as 0 and LineIn as 1.
        /// </summary>
        public enum InterfaceType : byte
        {
            USBAudio,
            LineIn
        }

        public enum EnumOpMode : byte
        {
            NormalWithGhosting,
            NormalWithNoGhosting
        }

        public InterfaceType InputIf { get; set; }
        public InterfaceType OutputIf { get; set; }
        public bool MicSupport { get; set; }
        public ushort T { get; set; }
        public ushort Qt { get; set; }
        public ushort Wt { get; set; }
        public ushort T1 { get; set; }
        public ushort Qt1 { get; set; }
        public ushort Wt1 { get; set; }
        public byte N { get; set; }
        public byte N1 { get; set; }
        public bool M2S { get; set; }
        public byte MST { get; set; }
        public bool SRF { get; set; }
        public bool SAO { get; set; }
        public EnumOpMode OpMode { get; set; }
        public byte Volume { get; set; }
        public byte SST { get; set; }

        /// <summary>
        /// BinaryWriter writes each ushort little-endian and each bool as one byte of 0 or 1.
        /// </summary>
        public override void Serialize(BinaryWriter w)
        {
            w.Write((byte)InputIf);
            w.Write((byte)OutputIf);
            w.Write(MicSupport);
            // T starts at offset 3, after the three one-byte fields; the six ushorts fill offsets
            // 3 to 14, so N lands at 15 and SST at 23.
            w.Write(T);
            w.Write(Qt);
            w.Write(Wt);
            w.Write(T1);
            w.Write(Qt1);
            w.Write(Wt1);
            w.Write(N);
            w.Write(N1);
            w.Write(M2S);
            w.Write(MST);
            w.Write(SRF);
            w.Write(SAO);
            w.Write((byte)OpMode);
            w.Write(Volume);
            w.Write(SST);
        }

        /// <summary>
        /// The enum casts keep any byte, even one with no named member, and ReadBoolean treats any
        /// nonzero byte as true; fewer than 24 bytes makes a read throw EndOfStreamException.
        /// </summary>
        public override void Deserialize(BinaryReader r)
        {
            InputIf = (InterfaceType)r.ReadByte();
            OutputIf = (InterfaceType)r.ReadByte();
            MicSupport = r.ReadBoolean();
            T = r.ReadUInt16();
            Qt = r.ReadUInt16();
            Wt = r.ReadUInt16();
            T1 = r.ReadUInt16();
            Qt1 = r.ReadUInt16();
            Wt1 = r.ReadUInt16();
            N = r.ReadByte();
            N1 = r.ReadByte();
            M2S = r.ReadBoolean();
            MST = r.ReadByte();
            SRF = r.ReadBoolean();
            SAO = r.ReadBoolean();
            OpMode = (EnumOpMode)r.ReadByte();
            Volume = r.ReadByte();
            SST = r.ReadByte();
        }
    }
}
