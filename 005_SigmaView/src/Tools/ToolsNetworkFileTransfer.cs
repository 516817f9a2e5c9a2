using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Network File Transfer screen, in its plainest working form (see PlainScreen).
    /// </summary>
    public class ToolsNetworkFileTransfer : PlainScreen
    {
        public ToolsNetworkFileTransfer()
            : base("Network File Transfer")
        {
            AddStateButton("Select Files", UIStates.ToolsNtwFileTransferSelection);
        }
    }
}
