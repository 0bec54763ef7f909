using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ConfigModels.PTT
{
    public enum MessageTypes
    {
        AUTH,
        CONFIG,
        KEEPALIVE,
        ACK
    }

    /// <summary>
    /// A message exchanged with the PTT button as JSON text, enums written as their names.
    /// </summary>
    public class JSonMessage
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() }
        };

        public MessageTypes MessageType { get; set; }

        public JSonMessage(MessageTypes messageType)
        {
            MessageType = messageType;
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this, Settings);
        }

        /// <summary>
        /// Members that T does not have are skipped, so any message parses as a plain JSonMessage.
        /// </summary>
        public static T FromJson<T>(byte[] buffer) where T : JSonMessage
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(buffer), Settings);
        }
    }

    public class AuthMessage : JSonMessage
    {
        public AuthParams Params { get; set; }

        public AuthMessage(string name) : base(MessageTypes.AUTH)
        {
            Params = new AuthParams { Name = name };
        }
    }

    public class AuthParams
    {
        public string Name { get; set; }
    }

    public class KeepaliveMessage : JSonMessage
    {
        public KeepaliveParams Params { get; set; } = new KeepaliveParams();

        public KeepaliveMessage() : base(MessageTypes.KEEPALIVE)
        {
        }
    }

    public class KeepaliveParams
    {
        /// <summary>
        /// Charge from 0 (empty) to 1 (full).
        /// </summary>
        public double BatteryLevel { get; set; }
    }
}
