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
    /// MPO Custom Limit screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class MPOCustomLimitMenu : PlainScreen
    {
        public MPOCustomLimitMenu()
            : base("MPO Custom Limit")
        {
        }
    }
}
