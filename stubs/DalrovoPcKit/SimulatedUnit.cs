// Stand-in for the tester's device kit (DalrovoPcKit): a simulated handheld unit. It is not the
// device; it keeps the state the program drives (LCD, LEDs, brightness, tone, talk set, battery,
// probe, far end, events, clock, beeper, Bluetooth) and measures a cable fixture that can be set, so that the program runs
// on a PC. Its kind (copper, fiber or MPO probe; local or remote) comes from the device files the
// program reads: \ResidentFlash3\DeviceInfo\DeviceConfig.dat ("model,serial,splash,Copper|Fiber,
// Local|Remote,Dalrovo|Evtara") and ProbeConfig.dat (the probe: Copper, FemtoMM, FemtoSM,
// FemtoMMEF or MPO). The fixture is read from CableFixture.dat there when present, the Wi-Fi
// networks in reach from WifiNetworks.dat (one "ssid,passkey" a line; no passkey: open network),
// the battery's level and whether the mains is plugged in from Battery.dat ("percent,Mains|Battery").
// A USB stick is inserted while the folder \Hard Disk exists (checked once a second). The unit's
// clock is the PC's moved by ClockOffset.dat there (seconds), so setting it leaves the PC's clock.
// A reboot ends the program, as the unit's restart would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace DalrovoPcKit
{
    public enum UnitEvent
    {
        AutotestButton,
        UsbInserted,
        UsbRemoved,
        FarEndConnected,
        FarEndDisconnected,
        BatteryChanged,
        TdrMeasured,
        PowerMeterReading,
        WifiChanged,
        BluetoothChanged,
        TalkSetChanged,
    }

    public enum ToneResult { Success = 0, InProgress = 1 }

    public partial class SimulatedUnit
    {
        public const string DEVICE_INFO_FOLDER = @"\ResidentFlash3\DeviceInfo\";
        public const string DEVICE_CONFIG_FILE = DEVICE_INFO_FOLDER + "DeviceConfig.dat";
        public const string PROBE_CONFIG_FILE = DEVICE_INFO_FOLDER + "ProbeConfig.dat";
        public const string CABLE_FIXTURE_FILE = DEVICE_INFO_FOLDER + "CableFixture.dat";
        public const string WIFI_NETWORKS_FILE = DEVICE_INFO_FOLDER + "WifiNetworks.dat";
        public const string CLOCK_OFFSET_FILE = DEVICE_INFO_FOLDER + "ClockOffset.dat";
        public const string BATTERY_FILE = DEVICE_INFO_FOLDER + "Battery.dat";
        public const string USB_STICK_FOLDER = @"\Hard Disk";

        private static readonly object mInstanceLock = new object();
        private static SimulatedUnit mInstance;

        /// <summary>
        /// The unit, read from the device files on first use.
        /// </summary>
        public static SimulatedUnit Instance
        {
            get
            {
                lock (mInstanceLock)
                {
                    if (mInstance == null) { mInstance = new SimulatedUnit(); }
                    return mInstance;
                }
            }
        }

        private readonly object mLock = new object();
        private readonly Queue<UnitEvent> mEvents = new Queue<UnitEvent>();
        private readonly AutoResetEvent mEventSignal = new AutoResetEvent(false);
        private Thread mEventThread;

        public string Model { get; private set; }
        public string SerialNumber { get; private set; }
        public bool IsFiberUnit { get; private set; }
        public bool IsLocal { get; private set; }
        public string ProbeName { get; private set; }
        public CableFixture Fixture { get; set; }

        public bool LcdOn { get; private set; }
        public int LitLed { get; private set; }
        public int Brightness { get; private set; }
        public const int MAX_BRIGHTNESS = 10;
        public bool ToneOn { get; private set; }
        public int TalkSetState { get; private set; }
        private int mBatteryPercent;
        private bool mAcConnected;
        private TimeSpan mClockOffset;

        /// <summary>
        /// A change of the battery's level or of the mains raises BatteryChanged.
        /// </summary>
        public int BatteryPercent
        {
            get { return mBatteryPercent; }
            set { mBatteryPercent = value; RaiseEvent(UnitEvent.BatteryChanged); }
        }

        public bool AcConnected
        {
            get { return mAcConnected; }
            set { mAcConnected = value; RaiseEvent(UnitEvent.BatteryChanged); }
        }

        public bool BluetoothOn { get; private set; }
        public bool FarEndConnected { get; set; }
        public bool UsbInserted { get; private set; }
        public int LanguageCode { get; private set; }
        public bool AppReady { get; private set; }
        public bool AutotestRunning { get; private set; }
        public int TouchCalibrations { get; private set; }
        public int Beeps { get; private set; }
        public List<string> CommandLog { get; private set; }
        public string ConnectedSsid { get; private set; }
        private readonly Dictionary<string, string> mNetworks = new Dictionary<string, string>();

        private SimulatedUnit()
        {
            string[] l_cfg = ReadFields(DEVICE_CONFIG_FILE);
            Model = Field(l_cfg, 0, "Tester");
            SerialNumber = Field(l_cfg, 1, "SN000000");
            IsFiberUnit = string.Equals(Field(l_cfg, 3, "Copper"), "Fiber", StringComparison.OrdinalIgnoreCase)
                || string.Equals(Field(l_cfg, 3, "Copper"), "MPO", StringComparison.OrdinalIgnoreCase);
            IsLocal = !string.Equals(Field(l_cfg, 4, "Local"), "Remote", StringComparison.OrdinalIgnoreCase);
            string[] l_probe = ReadFields(PROBE_CONFIG_FILE);
            ProbeName = Field(l_probe, 0, IsFiberUnit ? "FemtoMM" : "Copper");
            Fixture = File.Exists(CABLE_FIXTURE_FILE) ? CableFixture.Parse(File.ReadAllText(CABLE_FIXTURE_FILE)) : new CableFixture();
            Brightness = 5;
            string[] l_battery = ReadFields(BATTERY_FILE);
            mBatteryPercent = int.Parse(Field(l_battery, 0, "80"));
            mAcConnected = string.Equals(Field(l_battery, 1, "Battery"), "Mains", StringComparison.OrdinalIgnoreCase);
            double l_seconds;
            if (File.Exists(CLOCK_OFFSET_FILE) && double.TryParse(File.ReadAllText(CLOCK_OFFSET_FILE).Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out l_seconds))
            {
                mClockOffset = TimeSpan.FromSeconds(l_seconds);
            }
            LcdOn = true;
            FarEndConnected = true;
            CommandLog = new List<string>();
            if (File.Exists(WIFI_NETWORKS_FILE))
            {
                foreach (string l_line in File.ReadAllLines(WIFI_NETWORKS_FILE))
                {
                    string[] l_f = l_line.Split(',');
                    if (l_f[0].Trim().Length != 0) { mNetworks[l_f[0].Trim()] = l_f.Length > 1 ? l_f[1].Trim() : string.Empty; }
                }
            }
        }

        public List<string> ScanNetworks()
        {
            lock (mLock) { return new List<string>(mNetworks.Keys); }
        }

        public bool IsOpenNetwork(string ssid)
        {
            lock (mLock)
            {
                string l_key;
                return mNetworks.TryGetValue(ssid ?? string.Empty, out l_key) && l_key.Length == 0;
            }
        }

        /// <summary>
        /// Joins a network in reach when the passkey is its own (any passkey for an open one).
        /// </summary>
        public bool JoinNetwork(string ssid, string passkey)
        {
            bool l_ok;
            lock (mLock)
            {
                string l_key;
                l_ok = mNetworks.TryGetValue(ssid ?? string.Empty, out l_key) && (l_key.Length == 0 || l_key == passkey);
                ConnectedSsid = l_ok ? ssid : null;
            }
            RaiseEvent(UnitEvent.WifiChanged);
            return l_ok;
        }

        public void LeaveNetwork()
        {
            lock (mLock) { ConnectedSsid = null; }
            RaiseEvent(UnitEvent.WifiChanged);
        }

        public void SetBluetooth(bool on)
        {
            lock (mLock) { BluetoothOn = on; }
            RaiseEvent(UnitEvent.BluetoothChanged);
        }

        /// <summary>
        /// The unit's clock.
        /// </summary>
        public DateTime Now
        {
            get { return DateTime.Now + mClockOffset; }
        }

        /// <summary>
        /// Sets the unit's clock; it keeps running from there, also after a restart.
        /// </summary>
        public void SetClock(DateTime now)
        {
            lock (mLock)
            {
                mClockOffset = now - DateTime.Now;
                File.WriteAllText(CLOCK_OFFSET_FILE, mClockOffset.TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        public static string[] ReadFields(string path)
        {
            if (!File.Exists(path)) { return new string[0]; }
            string[] l_fields = File.ReadAllText(path).Trim().Split(',');
            for (int i = 0; i < l_fields.Length; i++) { l_fields[i] = l_fields[i].Trim(); }
            return l_fields;
        }

        private static string Field(string[] fields, int index, string fallback)
        {
            return (index < fields.Length && fields[index].Length != 0) ? fields[index] : fallback;
        }

        public void SetLcd(bool on) { lock (mLock) { LcdOn = on; } }
        public void SetLed(int led) { lock (mLock) { LitLed = led; } }
        public void SetLanguage(int code) { lock (mLock) { LanguageCode = code; } }
        public void SetAppReady() { lock (mLock) { AppReady = true; } }
        /// <summary>
        /// Where set, called by Reboot in place of ending the process (a test that watches the
        /// unit runs in the same process as the program).
        /// </summary>
        public Action RebootHandler { get; set; }

        /// <summary>
        /// The unit restarts: the program on it ends, whatever windows or threads it has open.
        /// </summary>
        public void Reboot()
        {
            if (RebootHandler != null) { RebootHandler(); return; }
            Environment.Exit(0);
        }
        public void CalibrateTouch() { lock (mLock) { TouchCalibrations++; } }
        public void Beep() { lock (mLock) { Beeps++; } }

        /// <summary>
        /// Brightness steps up and wraps from the brightest back to 1.
        /// </summary>
        public int IncreaseBrightness()
        {
            lock (mLock)
            {
                Brightness = Brightness >= MAX_BRIGHTNESS ? 1 : Brightness + 1;
                return Brightness;
            }
        }

        /// <summary>
        /// Asking for the state the tone is already in answers InProgress.
        /// </summary>
        public ToneResult SetTone(bool on)
        {
            lock (mLock)
            {
                if (ToneOn == on) { return ToneResult.InProgress; }
                ToneOn = on;
                return ToneResult.Success;
            }
        }

        /// <summary>
        /// The talk set goes stopped (0) - calling (1) - on call (2) - stopped; with no far end it
        /// stays stopped.
        /// </summary>
        public int ToggleTalkSet()
        {
            int l_state;
            lock (mLock)
            {
                TalkSetState = FarEndConnected ? (TalkSetState + 1) % 3 : 0;
                l_state = TalkSetState;
            }
            RaiseEvent(UnitEvent.TalkSetChanged);
            return l_state;
        }

        public void SetUsb(bool inserted)
        {
            lock (mLock) { UsbInserted = inserted; }
            RaiseEvent(inserted ? UnitEvent.UsbInserted : UnitEvent.UsbRemoved);
        }

        /// <summary>
        /// Pressing the unit's own test button.
        /// </summary>
        public void PressAutotestButton() { RaiseEvent(UnitEvent.AutotestButton); }

        public void RaiseEvent(UnitEvent e)
        {
            lock (mEvents) { mEvents.Enqueue(e); }
            mEventSignal.Set();
        }

        private volatile Action<UnitEvent> mEventHandler;

        /// <summary>
        /// Starts the thread that hands the unit's events to handler, in order; started again, the
        /// events go to the newest handler.
        /// </summary>
        public void StartEventThread(Action<UnitEvent> handler)
        {
            lock (mLock)
            {
                mEventHandler = handler;
                if (mEventThread != null) { return; }
                mEventThread = new Thread(() =>
                {
                    while (true)
                    {
                        if (!mEventSignal.WaitOne(1000))
                        {
                            bool l_inserted = Directory.Exists(USB_STICK_FOLDER);
                            if (l_inserted != UsbInserted) { SetUsb(l_inserted); }
                            if (PowerMeterOn) { RaiseEvent(UnitEvent.PowerMeterReading); }
                            continue;
                        }
                        while (true)
                        {
                            UnitEvent l_e;
                            lock (mEvents)
                            {
                                if (mEvents.Count == 0) { break; }
                                l_e = mEvents.Dequeue();
                            }
                            mEventHandler(l_e);
                        }
                    }
                });
                mEventThread.IsBackground = true;
                mEventThread.Start();
            }
        }

        /// <summary>
        /// A command to the probe; answers 0 when done. The TDR measures the fixture's length.
        /// </summary>
        public int SendCommand(byte cmd, byte arg1, byte arg2, int arg3)
        {
            lock (mLock) { CommandLog.Add(cmd + "," + arg1 + "," + arg2 + "," + arg3); }
            if (cmd == DalrovoCommandsUtilities.PSIB_CMD_MEASURE_PERFORM_TDR) { MeasureTdr(); }
            return 0;
        }

        public void StopAutotest() { lock (mLock) { AutotestRunning = false; } }

        /// <summary>
        /// A copper autotest of the fixture.
        /// </summary>
        public CopperMeasurement MeasureCopper()
        {
            lock (mLock) { AutotestRunning = true; }
            try { return Fixture.MeasureCopper(); }
            finally { lock (mLock) { AutotestRunning = false; } }
        }

        /// <summary>
        /// An MPO loss and polarity test of the fixture.
        /// </summary>
        public MpoMeasurement MeasureMpo()
        {
            lock (mLock) { AutotestRunning = true; }
            try { return Fixture.MeasureMpo(MapMpoFibers()); }
            finally { lock (mLock) { AutotestRunning = false; } }
        }

        /// <summary>
        /// A fiber loss test of the fixture at the probe's wavelengths.
        /// </summary>
        public FiberMeasurement MeasureFiber()
        {
            bool l_singleMode = string.Equals(ProbeName, "FemtoSM", StringComparison.OrdinalIgnoreCase);
            lock (mLock) { AutotestRunning = true; }
            try { return Fixture.MeasureFiber(l_singleMode); }
            finally { lock (mLock) { AutotestRunning = false; } }
        }
    }
}
