/*
 * Lets a user load a firmware image, name a reader by serial number and PIN, connect to it over a
 * Bluetooth serial-port link, and send the image with XModem. Each step enables the next group of
 * controls: a parsed file enables the identity group, a valid serial and PIN enable the connection
 * group, and a successful connect enables the update group. The parsed image is shared through
 * buffer, and the Bluetooth target through Address. wclAPI.Load runs at form load and must come
 * before any discovery or connect; Dispose unloads and disposes the Bluetooth objects.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using wcl;


namespace GalteRex
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        const int BAUD = 115200;
        /// <summary>
        /// Created in the constructor and disposed in Dispose, after wclAPI.Unload.
        /// </summary>
        private wclAPI wclAPI;
        private wclBluetoothDiscovery wclBluetoothDiscovery;
        private wclClient wclClient;
        /// <summary>
        /// Set true by a successful OnConnect and false by OnDisconnect.
        /// </summary>
        private bool IsBTConnected;
        /// <summary>
        /// Firmware image produced by btnBrowse_Click, with its CRC in the last two bytes, and sent
        /// by btnUpgrade_Click. Upgrade can only be reached after parsing has enabled the groups in
        /// turn, so the buffer is set by then.
        /// </summary>
        private byte[] buffer;
        private wclBluetoothRadio Radio;
        /// <summary>
        /// Prefix shown in lblProgress by both progress callbacks.
        /// </summary>
        private string status = "";
        /// <summary>
        /// PIN captured at Connect time for the passkey callback.
        /// </summary>
        private string enteredPIN = "";
        /// <summary>
        /// Bluetooth address in the form "(XX:XX:XX:XX:XX:XX)". An empty value means it is derived
        /// from the serial number on Connect. Discovery can set it directly.
        /// </summary>
        private string Address = "";
        /// <summary>
        /// Only set by discovery; it is shown in the connecting status text.
        /// </summary>
        private string ReaderSN = "";
        public Form1()
        {
            InitializeComponent();
            // Stays disabled until wclClient_OnConnect reports success.
            btnUpgrade.Enabled = false;
            
            wclAPI = new wclAPI();
            wclBluetoothDiscovery = new wclBluetoothDiscovery();
            wclClient = new wclClient();

            wclClient.OnDisconnect += new System.EventHandler(wclClient_OnDisconnect);
            wclClient.OnData += new wclDataEventHandler(wclClient_OnData);
            wclClient.OnConnect += new wclConnectEventHandler(wclClient_OnConnect);
        }

        private void Form1_Closing(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {

        }

        private void Form1_Unload(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {

        }


        /// <summary>
        /// Uses the first radio whenever enumeration succeeds with at least one radio; both
        /// branches pick radios[0]. With no radio, or a failed enumeration, it shows a message,
        /// sets DialogResult to Abort, closes the form and returns null, so callers must check for
        /// null.
        /// </summary>
        wclBluetoothRadio GetSelectedRadio()
        {
            wclBluetoothRadio ret = null;
            wclBluetoothRadios radios = new wclBluetoothRadios();
            int res = wclBluetoothDiscovery.EnumRadios(radios);
            if (res == wclErrors.WCL_E_SUCCESS && radios.Count > 1)
            {
                ret = new wclBluetoothRadio();
                ret.Assign(radios[0]);
            }
            else if (res == wclErrors.WCL_E_SUCCESS && radios.Count > 0)
            {
                ret = new wclBluetoothRadio();
                ret.Assign(radios[0]);
            }
            
            if (ret == null)
            {
                MessageBox.Show("No Bluetooth API was found.");
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                this.Close();
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Also runs from the Shown event when a file path was given on the command line;
        /// Form1_Load sets that up.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        { 
            OpenFileDialog dialog = new OpenFileDialog();

            dialog.Filter = ".vpf Updater Files | *.vpf";
            // Locate File is disabled when the file came from the command line: it is read as given.
            if (btnBrowse.Enabled && dialog.ShowDialog() == DialogResult.OK)
            {
                this.txtFile.Text = dialog.FileName;
            }
            // Rejects an empty path, for example when the dialog is cancelled before any file was
            // chosen. A cancel after an earlier choice parses that earlier path again.
            if (this.txtFile.Text.Length < 5)
            {
                MessageBox.Show("No valid file selected");
                return;
            }
            this.progressBar.Value = 0; 
            this.progressBar.Visible = true;
            this.lblProgress.Visible = true;
            status = "Parsing .vpf Updater File";
            txtStatus.Text = status;

            string filename = this.txtFile.Text;
            // Address range 0x5C00 to 0x40000, passed to TI_TXT together with the two-byte block.
            int startAddress = 23552;
            int endAddress = 262144;
            byte[] fillBlock = { 0xFF, 0xFF };

            TI_TXT ti = new TI_TXT(filename, startAddress, endAddress, fillBlock);
            // Use this method to monitor the progress of the loaded file if needed
            ti.ByteParsed += new TI_TXT.ByteParsedEventHandler(this.ti_ByteParsed);
            // The ProgressBar's value is the address of the byte parsed, so it runs up to endAddress.
            this.progressBar.Maximum = endAddress;

            // Parsing is synchronous on the UI thread; ti_ByteParsed moves the bar and pumps
            // messages while it runs.
            buffer = ti.getBytes();
            status = "File parsed ok";
            txtStatus.Text = status;

            
            //*****  CALCULATE AND SET 2 byte crc located at last 2 positions of buffer ******
            
            ushort crc = CRC16.CRC16_ccitt(buffer, 0, buffer.Length - 2);
            // The CRC covers all bytes except the last two and is stored high byte first. For
            // example, CRC 0x1234 gives 0x12 at Length-2 and 0x34 at Length-1.
            buffer[buffer.Length - 2] = (byte)((crc >> 8) & 0xFF);
            buffer[buffer.Length - 1] = (byte)((crc) & 0xFF);

            // A ushort is at most 65535, below the Maximum of 262144, so putting it on the bar
            // cannot go out of range.
            ushort check = CRC16.CRC16_ccitt(buffer, 0, buffer.Length);

            this.progressBar.Value = check;
            // Blocks the UI thread for two seconds before the bar is reset and hidden.
            System.Threading.Thread.Sleep(2000);

            this.progressBar.Value = this.progressBar.Maximum;
            this.progressBar.Value = 0; 
            this.progressBar.Visible = false;
            this.lblProgress.Visible = false;
            status = "Ready to Discover and Connect";
            txtStatus.Text = status;
            // Lets the user enter the reader serial and PIN.
            grpSetupReaderID.Enabled = true;
            
        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
            // Must run before any radio enumeration or connect.
            wclAPI.Load();
            // Element 0 is the program path. With no user argument, arguments[1] throws
            // IndexOutOfRangeException, which the empty catch swallows, so the normal Locate File
            // flow stays.
            string[] arguments = Environment.GetCommandLineArgs();
            try
            {
                if (arguments[1].Length != 0)
                {
                    btnBrowse.Enabled = false;
                    txtFile.Text = arguments[1];
                    // Parsing starts once the form is displayed. Because btnBrowse is disabled,
                    // btnBrowse_Click skips the dialog.
                    this.Shown += new System.EventHandler(this.btnBrowse_Click);
                }
            }
            catch
            {
            }
        }

        private void btnUpgrade_Click(object sender, System.EventArgs e)
        {
            this.btnUpgrade.Enabled = false;
            this.progressBar.Value = 0;
            this.progressBar.Visible = true;
            this.lblProgress.Visible = true;
            status = "Transmitting BIN File";
            

            this.progressBar.Value = 0;
            this.progressBar.Visible = true;
            this.lblProgress.Visible = true;
            // The bar counts bytes, so xmodem_PacketSent can add each packet's size.
            this.progressBar.Maximum = buffer.Length;

            XModemSPP xmodem = new XModemSPP(wclClient);
            // Use this delegate to monitor the transmission progress if needed:
            xmodem.PacketSent += new XModemSPP.PacketSentEventHandler(this.xmodem_PacketSent);

            
            // A positive result is treated as success.
            int transOK = xmodem.startTrans(buffer, buffer.Length, true);
            if (transOK > 0)
            {
                MessageBox.Show("File Transferred, firmware upgrade on VP1 will now begin:\r\n\r\n- VP1 will flash green for about 30 seconds then go solid green" +
                    "\r\n\r\n- After a brief delay LED will go dark\r\n \r\n- The VP1 will reboot and slowly pulse RED\r\n\r\n- At that point, VP1 firmware upgrade is complete");
            }
            else
            {
                MessageBox.Show("Failed To Transfer File - Restart upgrade process");
            }
            // Disconnects and closes the form on success and failure alike; a retry needs a fresh
            // start.
            this.wclClient.Disconnect();
            this.Close();
        }


        public void ti_ByteParsed(uint address)
        {
            // The address must lie within the bar's Minimum to Maximum range, or ProgressBar
            // throws. For example, address 131072 of 262144 shows 50.00%.
            this.progressBar.Value = (int)address;
            double progress = (this.progressBar.Value / (double)this.progressBar.Maximum) * 100;
            this.lblProgress.Text = status + ": " + progress.ToString("0.00") + "% completed.";
            // Lets the UI repaint during the synchronous parse.
            Application.DoEvents();
        }

        public void xmodem_PacketSent(int size)
        {
            // Increment clamps at Maximum. For a 1000-byte buffer and 128-byte packets, the eighth
            // packet stops at 1000, which shows 100.00%.
            this.progressBar.Increment(size);
            double progress = (progressBar.Value / (double)this.progressBar.Maximum) * 100;
            this.lblProgress.Text = status + ": " + progress.ToString("0.00") + "% completed.";
            Application.DoEvents();
        }

        //********* BT DELEGATES *********

        private void enunciate_BT_error(int code)
        {
            // Code 44 is reported as the reader not being in admin mode and code 31 as a likely
            // wrong PIN. Every path shows a message box and puts the library's message into
            // txtBT_Status.
            string error = wclErrors.wclGetErrorMessage(code);
            if (code == 44)
            {
                MessageBox.Show("Connect failed, Reader not in Admin. Mode?" + System.Environment.NewLine + "(Fault Report Code = " + code + ")");
                txtBT_Status.Text = error;
                return;
            }
            if (code == 31)
            {
                MessageBox.Show("Connect failed, possibly incorrect PIN?" + System.Environment.NewLine + "(Fault Report Code = " + code + ")" + System.Environment.NewLine + error);
                txtBT_Status.Text = error;
                return;
            }
            MessageBox.Show("Bluetooth Error." + System.Environment.NewLine + "(Fault Report Code = " + code + ")" + System.Environment.NewLine + error);
            txtBT_Status.Text = error;
        }

        //* CLIENT

        private void wclClient_OnConnect(System.Object sender, wclConnectEventArgs e)
        {
            // A failed connect attempt arrives here through e.Error as well as through Connect's
            // return value.
            if (e.Error != wclErrors.WCL_E_SUCCESS)
            {
                enunciate_BT_error(e.Error);
                return;
            }
            txtBT_Status.Text = "Connected.";
            IsBTConnected = true;
            this.btDisconnect.Enabled = true;
            this.btnUpgrade.Enabled = true;
            // Unlocks the Do Update step.
            this.grpDoUpdate.Enabled = true;
        }

        private void wclClient_OnDisconnect(System.Object sender, System.EventArgs e)
        {
            MessageBox.Show("Disconnected");
            txtBT_Status.Text = "Disconnected.";
            IsBTConnected = false;
        }

        private void wclClient_OnData(System.Object sender, wclDataEventArgs e)
        {
            foreach (byte x in e.Data)
            {
                // Each byte is written as two hex digits with no separator, so 0x06 becomes "06".
                // txtMonitor is hidden in the designer.
                txtMonitor.AppendText(x.ToString("X2"));
            }
        }

        private void btConnect_Click_1(object sender, EventArgs e)
        {
            // May close the form and return null when no radio exists.
            Radio = GetSelectedRadio();
            if (Radio != null)
            {
                //First, generate the address of the bluetooth  device using the serial number of VP1 reader
                if (Address == "")
                {
                    // Serial plus 0x400000 gives the last three address bytes. For example,
                    // 1234567 = 0x12D687, and adding 0x400000 gives 0x52D687, so the address is
                    // "(00:1C:3E:52:D6:87)". Seven digits top out at 0xD8967F, so X6 always yields
                    // six digits. An address set by discovery skips this step.
                    Address = "(00:1C:3E:";
                    int iSerialNum = Convert.ToInt32(txtSN.Text);
                    iSerialNum += 0x400000;
                    string hex = iSerialNum.ToString("X6");
                    Address += hex.Substring(0, 2) + ":";
                    Address += hex.Substring(2, 2) + ":";
                    Address += hex.Substring(4, 2) + ")";
                }
                txtBT_Status.Text = "Connecting " + ReaderSN + " (" + Address ;
                // Read later by Device_OnPasskey.
                enteredPIN = txtPin.Text;
                

                this.wclClient.BluetoothParams.Address = Address;
                
                this.wclClient.BluetoothParams.Radio = Radio ;
                this.wclClient.BluetoothParams.Service = wclUUIDs.SerialPortServiceClass_UUID;
                this.wclClient.Transport = wclTransport.wclTransportBluetooth;
                this.wclClient.BluetoothParams.Authentication = true;
                
                // A failure returned here stops the method before pairing.
                int res = this.wclClient.Connect();
                if (res != wclErrors.WCL_E_SUCCESS)
                {
                    this.enunciate_BT_error(res);
                    return;
                }

                wclBluetoothDevice Device = new wclBluetoothDevice();
                if (Device != null)
                {
                    Device.Address = Address;
                    bool inRange = false;
                    Device.IsInRange(Radio, out inRange);
                    bool connected = false;
                    Device.GetConnected(Radio, out connected);
                    Device.OnNumericComparison += new wclBluetoothDeviceNumericComparisonEventHandler(this.Device_OnNumericComparison);
                    Device.OnPasskey += new wclBluetoothDevicePasskeyEventHandler(this.Device_OnPasskey);
                    Device.OnPasskeyNotification += new wclBluetoothDevicePasskeyNotificationEventHandler(this.Device_OnPasskeyNotification);
                    Device.OnPINRequest += new wclBluetoothDevicePINRequestEventHandler(this.Device_OnPINRequest);
                    // Pairing fires whichever callback the reader asks for: PIN, passkey, passkey
                    // notification or numeric comparison. If pairing fails, the client link is
                    // dropped.
                    int pairResult = Device.Pair(Radio);
                    if (pairResult != wclErrors.WCL_E_SUCCESS)
                    {
                        this.enunciate_BT_error(pairResult);
                        this.wclClient.Disconnect();
                    }
                    Device.Dispose();
                    Device = null;
                }
            }
        }

        private void Device_OnPINRequest(System.Object sender, wclBluetoothDevicePINRequestEventArgs e)
        {
            // Legacy PIN pairing reads the current text box, not enteredPIN.
            e.PIN = this.txtPin.Text;
        }

        private void Device_OnPasskeyNotification(System.Object sender, wclBluetoothDevicePasskeyEventArgs e)
        {
            MessageBox.Show("Passkey: " + e.Passkey.ToString());
        }

        private void Device_OnPasskey(System.Object sender, wclBluetoothDevicePasskeyEventArgs e)
        {
            // The PIN is validated as eight digits, so at most 99999999, which fits in a uint.
            e.Passkey = Convert.ToUInt32(enteredPIN);
        }

        private void Device_OnNumericComparison(System.Object sender, wclBluetoothDeviceNumericComparisonEventArgs e)
        {
            // Accepts any numeric comparison without asking the user.
            e.Confirm = true;
        }
        
        private void btDisconnect_Click_1(object sender, EventArgs e)
        {
            // The library then raises wclClient_OnDisconnect.
            wclClient.Disconnect();
        }

        private void timerBtReceiver_Tick(object sender, EventArgs e)
        {
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so F1 reaches the form whichever control has
            // focus.
            if (e.KeyCode.Equals(System.Windows.Forms.Keys.F1))
            {
                
                AboutBox1 ab = new AboutBox1();
                ab.ShowDialog();
                e.Handled = true;
                return;
            }
        }

        private void btDiscover_Click(object sender, EventArgs e)
        {
            
            // btDiscover is hidden in the designer.
            FormDiscover formDiscover = new FormDiscover();
            formDiscover.ShowDialog();
            if (formDiscover.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                txtSN.Text = formDiscover.ReturnSNString;
                ReaderSN = txtSN.Text;
                // Setting txtSN.Text fires txtSN_TextChanged, which clears Address. Assigning
                // Address afterwards keeps the discovered address.
                Address = formDiscover.ReturnAddressString;
            }
            else
            {
                // Clearing the serial also disables the connection group through
                // txtSN_TextChanged.
                txtSN.Text = "";
                Address = "";
            }
        }

        private void chkShowPin_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowPin.Checked)
            {
                // '\0' removes the masking, so the PIN shows as plain text.
                txtPin.PasswordChar = '\0';
            }
            else
            {
                txtPin.PasswordChar = '*';
            }
        }

        /// <summary>
        /// The serial must be exactly seven digits and the PIN exactly eight. For example,
        /// "1234567" with "12345678" passes, while "123456" or "1234567a" fails.
        /// </summary>
        private bool ValidateSNandPIN()
        {
            if (txtSN.Text.Length != 7)
            {
                return false;
            }
            foreach (char c in txtSN.Text)
            {
                if (!char.IsDigit(c))
                {
                    return false;
                }
            }
            if (txtPin.Text.Length != 8)
            {
                return false;
            }
            foreach (char c in txtPin.Text)
            {
                if (!char.IsDigit(c))
                {
                    return false;
                }
            }
            return true;
        }

        private void txtSN_TextChanged(object sender, EventArgs e)
        {
            // The address is derived again from the new serial on the next Connect.
            Address = "";
            // The connection group is usable only while both fields are valid.
            if (ValidateSNandPIN())
            {
                grpConnection.Enabled = true;
            }
            else
            {
                grpConnection.Enabled = false;
            }

        }

        private void txtPin_TextChanged(object sender, EventArgs e)
        {
            // Applies the same rule as the serial field when the PIN changes.
            if (ValidateSNandPIN())
            {
                grpConnection.Enabled = true;
            }
            else
            {
                grpConnection.Enabled = false;
            }
        }
    }
}
