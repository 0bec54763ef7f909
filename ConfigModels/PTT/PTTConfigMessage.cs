using System.Collections.Generic;

namespace ConfigModels.PTT
{
    public enum Modes
    {
        MASTER
    }

    public enum Actions
    {
        NFC_ID_SEND,
        BT_DATA_SEND
    }

    public enum ButtonStates
    {
        NONE,
        SINGLE_CLICK,
        DOUBLE_CLICK
    }

    public enum States
    {
        NORMAL,
        CONFIGURATION
    }

    public enum Events
    {
        NONE,
        ON_DELETE,
        MOTION,
        ON_TOUCH,
        TIMEOUT
    }

    /// <summary>
    /// The configuration the PTT button holds, sent by it after authentication and written to it
    /// on save.
    /// </summary>
    public class PTTConfigMessage : JSonMessage
    {
        public PTTParams Params { get; set; }

        public PTTConfigMessage() : base(MessageTypes.CONFIG)
        {
        }
    }

    public class PTTParams
    {
        public Modes Mode { get; set; }
        public string Mac { get; set; }
        public List<string> Nicknames { get; set; }
        public List<Trigger> Triggers { get; set; }
    }

    /// <summary>
    /// What the button does, in a state, on a button press or event.
    /// </summary>
    public class Trigger
    {
        public ButtonStates ButtonState { get; set; }
        public Actions Action { get; set; }
        /// <summary>
        /// Seconds; 0 for a BT_DATA_SEND action.
        /// </summary>
        public int Duration { get; set; }
        public States State { get; set; }
        public Events Event { get; set; }
    }
}
