// Stands in for a CM600 cable meter plugged into USB: it attaches to the HID stand-in bus that
// stubs/UsbHid's HIDDevice looks on (a folder: HID_DEVICES, else <temp>/hid; entry "04d8_0600" with
// its port on 127.0.0.1 and report lengths) and, on the read command (output report byte 1 =
// 0x52), sends its 256 file records of 96 bytes as 384 input reports of a report id and 64
// bytes. The records are built from a results file, one stored test a line:
//   file name,mode,pair 1 length,pair 2 length,pair 3 length,pair 4 length,NVP
// (lengths as the meter keeps them, mode the meter's mode flags, NVP as the meter keeps it: a
// fraction of the speed of light, 0.68 for 68 %, which eXport's CM600 window shows x100); the
// other records are empty.
// Usage: CM600Device <results file>   (stops on Enter or when its standard input closes)
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CM600Device
{
    public static class Program
    {
        private const int FILES = 256, FILE_SIZE = 96, PACKET = 64, REPORT = PACKET + 1;
        private const byte READ_COMMAND = 0x52;

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: CM600Device <results file>");
                return 1;
            }
            using (Attach(args[0]))
            {
                Console.WriteLine("attached");
                Console.In.ReadLine();
            }
            return 0;
        }

        /// <summary>Plugs the meter in with the results of the file given; Dispose unplugs it.</summary>
        public static IDisposable Attach(string resultsFile)
        {
            byte[] flash = Records(File.ReadAllLines(resultsFile));
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string bus = Environment.GetEnvironmentVariable("HID_DEVICES");
            if (string.IsNullOrEmpty(bus))
                bus = Path.Combine(Path.GetTempPath(), "hid");
            Directory.CreateDirectory(bus);
            string entry = Path.Combine(bus, "04d8_0600");
            File.WriteAllText(entry, ((IPEndPoint)listener.LocalEndpoint).Port + " " + REPORT + " " + REPORT);
            new Thread(() => Serve(listener, flash)) { IsBackground = true }.Start();
            return new Plug(() => { File.Delete(entry); listener.Stop(); });
        }

        private class Plug : IDisposable
        {
            private readonly Action unplug;

            public Plug(Action unplug)
            {
                this.unplug = unplug;
            }

            public void Dispose()
            {
                unplug();
            }
        }

        private static void Serve(TcpListener listener, byte[] flash)
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Answer(client, flash)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
        }

        private static void Answer(TcpClient client, byte[] flash)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte[] command = new byte[REPORT];
                    while (ReadFull(stream, command))
                    {
                        if (command[1] != READ_COMMAND)
                            continue;
                        byte[] report = new byte[REPORT];
                        for (int offset = 0; offset < flash.Length; offset += PACKET)
                        {
                            Array.Copy(flash, offset, report, 1, PACKET);
                            stream.Write(report, 0, report.Length);
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private static bool ReadFull(Stream stream, byte[] buffer)
        {
            for (int got = 0; got < buffer.Length; )
            {
                int n = stream.Read(buffer, got, buffer.Length - got);
                if (n <= 0)
                    return false;
                got += n;
            }
            return true;
        }

        /// <summary>The meter's file area: a record a result, laid out as eXport's CM600FileType reads it (little-endian, packed).</summary>
        private static byte[] Records(string[] lines)
        {
            byte[] flash = new byte[FILES * FILE_SIZE];
            int n = 0;
            foreach (string line in lines)
            {
                string[] f = line.Split(',');
                if (f.Length < 7 || n == FILES)
                    continue;
                using (BinaryWriter w = new BinaryWriter(new MemoryStream(flash, n * FILE_SIZE, FILE_SIZE)))
                {
                    w.Write(0x5555AAAEu);                               // valid
                    for (int p = 2; p <= 5; p++)                         // pair 1-4 length
                        w.Write(float.Parse(f[p], CultureInfo.InvariantCulture));
                    w.Write(float.Parse(f[6], CultureInfo.InvariantCulture)); // NVP
                    w.Write(0f); w.Write(0f); w.Write(0f);               // Enet volts min, high, amps
                    w.Write((ushort)n);                                  // File_Number
                    byte[] name = new byte[22];
                    Encoding.ASCII.GetBytes(f[0], 0, Math.Min(f[0].Length, 21), name, 0);
                    w.Write(name);                                       // File_Name
                    w.Write(ushort.Parse(f[1], CultureInfo.InvariantCulture)); // mode
                }
                n++;
            }
            return flash;
        }
    }
}
