using System.IO;

namespace Toolkit.Serialization
{
    /// <summary>
    /// Base of every structure that goes to or comes from a device as raw bytes; subclasses write
    /// and read their own fields in wire order.
    /// </summary>
    public abstract class SerializableObject
    {
        public abstract void Serialize(BinaryWriter w);
        public abstract void Deserialize(BinaryReader r);

        public byte[] ToByteArray()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                Serialize(writer);
                writer.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Reads from the start of data; bytes past what Deserialize reads are ignored.
        /// </summary>
        public void FromByteArray(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            using (BinaryReader reader = new BinaryReader(stream))
            {
                Deserialize(reader);
            }
        }
    }
}
