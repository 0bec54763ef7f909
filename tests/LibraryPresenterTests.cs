/*
 * Checks the RGB panel and USB filter presenters against test views, with no window and no device.
 * Each presenter is built on its view and then driven by raising the view's events by name, with
 * file names passed through FileToSave and FileToOpen. The assertions read back what the presenter
 * put into the view. Every test instance gets a fresh temporary folder for the files, deleted with
 * its contents in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using ConfigModels.USBFilter;
using Views.Presenters.RGBPanelConfig;
using Views.Presenters.USBFilterConfig;
using Xunit;

namespace Tests
{
    public class LibraryPresenterTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public LibraryPresenterTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void RGBPanelNewSaveAndOpen()
        {
            var view = new TestRGBPanelView();
            new RGBPanelConfigPresenter(view);
            // ViewLoaded fills the view with the default model, with four channels, channel 3 at
            // 80 00 80, and an untitled title.
            view.Raise("ViewLoaded");
            Assert.Equal(4, view.NumOfChannels);
            Assert.Equal(Tuple.Create<byte, byte, byte>(0x80, 0x00, 0x80), view.GetColor(3));
            Assert.Equal("LANNELIA - Test Configuration Tool v1.0 (untitled.xml)", view.Title);

            view.SetColor(1, Tuple.Create<byte, byte, byte>(1, 2, 3));
            // The presenter learns of the colour edit through ViewModified, which adds the star to
            // the title.
            view.Raise("ViewModified");
            Assert.EndsWith("(*untitled.xml)", view.Title);
            view.FileToSave = Path.Combine(_folder, "panel.xml");
            view.Raise("SaveFileEvent");
            Assert.EndsWith("(panel.xml)", view.Title);

            // A second view and presenter read the saved file: channel 1 comes back as set, and
            // channel 0 keeps its default FF 00 00.
            var other = new TestRGBPanelView { FileToOpen = view.FileToSave };
            new RGBPanelConfigPresenter(other);
            other.Raise("ViewLoaded");
            other.Raise("OpenFileEvent");
            Assert.Empty(other.Errors);
            Assert.Equal(Tuple.Create<byte, byte, byte>(1, 2, 3), other.GetColor(1));
            Assert.Equal(Tuple.Create<byte, byte, byte>(0xFF, 0x00, 0x00), other.GetColor(0));
        }

        [Fact]
        public void OpenOfAFileThatIsNoModelShowsTheLoadErrorAndKeepsTheView()
        {
            var view = new TestRGBPanelView { FileToOpen = Path.Combine(_folder, "other.xml") };
            // The file is well-formed XML, but its root names the USB filter model, so loading it
            // as an RGB panel model fails.
            File.WriteAllText(view.FileToOpen, "<USBFilterConfigModel />");
            new RGBPanelConfigPresenter(view);
            view.Raise("ViewLoaded");
            view.Raise("OpenFileEvent");
            // A single error is reported, and the view keeps the default model and untitled title,
            // so the failed open changes nothing.
            Assert.StartsWith("Error loading file: ", Assert.Single(view.Errors));
            Assert.Equal(4, view.NumOfChannels);
            Assert.EndsWith("(untitled.xml)", view.Title);
        }

        [Fact]
        public void USBFilterLoadsUsbIdsAndRoundTripsBothLists()
        {
            var view = new TestUSBFilterView
            {
                UsbIdFilename = Path.Combine(_folder, "usb.ids"),
                UsbClassFilename = Path.Combine(_folder, "usb-classes.ids"),
                FileToSave = Path.Combine(_folder, "filter.xml")
            };
            // Vendor lines start at the margin and products are indented one tab; the two-tab line
            // adds no product, so 0483 has one. The comment line, blank line and "C 03" section
            // add no vendor.
            File.WriteAllText(view.UsbIdFilename, "# vendors\n0483  STMicroelectronics\n\t5740  Virtual COM Port\n\t\t00  interface\n"
                + "1d6b  Linux Foundation\n\t0002  2.0 root hub\n\nC 03  Human Interface Device\n\t01  Boot Interface Subclass\n");
            // Classes are read from this file: 02 and 08 are listed, but the C 03 entry in usb.ids
            // is not, and indented subclass lines are no classes.
            File.WriteAllText(view.UsbClassFilename, "C 02  Communications\n\t02  Abstract (modem)\nC 08  Mass Storage\n");
            new USBFilterConfigPresenter(view);

            // Both files are parsed in the presenter's constructor, before ViewLoaded is raised.
            Assert.Equal(new ushort[] { 0x0483, 0x1d6b }, view.UsbIds.Vendors.Keys);
            Assert.Equal("Virtual COM Port", view.UsbIds.Vendors[0x0483].Products[0x5740]);
            Assert.Single(view.UsbIds.Vendors[0x0483].Products);
            Assert.Equal("2.0 root hub", view.UsbIds.Vendors[0x1d6b].Products[0x0002]);
            Assert.Equal(new byte[] { 0x02, 0x08 }, view.UsbIds.Classes.Keys);
            Assert.Equal("Mass Storage", view.UsbIds.Classes[0x08]);

            view.Raise("ViewLoaded");
            // The blacklist item carries a class code and the whitelist item none, so the round
            // trip covers both cases.
            view.BlackList.Add(new USBFilterConfigItem { VendorId = 0x0483, ProductId = 0x5740, ClassCode = 0x02 });
            view.WhiteList.Add(new USBFilterConfigItem { VendorId = 0x1d6b, ProductId = 0x0002 });
            view.Raise("SaveFileEvent");
            // NewFileEvent empties the lists, so what the open brings back must come from the
            // file.
            view.Raise("NewFileEvent");
            Assert.Empty(view.BlackList);

            view.FileToOpen = view.FileToSave;
            view.Raise("OpenFileEvent");
            Assert.Empty(view.Errors);
            Assert.Equal(0x5740, Assert.Single(view.BlackList).ProductId);
            Assert.Equal(0x02, view.BlackList[0].ClassCode);
            Assert.Equal(0x1d6b, Assert.Single(view.WhiteList).VendorId);
        }
    }
}
