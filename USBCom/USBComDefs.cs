/*
 * Holds the default channel count GetHWInfo queries, covering channels 0 to 31.
 */
namespace USBCom
{
    internal static class USBComDefs
    {
        public const int MaxChannelCounter = 32;
    }
}
