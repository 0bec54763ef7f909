using System.Xml;
using System.Xml.Serialization;
using USBCom;

namespace Views.Presenters
{
    public partial class ConfigAppPresenter<TConfigView, TConfigModel>
    {
        /// <summary>
        /// Throws when the document is not a TConfigModel.
        /// </summary>
        private TConfigModel XMLDeserialize(XmlReader reader)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TConfigModel));
            return (TConfigModel)serializer.Deserialize(reader);
        }

        /// <summary>
        /// Base gives a new model; subclasses read their own settings from the device.
        /// </summary>
        protected virtual TConfigModel GetConfigFromDevice(COMHandler comHandler, uint address)
        {
            return new TConfigModel();
        }
    }
}
