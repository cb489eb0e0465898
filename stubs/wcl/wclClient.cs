// Stand-in for the commercial Bluetooth library (namespace wcl): the serial port (SPP) client.
// Its link leads to the stand-in reader of Reader.cs; events are raised on the caller's thread.
using System;

namespace wcl
{
    public enum wclTransport { wclTransportBluetooth }

    public static class wclUUIDs
    {
        public static readonly Guid SerialPortServiceClass_UUID = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }

    public class wclBluetoothClientParams
    {
        public string Address { get; set; }
        public wclBluetoothRadio Radio { get; set; }
        public Guid Service { get; set; }
        public bool Authentication { get; set; }
    }

    public class wclConnectEventArgs : EventArgs
    {
        public int Error { get; set; }
    }

    public class wclDataEventArgs : EventArgs
    {
        public byte[] Data { get; set; }
    }

    public delegate void wclConnectEventHandler(object sender, wclConnectEventArgs e);
    public delegate void wclDataEventHandler(object sender, wclDataEventArgs e);

    public class wclClient : IDisposable
    {
        private Reader reader;

        public wclBluetoothClientParams BluetoothParams { get; } = new wclBluetoothClientParams();
        public wclTransport Transport { get; set; }

        public event wclConnectEventHandler OnConnect;
        public event EventHandler OnDisconnect;
        public event wclDataEventHandler OnData;

        /// <summary>Opens the serial port service of an in-range reader at BluetoothParams.Address.</summary>
        public int Connect()
        {
            Reader found = Reader.Find(BluetoothParams.Address, true);
            if (found == null || BluetoothParams.Service != wclUUIDs.SerialPortServiceClass_UUID)
                return wclErrors.WCL_E_BLUETOOTH_CONNECT_FAILED;
            reader = found;
            Reader.Connected.Add(reader.Address);
            if (OnConnect != null) OnConnect(this, new wclConnectEventArgs { Error = wclErrors.WCL_E_SUCCESS });
            return wclErrors.WCL_E_SUCCESS;
        }

        public int Disconnect()
        {
            if (reader == null)
                return wclErrors.WCL_E_NOT_CONNECTED;
            reader.Close();
            reader = null;
            if (OnDisconnect != null) OnDisconnect(this, EventArgs.Empty);
            return wclErrors.WCL_E_SUCCESS;
        }

        /// <summary>Sends size bytes to the reader; its answer comes back as OnData.</summary>
        public int Write(byte[] data, uint size)
        {
            if (reader == null)
                return wclErrors.WCL_E_NOT_CONNECTED;
            byte[] answer = reader.Receive(data, size);
            if (answer.Length > 0 && OnData != null) OnData(this, new wclDataEventArgs { Data = answer });
            return wclErrors.WCL_E_SUCCESS;
        }

        public void Dispose()
        {
            if (reader != null) reader.Close();
            reader = null;
        }
    }
}
