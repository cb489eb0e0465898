/*
 * Sends a byte buffer over a wcl client as numbered 128- or 1024-byte blocks with a CRC trailer,
 * in an XModem-like exchange. startTrans subscribes SPPClient_OnData so incoming bytes collect in
 * bt_recv_q, sends two command lines, requires the echo of the second, then writes blocks and
 * waits for a two-byte reply to each. ReadBt and PatternRequire wait on that queue by pumping
 * Windows Forms messages until data arrives or a 10-second timer fires. startTrans never resets
 * packetno or len, and Timer1 exists only once startTrans has created it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using wcl;

namespace GalteRex
{
    public class XModemSPP
    {
        public delegate void PacketSentEventHandler(int TXStringSize);

        /// <summary>
        /// Raised once per accepted block with the block size, the padded last block included.
        /// </summary>
        public event PacketSentEventHandler PacketSent;

        private byte SOH = 0x01;
        private byte STX = 0x02;
        private byte ACK = 0x06;
        private byte CTRLZ = 0x1A;

        private ushort MAXRETRANS = 5;

        /// <summary>
        /// Holds the largest packet: 3 header bytes, 1024 data bytes and 2 CRC bytes make 1029.
        /// </summary>
        private byte[] xbuff = new byte[1030];

        /// <summary>
        /// crc is 1 when blocks carry a two-byte CRC, and the packet length bufsz + 4 + crc depends
        /// on it.
        /// </summary>
        int bufsz, crc = -1;

        byte packetno;
        /// <summary>
        /// len counts source bytes accepted so far and is also the offset the next block copies
        /// from.
        /// </summary>
        int c_check, c_sum,i, c, len = 0;
        int retry;

        wclClient SPPClient;
        Queue<byte> bt_recv_q = new Queue<byte>();
        

        public XModemSPP(wclClient SPPClient)
        {
            this.SPPClient = SPPClient;
        }

        /// <summary>
        /// Bytes are only appended here; the readers in this class are the only ones that dequeue
        /// them.
        /// </summary>
        public void SPPClient_OnData(object sender,wclDataEventArgs e)
        {
            foreach(byte b in e.Data){
                bt_recv_q.Enqueue(b);
            }
        }
        
        /// <summary>
        /// Returns the next received byte, waiting up to Timer1's 10 seconds while pumping messages
        /// so OnData can still run; on timeout it returns 0, the same value as a received zero
        /// byte.
        /// </summary>
        public byte ReadBt(){
            if (bt_recv_q.Count > 0)
                return bt_recv_q.Dequeue();
            else{
                
                flagTimer1Expiry = 0;
                Timer1.Enabled = true;
                        while (bt_recv_q.Count == 0 && flagTimer1Expiry == 0){
                            System.Windows.Forms.Application.DoEvents();
                        }
                        Timer1.Enabled = false;
                        if (bt_recv_q.Count > 0){
                            return bt_recv_q.Dequeue();
                        }
                        else
                            return 0;
            }
        }
        #region Timer1 stuff
        System.Timers.Timer Timer1;
        int flagTimer1Expiry;
        /// <summary>
        /// The flag is only counted up here; the waiting loops treat any nonzero value as expired
        /// and set it back to 0 before each wait.
        /// </summary>
        private void Timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            flagTimer1Expiry++;
        }
        #endregion

        #region TimerRequire stuff
        System.Timers.Timer TimerRequire;
        int flagTimerRequireExpiry;
        private void TimerRequire_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            flagTimerRequireExpiry++;
        }
        #endregion
        /// <summary>
        /// create a timer with 10 second duration
        /// while loop while both isn't full and timer isn't expired, spin
        /// no break statment
        /// compare 
        /// </summary>
        /// <param name="expected"></param> <returns></returns>
        public bool PatternRequire(byte[] expected)
        {
            int length = expected.Length;
            byte[] read = new byte[length];
            bool result = true;

            

            TimerRequire = new System.Timers.Timer(10000);// 10 second timeout
            TimerRequire.Elapsed += new System.Timers.ElapsedEventHandler(TimerRequire_Elapsed); 
            flagTimerRequireExpiry = 0;
            TimerRequire.Enabled = true;

            while (bt_recv_q.Count < length && flagTimerRequireExpiry == 0)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            TimerRequire.Dispose();

            // All expected bytes are dequeued even after a mismatch, so later reads start past the
            // compared bytes; running out of bytes returns false at once.
            for (int i = 0; i < length; i++)
            {
                if (bt_recv_q.Count == 0)
                    return false;
                read[i] = bt_recv_q.Dequeue();
                if (expected[i] != read[i])
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// Behavior similar to SerialPort.ReadExisting(). Read the existing bytes without blocking
        /// or waiting for any timeout.
        /// </summary>
        /// <returns></returns>
        public String ReadExisting()
        {
            if (bt_recv_q.Count == 0)
                return "";
            else
            {
                // The count is taken once, so bytes arriving during the loop stay queued for the
                // next read; each byte is decoded as one ASCII character.
                int txtLen = bt_recv_q.Count;
                Encoding encoding = System.Text.Encoding.ASCII;
                byte[] dataArray = new byte[txtLen];
                int ii = 0;
                while (ii < txtLen)
                {
                    byte b;
                    try
                    {
                        b = bt_recv_q.Dequeue();
                    }
                    catch
                    {
                        break;
                    }
                    dataArray[ii] = b;
                    ii++;
                }
                
                return encoding.GetString(dataArray);
            }
        }

            
        /// <summary>
        /// Returns srcsz when every block is accepted, 0 when the echo of the second command is
        /// missing, -4 when a block fails MAXRETRANS tries, and -5 when no data is left to send but
        /// len differs from srcsz.
        /// </summary>
        public int startTrans(byte[] src, int srcsz, bool use1K)
        {
            bufsz = use1K ? 1024 : 128;

            
            Timer1 = new System.Timers.Timer(10000);// 10 second timeout
            Timer1.Elapsed += new System.Timers.ElapsedEventHandler(Timer1_Elapsed);
            
            SPPClient.OnData += new wclDataEventHandler(SPPClient_OnData);
            // The reply to this first command is read and discarded by ReadExisting after about
            // 200 ms of pumping.
            Byte[] DataArray = Encoding.ASCII.GetBytes("/.BlowJTAG" + "\r" + "\n");
            SPPClient.Write(DataArray, (uint)DataArray.Length);
            System.Threading.Thread.Sleep(100);
            System.Windows.Forms.Application.DoEvents();
            System.Threading.Thread.Sleep(100);
            System.Windows.Forms.Application.DoEvents();
            ReadExisting();

            DataArray = Encoding.ASCII.GetBytes("/.up" + "\r" + "\n");
            SPPClient.Write(DataArray, (uint)DataArray.Length);
            System.Threading.Thread.Sleep(100);
            System.Windows.Forms.Application.DoEvents();

            System.Threading.Thread.Sleep(1000);
            System.Windows.Forms.Application.DoEvents();
            
            // Only the echoed command and its carriage return are checked; any bytes after them,
            // such as a line feed, stay queued.
            byte[] expectedRead = new byte[]{(byte)'/', (byte)'.', (byte)'u', (byte)'p', (byte)'\r'};
            if (!PatternRequire(expectedRead))
            {
                return 0;
            }

            crc = 1;
            bool sendPassed = false;
            do
            {


                System.Windows.Forms.Application.DoEvents();

                // 1K: bufsz = 1024, xbuff[0] = STX
                // 128: bufsz = 128, xbuff[0] = SOH
                xbuff[0] = use1K ? this.STX : this.SOH;
                xbuff[1] = packetno;
                xbuff[2] = (byte)~packetno;
                // c is the size of the next chunk; with srcsz 300 and 128-byte blocks, the third
                // block has c = 44 and gets 84 bytes of padding.
                c = srcsz - len;
                if (c > bufsz) c = bufsz;
                if (c > 0)
                {
                    xbuff = memcpy(xbuff, 3, src, len, c);
                    // A short last block is padded to the block size.
                    xbuff = memset(xbuff, 3 + c, CTRLZ, bufsz - c);
                    // The CRC is stored after the data at bufsz + 3 and bufsz + 4, high byte
                    // first.
                    if (this.crc == 1)
                    {
                        ushort ccrc = CRC16.CRC16_ccitt(xbuff, 3, bufsz);
                        xbuff[bufsz + 3] = (byte)((ccrc >> 8) & 0xFF);
                        xbuff[bufsz + 4] = (byte)(ccrc & 0xFF);
                    }
                    else
                    {
                        byte ccks = 0;
                        for (i = 3; i < (bufsz + 3); ++i)
                        {
                            ccks = (byte)(ccks + xbuff[i]);
                        }
                        xbuff[bufsz + 3] = ccks;
                    }

                    retry = 0;
                    sendPassed = false;
                    do
                    {

                        System.Windows.Forms.Application.DoEvents();

                        retry++;

                        // With crc at 1 the packet is 3 + bufsz + 2 bytes, for example 133 bytes
                        // for a 128-byte block.
                        writeBuffer(xbuff, bufsz + 4 + this.crc);

                        c = this.ReadBt();
                        c_check = this.ReadBt();
                        c_sum = c + c_check;
                        // Two reply bytes summing to 0xFF form a block number and its complement.
                        if (c_sum == 0xff)
                        {
                            // packetno is a byte but packetno + 1 is an int, so after block 255
                            // the expected 256 can never match and the c == 0 test accepts the
                            // wrapped number instead; requiring len > 0 keeps that test from
                            // accepting a reply before any block has gone out.
                            if ((c == this.packetno + 1) || ((c == 0) && (len > 0)))
                            {
                                if (this.PacketSent != null) this.PacketSent(bufsz);
                                this.packetno++;
                                len += Math.Min(bufsz, srcsz - len);
                                sendPassed = true;
                            }
                            else if ((c != this.packetno) && (this.packetno == 0))
                            {
                                len = this.packetno * bufsz;
                                //abort
                                sendPassed = true;
                            }
                        }
                        else if ((c == ACK) && (c_check == ACK))
                        {
                            if (this.PacketSent != null) 
                            this.PacketSent(bufsz);
                            // Two ACK bytes also count as accepted.
                            this.packetno++;
                            len += Math.Min(bufsz, srcsz - len);
                            sendPassed = true;
                        }



                    } while (retry < this.MAXRETRANS && sendPassed == false);
                }
                else
                    if (len == srcsz)
                    {
                        return len;
                    }
                    else
                        return -5; // not all transmitted -- Recovery Impossible


            } while (sendPassed == true);

            // Reached only when a block failed every try; leftover reply bytes are drained before
            // returning -4.
            ReadExisting();

            return -4;
        }

        /// <summary>
        /// Writes the packet as a 3-byte header followed by pieces of at most 130 bytes; a 133-byte
        /// packet goes out as 3, 128 and 2 bytes.
        /// </summary>
        private void writeBuffer( byte[] xbuff, int size)
        {
            // break it up into 128-byte pieces for mobile
            byte[] buff = new byte[256];
            Array.Copy( xbuff, 0 ,buff, 0, 3);
            SPPClient.Write(buff, 3);
            Array.Copy( xbuff, 3 ,buff, 0, 128);
            SPPClient.Write(buff, 128);
            if (size < 3 + 256)
            {
                // A 128-byte block: the rest is its trailer.
                Array.Copy( xbuff, 3+128 ,buff, 0, size - 131);
                SPPClient.Write(buff, (uint)(size - 131));
                return;
            }
            // For a 1029-byte packet, seven 128-byte pieces cover offsets 3 to 898 before the
            // final 130-byte piece.
            Array.Copy( xbuff, 3+128 ,buff, 0, 128);
            SPPClient.Write(buff, 128);
            Array.Copy( xbuff, 3+256 ,buff, 0, 128);
            SPPClient.Write(buff, 128);
            Array.Copy( xbuff, 3+384 ,buff, 0, 128);
            SPPClient.Write(buff, 128);
            Array.Copy( xbuff, 3+512 ,buff, 0, 128);
            SPPClient.Write(buff, 128);
            Array.Copy( xbuff, 3+640 ,buff, 0, 128);
            SPPClient.Write(buff, 128);
            Array.Copy( xbuff, 3+768 ,buff, 0, 128);
            SPPClient.Write(buff, 128);
            // The last piece takes the rest of the packet: the last 128 data bytes and the trailer.
            Array.Copy( xbuff, 3+896,buff, 0, size - 899);
            SPPClient.Write(buff, (uint)(size - 899));


        }
        private void writeByte( byte b)
        {
            byte[] byteBuff = new byte[1];
            byteBuff[0] = b;
            SPPClient.Write(byteBuff, 1);

        }




        /// <summary>
        /// Fills num bytes from index with c in place and returns the same array, so the
        /// assignments in startTrans leave xbuff pointing at the same buffer.
        /// </summary>
        byte[] memset(byte[] xbuff, int index, byte c, int num)
        {
            for (int i = 0; i < num; i++)
            {
                xbuff[i + index] = c;
            }
            return xbuff;
        }
        /// <summary>
        /// Copies num bytes from src at d_s to dest at d_i in place and returns dest; callers must
        /// keep both ranges inside their arrays.
        /// </summary>
        byte[] memcpy(byte[] dest, int d_i, byte[] src, int d_s, int num)
        {
            for (int i = 0; i < num; i++)
            {
                dest[i + d_i] = src[i + d_s];
            }
            return dest;
        }




        
    }
}
