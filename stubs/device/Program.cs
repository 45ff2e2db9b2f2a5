// Stand-in for the RF4432 receivers on one RS-485 bus (hardware these machines lack). It opens the
// device end of a pty pair (run with the ioctl shim, see ../ttyshim.c) at 38400 8N1 and answers
// Modbus RTU frames as the receivers do: only frames with a good CRC, only for its own addresses,
// each reply in one write. Temperatures come from a text file that is read again on every request:
// one line per probe, "<address> <probe> <celsius>", where probe F<bit> is an FM75 on that bit of
// the FM mask and B<n> the n-th DS18B20. Addresses are those of the file; a device moved to a new
// address keeps reading the lines of its first address.
// Usage: mono RF4432Device.exe <tty> <temperature file>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;

/// <summary>
/// Main makes one Receiver per distinct address in the temperature file. Each holds its FM75 bits
/// sorted ascending and its DS18B20 count. The first gets signal 235 and battery 2046, and each
/// later one gets 200 and 100 less battery (1946 for the second). The loop then serves the port
/// forever. ReadFrame waits for a byte and keeps collecting until a 20 ms sleep brings no more.
/// Answer picks a reply by function code and start register, and Reply appends the CRC low byte
/// first. Relay, address and calibration writes change only the Receiver in memory, so they last
/// until the process ends.
/// </summary>
class Receiver
{
    public string FileAddress;
    public byte Address;
    public bool Relay;
    public byte Signal;
    public int Battery;
    public List<int> FmBits = new List<int>();
    public int DsCount;
    public Dictionary<int, byte> FmCalibration = new Dictionary<int, byte>();
    public Dictionary<int, byte> DsCalibration = new Dictionary<int, byte>();
}

static class Program
{
    static string file;
    static readonly List<Receiver> receivers = new List<Receiver>();

    const string Default = "# address probe celsius (F<bit> = FM75, B<n> = DS18B20)\n05 F0 25.50\n05 F2 26.00\n05 B0 22.25\n05 B1 23.00\n06 B0 20.00\n06 B1 21.50\n06 B2 19.75\n";

    static void Main(string[] args)
    {
        file = args[1];
        if (!File.Exists(file))
            File.WriteAllText(file, Default);
        foreach (var g in Lines().GroupBy(l => l[0]))
        {
            Receiver r = new Receiver { FileAddress = g.Key, Address = byte.Parse(g.Key), Signal = (byte)(receivers.Count == 0 ? 235 : 200), Battery = 2046 - 100 * receivers.Count };
            r.FmBits = g.Where(l => l[1][0] == 'F').Select(l => int.Parse(l[1].Substring(1))).OrderBy(b => b).ToList();
            r.DsCount = g.Count(l => l[1][0] == 'B');
            receivers.Add(r);
        }
        SerialPort port = new SerialPort(args[0], 38400, Parity.None, 8, StopBits.One);
        port.Open();
        Console.WriteLine("RF4432 stand-in on " + args[0] + ": " + string.Join(", ", receivers.Select(r => r.FileAddress)));
        while (true)
        {
            byte[] frame = ReadFrame(port);
            byte[] reply = Answer(frame);
            if (reply != null)
                port.Write(reply, 0, reply.Length);
        }
    }

