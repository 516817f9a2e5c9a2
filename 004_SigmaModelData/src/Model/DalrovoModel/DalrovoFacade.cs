/*
 * Groups the device-side calls the model makes into small wrappers. Each wrapper forwards to the
 * one shared SimulatedUnit.Instance and keeps no state of its own. DalrovoFacade builds one of
 * each wrapper when it is constructed. CmdSender passes a raw command and its three arguments
 * through and returns the unit's integer reply. ProbeWrapper turns the unit's probe name into a
 * ZAHR_ProbeType on every call, so a probe swap shows on the next check. SerialWrapper and
 * PsiberCommon send the probe reset and switch the tone.
 */
using System;
using System.IO;
using DalrovoPcKit;
using Sigma.Model.Data;
using Sigma.Model.DataStorage;
using Sigma.Model.Unmanaged;
using Sigma.Model.Utilities;

namespace Sigma.Model.DalrovoModel
{
    /// <summary>
    /// The unit's device calls (the Dalrovo device kit): Common for the unit, CmdSender for probe
    /// commands, ProbeWrapper for the probe fitted.
    /// </summary>
    public class DalrovoFacade
    {
        public ABaseDalrovoDllOpsCommon Common { get; private set; }
        public CmdSender CmdSender { get; private set; }
        public ProbeWrapper ProbeWrapper { get; private set; }

        public DalrovoFacade()
        {
            Common = new DalrovoDllOpsCommon();
            CmdSender = new CmdSender();
            ProbeWrapper = new ProbeWrapper();
        }
    }

    public class CmdSender
    {
        public int SendDalrovoCommand(byte cmd, byte arg1, byte arg2, int arg3)
        {
            return SimulatedUnit.Instance.SendCommand(cmd, arg1, arg2, arg3);
        }
    }

    public class ProbeWrapper
    {
        public static ZAHR_ProbeType ProbeTypeFromName(string name)
        {
            // Null is read as empty and case is ignored, so "femtomm" gives FemtoMM, while null,
            // "" or any other name gives NONE.
            switch ((name ?? string.Empty).ToUpperInvariant())
            {
                case "FEMTOMM": return ZAHR_ProbeType.FemtoMM;
                case "FEMTOSM": return ZAHR_ProbeType.FemtoSM;
                case "FEMTOMMEF": return ZAHR_ProbeType.FemtoMMEF;
                case "MPO": return ZAHR_ProbeType.MPO;
                case "COPPER": return ZAHR_ProbeType.COPPER;
                default: return ZAHR_ProbeType.NONE;
            }
        }

        public ZAHR_ProbeType getProbeID()
        {
            return ProbeTypeFromName(SimulatedUnit.Instance.ProbeName);
        }

        public bool IsFiberProbe()
        {
            // The probe name is read once here, so both comparisons test the same value.
            ZAHR_ProbeType l_p = getProbeID();
            // MPO and COPPER do not count as fiber probes in this check.
            return l_p == ZAHR_ProbeType.FemtoMM || l_p == ZAHR_ProbeType.FemtoSM || l_p == ZAHR_ProbeType.FemtoMMEF;
        }

        public bool IsMPOProbe() { return getProbeID() == ZAHR_ProbeType.MPO; }
        public bool IsFiberMMEFProbe() { return getProbeID() == ZAHR_ProbeType.FemtoMMEF; }

        public bool IsFiberMMorMMEFProbe()
        {
            ZAHR_ProbeType l_p = getProbeID();
            return l_p == ZAHR_ProbeType.FemtoMM || l_p == ZAHR_ProbeType.FemtoMMEF;
        }
    }

    /// <summary>
    /// The serial link to the probe.
    /// </summary>
    public class SerialWrapper
    {
        public void ResetProbe()
        {
            // The reset is sent with all three arguments zero, and the unit's reply is not looked
            // at.
            SimulatedUnit.Instance.SendCommand(DalrovoCommandsUtilities.PSIB_CMD_RESET_PROBE, 0, 0, 0);
        }
    }

    /// <summary>
    /// The probe board's calls (tone generator).
    /// </summary>
    public class PsiberFacade
    {
        public PsiberCommon Common { get; private set; }

        public PsiberFacade()
        {
            Common = new PsiberCommon();
        }
    }

    public class PsiberCommon
    {
        public Status_Tonegen SetToneGen(bool on)
        {
            // Only ToneResult.Success maps to TONEGEN_SUCCESS; every other result maps to
            // TONEGEN_IN_PROGRESS.
            return SimulatedUnit.Instance.SetTone(on) == ToneResult.Success ? Status_Tonegen.TONEGEN_SUCCESS : Status_Tonegen.TONEGEN_IN_PROGRESS;
        }
    }
}
