/*
 * Carries one flash request into COMHandler.SetChannelData (channel, address, data and operation
 * flag) and brings the device's ack code back in IReturnValue; its serializers read and write
 * nothing.
 */
using System;
using System.IO;
using Toolkit.Serialization;

namespace USBCom
{
	public class ChannelFlashData : SerializableObject
	{
        public byte UcChannel { get; set; }
	    public UInt32 UiAddress { get; set; }
        public UInt32 UiDataSize { get; set; }

	    public byte[] Data { get; set; }
        public byte COperation { get; set; }
        public int IReturnValue { get; set; }

        public override void Deserialize(BinaryReader r)
        {
        }

        public override void Serialize(BinaryWriter w)
        {
        }
    }

}
