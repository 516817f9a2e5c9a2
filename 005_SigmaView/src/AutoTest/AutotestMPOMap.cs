using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// MPO Map screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class AutotestMPOMap : ResultScreen
    {
        public AutotestMPOMap()
            : base("MPO Map")
        {
        }
    }
}
