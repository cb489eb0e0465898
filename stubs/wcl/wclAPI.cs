// Stand-in for the commercial Bluetooth library (namespace wcl), which no registry serves.
// It has no radio driver: its readers come from the readers file (see Reader.cs).
using System;
using System.Windows.Forms;

namespace wcl
{
    public class wclAPI : IDisposable
    {
        public int Load() { return wclErrors.WCL_E_SUCCESS; }

        public int Unload() { return wclErrors.WCL_E_SUCCESS; }

        public void Dispose() { }
    }

    public static class wclErrors
    {
        public const int WCL_E_SUCCESS = 0;
        public const int WCL_E_NOT_SUPPORTED = 1;
        public const int WCL_E_BLUETOOTH_PAIRING_FAILED = 31;
        public const int WCL_E_BLUETOOTH_CONNECT_FAILED = 44;
        public const int WCL_E_BLUETOOTH_DEVICE_NOT_FOUND = 51;
        public const int WCL_E_NOT_CONNECTED = 52;

        public static string wclGetErrorMessage(int code)
        {
            switch (code)
            {
                case WCL_E_SUCCESS: return "Success";
                case WCL_E_NOT_SUPPORTED: return "Not supported by the stand-in";
                case WCL_E_BLUETOOTH_PAIRING_FAILED: return "Pairing failed: the PIN was refused";
                case WCL_E_BLUETOOTH_CONNECT_FAILED: return "Connect failed: no reader in range at that address";
                case WCL_E_BLUETOOTH_DEVICE_NOT_FOUND: return "No such device in range";
                case WCL_E_NOT_CONNECTED: return "Not connected";
                default: return "Unknown error " + code;
            }
        }

        public static void wclShowError(int code)
        {
            if (code != WCL_E_SUCCESS)
                MessageBox.Show(wclGetErrorMessage(code));
        }
    }
}
