using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Common
{
    /// <summary>
    /// List screen of the network limits (the list screen's, see ListControlTypeB): the limits of the family, the one in use marked; a tap makes one the
    /// limit of the next autotest.
    /// </summary>
    public class ListControlTypeC : ListControlTypeB
    {
        public void setStrategy(FiberEthernetStandard s)
        {
            SetStrategy(s);
        }

        public void setStrategy(FiberChannelStandard s)
        {
            SetStrategy(s);
        }

        public void setStrategy(FiberCustomLimit s)
        {
            SetStrategy(s);
        }
    }
}
