/*
 * Extends the common view with editable black and white filter lists, two read-only data file
 * names and a USB ID data setter.
 */
using System.Collections.Generic;
using ConfigModels.USBFilter;

namespace Views.Interfaces.USBFilter
{
    public interface IUSBFilterConfigView : IConfigAppView
    {
        List<USBFilterConfigItem> BlackList { get; set; }
        List<USBFilterConfigItem> WhiteList { get; set; }

        string UsbIdFilename { get; }
        string UsbClassFilename { get; }
        void SetUsbIds(Toolkit.Usbids.UsbIds value);
    }
}
