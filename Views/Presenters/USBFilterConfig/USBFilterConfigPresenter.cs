/*
 * Specializes the file presenter for USB device filtering with a black list and a white list, and
 * hands the view a USB ID lookup built from the view's two file names when the presenter is
 * created.
 */
using System.Collections.Generic;
using ConfigModels.USBFilter;
using Toolkit.Usbids;
using Views.Interfaces.USBFilter;

namespace Views.Presenters.USBFilterConfig
{
    public class USBFilterConfigPresenter : ConfigAppPresenter<IUSBFilterConfigView, USBFilterConfigModel>
    {
        public USBFilterConfigPresenter(IUSBFilterConfigView view) : base(view)
        {
            View.SetUsbIds(new UsbIds(View.UsbIdFilename, View.UsbClassFilename));
        }
        protected override void CopyModelToView(USBFilterConfigModel model, IUSBFilterConfigView view)
        {
            base.CopyModelToView(model, view);

            view.BlackList = model.BlackListBackend;
            view.WhiteList = model.WhiteListBackend;
        }
        protected override USBFilterConfigModel CopyViewToModel(IUSBFilterConfigView view)
        {
            USBFilterConfigModel model = base.CopyViewToModel(view);

            // Appends to the lists of the fresh model that base CopyViewToModel creates on every
            // call, so entries are not doubled across saves.
            model.BlackListBackend.AddRange(View.BlackList);
            model.WhiteListBackend.AddRange(View.WhiteList);

            return model;
        }
        protected override bool ValidateView()
        {
            return true;
        }
    }
}
