// Stand-in for the serial instruments that eXport imports from: the OLTS-85 (reached through
// ZALRONEX.Device's SerialConnection and DeviceHost) and the MPO-LP (ZALRONEX.MPO's
// VMPO_SerialConnection and VMPO_DeviceHost). It plugs in as a USB serial device would: socat makes
// a pseudo-terminal at PORT (default /dev/ttyUSB158E), the port is entered in Mono's registry under
// USB VID 158E / PID 0805 where SerialConnection looks for it, and the commands the hosts send are
// answered from the results folder it is given:
//   idn.txt                                  the *IDN? reply
//   PROJECT/TIER1/LABEL.NUM.txt               a loss result, one KEY,value line per field
//   PROJECT/MSCOPE/LABEL.NUM.txt              an inspection result, likewise
//   PROJECT/MSCOPE/LABEL.NUM.TYPE.EXT         its images and report (TYPE hm, lm, thm, tlm, pfr)
//   LabelLists/NAME                           label lists written by :SYSTEM:PROJ:CREA:LBL:LIST
// Enter or the end of input unplugs it. One instrument is plugged in at a port at a time: a second
// stand-in for the same port (another test run, say) waits until the first is unplugged.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace SerialInstrument
{
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: mono SerialInstrument.exe RESULTS_FOLDER [PORT]");
				return 2;
			}
			string folder = Path.GetFullPath(args[0]);
			string port = args.Length > 1 ? args[1] : "/dev/ttyUSB158E";
			string inner = Path.Combine(Path.GetTempPath(), "SerialInstrument-" + Process.GetCurrentProcess().Id);
			FileStream plug = new FileStream(Path.Combine(Path.GetTempPath(), "SerialInstrument-" + Path.GetFileName(port) + ".lock"),
				FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			flock((int)plug.SafeFileHandle.DangerousGetHandle(), 2 /* LOCK_EX, released when the process ends */);

			ProcessStartInfo psi = new ProcessStartInfo("socat",
				"pty,raw,echo=0,link=" + port + " pty,raw,echo=0,link=" + inner);
			psi.UseShellExecute = false;
			Process socat = Process.Start(psi);
			try
			{
				for (int i = 0; i < 50 && !(File.Exists(port) && File.Exists(inner)); i++)
				{
					Thread.Sleep(100);
				}
				if (!File.Exists(port) || !File.Exists(inner))
				{
					Console.Error.WriteLine("socat made no pseudo-terminal at " + port);
					return 1;
				}
				register(port);

				Instrument instrument = new Instrument(folder);
				FileStream input = new FileStream(inner, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				FileStream output = new FileStream(inner, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
				Thread serve = new Thread(() => instrument.Serve(input, output));
				serve.IsBackground = true;
				serve.Start();

				Console.WriteLine("ready " + port);
				Console.In.ReadLine();
				return 0;
			}
			finally
			{
				// SIGTERM lets socat remove its links.
				if (!socat.HasExited)
				{
					Process.Start("kill", socat.Id.ToString()).WaitForExit();
					if (!socat.WaitForExit(3000))
					{
						socat.Kill();
					}
				}
				GC.KeepAlive(plug);
			}
		}

		[DllImport("libc", SetLastError = true)]
		static extern int flock(int fd, int operation);

		// Windows keeps a USB serial device's entry after it is unplugged, so the entry is left;
		// SerialConnection only opens ports that are present as well.
		static void register(string port)
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(
				@"SYSTEM\CurrentControlSet\Enum\USB\VID_158E&PID_0805\" + Path.GetFileName(port) + @"\Device Parameters"))
			{
				key.SetValue("PortName", port);
				key.Flush();
			}
		}
	}
}
