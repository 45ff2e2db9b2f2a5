/*
 * Drives devices on a serial line by building request frames as arrays of hex-text bytes, sending
 * them through WriteComData and decoding the replies into Device and Probe objects. WriteComData
 * turns the text into bytes and appends a CRC16_C checksum. It then writes the frame, waits 200 ms
 * and collects whatever arrives in the next 300 ms, returning null when nothing does. Most public
 * methods build one or more frames from a device address, often with a probe ID, send them in a
 * fixed order, and check the reply's length or leading bytes. Only then do they update probe
 * types, IDs, bit counts, ranges, voltages, temperatures, relay and IO states, addresses or
 * calibration values. The discovery methods GetProbe, GetRFProbe and GetFMProbe append new Probe
 * objects to Device.Probelist, which the readers later search by type or ID.
 */
using _1W485.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

namespace _1W485.ADL
{
    /// <summary>
    /// Every member is static, and every method receives the SerialPort it should use and holds no
    /// lock. Each exchange clears the input buffer before writing, so two exchanges running on one
    /// port at the same time would mix or lose each other's bytes.
    /// </summary>
    public class DeviceADL
    {
        /// <summary>
        /// Running CRC value shared by CRC_AD and docrc16. CRC_AD resets it to 0 before feeding
        /// bytes, and docrc16 reads and rewrites it on every call, so its value depends on every
        /// byte passed since the last reset.
        /// </summary>
        public static ushort utilcrc16 = 0;
        /// <summary>
        /// Lookup table indexed by a 4-bit value. docrc16 XORs the entries for the low and the high
        /// nibble of one byte, and that result decides whether 0xC001 is applied.
        /// </summary>
        public static ushort[] oddparity =
           {
          0, 1, 1, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0, 1, 1, 0
          };

        #region  10进制转16进制
        /// <summary>
        /// Converts decimal text to upper-case hexadecimal text by repeated division by 16. For
        /// "26" the counting loop gives digits = 1, and the do-loop stores chang(10) = "A" and
        /// leaves sum = 1, so the result is "1" + "A" = "1A". "5" gives "05" and "300" gives "12C".
        /// Text that is not an integer makes Convert.ToInt32 throw, and results longer than two
        /// digits cannot be parsed as one byte by WriteComData.
        /// </summary>
        public static string DtoX(string intd)
        {
            int sum = Convert.ToInt32(intd);
            string type = "";
            if (sum < 16)
            {
                type = chang(sum);
            }
            else
            {
                int myQuotient;
                int digits = 0;
                int rest = sum;
                // digits ends up as the number of hex digits after the first one, which sizes yu.
                while (rest >= 16)
                {
                    digits++;
                    rest /= 16;
                }
                string[] yu = new string[digits];
                int i = 0;
                // Each pass stores the remainder as the next digit, lowest first. The loop stops
                // once the quotient is below 16, and that quotient becomes the leading digit.
                do
                {
                    myQuotient = sum / 16;
                    yu[i++] = chang(sum % 16);
                    sum = myQuotient;
                } while (myQuotient >= 16);
                type = chang(sum);
                // yu holds the digits lowest first, so it is read backwards to append them after
                // the leading digit.
                for (int j = yu.Length - 1; j >= 0; j--)
                {
                    type = type + yu[j];

                }
            }

            // Only one-digit results get the extra zero, so values below 16 still fill a whole
            // byte slot, e.g. 10 becomes "0A".
            return type.Length == 1 ? "0" + type : type;
        }

        /// <summary>
        /// Maps 10–15 to A–F; any other value, including 0–9 and numbers outside 0–15, is returned
        /// as its decimal text.
        /// </summary>
        public static string chang(int d)
        {
            string type = "";
            switch (d)
            {
                case 10: type = "A"; break;
                case 11: type = "B"; break;
                case 12: type = "C"; break;
                case 13: type = "D"; break;
                case 14: type = "E"; break;
                case 15: type = "F"; break;
                default: type = d.ToString(); break;
            }
            return type;
        }
        #endregion

        #region DS2450 采集卡1W

        /// <summary>
        /// Resets utilcrc16 to 0, runs docrc16 over every byte and returns the last value; an empty
        /// array returns 0. Because the running value lives in a static field, two computations
        /// must not overlap.
        /// </summary>
        public static ushort CRC_AD(byte[] bytes)
        {
            ushort crc = 0;
            utilcrc16 = 0;

            foreach (byte c in bytes)
            {
                crc = docrc16(c);
            }
            return crc;
        }

        /// <summary>
        /// Advances the running CRC by one byte. It XORs the byte with the low 8 bits of utilcrc16
        /// and shifts the old value right by 8. It XORs in 0xC001 when the nibble lookup gives a
        /// non-zero result, then XORs in the byte shifted left by 6 and by 7. Only the low 8 bits
        /// of cdata count, and the new value is stored back into utilcrc16 and returned.
        /// </summary>
        public static ushort docrc16(ushort cdata)
        {
            ushort crc16 = utilcrc16;

            // & binds tighter than ^, so this is cdata ^ (crc16 & 0xff), then cut to 8 bits.
            cdata = Convert.ToUInt16((cdata ^ crc16 & 0xff) & 0xff);
            crc16 >>= 8;

            if ((oddparity[cdata & 0xf] ^ oddparity[cdata >> 4]) != 0)
                crc16 ^= (0xc001);

            // cdata is at most 0xFF here, so shifting by 6 and then by 1 more stays within 16 bits
            // (0xFF << 7 = 0x7F80) and nothing is lost.
            cdata <<= 6;
            crc16 ^= cdata;
            cdata <<= 1;
            crc16 ^= cdata;

            utilcrc16 = crc16;
            return utilcrc16;
        }

        /// <summary>
        /// Computes a 16-bit CRC with start value 0xFFFF, taking bits lowest first and XORing the
        /// register with 0xA001 whenever a 1 bit is shifted out. The register is kept as two bytes
        /// and returned as { high, low }; an empty array returns { 0xFF, 0xFF }. WriteComData puts
        /// element [1] before element [0] at the end of a frame, and GetDSV compares both elements
        /// with fixed values.
        /// </summary>
        public static byte[] CRC16_C(byte[] data) //AD
        {
            Byte CRC16Lo, CRC16Hi, //CRC寄存器
              oldHi, oldLo, SH, SL;
            CRC16Lo = 0xFF;
            CRC16Hi = 0xFF;
            SH = 0x01;
            SL = 0xA0;

            // Each byte is XORed into the low half of the register and then shifted out one bit at
            // a time over eight rounds.
            foreach (byte c in data)
            {
                CRC16Lo ^= c;
                for (int i = 0; i <= 7; i++)
                {
                    oldHi = CRC16Hi;
                    oldLo = CRC16Lo;
                    // Shifting the two halves separately drops the bit that crosses between them.
                    // The next check moves bit 0 of the old high byte into bit 7 of the low byte,
                    // which makes this one 16-bit right shift.
                    CRC16Hi >>= 1;
                    CRC16Lo >>= 1;
                    if ((oldHi & 0x01) == 1)
                    {
                        CRC16Lo |= 0x80;
                    }
                    // The bit shifted out of the 16-bit register is bit 0 of the old low byte.
                    // When it is 1, the high byte is XORed with 0xA0 and the low byte with 0x01.
                    if ((oldLo & 0x01) == 1)
                    {
                        CRC16Hi = (byte)(CRC16Hi ^ SL);
                        CRC16Lo = (byte)(CRC16Lo ^ SH);
                    }
                }
            }
            byte[] result = new byte[2] { CRC16Hi, CRC16Lo };
            return result;
        }

        #endregion

        #region 核心串口方法

