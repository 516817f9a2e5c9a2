using System;
using System.IO;
using System.Text;

namespace Sigma.Model.Utilities
{
    public interface ITraceLogger
    {
        void WriteString(String s);
        void ManualFlush();
    }

    /// <summary>
    /// The trace log of this run: lines are held in memory and written by ManualFlush to one file
    /// in the Logs folder, named by the time of its first flush ("yyyy_MM_dd HH_mm_ss.txt"), the
    /// names SigmaViewProgram reads back to count recent crashes.
    /// </summary>
    public static class TraceLoggerFactory
    {
        public const String LOG_FOLDER = @"\ResidentFlash2\Sigma\Logs\";
        public const String LOG_NAME_FORMAT = "yyyy_MM_dd HH_mm_ss";

        private static readonly object mLock = new object();
        private static ITraceLogger mLogger;

        public static ITraceLogger GetITraceLogger()
        {
            lock (mLock)
            {
                if (mLogger == null) { mLogger = new FileTraceLogger(LOG_FOLDER); }
                return mLogger;
            }
        }

        private class FileTraceLogger : ITraceLogger
        {
            private readonly StringBuilder mBuffer = new StringBuilder();
            private readonly String mFolder;
            private String mPath;

            public FileTraceLogger(String folder)
            {
                mFolder = folder;
            }

            public void WriteString(String s)
            {
                lock (mBuffer) { mBuffer.AppendLine(s); }
            }

            public void ManualFlush()
            {
                lock (mBuffer)
                {
                    if (mBuffer.Length == 0) { return; }
                    if (mPath == null) { mPath = mFolder + DateTime.Now.ToString(LOG_NAME_FORMAT) + ".txt"; }
                    FileHelper.CreateFolderOfFile(mPath);
                    File.AppendAllText(mPath, mBuffer.ToString());
                    mBuffer.Length = 0;
                }
            }
        }
    }

    public interface ITimePerfLogger
    {
        void LogTime(String tag);
    }

    /// <summary>
    /// Start-up timing: each LogTime writes the tag with the milliseconds since the last one to the
    /// debug output.
    /// </summary>
    public static class TimePerfLoggerFactory
    {
        public static readonly ITimePerfLogger DefaultPerformanceLogger = new DebugTimePerfLogger();

        private class DebugTimePerfLogger : ITimePerfLogger
        {
            private DateTime mLast = DateTime.Now;

            public void LogTime(String tag)
            {
                DateTime l_now = DateTime.Now;
                DebuggerFactory.DefaultDebugger.WriteLine("Perf " + tag + ": " + (l_now - mLast).TotalMilliseconds + " ms");
                mLast = l_now;
            }
        }
    }

    public interface IDebugger
    {
        void WriteLine(String s);
    }

    public static class DebuggerFactory
    {
        public static readonly IDebugger DefaultDebugger = new TraceDebugger();

        private class TraceDebugger : IDebugger
        {
            public void WriteLine(String s)
            {
                System.Diagnostics.Debug.WriteLine(s);
            }
        }
    }

    public static class StringHelper
    {
        /// <summary>
        /// Trim that takes null as empty.
        /// </summary>
        public static String SafeTrimmer(String s)
        {
            return s == null ? String.Empty : s.Trim();
        }
    }

    public interface IGetSetDestroyObject<T> where T : class
    {
        void SetData(T data);
        T GetCachedData();
        void DestroyData();
    }

    /// <summary>
    /// Holds one object between a set and its later use (the cell last clicked), so it can be
    /// dropped for the collector once used.
    /// </summary>
    public static class GetDestroyObjectFactory
    {
        public static IGetSetDestroyObject<T> Get_GetSetDestroyObject<T>() where T : class
        {
            return new GetSetDestroyObject<T>();
        }

        private class GetSetDestroyObject<T> : IGetSetDestroyObject<T> where T : class
        {
            private T mData;
            public void SetData(T data) { mData = data; }
            public T GetCachedData() { return mData; }
            public void DestroyData() { mData = null; }
        }
    }
}

namespace Sigma.Model.Utilities
{
    public static class NetworkHelper
    {
        /// <summary>
        /// The unit's IPv4 addresses, one per line.
        /// </summary>
        public static System.String GetAllIpAddressString()
        {
            System.Text.StringBuilder l_sb = new System.Text.StringBuilder();
            foreach (System.Net.IPAddress l_ip in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
            {
                if (l_ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) { l_sb.AppendLine(l_ip.ToString()); }
            }
            return l_sb.ToString();
        }
    }
}
