using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ConfigModels.RGBPanel
{
    /// <summary>
    /// One colour per channel; the device bytes are R, G and B of each channel in order.
    /// </summary>
    public class RGBPanelConfigModel : ConfigModel
    {
        public List<ChannelColor> ChannelList { get; set; } = new List<ChannelColor>();

        [XmlIgnore]
        public ChannelColor[] Channels
        {
            get { return ChannelList.ToArray(); }
        }

        public override void Serialize(BinaryWriter w)
        {
            foreach (ChannelColor channel in ChannelList)
            {
                w.Write(channel.R);
                w.Write(channel.G);
                w.Write(channel.B);
            }
        }

        /// <summary>
        /// Reads whole colours up to the end of the stream.
        /// </summary>
        public override void Deserialize(BinaryReader r)
        {
            ChannelList.Clear();
            while (r.BaseStream.Length - r.BaseStream.Position >= 3)
            {
                ChannelList.Add(new ChannelColor { R = r.ReadByte(), G = r.ReadByte(), B = r.ReadByte() });
            }
        }
    }

    public class ChannelColor
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }
}
