/*
 * Extends the common view with a channel count, a firmware setter and per-channel colours held as
 * byte triples.
 */
using System;

namespace Views.Interfaces.RGBPanel
{
    public interface IRGBPanelView : IConfigAppView
    {
        int NumOfChannels { get; set; }
        void SetFirmware(string value);
        Tuple<byte, byte, byte> GetColor(int channel);
        void SetColor(int channel, Tuple<byte, byte, byte> rgbValue);
    }
}
