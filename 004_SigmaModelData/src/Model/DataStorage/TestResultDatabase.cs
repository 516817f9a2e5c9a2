/*
 * Stores test results as rows of one DataTable, loaded lazily from an XML file and written back
 * whole after each change. The full result is serialized with BinaryFormatter into a byte column
 * beside a few columns used for listing. TestResultDatabase guards the table with one lock:
 * GetRows filters and sorts, Find matches a preview back to its newest stored result, and rename
 * and delete rewrite the file. DataViewDataManager caches the array from GetRows and slices it
 * into pages, refetching only after Invalidate or a changed filter or sort.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Sigma.Model.Data;
using Sigma.Model.Utilities;

namespace Sigma.Model.DataStorage
{
    /// <summary>
    /// The saved results of the unit: one row per result in the Autotest table (id, cable label,
    /// time, overall result, test type, grade, the result itself), kept in TestResults.xml.
    /// </summary>
    public class TestResultDatabase
    {
        public const string DB_FILE = @"\ResidentFlash2\Sigma\TestResults.xml";
        public const string COL_ID = "Autotest_ID_AutoInc";
        public const string COL_LABEL = "Cable_Label";
        public const string COL_TIME = "Time_Stamp";
        public const string COL_RESULT = "Overall_Result_E";
        public const string COL_TYPE = "Test_Type";
        public const string COL_GRADE = "Test_Limit_Grade";
        public const string COL_DATA = "Result_Data";

        private readonly object mLock = new object();
        private readonly string mPath;
        private DataTable mTable;

        public TestResultDatabase() : this(DB_FILE) { }

        public TestResultDatabase(string path)
        {
            mPath = path;
        }

        /// <summary>
        /// Created on first use with a new schema and filled from the file if it exists, so the
        /// file is read once and every later call works on the in-memory table.
        /// </summary>
        private DataTable Table
        {
            get
            {
                if (mTable == null)
                {
                    mTable = NewTable();
                    if (File.Exists(mPath)) { mTable.ReadXml(mPath); }
                }
                return mTable;
            }
        }

        private static DataTable NewTable()
        {
            DataTable l_t = new DataTable("Autotest");
            DataColumn l_id = l_t.Columns.Add(COL_ID, typeof(int));
            // Ids start at 1, and the primary key lets Rows.Find look rows up by id in delete and
            // rename.
            l_id.AutoIncrement = true;
            l_id.AutoIncrementSeed = 1;
            l_t.PrimaryKey = new[] { l_id };
            l_t.Columns.Add(COL_LABEL, typeof(string));
            l_t.Columns.Add(COL_TIME, typeof(DateTime));
            l_t.Columns.Add(COL_RESULT, typeof(byte));
            l_t.Columns.Add(COL_TYPE, typeof(int));
            l_t.Columns.Add(COL_GRADE, typeof(int));
            l_t.Columns.Add(COL_DATA, typeof(byte[]));
            return l_t;
        }

        private void Save()
        {
            FileHelper.CreateFolderOfFile(mPath);
            // Rewrites the whole file each time, so the cost of saving grows with the number of
            // stored results.
            Table.WriteXml(mPath, XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Stores the result and gives its id.
        /// </summary>
        public int SaveTestResult(SigmaTestResult result)
        {
            lock (mLock)
            {
                DataRow l_row = Table.NewRow();
                AutotestInfoCommonManaged l_info = result.autotestInfoCommonManaged;
                // The label column holds the label after DbUtilities.TrimCableLabel, while the
                // serialized result keeps cableLabel as given.
                l_row[COL_LABEL] = DbUtilities.TrimCableLabel(l_info.cableLabel);
                l_row[COL_TIME] = l_info.timeStamp;
                l_row[COL_RESULT] = (byte)l_info.overallResult;
                l_row[COL_TYPE] = (int)result.testType;
                l_row[COL_GRADE] = (int)l_info.testLimitGrade;
                using (MemoryStream l_ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(l_ms, result);
                    l_row[COL_DATA] = l_ms.ToArray();
                }
                Table.Rows.Add(l_row);
                Save();
                // The auto-increment column fills the id only at Rows.Add, so the id is read last.
                return (int)l_row[COL_ID];
            }
        }

        private static bool IsCopper(TestType t) { return t == TestType.LBT || t == TestType.COPPER || t == TestType.COPMM; }

        /// <summary>
        /// The rows the results list shows, filtered and sorted; Nothing sorts newest first.
        /// </summary>
        public DataRow[] GetRows(DataViewFilteringE filter, DataViewSortingE sort)
        {
            lock (mLock)
            {
                string l_order;
                switch (sort)
                {
                    // Result and grade sorts break ties newest first; label and time sorts are
                    // ascending.
                    case DataViewSortingE.Sort_By_Result: l_order = COL_RESULT + ", " + COL_TIME + " DESC"; break;
                    case DataViewSortingE.Sort_By_Cable_Grade: l_order = COL_GRADE + ", " + COL_TIME + " DESC"; break;
                    case DataViewSortingE.Sort_By_Cable_Id: l_order = COL_LABEL; break;
                    case DataViewSortingE.Sort_By_Time: l_order = COL_TIME; break;
                    default: l_order = COL_TIME + " DESC"; break;
                }
                List<DataRow> l_rows = new List<DataRow>();
                // Select with an empty filter takes every row in the given order; the type filter
                // is applied afterwards in code because copper spans three TestType values.
                foreach (DataRow l_row in Table.Select(string.Empty, l_order))
                {
                    TestType l_type = (TestType)(int)l_row[COL_TYPE];
                    // Fiber-only keeps every type that is not copper, so MPO, power-meter and
                    // inspection results also show there.
                    bool l_keep = filter == DataViewFilteringE.ShowAllTestResults ||
                                  (filter == DataViewFilteringE.ShowCopperOnly && IsCopper(l_type)) ||
                                  (filter == DataViewFilteringE.ShowFiberOnly && !IsCopper(l_type));
                    if (l_keep) { l_rows.Add(l_row); }
                }
                return l_rows.ToArray();
            }
        }

        private SigmaTestResult Load(DataRow row)
        {
            using (MemoryStream l_ms = new MemoryStream((byte[])row[COL_DATA]))
            {
                // Fields marked OptionalField that an older blob lacks come back with their
                // default values.
                return (SigmaTestResult)new BinaryFormatter().Deserialize(l_ms);
            }
        }

        /// <summary>
        /// The newest stored result of the previewed row's label, type and overall result; null
        /// when it has been deleted.
        /// </summary>
        private SigmaTestResult Find(SingleDataPreviewOnList preview, bool copper)
        {
            lock (mLock)
            {
                foreach (DataRow l_row in Table.Select(string.Empty, COL_TIME + " DESC"))
                {
                    TestType l_type = (TestType)(int)l_row[COL_TYPE];
                    // A row matches on label, copper-or-not, overall result and, when the preview
                    // has a time, a timestamp less than a minute away; the first match in
                    // newest-first order wins.
                    if ((string)l_row[COL_LABEL] != preview.cableId || IsCopper(l_type) != copper) { continue; }
                    if ((byte)l_row[COL_RESULT] != (byte)preview.passfailtype) { continue; }
                    // Example: a preview at 10:00:30 matches a row at 10:01:10 (0.67 minutes
                    // apart) but not one at 10:01:30.
                    if (preview.dateTime.HasValue && Math.Abs(((DateTime)l_row[COL_TIME] - preview.dateTime.Value).TotalMinutes) >= 1) { continue; }
                    return Load(l_row);
                }
                return null;
            }
        }

        public SigmaTestResult getCopperResults(SingleDataPreviewOnList preview) { return Find(preview, true); }
        public SigmaTestResult getFiberResult(SingleDataPreviewOnList preview) { return Find(preview, false); }
        /// <summary>
        /// The MPO, fiber and inspection lookups share the non-copper match, so the previewed label
        /// and result decide which row is found.
        /// </summary>
        public SigmaTestResult getMPOResult(SingleDataPreviewOnList preview) { return Find(preview, false); }
        public SigmaTestResult getInspectionResult(SingleDataPreviewOnList preview) { return Find(preview, false); }

        public void removeTestResults(int[] ids)
        {
            lock (mLock)
            {
                foreach (int l_id in ids)
                {
                    DataRow l_row = Table.Rows.Find(l_id);
                    // Unknown ids are skipped; Delete only marks the row, and AcceptChanges then
                    // removes it before the file is written.
                    if (l_row != null) { l_row.Delete(); }
                }
                Table.AcceptChanges();
                Save();
            }
        }

        public bool CheckIfLabelIdExist(string label)
        {
            lock (mLock)
            {
                foreach (DataRow l_row in Table.Rows)
                {
                    // Exact, case-sensitive comparison against the stored label column.
                    if ((string)l_row[COL_LABEL] == label) { return true; }
                }
                return false;
            }
        }

        /// <summary>
        /// Gives the results of the given ids the new label.
        /// </summary>
        public void renameTestResult(int[] ids, string newLabel)
        {
            lock (mLock)
            {
                foreach (int l_id in ids)
                {
                    DataRow l_row = Table.Rows.Find(l_id);
                    if (l_row == null) { continue; }
                    // Both the label column and the serialized result are updated, so the list and
                    // a loaded result agree.
                    SigmaTestResult l_result = Load(l_row);
                    l_result.autotestInfoCommonManaged.cableLabel = newLabel;
                    l_row[COL_LABEL] = newLabel;
                    using (MemoryStream l_ms = new MemoryStream())
                    {
                        new BinaryFormatter().Serialize(l_ms, l_result);
                        l_row[COL_DATA] = l_ms.ToArray();
                    }
                }
                Save();
            }
        }
    }

    /// <summary>
    /// The pages of the results list: the filtered, sorted rows are fetched once and paged until
    /// Invalidate marks them stale (a new result, a delete, the remote unit's data).
    /// </summary>
    public class DataViewDataManager
    {
        private readonly TestResultDatabase mDb;
        private DataRow[] mRows;
        /// <summary>
        /// Starts stale so that the first Count or GetPage fetches the rows.
        /// </summary>
        private bool mStale = true;
        private DataViewFilteringE mFilter = DataViewFilteringE.ShowAllTestResults;
        private DataViewSortingE mSort = DataViewSortingE.Nothing;

        public DataViewDataManager(TestResultDatabase db)
        {
            mDb = db;
        }

        /// <summary>
        /// Only sets the flag; the next Count, PageCount or GetPage does the fetch.
        /// </summary>
        public void Invalidate() { mStale = true; }

        public void Update()
        {
            if (mStale)
            {
                mRows = mDb.GetRows(mFilter, mSort);
                mStale = false;
            }
        }

        public void SetView(DataViewFilteringE filter, DataViewSortingE sort)
        {
            if (filter != mFilter || sort != mSort)
            {
                mFilter = filter;
                mSort = sort;
                // Only a real change marks the rows stale, so setting the same view again keeps
                // the cached rows.
                mStale = true;
            }
        }

        public int Count { get { Update(); return mRows.Length; } }

        public int PageCount(int pageSize)
        {
            // Rounds up: 25 rows with pageSize 10 give 3 pages.
            return (Count + pageSize - 1) / pageSize;
        }

        /// <summary>
        /// The rows of page pageIndex (from 0); past the last page it is empty.
        /// </summary>
        public DataRow[] GetPage(int pageIndex, int pageSize)
        {
            // Refetches here if stale, so a page reflects the latest Invalidate.
            Update();
            int l_start = pageIndex * pageSize;
            // Example: with 25 rows and size 10, page 2 starts at 20 and takes 5; page 3 starts at
            // 30 and takes max(0, -5) = 0.
            int l_count = Math.Max(0, Math.Min(pageSize, mRows.Length - l_start));
            DataRow[] l_page = new DataRow[l_count];
            Array.Copy(mRows, l_start, l_page, 0, l_count);
            return l_page;
        }
    }
}
