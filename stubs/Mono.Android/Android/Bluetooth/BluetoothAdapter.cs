// Stand-in for Android.Bluetooth of Mono.Android (BluetoothAdapter, BluetoothDevice, BluetoothSocket): the paired
// devices are those the host names (`printer NAME MAC FILE`); what an RFCOMM socket to one writes goes to its file.
using System;
using System.Collections.Generic;
using System.IO;
using Java.Util;

namespace Android.Bluetooth
{
	public sealed class BluetoothAdapter : Java.Lang.Object
	{
		static readonly Dictionary<string, BluetoothDevice> paired = new Dictionary<string, BluetoothDevice> (StringComparer.OrdinalIgnoreCase);

		public const string ActionDiscoveryFinished = "android.bluetooth.adapter.action.DISCOVERY_FINISHED";

		public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter ();

		/// <summary>The host pairs a device: its RFCOMM output is appended to file.</summary>
		public static void Pair (string name, string address, string file)
		{
			lock (paired) paired [address] = new BluetoothDevice (name, address, file);
		}

		/// <summary>The devices in range (the paired printers) are found, each broadcast as ACTION_FOUND, then the discovery finishes.</summary>
		public bool StartDiscovery ()
		{
			List<BluetoothDevice> found;
			lock (paired) found = new List<BluetoothDevice> (paired.Values);
			foreach (var d in found)
				App.ActivityThread.SendBroadcast (new Content.Intent (BluetoothDevice.ActionFound).PutExtra (BluetoothDevice.ExtraDevice, d), false);
			App.ActivityThread.SendBroadcast (new Content.Intent (ActionDiscoveryFinished), false);
			return true;
		}

		public BluetoothDevice GetRemoteDevice (string address)
		{
			if (!System.Text.RegularExpressions.Regex.IsMatch (address ?? "", "^([0-9A-Fa-f]{2}:){5}[0-9A-Fa-f]{2}$"))
				throw new Java.Lang.Exception ($"{address} is not a valid Bluetooth address");
			lock (paired) return paired.TryGetValue (address, out var d) ? d : new BluetoothDevice (null, address.ToUpperInvariant (), null);
		}
	}

	public sealed class BluetoothDevice : Java.Lang.Object, OS.IParcelable
	{
		public const string ActionFound = "android.bluetooth.device.action.FOUND", ExtraDevice = "android.bluetooth.device.extra.DEVICE";

		internal readonly string File;

		internal BluetoothDevice (string name, string address, string file) { Name = name; Address = address; File = file; }

		public string Name { get; }

		public string Address { get; }

		public BluetoothSocket CreateInsecureRfcommSocketToServiceRecord (UUID uuid) => new BluetoothSocket (this);
	}

	public sealed class BluetoothSocket : Java.Lang.Object
	{
		Stream output;

		readonly BluetoothDevice device;

		internal BluetoothSocket (BluetoothDevice device) { this.device = device; }

		// The printer sends nothing back.
		public Stream InputStream => Stream.Null;

		public Stream OutputStream => output ?? throw new Java.IO.IOException ("socket not connected");

		public void Connect ()
		{
			if (device.File == null)
				throw new Java.IO.IOException ($"read failed, socket might closed or timeout: {device.Address} is not paired");
			output = new FileStream (device.File, FileMode.Append, FileAccess.Write);
		}

		public void Close ()
		{
			output?.Dispose ();
			output = null;
		}
	}
}
