/*
 * Standalone view contract that does not derive from IConfigAppView and declares its own connect,
 * discovery, save and trigger events. The whole configuration is exchanged as a PTTConfigMessage
 * through GetConfigModel and SetConfigModel, while discovered BT entries are added, removed or
 * cleared by id.
 */
using System;
using ConfigModels.PTT;

namespace Views.Interfaces.PTT
{
    public interface IPTTConfigView
    {
        event EventHandler ViewLoaded;
        event EventHandler Connect;
        event EventHandler Disconnect;
        event EventHandler DiscoverStart;
        event EventHandler DiscoverStop;
        event EventHandler Save;
        event EventHandler TriggerChanged;

        string Status { get; set; }
        string BTSelectedId { get; }
        string BTSelectedName { get; }
        string BTName { set; }
        /// <summary>
        /// Typed as object, so callers must know which concrete value the view holds.
        /// </summary>
        object CurrentTrigger { get; }
        bool NoDevice { get; }

        PTTConfigMessage GetConfigModel();
        void SetConfigModel(PTTConfigMessage value);

        void BTClearItems();
        void BTAddItem(string id, string name);
        void BTRemoveItem(string id);

        void ShowConnecting();
        void ShowConnected();
        void ShowDisconnected();
        void ShowSaving();
        void ShowStartDiscovering();
        void ShowStoptDiscovering();
        void ShowBatteryLevel(int level);

        bool Validated();
        void ShowError(String message, String caption = null);
    }
}
