using Toolkit.Serialization;
using USBCom;

namespace ConfigModels
{
    /// <summary>
    /// Base of the configuration models: saved as XML by the presenters, and written to a device
    /// as the bytes its subclass serializes.
    /// </summary>
    public abstract class ConfigModel : SerializableObject
    {
        /// <summary>
        /// PROD_SET_DATA operation flags.
        /// </summary>
        public enum COperation : byte
        {
            Program_Verify_Mask = CDCCommonCommands.MaskFlashSectorErase | CDCCommonCommands.MaskFlashWrite,
            Program_Verify = CDCCommonCommands.MaskFlashWrite
        }

        /// <summary>
        /// Flash addresses of the configuration rows.
        /// </summary>
        public enum ConfigAddress : uint
        {
            ProdConfig = 0x0800F000
        }

        public ConfigVersion Version { get; set; } = new ConfigVersion();
        public ProductInfo ProductInfo { get; set; } = new ProductInfo();
    }

    public class ConfigVersion
    {
        public int Major { get; set; }
        public int Minor { get; set; }
    }

    public class ProductInfo
    {
        public string Number { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public string Comment { get; set; }
    }
}
