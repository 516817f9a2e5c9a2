using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace ZALRONEX.Device
{
	public class SerialConnection :
		ABaseDeviceConnection
	{	
		SerialPort _serial;

		public event EventHandler DeviceConnected;
		public event EventHandler DeviceDisconnected;

		/// <summary>
		/// Only serial ports whose registry entry matches these IDs are ever opened.
		/// </summary>
		private HardwareID _id = new HardwareID("158E", "0805");
		private DriveDetector _detector = new DriveDetector();
		
		#region Constructor(s)
		public SerialConnection()
		{
			// hook up device watcher events
			_detector.DeviceArrived += new DriveDetectorEventHandler(_detector_DeviceArrived);
			_detector.DeviceRemoved += new DriveDetectorEventHandler(_detector_DeviceRemoved);

			// Opens the port at once if the instrument is already plugged in. No DeviceConnected
			// event is raised for this first scan.
			tryAddDevice();
		}
		#endregion

		#region Serial methods
		public override void Dispose()
		{
			if (_serial != null)
			{
				_serial.Close();
				_serial.Dispose();
			}
		}
		#endregion

		#region Drive methods
		private void _detector_DeviceRemoved(object sender, DriveDetectorEventArgs e)
		{
			// The rescan runs only while someone listens. The event fires only when no matching
			// port remains and the old one has been closed.
			if (DeviceDisconnected != null && tryRemoveDevice())
			{
				DeviceDisconnected(this, EventArgs.Empty);
			}
		}

		void _detector_DeviceArrived(object sender, DriveDetectorEventArgs e)
		{
			// Any drive arrival triggers a rescan, not only this instrument. The event fires when
			// a matching port is opened.
			if (DeviceConnected != null && tryAddDevice())
			{
				DeviceConnected(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Trys to remove the device from the COM port list
		/// </summary>
		/// <returns>true if a device was removed</returns>
		private bool tryRemoveDevice()
		{
			// A failed rescan counts as a removal: false from tryAddDevice means the old port was
			// closed and dropped.
			return !tryAddDevice();
		}

		/// <summary>
		/// Checks if the connected serial device is one of our OLTS's
		/// </summary>
		/// <returns>true if the connected device is an OLTS</returns>
		private bool tryAddDevice()
		{
			string[] comports;
			List<string> ourports;

			// A port qualifies only if it is present now and also listed in the registry. The
			// first match wins.
			comports = SerialPort.GetPortNames();
			ourports = comPortNames(_id);

			foreach (string comport in comports)
			{
                if (ourports.Contains(comport))
				{
					if (_serial != null && _serial.IsOpen && _serial.PortName == comport)
						return true;
					if (_serial != null)
					{
						_serial.Close();
						_serial.Dispose();
					}
					_serial = new SerialPort(comport);

                    _serial.ReadBufferSize = 100000;

                    _serial.DtrEnable = true;
                    _serial.Handshake = Handshake.None;
                    _serial.StopBits = StopBits.One;
                    _serial.DataBits = 8;
                    _serial.Parity = Parity.None;
                    // This replaces the 100000 set above, so the buffer ends up at 16384 bytes.
                    _serial.ReadBufferSize = 1024 * 16; // 16k min
                    _serial.Encoding = Encoding.UTF8;
                    // read throws TimeoutException if no complete CRLF-terminated line arrives
                    // within this time.
                    _serial.ReadTimeout = 5000; // 5 s
                    _serial.NewLine = "\r\n";
                    _serial.Open();

                    return true;
				}
			}

			// With no match, any earlier port is closed and dropped so IsConnected reports false.
			if (_serial != null)
			{
				_serial.Close();
				_serial.Dispose();
				_serial = null;
			}

			return false;
		}

		public override void write(string command)
		{
            // Stale input is discarded so the next read returns the reply to this command, not
            // leftovers.
            _serial.DiscardInBuffer();
			_serial.DiscardOutBuffer();
			_serial.Write(command + Environment.NewLine);
		}
		
		public override string read()
		{
			string ret = _serial.ReadLine();
			return ret;
		}

		public override bool IsConnected
		{
			get { return (_serial != null); }
		}

        public int bytesToWrite
        {
            get
            {
                return _serial.BytesToWrite;
            }
        }

        public int bytesToRead
        {
            get
            {
                return _serial.BytesToRead;
            }
        }
		#endregion


		// returns an array of all ports knows by the OS to be acceptable
		private List<string> comPortNames(HardwareID id)
		{
			string pattern;
			Regex regex;
			List<string> ret;
			RegistryKey registryLocalMachine;
			RegistryKey registryCurrentControlSetEnum;
			RegistryKey registryCurrentControlSetEnumUsb;
			RegistryKey registryDeviceParameters;

			// The '.' matches any separator character, e.g. "VID_158E&PID_0805". Case is ignored.
			pattern = string.Format("^VID_{0}.PID_{1}", id.VID, id.PID);
			regex = new Regex(pattern, RegexOptions.IgnoreCase);
			ret = new List<string>();

			// get local machine registry
			registryLocalMachine = Registry.LocalMachine;

			// open CurrentCotrolSetEnum registry key
			registryCurrentControlSetEnum = registryLocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum");

			// iterate
			foreach (string regKeyEnumName in registryCurrentControlSetEnum.GetSubKeyNames())
			{
				// open next enum name
				registryCurrentControlSetEnumUsb = registryCurrentControlSetEnum.OpenSubKey(regKeyEnumName);
				
				// iterate
				foreach (string regKeyEnumUsbName in registryCurrentControlSetEnumUsb.GetSubKeyNames())
				{
					if (regex.Match(regKeyEnumUsbName).Success)
					{
						// open RegKeyEnumUsbName
						RegistryKey registryEnumUSB = registryCurrentControlSetEnumUsb.OpenSubKey(regKeyEnumUsbName);

						// iterate
						foreach (string registryEnumUSBName in registryEnumUSB.GetSubKeyNames())
						{
							// open device parameters
							registryDeviceParameters = registryEnumUSB.OpenSubKey(registryEnumUSBName).OpenSubKey(@"Device Parameters");

							// registry is supported in some windows 98 versions and all sub versions (such as windows xp and 2000)
							if (registryDeviceParameters != null)
							{
								// add instance
								ret.Add((string)registryDeviceParameters.GetValue("PortName"));
							}
						}
					}
				}
			}
			return ret;
		}
	}
}
