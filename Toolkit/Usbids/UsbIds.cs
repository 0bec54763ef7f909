using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Toolkit.Usbids
{
    /// <summary>
    /// USB vendor, product and class names read from files in the usb.ids text format: a vendor
    /// line is four hex digits, two spaces and the name, each of its products follows on a line
    /// indented by one tab, and a class line is "C", its two hex digits, two spaces and the name.
    /// Comments, deeper indented lines and the other sections are skipped.
    /// </summary>
    public class UsbIds
    {
        private static readonly Regex VendorLine = new Regex(@"^([0-9a-fA-F]{4})  (.+)$");
        private static readonly Regex ProductLine = new Regex(@"^\t([0-9a-fA-F]{4})  (.+)$");
        private static readonly Regex ClassLine = new Regex(@"^C ([0-9a-fA-F]{2})  (.+)$");

        public SortedDictionary<ushort, UsbVendor> Vendors { get; } = new SortedDictionary<ushort, UsbVendor>();
        public SortedDictionary<byte, string> Classes { get; } = new SortedDictionary<byte, string>();

        public UsbIds(string usbIdFilename, string usbClassFilename)
        {
            UsbVendor vendor = null;
            foreach (string line in File.ReadLines(usbIdFilename))
            {
                Match match;
                if ((match = VendorLine.Match(line)).Success)
                {
                    vendor = new UsbVendor(ParseHex(match), match.Groups[2].Value);
                    Vendors[vendor.Id] = vendor;
                }
                else if ((match = ProductLine.Match(line)).Success)
                {
                    // A product line outside a vendor block belongs to another section.
                    if (vendor != null)
                        vendor.Products[ParseHex(match)] = match.Groups[2].Value;
                }
                else if (line.Length > 0 && !line.StartsWith("#") && !line.StartsWith("\t"))
                {
                    vendor = null;
                }
            }

            foreach (string line in File.ReadLines(usbClassFilename))
            {
                Match match = ClassLine.Match(line);
                if (match.Success)
                    Classes[(byte)ParseHex(match)] = match.Groups[2].Value;
            }
        }

        private static ushort ParseHex(Match match)
        {
            return UInt16.Parse(match.Groups[1].Value, NumberStyles.HexNumber);
        }
    }

    public class UsbVendor
    {
        public ushort Id { get; }
        public string Name { get; }
        public SortedDictionary<ushort, string> Products { get; } = new SortedDictionary<ushort, string>();

        public UsbVendor(ushort id, string name)
        {
            Id = id;
            Name = name;
        }
    }
}
