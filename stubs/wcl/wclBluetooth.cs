// Stand-in for the commercial Bluetooth library (namespace wcl): the radio, discovery and
// devices. Discovery and pairing read the readers file (see Reader.cs) at each call.
using System;
using System.Collections.Generic;

namespace wcl
{
    /// <summary>The stand-in's one radio: it holds nothing to copy.</summary>
    public class wclBluetoothRadio
    {
        public void Assign(wclBluetoothRadio radio) { }
    }

    public class wclBluetoothRadios : List<wclBluetoothRadio> { }

    public class wclBluetoothDevices : List<wclBluetoothDevice>
    {
        public wclBluetoothDevice this[uint index] { get { return base[(int)index]; } }
    }

    public class wclBluetoothDiscoveryStartedEventArgs : EventArgs { }

    public class wclBluetoothDiscoveryCompleteEventArgs : EventArgs
    {
        public wclBluetoothRadio Radio { get; set; }
        public wclBluetoothDevices Devices { get; set; }
    }

    public delegate void wclBluetoothDiscoveryStartedEventHandler(object sender, wclBluetoothDiscoveryStartedEventArgs e);
    public delegate void wclBluetoothDiscoveryCompleteEventHandler(object sender, wclBluetoothDiscoveryCompleteEventArgs e);

    public class wclBluetoothDiscovery : IDisposable
    {
        public event wclBluetoothDiscoveryStartedEventHandler OnDiscoveryStarted;
        public event wclBluetoothDiscoveryCompleteEventHandler OnDiscoveryComplete;

        /// <summary>The machine has one radio: the stand-in's own.</summary>
        public int EnumRadios(wclBluetoothRadios radios)
        {
            radios.Clear();
            radios.Add(new wclBluetoothRadio());
            return wclErrors.WCL_E_SUCCESS;
        }

        /// <summary>Finds every device of the readers file, whether in range or not.</summary>
        public int Discovery(wclBluetoothRadio radio, int timeout)
        {
            // The timeout is not used here: the devices come at once from the readers file,
            // whereas the library's discovery searches by radio for up to that time.
            if (OnDiscoveryStarted != null) OnDiscoveryStarted(this, new wclBluetoothDiscoveryStartedEventArgs());
            wclBluetoothDevices devices = new wclBluetoothDevices();
            foreach (Reader reader in Reader.All())
                devices.Add(new wclBluetoothDevice { Address = reader.Address });
            if (OnDiscoveryComplete != null)
                OnDiscoveryComplete(this, new wclBluetoothDiscoveryCompleteEventArgs { Radio = radio, Devices = devices });
            return wclErrors.WCL_E_SUCCESS;
        }

        public void Dispose() { }
    }

    public class wclBluetoothDeviceNumericComparisonEventArgs : EventArgs
    {
        public bool Confirm { get; set; }
    }

    public class wclBluetoothDevicePasskeyEventArgs : EventArgs
    {
        public uint Passkey { get; set; }
    }

    public class wclBluetoothDevicePINRequestEventArgs : EventArgs
    {
        public string PIN { get; set; }
    }

    public delegate void wclBluetoothDeviceNumericComparisonEventHandler(object sender, wclBluetoothDeviceNumericComparisonEventArgs e);
    public delegate void wclBluetoothDevicePasskeyEventHandler(object sender, wclBluetoothDevicePasskeyEventArgs e);
    public delegate void wclBluetoothDevicePasskeyNotificationEventHandler(object sender, wclBluetoothDevicePasskeyEventArgs e);
    public delegate void wclBluetoothDevicePINRequestEventHandler(object sender, wclBluetoothDevicePINRequestEventArgs e);

    public class wclBluetoothDevice : IDisposable
    {
        public string Address { get; set; }

        // The readers pair by PIN only: the other three ways are never asked for.
#pragma warning disable 67
        public event wclBluetoothDeviceNumericComparisonEventHandler OnNumericComparison;
        public event wclBluetoothDevicePasskeyEventHandler OnPasskey;
        public event wclBluetoothDevicePasskeyNotificationEventHandler OnPasskeyNotification;
#pragma warning restore 67
        public event wclBluetoothDevicePINRequestEventHandler OnPINRequest;

        public int IsInRange(wclBluetoothRadio radio, out bool inRange)
        {
            Reader reader = Reader.Find(Address, false);
            inRange = reader != null && reader.InRange;
            return reader != null ? wclErrors.WCL_E_SUCCESS : wclErrors.WCL_E_BLUETOOTH_DEVICE_NOT_FOUND;
        }

        public int GetName(wclBluetoothRadio radio, out string name)
        {
            Reader reader = Reader.Find(Address, false);
            name = reader != null ? reader.Name : "";
            return reader != null ? wclErrors.WCL_E_SUCCESS : wclErrors.WCL_E_BLUETOOTH_DEVICE_NOT_FOUND;
        }

        /// <summary>The stand-in has no signal to measure.</summary>
        public int GetRSSI(wclBluetoothRadio radio, out sbyte rssi)
        {
            rssi = 0;
            return wclErrors.WCL_E_NOT_SUPPORTED;
        }

        public int GetConnected(wclBluetoothRadio radio, out bool connected)
        {
            connected = Reader.Connected.Contains(Address);
            return wclErrors.WCL_E_SUCCESS;
        }

        /// <summary>Asks for the PIN through OnPINRequest; the reader takes only its own.</summary>
        public int Pair(wclBluetoothRadio radio)
        {
            Reader reader = Reader.Find(Address, true);
            if (reader == null)
                return wclErrors.WCL_E_BLUETOOTH_DEVICE_NOT_FOUND;
            wclBluetoothDevicePINRequestEventArgs e = new wclBluetoothDevicePINRequestEventArgs { PIN = "" };
            if (OnPINRequest != null) OnPINRequest(this, e);
            return e.PIN == reader.Pin ? wclErrors.WCL_E_SUCCESS : wclErrors.WCL_E_BLUETOOTH_PAIRING_FAILED;
        }

        public void Dispose() { }
    }
}
