/*
 * Event data pairing a byte buffer with a timestamp.
 */
using System;

namespace BluetoothLE
{
	public sealed class BTValueChangedEventArgs : EventArgs
	{
		public byte[] Buffer { get; private set; }

		public DateTimeOffset Timestamp { get; private set; }

		public BTValueChangedEventArgs(byte[] buffer, DateTimeOffset timestamp)
		{
			// Stores the caller's array reference without copying it.
			Buffer = buffer;
			Timestamp = timestamp;
		}
	}
}
