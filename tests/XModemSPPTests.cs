/*
 * Tests XModemSPP transfers over a Bluetooth serial-port client. The first test points WCL_READERS
 * at a temporary reader list and WCL_IMAGE at an output file, then sends a random image in 1K and
 * 128-byte modes and checks the received bytes, the return value and the PacketSent total. The
 * second expects zero when no reader answers.
 */
using System;
using System.IO;
using System.Linq;
using wcl;
using Xunit;

namespace GalteRex.Tests
{
    public class XModemSPPTests
    {
        /// <summary>
        /// Returns an unconnected client aimed at the Serial Port service class of the given
        /// address; callers connect it themselves.
        /// </summary>
        static wclClient Client(string address)
        {
            wclClient client = new wclClient();
            client.BluetoothParams.Address = address;
            client.BluetoothParams.Service = wclUUIDs.SerialPortServiceClass_UUID;
            return client;
        }

        [Fact]
        public void StartTransSendsTheWholeImageToTheReader()
        {
            string readers = Path.GetTempFileName(), received = Path.GetTempFileName();
            File.WriteAllText(readers, "(00:1C:3E:40:00:01),Test Reader,00000000,yes\n");
            Environment.SetEnvironmentVariable("WCL_READERS", readers);
            Environment.SetEnvironmentVariable("WCL_IMAGE", received);
            try
            {
                // 300 1K blocks: the block number wraps after 255. 1000 bytes in 128-byte blocks:
                // the last one is short and padded with CTRL-Z.
                foreach (bool use1K in new[] { true, false })
                {
                    byte[] image = new byte[use1K ? 300 * 1024 : 1000];
                    // The fixed seed 7 makes the image identical on every run.
                    new Random(7).NextBytes(image);
                    wclClient client = Client("(00:1C:3E:40:00:01)");
                    Assert.Equal(wclErrors.WCL_E_SUCCESS, client.Connect());
                    XModemSPP xmodem = new XModemSPP(client);
                    int sent = 0;
                    xmodem.PacketSent += size => sent += size;

                    Assert.Equal(image.Length, xmodem.startTrans(image, image.Length, use1K));
                    client.Disconnect();
                    // 1000 bytes fill eight 128-byte blocks (1024), so 24 CTRL-Z bytes pad the
                    // last one; 300 × 1024 fills whole 1K blocks and needs none.
                    byte[] padded = image.Concat(Enumerable.Repeat((byte)0x1A, use1K ? 0 : 24)).ToArray();
                    Assert.Equal(padded, File.ReadAllBytes(received));
                    Assert.Equal(padded.Length, sent);
                }
            }
            finally
            {
                // Clearing both variables in finally keeps other tests from seeing them, even
                // after a failed assertion.
                Environment.SetEnvironmentVariable("WCL_READERS", null);
                Environment.SetEnvironmentVariable("WCL_IMAGE", null);
            }
        }

        [Fact]
        public void StartTransGivesUpWhenTheReaderNeverAnswers()
        {
            XModemSPP xmodem = new XModemSPP(Client("(00:1C:3E:52:D6:87)"));
            // The client is never connected and no reader list is set, so startTrans is expected
            // to report 0 bytes sent.
            Assert.Equal(0, xmodem.startTrans(new byte[1024], 1024, true));
        }
    }
}
