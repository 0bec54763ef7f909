using System.Collections.Generic;
using System.IO;

namespace ConfigModels.USBFilter
{
    /// <summary>
    /// Block and allow lists of USB devices; kept in files only, so it has no device bytes.
    /// </summary>
    public class USBFilterConfigModel : ConfigModel
    {
        public List<USBFilterConfigItem> BlackListBackend { get; set; } = new List<USBFilterConfigItem>();
        public List<USBFilterConfigItem> WhiteListBackend { get; set; } = new List<USBFilterConfigItem>();

        public override void Serialize(BinaryWriter w)
        {
        }

        public override void Deserialize(BinaryReader r)
        {
        }
    }

    /// <summary>
    /// One list entry: a vendor and product id, and the USB class code, as named by UsbIds.
    /// </summary>
    public class USBFilterConfigItem
    {
        public ushort VendorId { get; set; }
        public ushort ProductId { get; set; }
        public byte ClassCode { get; set; }
    }
}
