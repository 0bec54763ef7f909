// Stand-in for the PTT button, a Bluetooth LE device (there is none here): it holds its config and
// battery level, sends AUTH "BUTTON" once subscribed, answers AUTH "CONFIGURATOR" with its config,
// then sends KEEPALIVE every 3 s; a CONFIG written to it replaces its config. Each message goes out
// as 20-byte notifications (ChunkInterval ms apart, 0 unless a test sets it), at least 2.5 s after
// the one before (the presenter handles a message up to 1.5 s after its last notification and
// listens to none meanwhile), from its own thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace BluetoothRadio
{
    public class PttButton
    {
        public static readonly Guid ServiceUuid = Guid.Parse("d973f2e0-b19e-11e2-9e96-0800200c9a66");
        public static readonly Guid NotifyUuid = Guid.Parse("d973f2e1-b19e-11e2-9e96-0800200c9a66");
        public static readonly Guid WriteUuid = Guid.Parse("d973f2e2-b19e-11e2-9e96-0800200c9a66");

        private const int MessageGap = 2500;
        private const int AuthRepeat = 4500;
        private const int KeepaliveInterval = 3000;
        private const int ChunkLength = 20;

        public string Id { get; } = "C8:FD:19:4A:3B:2E";
        public string Name { get; } = "PTT Button";
        public bool InRange { get; set; } = true;
        public double BatteryLevel { get; set; } = 0.8;
        public int ChunkInterval { get; set; }

        /// <summary>
        /// The Params of the CONFIG message the button holds.
        /// </summary>
        public JObject Config { get; private set; } = JObject.Parse(
            "{'Mode':'MASTER','Mac':'C8:FD:19:4A:3B:2E','Nicknames':['PTT-1'],'Triggers':[" +
            "{'ButtonState':'SINGLE_CLICK','Action':'NFC_ID_SEND','Duration':5,'State':'NORMAL','Event':'NONE'}]}");

        private readonly Queue<JObject> _replies = new Queue<JObject>();
        private Action<byte[]> _notify;
        private bool _authenticated;
        private int _session;

        internal void StartSession(Action<byte[]> notify)
        {
            lock (this)
            {
                _notify = notify;
                _authenticated = false;
                _replies.Clear();
                int session = ++_session;
                new Thread(() => Run(session)) { IsBackground = true }.Start();
            }
        }

        internal void EndSession()
        {
            lock (this)
            {
                _session++;
                _notify = null;
            }
        }

        /// <summary>
        /// Takes a written message; any answer is queued for the session thread.
        /// </summary>
        internal void Receive(byte[] value)
        {
            if (!InRange)
                throw new InvalidOperationException("Device unreachable.");
            JObject message = JObject.Parse(Encoding.UTF8.GetString(value));
            lock (this)
            {
                switch ((string)message["MessageType"])
                {
                    case "AUTH":
                        if ((string)message["Params"]?["Name"] == "CONFIGURATOR")
                        {
                            _authenticated = true;
                            _replies.Enqueue(new JObject { ["MessageType"] = "CONFIG", ["Params"] = Config });
                        }
                        break;
                    case "CONFIG":
                        Config = (JObject)message["Params"];
                        break;
                }
            }
        }

        private void Run(int session)
        {
            DateTime lastSent = DateTime.Now;
            DateTime lastAuth = DateTime.MinValue;
            while (true)
            {
                Thread.Sleep(100);
                JObject message = null;
                lock (this)
                {
                    if (session != _session)
                        return;
                    double sinceLast = DateTime.Now.Subtract(lastSent).TotalMilliseconds;
                    if (!InRange || sinceLast < MessageGap)
                        continue;
                    if (_replies.Count > 0)
                    {
                        message = _replies.Dequeue();
                    }
                    else if (!_authenticated && DateTime.Now.Subtract(lastAuth).TotalMilliseconds >= AuthRepeat)
                    {
                        message = new JObject { ["MessageType"] = "AUTH", ["Params"] = new JObject { ["Name"] = "BUTTON" } };
                        lastAuth = DateTime.Now;
                    }
                    else if (_authenticated && sinceLast >= KeepaliveInterval)
                    {
                        message = new JObject { ["MessageType"] = "KEEPALIVE", ["Params"] = new JObject { ["BatteryLevel"] = BatteryLevel } };
                    }
                    if (message == null)
                        continue;
                    byte[] bytes = Encoding.UTF8.GetBytes(message.ToString(Newtonsoft.Json.Formatting.None));
                    for (int i = 0; i < bytes.Length; i += ChunkLength)
                    {
                        if (i > 0)
                            Thread.Sleep(ChunkInterval);
                        _notify?.Invoke(bytes.Skip(i).Take(ChunkLength).ToArray());
                    }
                    lastSent = DateTime.Now;
                }
            }
        }
    }
}