        /// <summary>
        /// Sends one frame and returns the raw reply, or null when the port cannot be opened, the
        /// CRC step fails or nothing arrives. Each element of command is parsed as hexadecimal text
        /// into one byte, and two extra bytes are reserved at the end for the checksum. Every call
        /// blocks for at least 500 ms: a 200 ms wait plus the 300 ms read window. The reply is
        /// returned as received with no checksum check here, so callers judge it by its length or
        /// leading bytes.
        /// </summary>
        private static byte[] WriteComData(SerialPort spcom, string[] command)
        {
            byte[] OutputData = null;
            try
            {
                // The port is opened only when it is closed and is left open afterwards; nothing
                // in this class closes it.
                if (!spcom.IsOpen)
                {
                    spcom.Open();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            // Both buffers are cleared before writing so that bytes left over from an earlier
            // exchange are not read as part of this reply.
            spcom.DiscardInBuffer();
            spcom.DiscardOutBuffer();

            byte[] temp = new byte[command.Length + 2];

            for (int i = 0; i < command.Length; i++)
            {
                try
                {
                    // Text that is not a one-byte hex value, such as "12C", throws here. The
                    // exception is swallowed and that frame byte stays 0.
                    temp[i] = Convert.ToByte(command[i], 16);
                }
                catch
                {

                }
            }

            try
            {
                // The CRC covers all bytes except the two reserved ones. The high element of the
                // CRC16_C result goes last and the low element just before it. Computing it twice
                // gives the same value because interceptingarry leaves out the reserved bytes each
                // time.
                temp[temp.Length - 1] = CRC16_C((interceptingarry(temp)))[0];
                temp[temp.Length - 2] = CRC16_C((interceptingarry(temp)))[1];
            }
            catch (Exception ex)
            {
                MessageBox.Show("无效指令!");
                return null;
            }
            spcom.Write(temp, 0, temp.Length);

            // The 200 ms pause gives the device time to answer before ReadData starts its own 300
            // ms window.
            Thread.Sleep(200);

            ReadData(ref OutputData, spcom);

            return OutputData;
        }

        /// <summary>
        /// Polls for about 300 ms and returns whatever was read. Each read is appended to
        /// outputCom, so a reply that arrives in several chunks is kept whole. If nothing arrives,
        /// outputCom stays null, and callers treat null as "no device".
        /// </summary>
        private static void ReadData(ref byte[] outputCom, SerialPort spcom)
        {
            // The 300 ms window is measured from entry, not from the last byte received. Bytes
            // that come later stay in the port buffer until the next WriteComData call discards
            // them.
            DateTime dt = DateTime.Now;

            while (true)
            {
                // BytesToRead is polled with no pause between checks, so this loop keeps the
                // thread busy for the whole window.
                int BytesNumber = spcom.BytesToRead;

                if (BytesNumber > 0)
                {
                    byte[] buf = new byte[BytesNumber];
                    spcom.Read(buf, 0, BytesNumber);
                    outputCom = outputCom == null ? buf : outputCom.Concat(buf).ToArray();
                }

                //等待接受数据过程超过接受超时时间则跳出等待
                if (dt.AddMilliseconds(300) < DateTime.Now)
                    return;

            }
        }
        #endregion

        #region DS2450 AD FM75 Method

        /// <summary>
        /// Builds the 13-byte block that GetDSV checks: 0xAA, 0x00, 0x00 followed by bytes 3–12 of
        /// the reply. If bytes is null or shorter than 13, the exception is swallowed. The array is
        /// still returned with the unfilled positions at 0, so the checksum is computed anyway.
        /// </summary>
        static byte[] interAD(byte[] bytes)
        {
            byte[] arrayNew = null;
            try
            {
                arrayNew = new byte[13];
                arrayNew[0] = 0xAa;
                arrayNew[1] = 0x00;
                arrayNew[2] = 0x00;

                for (int i = 3; i < 13; i++)
                {
                    arrayNew[i] = bytes[i];
                }

            }
            catch (Exception ex)
            {

            }

            return arrayNew;
        }//截取AD数组

        /// <summary>
        /// Returns a copy of bytes without its last two elements, which is the part of a frame the
        /// checksum covers. An array shorter than two makes the allocation throw; that is caught
        /// and null is returned.
        /// </summary>
        static byte[] interceptingarry(byte[] bytes)
        {
            byte[] arrayNew2 = null;
            try
            {
                arrayNew2 = new byte[bytes.Length - 2];
            }
            catch (Exception ex)
            {

            }
            for (int i = 0; i < (bytes.Length - 2); i++)
            {
                arrayNew2[i] = bytes[i];
            }
            return arrayNew2;
        }

        /// <summary>
        /// Writes the bit counts and range codes of channels A–D to the DS2450 whose ID is
        /// probe.ProbeId, and mirrors them into probe only after an 8-byte reply. address goes into
        /// the frame as given, so it must already be hexadecimal text, while ReadDS2450 and GetDSV
        /// convert decimal text with DtoX. Each bit count is decimal text passed through DtoX; each
        /// range code is used as given.
        /// </summary>
        public static bool WriteDS2450ById(string address, Probe probe, SerialPort spcom, string abit, string aji, string bbit, string bji, string cbit, string cji, string dbit, string dji)
        {
            bool result = false;

            // Slots 8–15 hold "0" placeholders for the eight ID bytes. In the channel block each
            // channel has a bit-count byte and a range byte, and each of these is followed by
            // three 0xFF bytes.
            string[] startcommand = new string[]
            {
                    address,
                    "10",
                    "00",
                    "00",
                    "00",
                    "1A",
                    "34",
                    "55",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "55",
                    "08",
                    "00",
                    DtoX(abit),"FF","FF","FF",
                    aji,"FF","FF","FF",
                    DtoX(bbit),"FF","FF","FF",
                    bji,"FF","FF","FF",
                    DtoX(cbit),"FF","FF","FF",
                    cji,"FF","FF","FF",
                    DtoX(dbit),"FF","FF","FF",
                    dji,"FF","FF","FF"
            };

            // ProbeId is decimal byte values joined by '-', as GetProbe and Get18b20Id build it.
            // Each part is converted with DtoX and written from slot 8 on, so an ID with more than
            // eight parts would overwrite the bytes after the placeholders.
            string[] ids = probe.ProbeId.Split('-');

            int k = 8;
            for (int i = 0; i < ids.Length; i++)
            {
                startcommand[k] = DtoX(ids[i]);
                k++;
            }

            byte[] temp = WriteComData(spcom, startcommand);

            if (temp == null)
            {
                result = false;
                return result;
            }
            else
            {
                // An 8-byte reply is taken as the acknowledgement; any other length returns false
                // and leaves probe unchanged.
                if (temp.Length == 8)
                {
                    // A bit count of "0" is stored as 16, since DtoX("0") = "00" is what the
                    // device received for that channel.
                    if (abit != "0")
                        probe.ABits = Convert.ToInt32(abit);
                    else
                        probe.ABits = 16;

                    if (bbit != "0")
                        probe.BBits = Convert.ToInt32(bbit);
                    else
                        probe.BBits = 16;

                    if (cbit != "0")
                        probe.CBits = Convert.ToInt32(cbit);
                    else
                        probe.CBits = 16;

                    if (dbit != "0")
                        probe.DBits = Convert.ToInt32(dbit);
                    else
                        probe.DBits = 16;

                    // Range code "00" maps to 2.55 and "01" to 5.12; any other code leaves that
                    // channel's stored range as it was.
                    if (aji == "00")
                    {
                        probe.AIr = 2.55;
                    }
                    else if (aji == "01")
                    {
                        probe.AIr = 5.12;
                    }

                    if (bji == "00")
                    {
                        probe.BIr = 2.55;
                    }
                    else if (bji == "01")
                    {
                        probe.BIr = 5.12;
                    }

                    if (cji == "00")
                    {
                        probe.CIr = 2.55;
                    }
                    else if (cji == "01")
                    {
                        probe.CIr = 5.12;
                    }

                    if (dji == "00")
                    {
                        probe.DIr = 2.55;
                    }
                    else if (dji == "01")
                    {
                        probe.DIr = 5.12;
                    }

                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Sends the same channel settings as WriteDS2450ById, but with no probe ID in the frame.
        /// device.Address is used as given, so it must be hexadecimal text here. After an 8-byte
        /// reply the settings are copied into every probe in device.Probelist whose Probetype is
        /// "DS2450".
        /// </summary>
        public static bool WriteDS2450(Device device, SerialPort spcom, string abits, string aji, string bbits, string bji, string cbits, string cji, string dbits, string dji)
        {
            bool result = false;

            string[] config = new string[]
             {
                device.Address,
                "10",
                "00",
                "00",
                "00",
                "12",
                "24",
                "cc",
                "55",
                "08",
                "00",
                DtoX(abits),"FF","FF","FF",
                aji,"FF","FF","FF",
                DtoX(bbits),"FF","FF","FF",
                bji,"FF","FF","FF",
                DtoX(cbits),"FF","FF","FF",
                cji,"FF","FF","FF",
                DtoX(dbits),"FF","FF","FF",
                dji,"FF","FF","FF"
             };

            byte[] temp = WriteComData(spcom, config);

            if (temp == null)
            {
                result = false;
                return result;
            }
            else
            {
                if (temp.Length == 8)
                {
                    foreach (Probe probe in device.Probelist)
                    {
                        // Probes of other types are skipped. Each DS2450 probe receives the same
                        // bit and range values, with the same "0" → 16 and "00"/"01" rules as
                        // WriteDS2450ById.
                        if (probe.Probetype != "DS2450")
                            continue;

                        if (abits != "0")
                            probe.ABits = Convert.ToInt32(abits);
                        else
                            probe.ABits = 16;

                        if (bbits != "0")
                            probe.BBits = Convert.ToInt32(bbits);
                        else
                            probe.BBits = 16;

                        if (cbits != "0")
                            probe.CBits = Convert.ToInt32(cbits);
                        else
                            probe.CBits = 16;

                        if (dbits != "0")
                            probe.DBits = Convert.ToInt32(dbits);
                        else
                            probe.DBits = 16;

                        if (aji == "00")
                        {
                            probe.AIr = 2.55;
                        }
                        else if (aji == "01")
                        {
                            probe.AIr = 5.12;

                        }

                        if (bji == "00")
                        {
                            probe.BIr = 2.55;
                        }
                        else if (bji == "01")
                        {
                            probe.BIr = 5.12;
                        }

                        if (cji == "00")
                        {
                            probe.CIr = 2.55;
                        }
                        else if (cji == "01")
                        {
                            probe.CIr = 5.12;

                        }

                        if (dji == "00")
                        {
                            probe.DIr = 2.55;

                        }
                        else if (dji == "01")
                        {
                            probe.DIr = 5.12;
                        }
                    }
                    result = true;
                }
                else
                {
                    result = false;
                }


                return result;
            }

        }

        /// <summary>
        /// Reads the four channel settings of one DS2450 back into probe. It first sends
        /// startcommand with the probe ID. When that reply differs from dabao in one of the
        /// compared bytes, it sends initCommand and decodes the reply. address is decimal text:
        /// DtoX converts it for the frames and Convert.ToByte for dabao.
        /// </summary>
        public static void ReadDS2450(string address, Probe probe, SerialPort spcom)
        {
            string StrHex = DtoX(address);
            string[] startcommand = new string[]
            {
                StrHex,
                "10",
                "00",
                "00",
                "00",
                "0a",
                "14",
                "55",
                "0",
                "0",
                "0",
                "0",
                "0",
                "0",
                "0",
                "0",
                "aa",
                "08",
                "00",
                "ff","ff","ff","ff",
                "ff","ff","ff","ff"
             };
            string[] initCommand = new string[]
            {
                StrHex,
                "03",
                "00",
                "00",
                "00",
                "04",
            };
            // The first reply is compared with these eight bytes. Convert.ToByte parses address as
            // decimal, so "12" becomes byte 12 here and "0C" in the frames.
            byte[] dabao = new byte[] { Convert.ToByte(address), 0x10, 0x00, 0x10, 0x00, 0x01, 0x00, 0x0C };

            string[] ids = probe.ProbeId.Split('-');

            int k = 8;
            for (int i = 0; i < ids.Length; i++)
            {
                startcommand[k] = DtoX(ids[i]);
                k++;
            }
            byte[] temp = WriteComData(spcom, startcommand);

            if (temp != null)
            {
                bool bfFlag = false;
                // Only as many bytes as both arrays hold are compared. The flag ends true only if
                // every compared byte matches, and then the method returns without reading the
                // settings.
                for (int i = 0; i < temp.Length && i < dabao.Length; i++)
                {
                    if (temp[i] == dabao[i])
                    {
                        bfFlag = true;
                    }
                    else
                    {
                        bfFlag = false;
                        break;
                    }
                }

                if (bfFlag == false)
                {

                    // ads is read from byte 3 on in four 2-byte pairs, one per channel: 3–4 for A,
                    // 5–6 for B, 7–8 for C and 9–10 for D. The reply must therefore be at least 11
                    // bytes long.
                    byte[] ads = WriteComData(spcom, initCommand);
                    if (ads == null)
                        return;
                    int ShuJu = 3;
                    for (int i = 0; i < 4; i++)
                    {
                        // The first byte of each pair is the bit count, with 0 standing for 16,
                        // the same rule WriteDS2450ById applies when writing.
                        int First = ads[ShuJu];
                        ShuJu++;
                        byte bt2 = ads[ShuJu];
                        ShuJu++;

                        // Convert.ToString(bt2, 2) has no leading zeros and is never empty, so its
                        // last character is bit 0 of bt2. For 0x8C the text is "10001100" and
                        // endstr is '0' (range 2.55); for 0x01 it is "1" and endstr is '1' (range
                        // 5.12).
                        string strOne = Convert.ToString(bt2, 2); //转二进制
                        char[] onearry = new char[strOne.Length];
                        int i1 = 0;
                        foreach (char c in strOne)
                        {

                            onearry[i1] = c;

                            i1++;
                        }

                        char endstr = onearry[onearry.Length - 1];

                        // i + 1 picks the channel: 1 → A, 2 → B, 3 → C, 4 → D.
                        if ((i + 1) == 1)
                        {
                            if (First != 0)
                                probe.ABits = First;
                            else
                                probe.ABits = 16;

                            if (endstr == '0')
                            {
                                probe.AIr = 2.55;
                            }
                            else if (endstr == '1')
                            {
                                probe.AIr = 5.12;
                            }
                        }
                        else if ((i + 1) == 2)
                        {
                            if (First != 0)
                                probe.BBits = First;
                            else
                                probe.BBits = 16;


                            if (endstr == '0')
                            {
                                probe.BIr = 2.55;
                            }
                            else if (endstr == '1')
                            {
                                probe.BIr = 5.12;
                            }
                        }
                        else if ((i + 1) == 3)
                        {
                            if (First != 0)
                                probe.CBits = First;
                            else
                                probe.CBits = 16;

                            if (endstr == '0')
                            {
                                probe.CIr = 2.55;
                            }
                            else if (endstr == '1')
                            {
                                probe.CIr = 5.12;
                            }
                        }
                        else if ((i + 1) == 4)
                        {
                            if (First != 0)
                                probe.DBits = First;
                            else
                                probe.DBits = 16;

                            if (endstr == '0')
                            {
                                probe.DIr = 2.55;
                            }
                            else if (endstr == '1')
                            {
                                probe.DIr = 5.12;
                            }
                        }


                    }
                }
            }

        }

        #endregion

        #region 获取设备探头,状态,地址等信息方法

        /// <summary>
        /// Sends a one-register request to the given address and reports whether the reply came
        /// from it. The first reply byte becomes decimal text, with a leading zero below 10, and is
        /// compared as a string with address. address must therefore be written the same way: "07"
        /// matches a reply from device 7, but "7" does not.
        /// </summary>
        public static bool IsExist(string address, SerialPort spcom)
        {
            string[] command = new string[]
            {
                DtoX(address),
                "04",
                "00",
                "80",
                "00",
                "01"
             };
            byte[] temp = WriteComData(spcom, command);

            if (temp == null)
            {
                return false;
            }

            string resultaddress = "";
            if (temp[0] < 10)
            {
                resultaddress = "0" + temp[0];
            }
            else
            {
                resultaddress = temp[0].ToString();
            }

            if (resultaddress == address)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads every probe of the device in list order: DS18b20 probes through GetTem and DS2450
        /// probes through GetDSV; other types are skipped. Each non-empty message is appended to
        /// msg with a newline. Port or missing-device messages are dropped for that probe, and the
        /// loop goes on to the next one.
        /// </summary>
        public static void GetDatas(Device device, SerialPort spcom, out string msg)
        {
            msg = "";
            if (device.Probelist == null)
            {
                // A null list shows a message box and returns with msg empty.
                MessageBox.Show("device.Probelist");
                return;
            }

            foreach (Probe probe in device.Probelist)
            {


                // message is reset for each probe so that a probe of another type does not append
                // the previous probe's message again.
                string message = "";
                if (probe.Probetype == "DS18b20")
                {
                    GetTem(device.Address, probe, spcom, out message);
                    if (message.Contains("端口设置错误或该设备不存在!") || message.Contains("Port is set incorrectly, or the device does not exist!"))
                    {
                        continue;
                    }
                }

                if (probe.Probetype == "DS2450")
                {

                    GetDSV(device.Address, probe, spcom, out message);

                    if (message.Contains("端口设置错误或该设备不存在!") || message.Contains("Port is set incorrectly, or the device does not exist!"))
                    {
                        continue;
                    }
                }
                if (message != "")
                {
                    msg = msg + message + "\n";
                }
            }
        }

        /// <summary>
        /// Sends idleCommand first, then repeats a search: the first round uses
        /// function f0 and later rounds use f1. After each search it reads the found ID with
        /// readIdCommand. The loop ends when a search gets no reply, or a reply that differs from dabao
        /// in any byte before the CRC.
        /// </summary>
        public static void GetProbe(Device device, SerialPort spcom)
        {
            // j is 0 only for the first round, which sends searchCommand; every later round sends
            // searchNextCommand.
            int j = 0;
            byte[] inlist = null;

            string StrHex = DtoX(device.Address);

            string[] searchCommand = new string[]
            {
                StrHex,
                "10",
                "00",
                "10",
                "00",
                "01",
                "02",
                "f0",
                "ff"
             };//发起点名命令
            string[] searchNextCommand = new string[]
            {
                StrHex,
                "10",
                "00",
                "10",
                "00",
                "01",
                "02",
                "f1",
                "ff"
             };//发起点名命令含信号强度
            string[] readIdCommand = new string[]
            {
                StrHex,
                "03",
                "00",
                "00",
                "00",
                "04"
             };//读取点名命令
            string[] idleCommand = new string[]
            {
                StrHex,
                "10",
                "00",
                "00",
                "00",
                "03",
                "06",
                "cc",
                "55",
                "1C",
                "00",
                "40",
                "CC"
             };//进入Idle命令

            // Expected leading bytes of a search reply; Convert.ToByte reads device.Address as
            // decimal.
            byte[] dabao = new byte[] { Convert.ToByte(device.Address), 0x10, 0x00, 0x10, 0x00, 0x01, 0x00, 0x0C };

            // Separate counters number the probe names per type, e.g. the first DS2450 found is
            // "AD0" and the second "AD1", whatever other types are found between them.
            int i = 0;
            int s = 0;
            int p = 0;

            // The reply to idleCommand is not checked. The 50 ms pause comes on top of the 500 ms
            // that every WriteComData call already takes.
            WriteComData(spcom, idleCommand);
            System.Threading.Thread.Sleep(50);
            // There is no round limit. The loop ends only when a search gets no reply or a reply
            // that does not match dabao.
            while (true)
            {
                if (j == 0)
                {
                    inlist = WriteComData(spcom, searchCommand);
                    j = 1;
                }
                else
                    inlist = WriteComData(spcom, searchNextCommand);

                bool bfFlag = true;
                if (inlist == null)
                {
                    break;
                }
                // Every byte except the last two is compared with dabao, and the flag stays false
                // once any byte differs. The loop keeps going after a mismatch, but the outcome is
                // the same.
                for (int p1 = 0; p1 < inlist.Length - 2; p1++)
                {
                    if (dabao[p1] != inlist[p1])
                    {
                        bfFlag = false;
                    }
                }

                if (bfFlag == false)
                {
                    break;
                }

                // A failed ID read adds nothing, but the search does not stop; the next round
                // still runs.
                byte[] list = WriteComData(spcom, readIdCommand);
                if (list != null)
                {
                    Probe probe = new Probe();
                    // list[2] is the number of ID bytes that follow from index 3. Each byte is
                    // written as decimal text and joined with '-'. ProbeId starts null, and C#
                    // treats null as empty in string concatenation, so bytes 40, 1, 2 with Count 3
                    // give "40-1-2".
                    int Count = list[2];
                    int k = 3;
                    for (int n = 0; n < Count; n++)
                    {
                        if (n == Count - 1)
                            probe.ProbeId = probe.ProbeId + list[k].ToString();
                        else
                            probe.ProbeId = probe.ProbeId + list[k].ToString() + "-";

                        k++;
                    }
                    // The first ID byte chooses the type: 0x20 → DS2450, 0x28 → DS18b20, 0x3A →
                    // DS2413. A probe whose first byte is none of these is still added, with type
                    // and name left as the Probe constructor sets them.
                    if (list[3] == 0x20)
                    {
                        probe.Probetype = "DS2450";
                        probe.ProbeName = "AD" + i;
                        i++;
                    }
                    if (list[3] == 0x28)
                    {
                        probe.Probetype = "DS18b20";
                        probe.ProbeName = "T" + s;
                        s++;
                    }
                    if (list[3] == 0x3A)
                    {
                        probe.Probetype = "DS2413";
                        probe.ProbeName = "IO" + p;
                        p++;
                    }
                    // Probes are appended and never replaced, so calling GetProbe again on the
                    // same device adds the same probes a second time.
                    device.Probelist.Add(probe);
                }
            }
        }

        /// <summary>
        /// Linear search by exact string match on ProbeId, returning the first match or null.
        /// GetFMxiaozhun passes the decimal text of a reply byte, which is the form of the FM75 IDs
        /// made by GetFMProbe.
        /// </summary>
        public static Probe GetProbeById(string id, Device device)
        {
            foreach (Probe p in device.Probelist)
            {
                if (p.ProbeId == id)
                {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a new list of the probes whose Probetype equals type exactly, case included, in
        /// Probelist order. GetFMData and GetDs18b20Data rely on that order to pair reply values
        /// with probes by position.
        /// </summary>
        public static List<Probe> GetProbelist(string type, Device device)
        {
            List<Probe> probes = new List<Probe>();

            foreach (Probe p in device.Probelist)
            {
                if (p.Probetype == type)
                {
                    probes.Add(p);
                }
            }

            return probes;
        }

        /// <summary>
        /// Switches the relay on (bl true, data "01") or off ("00"). Success needs an 8-byte reply
        /// whose first byte, formatted as in IsExist with two digits below 10, equals
        /// device.Address. Only then is device.Relay updated.
        /// </summary>
        public static bool SetDeviceRelay(SerialPort spcom, Device device, bool bl)
        {

            string[] command = new string[]
             {
                DtoX(device.Address),
                "0F",
                "00",
                "00",
                "00",
                "01",
                "02",
                "0",
                "00"
             };

            //01开 00关

            if (bl == true)
            {
                command[7] = "01";
            }
            else
            {
                command[7] = "00";
            }
            byte[] list = WriteComData(spcom, command);
            if (list != null && list.Length == 8)
            {
                string resultaddress = "";
                if (list[0] < 10)
                {
                    resultaddress = "0" + list[0];
                }
                else
                {
                    resultaddress = list[0].ToString();
                }

                if (resultaddress == device.Address)
                {
                    device.Relay = bl;
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Byte 3 of the reply sets device.Relay: 0 → false, 1 → true. Other values, or no reply,
        /// leave it unchanged, and a reply shorter than four bytes makes the index throw.
        /// </summary>
        public static void ReadRelay(SerialPort spcom, Device device)
        {
            string[] command = new string[]
                 {
                    DtoX(device.Address),
                    "01",
                    "00",
                    "00",
                    "00",
                    "01"
                 };

            byte[] list = WriteComData(spcom, command);
            if (list != null)
            {
                if (list[3] == 0)
                {
                    device.Relay = false;
                }
                else if (list[3] == 1)
                {
                    device.Relay = true;
                }
            }
        }

        /// <summary>
        /// Writes newaddress to the device currently at address; both are decimal text that DtoX
        /// converts for the frame. The first byte of an 8-byte reply is compared with
        /// Convert.ToByte(address), so a reply from the old address counts as success. E.g. address
        /// "12" sends "0C" and expects reply byte 12.
        /// </summary>
        public static bool UpdateAddress(string address, string newaddress, SerialPort spcom)
        {

            bool result = false;
            string[] command = new string[]
                 {
                    DtoX(address),
                    "10",
                    "00",
                    "a0",
                    "00",
                    "01",
                    "02",
                    DtoX(newaddress),
                    "00"
                 };

            byte[] list = WriteComData(spcom, command);

            if (list != null)
            {
                if (list.Length == 8)
                {
                    if (list[0] == Convert.ToByte(address))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Writes 00 00 to the device at address (decimal text). Returns true only for an 8-byte
        /// reply whose first byte equals that address.
        /// </summary>
        public static bool SaveConfig(SerialPort spcom, string address)
        {

            bool result = false;
            string[] command = new string[]
                 {
                    DtoX(address),
                    "10",
                    "00",
                    "80",
                    "00",
                    "01",
                    "02",
                    "00",
                    "00"
                 };
            byte[] list = WriteComData(spcom, command);

            if (list != null)
            {
                if (list.Length == 8)
                {
                    if (list[0] == Convert.ToByte(address))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }

            return result;
        }
        #endregion
        #region FM方法
        /// <summary>
        /// Reads all FM75 temperatures, then all DS18b20 temperatures of the device. FmCount is
        /// raised by GetFMProbe and Ds18Count is set by GetRFProbe, and the probe lists come from
        /// GetProbelist. Both readers assign msg instead of appending to it, so when both fail only
        /// the DS18b20 message is left.
        /// </summary>
        public static void GetRFData(Device device, SerialPort spcom, ref string msg)
        {

            string[] command_FM = new string[]
                   {
                    DtoX(device.Address),
                    "04",
                    "00",
                    "00",
                    "00",
                    DtoX(device.FmCount.ToString())
                   };

            string[] command_DS18 = new string[]
                 {
                    DtoX(device.Address),
                    "04",
                    "00",
                    "20",
                    "00",
                    DtoX(device.Ds18Count.ToString())
                 };

            List<Probe> FMLIST = GetProbelist("FM75", device);
            List<Probe> DSLIST = GetProbelist("DS18b20", device);

            GetFMData(device, spcom, command_FM, FMLIST, ref msg);

            GetDs18b20Data(device, spcom, command_DS18, DSLIST, ref msg);

        }

        /// <summary>
        /// Converts each 2-byte pair from byte 3 on into the temperature of fmlist[i], for i from 0
        /// to FmCount − 1. fmlist must hold at least that many probes, in the device's order. A
        /// zero count returns at once, and a missing reply only sets msg.
        /// </summary>
        public static void GetFMData(Device device, SerialPort spcom, string[] command, List<Probe> fmlist, ref string msg)
        {
            if (device.FmCount == 0)
                return;

            byte[] result_data = WriteComData(spcom, command);

            if (result_data == null)
            {
                // Settings.Default.Language false selects the Chinese message and true the English
                // one; GetDatas checks for both texts.
                if (!_RF4432.Properties.Settings.Default.Language)
                    msg = "设备:" + device.Address + "端口:" + spcom.PortName + "端口设置错误或该设备不存在!";
                else
                    msg = "Device: " + device.Address + "Port: " + spcom.PortName + "Port is set incorrectly, or the device does not exist!";
            }
            else
            {
                var pos = 3;

                for (int i = 0; i < device.FmCount; i++)
                {
                    var high = result_data[pos];

                    var low = result_data[pos + 1];

                    // The first byte is the integer part and the second the fraction in steps of
                    // 1/256 (0.00390625). Below 127 the value is positive: 25 and 128 give 25.5.
                    // Otherwise the pair is read as two's complement: 255 and 128 give 65408, and
                    // −(65536 − 65408) / 256 = −0.5. The probe's Calibration is added in both
                    // cases.
                    if (high < 127)
                        fmlist[i].Tem = high + (low * 0.00390625)+fmlist[i].Calibration;
                    else
                        fmlist[i].Tem = -(65536 - (high * 256 + low)) * 0.00390625+fmlist[i].Calibration;


                    pos += 2;

                }
            }
        }

        /// <summary>
        /// Works like GetFMData but for DS18b20 probes: Ds18Count pairs from byte 3 on, high byte
        /// first, in steps of 0.0625. A high byte up to 7 gives a positive value: 0x01, 0x91 → 401
        /// × 0.0625 = 25.0625. Larger high bytes are two's complement: 0xFF, 0x5E → 65374, and
        /// −(65536 − 65374) × 0.0625 = −10.125. No calibration is added here.
        /// </summary>
        public static void GetDs18b20Data(Device device, SerialPort spcom, string[] command, List<Probe> dslist, ref string msg)
        {
            if (device.Ds18Count == 0)
            {
                return;
            }
            byte[] temp = WriteComData(spcom, command);

            int pos = 3;
            if (temp == null)
            {
                if (!_RF4432.Properties.Settings.Default.Language)
                    msg = "设备:" + device.Address + "端口:" + spcom.PortName + "端口设置错误或该设备不存在!";
                else
                    msg = "Device: " + device.Address + "Port: " + spcom.PortName + "Port is set incorrectly, or the device does not exist!";
            }
            else
            {
                for (int i = 0; i < device.Ds18Count; i++)
                {
                    int high = temp[pos];
                    int low = temp[pos + 1];

                    if (high <= 7)
                    {


                        dslist[i].Tem = (high * 256 + low) * 0.0625;

                    }
                    else
                    {
                        dslist[i].Tem = (-1) * (65536 - (high * 256 + low)) * 0.0625;
                    }

                    pos += 2;
                }
            }

        }

        /// <summary>
        /// Reads one register and stores the result only when the reply is exactly 7 bytes. The
        /// arithmetic is integer: raw = byte3 × 256 + byte4, then raw × 3300 / 4092 truncated, then
        /// doubled. E.g. raw 2046 gives 1650 and Voltage 3300.
        /// </summary>
        public static void GetRFVoltage(Device device, SerialPort spcom)
        {
            string[] command = new string[]
                 {
                    DtoX(device.Address),
                    "03",
                    "00",
                    "40",
                    "00",
                    "01"
                 };
            byte[] inData = WriteComData(spcom, command);
            if (inData != null)
            {

                if (inData.Length == 7)
                {
                    var value = (inData[3] * 256 + inData[4]) * 3300 / 4092;
                    device.Voltage = value * 2;
                }
            }
        }

        /// <summary>
        /// Stores byte 3 of a 7-byte reply as device.Signal; byte 4 is not used.
        /// </summary>
        public static void GetRFAD(Device device, SerialPort spcom)
        {
            string[] command = new string[]
                 {
                    DtoX(device.Address),
                    "03",
                    "00",
                    "50",
                    "00",
                    "01"
                 };

            byte[] inData = WriteComData(spcom, command);
            if (inData != null)
            {

                if (inData.Length == 7)
                {
                    device.Signal = inData[3];
                }
            }
        }
        #endregion
        #region 校准方法

        /// <summary>
        /// Writes index and calib to register 0x20 and returns true for an 8-byte reply from the
        /// same address; address is decimal text. Both numbers pass through DtoX, so they must be
        /// 0–255. A negative value or one above 255 cannot be parsed as a byte in WriteComData and
        /// is sent as 0.
        /// </summary>
        public static bool WriteRF18b20(SerialPort spcom, int index, int calib, string address)
        {
            string[] command = new string[]
            {
                DtoX(address),
                "10",
                "00",
                "20",
                "00",
                "01",
                "01",
                DtoX(index.ToString()),
                DtoX(calib.ToString())
            };

            byte[] temp = WriteComData(spcom, command);

            if (temp == null)
            {
                return false;
            }
            else if (temp.Length == 8)
            {
                // temp[0] is compared with address parsed as a decimal number.
                if (temp[0] == Convert.ToInt32(address))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same as WriteRF18b20, but it targets register 0x00 and sends "02" where WriteRF18b20
        /// sends "01".
        /// </summary>
        public static bool WriteFMxiaozhun(SerialPort spcom, int index, int calib, string address)
        {
            string[] command = new string[]
             {
                DtoX(address),
                "10",
                "00",
                "00",
                "00",
                "01",
                "02",
                DtoX(index.ToString()),
                DtoX(calib.ToString())
             };

            byte[] temp = WriteComData(spcom, command);

            if (temp == null)
            {
                return false;
            }
            else if (temp.Length == 8)
            {
                if (temp[0] == Convert.ToInt32(address))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the stored calibration bytes: FM75 values from register 0x00 and DS18b20 values
        /// from 0x20, one register per probe. Each read runs only when the matching count is above
        /// zero.
        /// </summary>
        public static void GetRFxiaozhun(Device device, SerialPort spcom)
        {
            string[] command_FM = new string[]
                 {
                    DtoX(device.Address),
                    "03",
                    "00",
                    "00",
                    "00",
                    DtoX(device.FmCount.ToString())
                 };

            string[] command_DS18 = new string[]
                 {
                    DtoX(device.Address),
                    "03",
                    "00",
                    "20",
                    "00",
                    DtoX(device.Ds18Count.ToString())
                 };

            if (device.FmCount > 0)
                GetFMxiaozhun(device, spcom, command_FM);

            if (device.Ds18Count > 0)
                GetDs18b20(device, spcom, command_DS18);
        }

        /// <summary>
        /// Walks the reply from byte 3 in (probe index, value) pairs up to the last two bytes. The
        /// index is a position in the whole device.Probelist, not among DS18b20 probes only. 255 is
        /// stored as 0 and other values as they are, so only 0–254 can appear. E.g. a 7-byte reply
        /// with bytes 3–4 = 2, 5 sets Probelist[2].Calibration to 5.
        /// </summary>
        public static void GetDs18b20(Device device, SerialPort spcom, string[] command)
        {
            byte[] result = WriteComData(spcom, command);
            if (result != null)
            {
                for (int i = 3; i < result.Length - 2; i += 2)
                {
                    var valueIndex = i + 1;
                    var probeIndex = result[i];
                    var p = device.Probelist[probeIndex];

                    if (result[valueIndex] == 255)
                        p.Calibration = 0;
                    else
                        p.Calibration = result[valueIndex];
                }
            }
        }

        /// <summary>
        /// Uses the same pairing as GetDs18b20, but the first byte of each pair is looked up as a
        /// probe ID (FM75 IDs are bit numbers such as "2"). The value byte is decoded by
        /// caozuodata: last digit 4 or 5 gives a whole number, 0–3 a fraction, and odd codes a
        /// negative value. So 125 → −12, 150 → 1.5, 152 → 0.15, 153 → −0.15. The byte 255, bytes
        /// below 10 and last digits 6–9 give 0.
        /// </summary>
        public static void GetFMxiaozhun(Device device, SerialPort spcom, string[] command)
        {
            byte[] result = WriteComData(spcom, command);
            if (result != null)
            {
                for (int i = 3; i < result.Length - 2; i += 2)
                {
                    var valueIndex = i + 1;

                    var p = GetProbeById(result[i].ToString(), device);
                    string endstr = "";
                    int count = 0;
                    var result2 = caozuodata(result[valueIndex], ref endstr, ref count);
                    if (result2 != null)
                    {
                        // The 255 check comes after decoding because caozuodata turns 255 into 25
                        // with code 5, which would otherwise give −25.
                        if (result[valueIndex] == 255)
                        {
                            p.Calibration = 0;
                        }
                        else
                        {
                            if (endstr == "4")
                                p.Calibration = (int)result2;
                            else if (endstr == "5")
                                p.Calibration = -(int)result2;
                            else if (endstr == "0" || endstr == "2")
                                p.Calibration = (int)result2 / Math.Pow(10, count);
                            else if (endstr == "1" || endstr == "3")
                                p.Calibration = -((int)result2 / Math.Pow(10, count));
                            else
                                p.Calibration = 0;
                        }
                    }
                    else
                    {
                        p.Calibration = 0;
                    }

                }
            }
        }

        /// <summary>
        /// Splits the decimal text of refdata into its last digit (endstr) and the digits before
        /// it, which are returned as a number. count is the number of decimal places GetFMxiaozhun
        /// shifts by: codes 0/1 give one fewer than the leading digits, 2/3 give all of them, and
        /// 4/5 or other codes give 0. E.g. 152 → endstr "2", result 15, count 2; 150 → "0", 15, 1.
        /// </summary>
        public static int? caozuodata(byte refdata, ref string endstr, ref int count)
        {
            string text = refdata.ToString();
            endstr = text.Substring(text.Length - 1, 1);

            string number = text.Substring(0, text.Length - 1);

            count = 0;
            if (number.Length >= 1)
            {
                if (endstr == "0" || endstr == "1")
                {
                    count = number.Length - 1;
                }
                else if (endstr == "2" || endstr == "3")
                {
                    count = number.Length;
                }
                else if (endstr == "4" || endstr == "5")
                {
                    count = 0;
                }
            }

            int? result = null;
            try
            {
                // A single-digit byte leaves number empty, so the conversion throws and null is
                // returned. The caller then sets the calibration to 0.
                result = Convert.ToInt32(number);
            }
            catch (Exception ex)
            {

            }

            return result;
        }
        #endregion
        #region 添加探头方法
        /// <summary>
        /// Reads one register at 0x80: byte 3 is a bitmask of FM75 positions and byte 4 the number
        /// of DS18b20 probes. Ds18Count is overwritten, but FmCount is only increased and Probelist
        /// only appended to. A second call therefore counts and adds the same FM75 probes again. No
        /// reply leaves the device unchanged.
        /// </summary>
        public static void GetRFProbe(Device device, SerialPort spcom)
        {
            string[] command_rec = new string[]
            {
                DtoX(device.Address),
                "04",
                "00",
                "80",
                "00",
                "01"
            };

            byte[] data = WriteComData(spcom, command_rec);

            if (data != null)
            {

                byte FM = data[3];
                int TEM = data[4];
                device.Ds18Count = TEM;

                GetFMProbe(FM, device);
                GetDs18b20Probe(TEM, device, spcom);
            }
        }

        /// <summary>
        /// Reads count DS18b20 IDs from register 0x60 on, four registers per ID. Up to seven IDs
        /// fit one request of count × 4 registers, e.g. count 3 sends "0C". For more than seven,
        /// the first request asks for 0x1C (28) registers, which is seven IDs, and a second asks
        /// for 4 registers from 0x61, so at most eight IDs are read. index carries across both
        /// replies, so the names continue B0, B1, and so on.
        /// </summary>
        public static void GetDs18b20Probe(int count, Device device, SerialPort spcom)
        {
            if (count == 0)
            {
                return;
            }

            byte[] data = null;
            string[] command_rec_DS18b20 = new string[]
            {

                DtoX(device.Address),
                "04",
                "00",
                "60",
                "00",
                DtoX(count.ToString())
            };

            int index = 0;
            if (count > 7)
            {
                //先读取第一帧
                command_rec_DS18b20[3] = "60";
                command_rec_DS18b20[5] = "1c";
                byte[] data1 = WriteComData(spcom, command_rec_DS18b20);
                // Extra 200 ms pause between the two requests, on top of WriteComData's own waits.
                System.Threading.Thread.Sleep(200);

                Get18b20Id(data1, device, ref index);

                //读取剩余部分数据
                command_rec_DS18b20[3] = "61";
                command_rec_DS18b20[5] = DtoX((4).ToString());
                data = WriteComData(spcom, command_rec_DS18b20);

                Get18b20Id(data, device, ref index);

            }
            else
            {
                command_rec_DS18b20[3] = "60";
                command_rec_DS18b20[5] = DtoX((count * 4).ToString());

                data = WriteComData(spcom, command_rec_DS18b20);

                Get18b20Id(data, device, ref index);
            }
        }

        /// <summary>
        /// Turns one reply into DS18b20 probes. refbyte[2] is the data byte count, and each 8 bytes
        /// from index 3 make one ID, written as decimal parts joined by '-'. Names are "B" plus the
        /// shared index, which rises by one per probe. A null reply adds nothing, 16 data bytes add
        /// two probes, and a remainder below 8 bytes is ignored.
        /// </summary>
        public static void Get18b20Id(byte[] refbyte, Device device, ref int index)
        {
            if (refbyte == null)
            {
                return;
            }
            var byteCount = refbyte[2];
            var pos = 3;
            for (int j = 0; j < byteCount / 8; j++)
            {
                Probe probe = new Probe();
                probe.Probetype = "DS18b20";
                probe.ProbeName = "B" + index;
                // tt counts the bytes of the current ID so that the eighth gets no trailing '-'.
                int tt = 0;
                for (int i = 0; i < 8; i++)
                {
                    tt++;
                    if (tt < 8)
                        probe.ProbeId = probe.ProbeId + refbyte[pos] + "-";
                    else
                        probe.ProbeId = probe.ProbeId + refbyte[pos];

                    pos++;
                    if (tt == 8)
                        break;
                }
                device.Probelist.Add(probe);
                index++;
            }

        }

        /// <summary>
        /// Adds one FM75 probe per set bit of refbyte; the bit number is both its ID and the suffix
        /// of its name. E.g. 0x05 → "101" → probes with IDs "0" and "2", named "F0" and "F2", and
        /// FmCount rises by 2. A zero byte adds nothing.
        /// </summary>
        public static void GetFMProbe(byte refbyte, Device device)
        {

            string strOne = Convert.ToString(refbyte, 2); //转二进制
            char[] bits = new char[strOne.Length];
            int pos = 0;

            foreach (char c in strOne)
            {
                // The text is reversed so that bits[0] is bit 0.
                bits[bits.Length - (pos + 1)] = c;
                pos++;
            }

            int bit = 0;

            if (strOne != "0")
            {
                foreach (char c in bits)
                {
                    if (c == '1')
                    {
                        Probe p = new Probe();
                        p.Probetype = "FM75";
                        p.ProbeId = bit.ToString();
                        p.ProbeName = "F" + bit;
                        device.Probelist.Add(p);
                        device.FmCount += 1;
                    }
                    bit++;
                }
            }
        }
        #endregion
        #region 继电器方法 DS2413
        /// <summary>
        /// Updates every probe with this ID, not just the first, to the given A and B states.
        /// Nothing is sent to the device.
        /// </summary>
        public static void SetProbe(string id, Device device, int a, int b)
        {
            foreach (Probe p in device.Probelist)
            {
                if (p.ProbeId == id)
                {
                    p.AIoState = a;
                    p.BIoState = b;
                }
            }
        }

        /// <summary>
        /// Applies the same A and B states to every DS2413 probe of the device, locally only.
        /// </summary>
        public static void SetALLProbe(Device device, int a, int b)
        {
            foreach (Probe p in device.Probelist)
            {
                if (p.Probetype == "DS2413")
                {
                    p.BIoState = b;
                    p.AIoState = a;
                }
            }
        }

        /// <summary>
        /// Sends state1 and state2 as given (hex text), with no probe ID in the frame. After an
        /// 8-byte reply it mirrors the pair into every DS2413 probe. Only the exact upper-case
        /// pairs update the probes: FC/03 → A 1, B 1; FF/00 → 0, 0; FE/01 → 1, 0; FD/02 → 0, 1. Any
        /// other pair is still sent and still returns true on an 8-byte reply.
        /// </summary>
        public static bool WriteAllDSState(Device device, SerialPort spcom, string state1, string state2)
        {
            bool result = false;

            string[] command = new string[]
            {
                DtoX(device.Address),
                "10",
                "00",
                "00",
                "00",
                "03",
                "06",
                "CC",
                "5A",
                state1,
                state2,
                "FF",
                "CC"
            };

            byte[] temp = WriteComData(spcom, command);
            if (temp == null)
            {
                result = false;
                return result;
            }
            else
            {
                if (temp.Length == 8)
                {
                    if (state1 == "FC" && state2 == "03")
                    {
                        SetALLProbe(device, 1, 1);
                    }
                    if (state1 == "FF" && state2 == "00")
                    {
                        SetALLProbe(device, 0, 0);
                    }
                    if (state1 == "FE" && state2 == "01")
                    {
                        SetALLProbe(device, 1, 0);
                    }
                    if (state1 == "FD" && state2 == "02")
                    {
                        SetALLProbe(device, 0, 1);
                    }

                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        /// <summary>
        /// Sends the state pair to the DS2413 whose ID is probeid, placed in slots 8–15. The reply
        /// is accepted when its first six bytes equal dabao's; dabao's last two bytes are not
        /// compared, and a reply shorter than six bytes fails. On success the pair table of
        /// WriteAllDSState updates the matching probes through SetProbe. The return value is true
        /// even for a pair that is not in the table.
        /// </summary>
        public static bool WriteDSState(Device device, string probeid, SerialPort spcom, string state1, string state2)
        {

            string[] command = new string[]
                 {
                    DtoX(device.Address),
                    "10",
                    "00",
                    "00",
                    "00",
                    "07",
                    "0e",
                    "55",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "5a",
                    state1,
                    state2,
                    "ff",
                    "cc"
                 };

            // Convert.ToByte reads device.Address as decimal, while the frame uses DtoX of the
            // same text.
            byte[] dabao = new byte[] { Convert.ToByte(device.Address), 0x10, 0x00, 0x00, 0x00, 0x07, 0x81, 0xCB };

            string[] ids = probeid.Split('-');

            int k = 8;
            for (int i = 0; i < ids.Length; i++)
            {
                command[k] = DtoX(ids[i]);
                k++;
            }

            byte[] temp = WriteComData(spcom, command);

            if (temp != null)
            {
                int n = 0;
                bool bfFlag = true;
                for (int i = 0; i < dabao.Length - 2; i++)
                {
                    if (i >= temp.Length || temp[i] != dabao[n])
                    {
                        bfFlag = false;
                    }
                    n++;
                }


                if (bfFlag == true)
                {
                    if (state1 == "FC" && state2 == "03")
                    {
                        SetProbe(probeid, device, 1, 1);
                    }
                    if (state1 == "FF" && state2 == "00")
                    {
                        SetProbe(probeid, device, 0, 0);
                    }
                    if (state1 == "FE" && state2 == "01")
                    {
                        SetProbe(probeid, device, 1, 0);
                    }
                    if (state1 == "FD" && state2 == "02")
                    {
                        SetProbe(probeid, device, 0, 1);
                    }
                }

                return bfFlag;
            }
            return false;
        }
        #endregion
        #region 操作DS2450方法
        /// <summary>
        /// 获取位比率
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static int GetBitbyte(int d)
        {
            // i ends as (1 << d) − 1 for d from 8 to 16, e.g. d = 12 gives 0xFFF. Any other d,
            // including bit counts below 8, gives 0, which makes GetDSV's voltage for that channel
            // 0.
            int i = 0;
            switch (d)
            {
                case 8:
                    i = 0xff;
                    break;
                case 9:
                    i = 0x1ff;
                    break;
                case 10:
                    i = 0x3ff;
                    break;
                case 11:
                    i = 0x7ff;
                    break;
                case 12:
                    i = 0xFFF;
                    break;
                case 13:
                    i = 0x1FFF;
                    break;
                case 14:
                    i = 0x3FFF;
                    break;
                case 15:
                    i = 0x7FFF;
                    break;
                case 16:
                    i = 0xFFFF;
                    break;
                default:
                    i = 0;
                    break;
            }
            return i;
        }
        /// <summary>
        /// Reads the four channel voltages of one DS2450 into probe. Three frames go out in order:
        /// command with no probe ID, then after 200 ms command1 with the ID in slots 8–15, then
        /// after 10 ms command2. Only the reply to command2 is used; the replies to the first two
        /// frames are not checked. The bit counts and ranges stored in probe by WriteDS2450ById,
        /// WriteDS2450 or ReadDS2450 drive the decoding.
        /// </summary>
        public static void GetDSV(string address, Probe probe, SerialPort spcom, out string msg)
        {
            msg = "";
            string StrHex = DtoX(address);
            string[] command = new string[]
                 {
                    StrHex,
                    "10",
                    "00",
                    "00",
                    "00",
                    "04",
                    "08",
                    "cc",
                    "3c",
                    "0f",
                    "00",
                    "ff",
                    "ff",
                    "ff",
                    "cc"
                 };
            string[] command1 = new string[]
            {
                StrHex,
                "10",
                "00",
                "00",
                "00",
                "0b",
                "16",
                "55",
                "00",
                "00",
                "00",
                "00",
                "00",
                "00",
                "00",
                "00",
                "aa",
                "00",
                "00",
                "ff",
                "ff",
                "ff",
                "ff",
                "ff",
                "ff",
                "ff",
                "ff",
                "ff",
                "ff"
            };

            string[] command2 = new string[]
                 {
                    StrHex,
                    "03",
                    "00",
                    "00",
                    "00",
                    "05"
                 };

            string[] ids = probe.ProbeId.Split('-');

            int k = 8;
            foreach (string i in ids)
            {
                command1[k] = DtoX(i);
                k++;
            }

            WriteComData(spcom, command);
            Thread.Sleep(200);
            WriteComData(spcom, command1);
            Thread.Sleep(10);
            byte[] result = WriteComData(spcom, command2);

            byte[] AD = result;

            // The reply is accepted only when interAD's 13-byte block (0xAA 0x00 0x00 plus reply
            // bytes 3–12) gives CRC16_C bytes 0x5B and 0x02. Otherwise all four voltages are set
            // to null and msg stays empty.
            byte[] CRC = CRC16_C(interAD(AD));

            if (CRC[0] != 0x5b || CRC[1] != 0x02)
            {
                probe.AVoltage = null;
                probe.BVoltage = null;
                probe.CVoltage = null;
                probe.DVoltage = null;
            }
            else
            {
                // All four bit counts must be set. A probe whose counts are still null gets an
                // error message and keeps its old voltages.
                if (probe.ABits == null || probe.BBits == null || probe.CBits == null || probe.DBits == null)
                {
                    if (!_RF4432.Properties.Settings.Default.Language)
                        msg = address + "-" + probe.ProbeName + "DS2450出错了";
                    else
                        msg = address + "-" + probe.ProbeName + "DS2450 error";
                    return;
                }

                if (result != null)
                {
                    // Each channel takes two bytes, low byte first: 3–4 for A, 5–6 for B, 7–8 for
                    // C, 9–10 for D. The 16-bit value is shifted right by 16 − bits, masked,
                    // divided by 2^bits and multiplied by the range. E.g. ABits 12, AIr 5.12,
                    // bytes 0x00, 0x80: 32768 >> 4 = 2048, & 0xFFF = 2048, / 4096 = 0.5, × 5.12 =
                    // 2.56.
                    var ShuJu = 3;
                    for (int i = 0; i < 4; i++)
                    {

                        double FirstModel = result[ShuJu] + result[ShuJu + 1] * 256;

                        if ((i + 1) == 1)
                        {
                            int mask = GetBitbyte(probe.ABits.Value);
                            probe.AVoltage = (((result[ShuJu] + result[ShuJu + 1] * 256) >> (16 - probe.ABits.Value)) & mask) / (Math.Pow(2, probe.ABits.Value)) * probe.AIr.Value;
                            ShuJu += 2;
                        }
                        else if ((i + 1) == 2)
                        {
                            int mask = GetBitbyte(probe.BBits.Value);
                            probe.BVoltage = (((result[ShuJu] + result[ShuJu + 1] * 256) >> (16 - probe.BBits.Value)) & mask) / (Math.Pow(2, probe.BBits.Value)) * probe.BIr.Value;
                            ShuJu += 2;
                        }
                        else if ((i + 1) == 3)
                        {
                            int mask = GetBitbyte(probe.CBits.Value);
                            probe.CVoltage = (((result[ShuJu] + result[ShuJu + 1] * 256) >> (16 - probe.CBits.Value)) & mask) / (Math.Pow(2, probe.CBits.Value)) * probe.CIr.Value;
                            ShuJu += 2;
                        }
                        else if ((i + 1) == 4)
                        {
                            int mask = GetBitbyte(probe.DBits.Value);
                            probe.DVoltage = (((result[ShuJu] + result[ShuJu + 1] * 256) >> (16 - probe.DBits.Value)) & mask) / (Math.Pow(2, probe.DBits.Value)) * probe.DIr.Value;
                            ShuJu += 2;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else
                {
                    if (!_RF4432.Properties.Settings.Default.Language)
                        msg = "设备:" + address + "端口:" + spcom.PortName + "端口设置错误或该设备不存在!";
                    else
                        msg = "Device: " + address + "Port: " + spcom.PortName + "Port is set incorrectly, or the device does not exist!";
                }
            }

        }

        /// <summary>
        /// Reads the A and B states of one DS2413 into probe. command, carrying the probe ID, goes
        /// first, and a 5-byte reply to it is compared with dabao. When that comparison sets
        /// bfFlag, the method stops with "&lt;name&gt;error". Otherwise command1 reads the state,
        /// and byte 3 of its reply maps as: 0xF0 → A 1, B 1; 0x0F → 0, 0; 0x3C → 1, 0; 0xC3 → 0, 1.
        /// Other values leave the states unchanged.
        /// </summary>
        public static void GetDSState(string address, Probe probe, SerialPort spcom, out string msg)
        {
            msg = "";
            string StrHex = DtoX(address);
            string[] command = new string[]
                 {
                    StrHex,
                    "10",
                    "00",
                    "00",
                    "00",
                    "06",
                    "0c",
                    "55",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "f5",
                    "ff",
                    "cc"
                 };

            string[] command1 = new string[]
            {
                StrHex,
                "03",
                "00",
                "00",
                "00",
                "01",
                "02"
            };

            byte[] dabao = new byte[] { Convert.ToByte(address), 0x90, 0x04, 0x4D, 0xC3 };


            string[] ids = probe.ProbeId.Split('-');

            int k = 8;
            // A part that DtoX cannot parse throws before k is incremented. The exception is
            // swallowed, so the following parts each move one slot to the left.
            foreach (string i in ids)
            {
                try
                {
                    command[k] = DtoX(i);
                    k++;
                }
                catch (Exception ex)
                {

                }
            }

            byte[] selectReply = WriteComData(spcom, command);
            if (selectReply == null)
            {
                if (!_RF4432.Properties.Settings.Default.Language)
                    msg = "设备:" + address + "端口:" + spcom.PortName + "端口设置错误或该设备不存在!";
                else
                    msg = "Device: " + address + "Port:" + spcom.PortName + " Port is set incorrectly, or the device does not exist!";

                return;
            }
            bool bfFlag = false;
            if (selectReply.Length == 5)
            {
                for (int i = 0; i < selectReply.Length; i++)
                {
                    try
                    {
                        if (dabao[i] == selectReply[i])
                        {
                            bfFlag = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }

            if (bfFlag == true)
            {
                msg = probe.ProbeName + "error";

                return;
            }

            byte[] stateReply = WriteComData(spcom, command1);
            if (stateReply == null)
            {
                return;
            }
            if (stateReply.Length > 0)
            {
                // A reply shorter than four bytes throws on stateReply[3]; that is caught and the
                // states stay as they were.
                try
                {
                    if (stateReply[3] == 0xF0)
                    {
                        probe.BIoState = 1;
                        probe.AIoState = 1;
                    }

                    if (stateReply[3] == 0x0F)
                    {
                        probe.AIoState = 0;
                        probe.BIoState = 0;
                    }

                    if (stateReply[3] == 0x3C)
                    {
                        probe.AIoState = 1;
                        probe.BIoState = 0;
                    }

                    if (stateReply[3] == 0xC3)
                    {
                        probe.BIoState = 1;
                        probe.AIoState = 0;
                    }

                }
                catch (Exception ex)
                {

                }
            }
            else
            {
                msg =probe.ProbeName + "error";
            }
        }
        #endregion
        #region 校准设备方法
        /// <summary>
        /// Writes the new address to register 0x20. A 5-byte exception reply counts as failure and
        /// any other reply as success. On success Device.Address is set to the new address.
        /// </summary>
        public static bool UpdateAddress(Device device, string newaddress, SerialPort spcom)
        {
            string StrHex1 = DtoX(newaddress);
            string StrHex = DtoX(device.Address);
            bool result = false;
            string[] command = new string[]
                 {
                    StrHex,
                    "10",
                    "00",
                    "20",
                    "00",
                    "01",
                    "02",
                    StrHex1,
                    "ff"
                 };

            byte[] buffer = WriteComData(spcom, command);

            if (buffer == null)
            {
                result = false;
                return result;
            }
            else if (buffer.Length == 5)
            {
                result = false;
                return result;
            }
            else
            {
                // Address is stored as the caller's text, so it should be in the decimal form the
                // other methods expect, e.g. "07" rather than "7" for IsExist.
                device.Address = newaddress;
                result = true;
                return result;
            }
        }

        /// <summary>
        /// Reads the calibration of one probe into probe.Calibration; address is used as given, so
        /// it must be hex text. command2 with the probe ID goes first and its reply is ignored.
        /// command3 then reads two registers, and bytes 5 (value) and 6 (sign and scale) of that
        /// reply are decoded.
        /// </summary>
        public static void GetCalibration(string address, Probe probe, SerialPort spcom, out string msg)
        {
            msg = "";
            string[] command2 = new string[]
                 {
                    address,
                    "10",
                    "00",
                    "00",
                    "00",
                    "07",
                    "0E",
                    "55",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "BE",
                    "FF",
                    "FF",
                    "FF",
                    "FF"
                 };
            string[] command3 = new string[]
                {
                    address,
                    "03",
                    "00",
                    "00",
                    "00",
                    "02"
                };

            //读取
            int k = 8;
            var ds = probe.ProbeId.Split('-');
            foreach (string i in ds)
            {
                command2[k] = DtoX(i);
                k++;
            }

            WriteComData(spcom, command2);
            byte[] CalibrationData = WriteComData(spcom, command3);

            if (CalibrationData != null && CalibrationData.Length != 5)
            {
                // 255 in both bytes is stored as 0.
                if (CalibrationData[5] == 255 && CalibrationData[6] == 255)
                {
                    probe.Calibration = 0;
                }
                else
                {
                    // The decimal text of byte 6 sets sign and scale: a '1' makes the value
                    // positive, otherwise a '2' makes it negative. The digits after that digit
                    // give the number of decimal places. E.g. byte 5 = 15 with byte 6 = 10 gives
                    // 1.5, with byte 6 = 20 gives −1.5, and with byte 6 = 1 gives 15. A byte 6
                    // that contains neither digit leaves Calibration unchanged.
                    if (CalibrationData[6].ToString().Contains("1"))
                    {
                        int b = CalibrationData[6].ToString().IndexOf('1');
                        string c = CalibrationData[6].ToString().Substring(b + 1);

                        if (c != "")
                            probe.Calibration = CalibrationData[5] / Math.Pow(10, c.Length);
                        else
                            probe.Calibration = CalibrationData[5];
                    }
                    else if (CalibrationData[6].ToString().Contains("2"))
                    {
                        int b = CalibrationData[6].ToString().IndexOf('2');
                        string c = CalibrationData[6].ToString().Substring(b + 1);

                        if (c != "")
                            probe.Calibration = -CalibrationData[5] / Math.Pow(10, c.Length);
                        else
                            probe.Calibration = -CalibrationData[5];
                    }
                }


            }
            else
            {
                msg = "获取校准值出错了";
            }
        }

        /// <summary>
        /// Encodes calibration (decimal text such as "-1.5") as two bytes, writes them to the
        /// probe, then sends arry1. A reply longer than 5 bytes counts as success and stores the
        /// parsed value in probe.Calibration. The first byte is the absolute value scaled to a
        /// whole number, which must stay at most 255. The second is decimal text "01" or "02" for
        /// the sign, followed by one zero per character after the point, then passed through DtoX.
        /// E.g. "-1.5" gives value 15 and sign text "020", sent as "0F" and "14", and
        /// GetCalibration turns bytes 15 and 20 back into −1.5; "3" sends "03" and "01".
        /// </summary>
        public static bool WriteCalibration(string address, Probe probe, SerialPort spcom, string calibration, out string msg)
        {
            msg = "";
            bool result = false;
            string HXcalibration = "01";

            if (Convert.ToDouble(calibration) < 0)
            {
                HXcalibration = "02";
            }

            int a = calibration.IndexOf('.');
            int c = 1;
            if (a != -1)
            {
                string d = calibration.Substring(1 + a);
                bool jm = false;
                foreach (char e in d)
                {
                    if (Convert.ToInt32(e) != 0)
                    {
                        jm = true;
                    }
                }
                if (jm)
                    c = d.Length;
            }


            if (a != -1)
            {
                for (int n = 0; n < c; n++)
                {
                    HXcalibration += "0";
                }
            }



            string Value;
            if (a != -1)
                Value = (Math.Abs(Convert.ToDouble(calibration) * (Math.Pow(10, c)))).ToString();
            else
                Value = Math.Abs(Convert.ToDouble(calibration)).ToString();

            string[] arry = new string[]
                 {
                    address,
                    "10",
                    "00",
                    "00",
                    "00",
                    "06",
                    "0C",
                    "55",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "0",
                    "4E",
                    DtoX(Value),
                    DtoX(HXcalibration)
                 };


            string[] arry1 = new string[]
                {
                    address,
                    "10",
                    "00",
                    "00",
                    "00",
                    "01",
                    "02",
                    "CC",
                    "48"
                };

            //写入
            int k = 8;
            var ds = probe.ProbeId.Split('-');
            foreach (string i in ds)
            {
                arry[k] = DtoX(i);
                k++;
            }
            // The reply to the first frame is ignored. After a 500 ms pause, only the reply to
            // arry1 decides the result.
            WriteComData(spcom, arry);

            Thread.Sleep(500);

            byte[] Result = WriteComData(spcom, arry1);

            // Any reply longer than 5 bytes counts as success, so a 5-byte reply is treated as
            // failure.
            if (Result != null && Result.Length > 5)
            {
                probe.Calibration = Convert.ToDouble(calibration);
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// 获取DS18B20探头单个探头的温度
        /// </summary>
        /// <param name="address"></param>
        /// <param name="probe"></param>
        /// <param name="spcom"></param>
        /// <param name="msg"></param>
        public static void GetTem(string address, Probe probe, SerialPort spcom, out string msg)
        {
            // Three frames go out in order: qlcommand with no probe ID, cindices with the ID in
            // slots 8–15, then the read frame in dabao. Here dabao is a command, unlike the byte
            // arrays of that name elsewhere. Only the first and last replies are examined.
            msg = "";
            string Strhex = DtoX(address);
            //清理校准值
            string[] qlcommand = new string[]
            {
                Strhex,
               "10",
               "00",
               "00",
               "00",
               "01",
               "02",
               "cc",
               "44"
            };

            //重新设置探头
            string[] cindices = new string[]
             {
                Strhex,
                "10",
                "00",
                "00",
                "00",
                "06",
                "0c",
                "55",
                "0",
                "0",
                "0",
                "0",
                "0",
                "0",
                "0",
                "0",
                "BE",
                "FF",
                "FF"
             };

            //读取
            string[] dabao = new string[]
            {
                Strhex,
                "03",
                "00",
                "00",
                "00",
                "01"
            };

            // A 5-byte reply to qlcommand is compared with dabaoDATA, and a match ends the method
            // with an error message; address is read as decimal here.
            byte[] dabaoDATA = new byte[] { Convert.ToByte(address), 0x90, 0x04, 0x4D, 0xC3 };


            byte[] temReply = null;

            string[] ids = probe.ProbeId.Split('-');

            int n = 8;


            for (int i = 0; i < ids.Length; i++)
            {
                cindices[n] = DtoX(ids[i]);
                n++;
            }

            byte[] ClearCalibration = WriteComData(spcom, qlcommand);

            bool cf = false;
            if (ClearCalibration == null)
            {
                if (!_RF4432.Properties.Settings.Default.Language)
                {
                    msg = "设备:" + address + "端口:" + spcom.PortName + "端口设置错误或该设备不存在!";
                }
                else
                {
                    msg= "Device: " + address + "Port: " + spcom.PortName + " Port is set incorrectly, or the device does not exist!";
                }
            }
            else
            {
                // Only a 5-byte reply is compared; a reply of any other length goes straight on to
                // the next frames.
                if (ClearCalibration.Length == 5)
                {
                    for (int i = 0; i < ClearCalibration.Length; i++)
                    {
                        if (ClearCalibration[i] == dabaoDATA[i])
                        {
                            cf = true;
                        }
                    }
                }

                if (cf == true)
                {
                    // Here Language true gives English and false Chinese, the same choice the
                    // other messages make with the test written the other way round.
                    if (_RF4432.Properties.Settings.Default.Language)
                    {
                        msg = "Device:" + address + " ProbeName:" + probe.ProbeName + " eror";
                    }
                    else
                    {
                        msg = "设备：" + address + "探头名称:" + probe.ProbeName + " 错误";
                    }
                    return;
                }

                WriteComData(spcom, cindices);

                //读取温度
                temReply = WriteComData(spcom, dabao);

                if (temReply != null)
                {
                    // Byte 2 must be 2. Byte 4 is the high byte and byte 3 the low byte, the
                    // reverse of GetDs18b20Data, and the short cast makes values from 0x8000 up
                    // negative. E.g. 0x91, 0x01 → 401 × 0.0625 = 25.0625; 0x5E, 0xFF → −162 ×
                    // 0.0625 = −10.125. probe.Calibration is then added.
                    if (temReply[2] == 0x02)
                    {
                        probe.Tem = (short)(temReply[4] * 256 + temReply[3]) * 0.0625 + probe.Calibration;
                    }
                }
            }

        }
        #endregion
    }
}
