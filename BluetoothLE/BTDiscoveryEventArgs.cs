/*
 * Event data pairing an id with a name; both are fixed at construction.
 */
using System;

namespace BluetoothLE
{
	public sealed class BTDiscoveryEventArgs : EventArgs
	{
		public string Id { get; private set; }

		public string Name { get; private set; }

		public BTDiscoveryEventArgs(string id, string name)
		{
			Id = id;
			Name = name;
		}
	}
}
