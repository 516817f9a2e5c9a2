/*
 * Reads and sets the unit's clock through the device kit's simulated unit, and turns a date-format
 * choice into a .NET format string with a 24-hour time part.
 */
using System;
using Sigma.Model.Data;

namespace Sigma.Model.SigmaDateTime
{
    public interface ISigmaDateTime
    {
        DateTime GetLocalTime();
        void SetLocalTime(DateTime now);
        string GetDateTimeStringFormat(DateTimeFormatE format, bool withSeconds);
    }

    /// <summary>
    /// The unit's clock and its date format.
    /// </summary>
    public class SigmaDateTimeOps : ISigmaDateTime
    {
        public DateTime GetLocalTime()
        {
            return DalrovoPcKit.SimulatedUnit.Instance.Now;
        }

        public void SetLocalTime(DateTime now)
        {
            DalrovoPcKit.SimulatedUnit.Instance.SetClock(now);
        }

        public string GetDateTimeStringFormat(DateTimeFormatE format, bool withSeconds)
        {
            string l_time = withSeconds ? "HH:mm:ss" : "HH:mm";
            switch (format)
            {
                case DateTimeFormatE.dd_MM_yyyy: return "dd/MM/yyyy " + l_time;
                // For example, yyyy_MM_dd with seconds gives "yyyy/MM/dd HH:mm:ss".
                case DateTimeFormatE.yyyy_MM_dd: return "yyyy/MM/dd " + l_time;
                // Any format value not listed above falls back to month first.
                default: return "MM/dd/yyyy " + l_time;
            }
        }
    }
}
