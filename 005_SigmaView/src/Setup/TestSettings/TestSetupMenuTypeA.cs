using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Setup.TestSettings
{
    /// <summary>
    /// Setup screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class TestSetupMenuTypeA : PlainScreen
    {
        public TestSetupMenuTypeA()
            : base("Setup")
        {
        }

        private SetupMenuType mSetupMenuType;

        public TestSetupMenuTypeA(SetupMenuType type) : this()
        {
            resetSetupMenu(type);
        }

        /// <summary>
        /// Shows the list the given type names; PreloadDataTables only reads the tables ahead.
        /// </summary>
        public void resetSetupMenu(SetupMenuType type)
        {
            if (type == SetupMenuType.PreloadDataTables) { return; }
            mSetupMenuType = type;
            uiLabelTitle.Text = type.ToString().Replace('_', ' ');
        }
    }
}
