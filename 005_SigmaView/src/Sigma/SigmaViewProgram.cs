/*
 * Runs MainForm as the program's entry point and turns a crash into a trace log entry and a device
 * reboot. Exceptions escaping Application.Run and unhandled exceptions raised in the AppDomain
 * both reach WriteExceptionToFile, which does its work only once per process. Before rebooting, it
 * counts recent timestamp-named logs and writes a flag file if there are too many. Main deletes
 * that file and exits at once when GlobalConstants.LOOP_RECOVERY_ENABLED is set.
 */
using System;
using Sigma.Model;
using Sigma.Controller;
using System.Windows.Forms;
using System.Collections.Generic;
using Sigma.Model.Utilities;

using Sigma.Model.Unmanaged;
namespace Sigma
{
  /// <summary>
  /// Summary description for Program.
  /// </summary>
  public static class SigmaViewProgram
  {
    /// <summary>
    /// Set on the first call, so a second exception while logging or rebooting does not repeat the
    /// work.
    /// </summary>
    private static Boolean bFileWritten = false;
    private static ABaseDalrovoDllOpsCommon mABaseDalrovoDllOpsCommon;
    [MTAThread]
    public static void Main()
    {

      if (GlobalConstants.LOOP_RECOVERY_ENABLED)
      {
        // With loop recovery enabled, the program only removes the flag file and exits without
        // showing any UI.
        FileHelper.DeleteUnconditional(@"\ResidentFlash2\Sigma\LOOP_RECOVERY_FLAG.TXT");
        return;
      }
      try
      {
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

        Application.Run(new MainForm());

        // Flushes the trace log after the main form closes normally.
        ITraceLogger iTraceLogger = TraceLoggerFactory.GetITraceLogger();
        iTraceLogger.ManualFlush();

      }
      catch (Exception ex)
      {
        WriteExceptionToFile(ex);
      }
    }

    static void CurrentDomain_UnhandledException(Object sender, UnhandledExceptionEventArgs e)
    {
      WriteExceptionToFile((Exception)e.ExceptionObject);
    }

    public static void SetDalrovoDllCommon(ABaseDalrovoDllOpsCommon a)
    {
      mABaseDalrovoDllOpsCommon = a;
    }

    private static void WriteExceptionToFile(Exception ex)
    {
      if (!bFileWritten)
      {
        bFileWritten = true;
        List<String> fileList = FileHelper.GetFileList(@"\ResidentFlash2\Sigma\Logs\", "*.txt", false, true);
        DateTime tempDateTime = new DateTime();
        TimeSpan tempTimeSpane = new TimeSpan();
        List<TimeSpan> timeSpanList = new List<TimeSpan>();
        if (fileList != null)
        {
          foreach (string fileName in fileList)
          {
            try
            {
              // File names that do not match the pattern exactly are skipped.
              tempDateTime = DateTime.ParseExact(fileName, "yyyy_MM_dd HH_mm_ss", null);
            }
            catch (FormatException)
            {
              continue;
            }
            tempTimeSpane = DateTime.Now.Subtract(tempDateTime);
            // Only logs younger than 9 minutes are counted. Example: logs 2, 5 and 8 minutes old
            // give a count of 3, which is more than 2, so the flag file is written; a log 12
            // minutes old is not counted.
            if (tempTimeSpane.TotalMinutes < 9)
            {
              timeSpanList.Add(tempTimeSpane);
            }
          }
          timeSpanList.Sort();
        }
        ITraceLogger trace = TraceLoggerFactory.GetITraceLogger();
        trace.WriteString(ex.Message + "\n" + ex.InnerException + "\n"
            + ex.StackTrace + "\n");
        trace.WriteString(ex.ToString() + "\n");
        trace.WriteString("\n\n" + MemoryHelper.DisplayMemoryStats());
        trace.ManualFlush();
        System.Threading.Thread.Sleep(500);
        if (timeSpanList.Count > 2)
        {
          FileHelper.CreateDummyFile(@"\ResidentFlash2\Sigma\LOOP_RECOVERY_FLAG.TXT");
        }
        // SetDalrovoDllCommon must have been called before any crash can reach this line.
        mABaseDalrovoDllOpsCommon.RebootDevice();
      }
    }
  }
}
