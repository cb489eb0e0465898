/*
 * Runs a Bluetooth discovery through the wcl library, lists each found device whose address starts
 * with a fixed prefix as a serial number, and hands the chosen row back to the caller.
 * btDiscover_Click picks a radio and starts discovery, and the library's started and complete
 * events clear and refill lvDevices. Selecting a row fills ReturnSNString and ReturnAddressString,
 * and Done closes the dialog with DialogResult.OK; with no radio the dialog closes with
 * DialogResult.Abort instead.
 */
using System;
using System.Windows.Forms;
using wcl;

namespace GalteRex
{
    public partial class FormDiscover : Form 
    {
        private wclAPI wclAPI;
        private wclBluetoothDiscovery wclBluetoothDiscovery;
        public string ReturnAddressString { get; set; }
        public string ReturnSNString { get; set; }

        public FormDiscover()
        {
            InitializeComponent();

            wclAPI = new wclAPI();
            wclBluetoothDiscovery = new wclBluetoothDiscovery();
            wclBluetoothDiscovery.OnDiscoveryStarted += new wclBluetoothDiscoveryStartedEventHandler(wclBluetoothDiscovery_OnDiscoveryStarted);
            wclBluetoothDiscovery.OnDiscoveryComplete += new wclBluetoothDiscoveryCompleteEventHandler(wclBluetoothDiscovery_OnDiscoveryComplete);
        }
        /// <summary>
        /// Returns a copy of the first enumerated radio; when enumeration fails or finds none, it
        /// shows a message, sets DialogResult.Abort, closes the dialog and returns null, which
        /// btDiscover_Click checks before starting discovery.
        /// </summary>
        private wclBluetoothRadio GetSelectedRadio()
        {
            wclBluetoothRadio radio = null;
            wclBluetoothRadios radios = new wclBluetoothRadios();
            if ((wclBluetoothDiscovery.EnumRadios(radios) == wclErrors.WCL_E_SUCCESS) && (radios.Count > 1))
            {
                radio = new wclBluetoothRadio();
                radio.Assign(radios[0]);
            }
            else
                if ((wclBluetoothDiscovery.EnumRadios(radios) == wclErrors.WCL_E_SUCCESS) && (radios.Count > 0))
            {
                radio = new wclBluetoothRadio();
                radio.Assign(radios[0]);
            }

            if (radio == null)
            {
                MessageBox.Show("No Bluetooth API was found.");
                DialogResult = DialogResult.Abort;
                Close();
                return radio;
            }
            return radio; 
        }
        private void wclBluetoothDiscovery_OnDiscoveryStarted(object sender, wclBluetoothDiscoveryStartedEventArgs e)
        {
            // Clearing here removes rows from an earlier run before the complete event fills the
            // list again.
            lvDevices.Items.Clear();
            txtBT_Status.Text = "Discover in Progress, Wait!";
        }
        private void wclBluetoothDiscovery_OnDiscoveryComplete(object sender, wclBluetoothDiscoveryCompleteEventArgs e)
        {
            ListViewItem item;
              
            wclBluetoothDevice device;
            bool InRange;
            
            if (e.Devices == null)
            {
                txtBT_Status.Text = "Error discovering";
                MessageBox.Show("Error discovering");
                return;
            }
            

            if (e.Devices.Count == 0)
            {
                txtBT_Status.Text = "Nothing found";
                MessageBox.Show("Nothing found");
            }
            else
            {
                int i = 0;
                txtBT_Status.Text = "Discovery Completed.";

                for (uint ii = 0; ii < e.Devices.Count; ii++)
                {
                    device = e.Devices[ii];
                    InRange = false;
                    device.IsInRange(e.Radio, out InRange);
                    // The checkbox is read only here, so changing it affects the next discovery,
                    // not rows already shown; when unchecked, every device passes this test.
                    if (InRange||!chkOnlyInRange.Checked)
                    { 
                    string _real_device_name = "";
                    sbyte _device_db = 0;
                    string temp;
                    string _address = device.Address;
                    string filter = "(00:1C:3E:";
                    // Only addresses whose first ten characters equal the filter, opening
                    // parenthesis included, are listed; all others are skipped without a message.
                    if (filter.Equals(_address.Substring(0, 10)))
                    {
                        int _serialNumber = 0;
                      
                        // The last three address bytes, at offsets 10, 13 and 16, are read as hex
                        // and combined high byte first before the fixed offset is subtracted; for
                        // example (00:1C:3E:40:00:2A) gives 64, then 16384, then 4194304 + 42 =
                        // 4194346, and minus 4194304 leaves 42.
                        temp = _address.Substring(10,2);
                        _serialNumber = int.Parse(temp, System.Globalization.NumberStyles.HexNumber);
                        _serialNumber *= 256;
                        temp = _address.Substring(13, 2);
                        _serialNumber += int.Parse(temp, System.Globalization.NumberStyles.HexNumber);
                        _serialNumber *= 256;
                        temp = _address.Substring(16, 2);
                        _serialNumber += int.Parse(temp, System.Globalization.NumberStyles.HexNumber);
                        _serialNumber -= 4194304;
                        item = lvDevices.Items.Add(_serialNumber.ToString());
                    device.GetName(e.Radio, out _real_device_name);
                    device.GetRSSI(e.Radio, out _device_db);
                    item.SubItems.Add(_real_device_name);
                    // The address goes in the third column, which lvDevices_SelectedIndexChanged
                    // reads back as SubItems[2].
                    item.SubItems.Add(_address);
                    
                        // i counts only listed devices, so just the first row added starts out
                        // selected.
                        if (i == 0)
                        {
                            item.Selected = true;
                        }
                        i = i + 1;
                    }
                    }
                    
                }

                lvDevices.Select();

            }
            
        }
        private void btDiscover_Click(object sender, EventArgs e)
        {
            wclBluetoothRadio radio = GetSelectedRadio();

            if (radio != null)
            {
                // The found devices are not returned here; they arrive through the handlers wired
                // in the constructor, and the result code goes to wclShowError.
                int res = wclBluetoothDiscovery.Discovery(radio, 10);
                wclErrors.wclShowError(res);
            }

            
        }

        private void FormDiscover_Load(object sender, EventArgs e)
        {
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // The serial number comes from the text box, so it is empty if no row was ever
            // selected, while ReturnAddressString keeps whatever the last selection set.
            ReturnSNString = txtYourSelection.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void lvDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Deselecting also raises this event with nothing selected; returning early keeps the
            // previous row's values.
            if (lvDevices.SelectedItems.Count == 0)
            {
                return;
            }
            txtYourSelection.Text = lvDevices.SelectedItems[0].Text;
            ReturnAddressString = lvDevices.SelectedItems[0].SubItems[2].Text;
            ReturnSNString = txtYourSelection.Text;

        }

        private void chkOnlyInRange_CheckedChanged(object sender, EventArgs e)
        {

        }

   
    }
}
