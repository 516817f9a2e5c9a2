using Sigma.Model.Data;

namespace Sigma.View.Data
{
    /// <summary>
    /// The pass/fail column text of a label of the label list, from its flags in the order
    /// TestDataMenuPagination.RefreshCurrentRowChangeStatus reads them (the last match wins). A
    /// label not tested yet reads as a row to test: a tap on it starts the test.
    /// </summary>
    public static class LbtStatusText
    {
        public static string Of(LbtAttribFlagE flag)
        {
            if ((flag & LbtAttribFlagE.UNTESTED) == LbtAttribFlagE.UNTESTED)
            {
                return GlobalDictionaries.DataMenuDisplayStringFromResultType(ResultType.APPLY_REMOTE_UPGRADE);
            }
            string text = string.Empty;
            if ((flag & LbtAttribFlagE.PASS) == LbtAttribFlagE.PASS) { text = "Pass"; }
            if ((flag & LbtAttribFlagE.FAIL) == LbtAttribFlagE.FAIL) { text = "Fail"; }
            if ((flag & LbtAttribFlagE.LOCAL_BORROW_PASS_FLAG) == LbtAttribFlagE.LOCAL_BORROW_PASS_FLAG) { text = "Fail*"; }
            if ((flag & LbtAttribFlagE.LOCAL_BORROW_FAIL_FLAG) == LbtAttribFlagE.LOCAL_BORROW_FAIL_FLAG) { text = "Pass*"; }
            if ((flag & LbtAttribFlagE.TEST_INFORMATION_ONLY) == LbtAttribFlagE.TEST_INFORMATION_ONLY) { text = "Info"; }
            return text;
        }
    }
}
