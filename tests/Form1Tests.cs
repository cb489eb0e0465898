using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GalteRex.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void F1OpensTheAboutBoxWithNameAndVersion()
        {
            using (Form1 form = new Form1())
            {
                string shown = null;
                UI.Dialogs(() => UI.Raise(form, "OnKeyDown", new KeyEventArgs(Keys.F1)), about =>
                {
                    shown = UI.Get<Label>(about, "lblProductName").Text + " " + UI.Get<Label>(about, "lblVersion").Text;
                    UI.Click(UI.Get<Button>(about, "btnOK"));
                });
                // The expected text is the assembly's product attribute, a space, then "Version "
                // and the assembly version, so changing either attribute changes it.
                Assert.Equal("GalteRex Version 3.2.0.0", shown);
            }
        }

        [Fact]
        public void LocateFileReadsTheVpfIntoTheImageAndSealsItWithItsCrc()
        {
            string vpf = Path.GetTempFileName();
            // Two sections: three bytes at 0x5C00, the image start, and two at 0x10000. The checks
            // below therefore see both the image's first bytes and a section in the middle with
            // fill on each side.
            File.WriteAllText(vpf, "@5C00\r\n01 02 03\r\n@10000\r\nAA BB\r\nq\r\n");
            using (Form1 form = new Form1())
            {
                Button locate = UI.Get<Button>(form, "btnBrowse");
                TextBox file = UI.Get<TextBox>(form, "txtFile");

                // Cancelled with an empty file box: nothing is read.
                Assert.Equal(new[] { "No valid file selected" }, UI.Dialogs(() => UI.Click(locate)).Skip(1));
                // The reader ID group stays disabled after this cancel, as no image was read.
                Assert.False(UI.Get<GroupBox>(form, "grpSetupReaderID").Enabled);

                // Cancelled with a file located before: that file is read again.
                file.Text = vpf;
                // One dialog opens and Dialogs closes it unanswered. Unlike the empty-box case, no
                // message follows it, since the file box already names the .vpf.
                Assert.Single(UI.Dialogs(() => UI.Click(locate)));

                byte[] image = UI.Get<byte[]>(form, "buffer");
                // 23552 + 238592 = 262144, so the image covers 0x5C00 up to, not including,
                // 0x40000.
                Assert.Equal(238592, image.Length);
                // Index 3 is address 0x5C03, just past the first section, so it holds fill, here
                // 0xFF.
                Assert.Equal(new byte[] { 1, 2, 3, 0xFF }, image.Take(4));
                // 0x10000 - 23552 - 1 = 41983 is the index of address 0xFFFF. The four bytes are
                // therefore fill, the second section's two bytes, then fill again.
                Assert.Equal(new byte[] { 0xFF, 0xAA, 0xBB, 0xFF }, image.Skip(0x10000 - 23552 - 1).Take(4));
                // A CRC of zero over the whole image holds only when its last two bytes are the
                // CRC of all the bytes before them, high byte first.
                Assert.Equal(0, CRC16.CRC16_ccitt(image, 0, image.Length));
                Assert.Equal("Ready to Discover and Connect", UI.Get<TextBox>(form, "txtStatus").Text);
                Assert.True(UI.Get<GroupBox>(form, "grpSetupReaderID").Enabled);
            }
        }

        [Fact]
        public void ConnectWithTheReadersSerialAndPinEndsConnected()
        {
            using (Form1 form = new Form1())
            {
                TextBox serial = UI.Get<TextBox>(form, "txtSN");
                GroupBox connection = UI.Get<GroupBox>(form, "grpConnection");
                // With a PIN present, a six-digit serial and a serial ending in a letter both
                // leave the group disabled; seven digits enable it.
                serial.Text = "123456";
                UI.Get<TextBox>(form, "txtPin").Text = "12345678";
                Assert.False(connection.Enabled);
                serial.Text = "123456x";
                Assert.False(connection.Enabled);
                serial.Text = "7654321";
                Assert.True(connection.Enabled);
                Button connect = UI.Get<Button>(form, "btConnect");
                // 7654321 is out of range in the readers file, so this connect shows exactly one
                // message.
                Assert.Single(UI.Dialogs(() => UI.Click(connect)));

                // Another serial typed: the address follows it.
                serial.Text = "1234567";
                // No dialog at all means the connect went through, which the status text and the
                // enabled upgrade button confirm.
                Assert.Empty(UI.Dialogs(() => UI.Click(connect)));
                Assert.Equal("Connected.", UI.Get<TextBox>(form, "txtBT_Status").Text);
                Assert.True(UI.Get<Button>(form, "btnUpgrade").Enabled);
            }
        }

        [Fact]
        public void ConnectRefusedSaysWhyAndAWrongPinDropsTheLink()
        {
            // Each attempt is serial, PIN, then the first line of every dialog expected, in order.
            // The out-of-range reader gives one message, while the in-range reader with a wrong
            // PIN gives the PIN message followed by Disconnected.
            foreach (string[] attempt in new[] {
                new[] { "7654321", "87654321", "Connect failed, Reader not in Admin. Mode?" },
                new[] { "1234567", "11111111", "Connect failed, possibly incorrect PIN?", "Disconnected" } })
            {
                // A fresh form for each attempt keeps the first attempt's state out of the second.
                using (Form1 form = new Form1())
                {
                    UI.Get<TextBox>(form, "txtSN").Text = attempt[0];
                    UI.Get<TextBox>(form, "txtPin").Text = attempt[1];
                    string[] texts = UI.Dialogs(() => UI.Click(UI.Get<Button>(form, "btConnect"))).ToArray();
                    // Only the first line of each dialog text is compared, so anything after a
                    // line break is not checked.
                    Assert.Equal(attempt.Skip(2), texts.Select(t => t.Split('\r', '\n')[0]));
                }
            }
        }

        [Fact]
        public void DiscoveryListsTheInRangeReadersAndHandsTheChoiceBack()
        {
            using (Form1 form = new Form1())
            {
                string[] inRange = null, all = null;
                string empty = Path.GetTempFileName();
                // texts collects the discover dialog's own caption and the message box it opens;
                // the answer callback runs while that dialog is open.
                System.Collections.Generic.List<string> texts = UI.Dialogs(() => UI.Click(UI.Get<Button>(form, "btDiscover")), discover =>
                {
                    Button run = UI.Get<Button>(discover, "btDiscover");
                    ListView list = UI.Get<ListView>(discover, "lvDevices");
                    System.Environment.SetEnvironmentVariable("WCL_READERS", empty);
                    UI.Click(run);
                    System.Environment.SetEnvironmentVariable("WCL_READERS", null);
                    UI.Click(run);
                    // Each row reads serial, name and address columns plus selection. With the
                    // in-range filter on, only 1234567 is listed, and it comes selected without a
                    // click.
                    inRange = list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text + " " + i.SubItems[2].Text + " " + i.Selected).ToArray();
                    UI.Get<CheckBox>(discover, "chkOnlyInRange").Checked = false;
                    // With the filter off, both readers are listed.
                    UI.Click(run);
                    all = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                    UI.Click(UI.Get<Button>(discover, "btnDone"));
                });
                Assert.Equal(new[] { "Bluetooth Discovery", "Nothing found" }, texts);
                Assert.Equal(new[] { "1234567 VP1 Reader (00:1C:3E:52:D6:87) True" }, inRange);
                Assert.Equal(new[] { "1234567", "7654321" }, all);
                // Done hands the selected reader back: its serial fills the serial box, and its
                // address column, parentheses included, becomes the form's Address field.
                Assert.Equal("1234567", UI.Get<TextBox>(form, "txtSN").Text);
                Assert.Equal("(00:1C:3E:52:D6:87)", UI.Get<string>(form, "Address"));
            }
        }
    }
}