    static List<string[]> Lines()
    {
        return File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#"))
            .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)).ToList();
    }

    static double Temperature(Receiver r, string probe)
    {
        string[] line = Lines().First(l => l[0] == r.FileAddress && l[1] == probe);
        return double.Parse(line[2], CultureInfo.InvariantCulture);
    }

    static byte[] ReadFrame(SerialPort port)
    {
        List<byte> frame = new List<byte>();
        while (port.BytesToRead == 0)
            Thread.Sleep(5);
        while (port.BytesToRead > 0)
        {
            byte[] buf = new byte[port.BytesToRead];
            port.Read(buf, 0, buf.Length);
            frame.AddRange(buf);
            Thread.Sleep(20);
        }
        return frame.ToArray();
    }

    static ushort Crc(IEnumerable<byte> data)
    {
        ushort crc = 0xFFFF;
        foreach (byte b in data)
        {
            crc ^= b;
            for (int i = 0; i < 8; i++)
                crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
        }
        return crc;
    }

    static byte[] Reply(params IEnumerable<byte>[] parts)
    {
        List<byte> reply = parts.SelectMany(p => p).ToList();
        ushort crc = Crc(reply);
        reply.Add((byte)(crc & 0xFF));
        reply.Add((byte)(crc >> 8));
        return reply.ToArray();
    }

    static byte[] Int16(double value)
    {
        short v = (short)Math.Round(value);
        return new[] { (byte)(v >> 8), (byte)v };
    }

    static byte[] Answer(byte[] f)
    {
        if (f.Length < 8 || Crc(f.Take(f.Length - 2)) != (f[f.Length - 2] | f[f.Length - 1] << 8))
            return null;
        Receiver r = receivers.FirstOrDefault(x => x.Address == f[0]);
        if (r == null)
            return null;
        byte fn = f[1];
        int start = f[2] << 8 | f[3];
        byte[] head = f.Take(6).ToArray();
        var data = new List<byte>();
        if (fn == 0x04 && start == 0x80)
        {
            int mask = r.FmBits.Sum(b => 1 << b);
            data.AddRange(new[] { (byte)mask, (byte)r.DsCount });
        }
        else if (fn == 0x04 && start == 0x00)
            foreach (int bit in r.FmBits)
                data.AddRange(Int16(Temperature(r, "F" + bit) * 256));
        else if (fn == 0x04 && start == 0x20)
            for (int i = 0; i < r.DsCount; i++)
            {
                byte cal;
                int calibration = r.DsCalibration.TryGetValue(r.FmBits.Count + i, out cal) && cal != 255 ? cal : 0;
                data.AddRange(Int16((Temperature(r, "B" + i) + calibration) * 16));
            }
        else if (fn == 0x04 && start >= 0x60 && start < 0x80)
            for (int i = 0; i < Math.Min(r.DsCount, 7); i++)
                data.AddRange(new byte[] { 0x28, r.Address, (byte)i, 0x5A, 0x31, 0x0B, 0x00, (byte)(0xA0 + i) });
        else if (fn == 0x03 && start == 0x40)
            data.AddRange(new[] { (byte)(r.Battery >> 8), (byte)r.Battery });
        else if (fn == 0x03 && start == 0x50)
            data.AddRange(new[] { r.Signal, (byte)0 });
        else if (fn == 0x03 && start == 0x00)
            foreach (int bit in r.FmBits)
            {
                byte code;
                data.AddRange(new[] { (byte)bit, r.FmCalibration.TryGetValue(bit, out code) ? code : (byte)255 });
            }
        else if (fn == 0x03 && start == 0x20)
            for (int i = 0; i < r.DsCount; i++)
            {
                byte cal;
                int index = r.FmBits.Count + i;
                data.AddRange(new[] { (byte)index, r.DsCalibration.TryGetValue(index, out cal) ? cal : (byte)255 });
            }
        else if (fn == 0x01)
            return Reply(new byte[] { r.Address, 0x01, 0x01, (byte)(r.Relay ? 1 : 0) });
        else if (fn == 0x0F)
        {
            r.Relay = f[7] == 1;
            return Reply(head);
        }
        else if (fn == 0x10)
        {
            if (start == 0xA0)
                r.Address = f[7];
            else if (start == 0x00)
                r.FmCalibration[f[7]] = f[8];
            else if (start == 0x20)
                r.DsCalibration[f[7]] = f[8];
            return Reply(head);
        }
        else
            return null;
        return Reply(new byte[] { r.Address, fn, (byte)data.Count }, data);
    }
}
