using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Setup
{
    /// <summary>
    /// Label Source screen: buttons to the simple, template and freeform label screens and the
    /// label lists.
    /// </summary>
    public class LabelSourceMainMenu : PlainScreen
    {
        public LabelSourceMainMenu()
            : base(LanguageKey.LABEL_SOURCE_TITLE)
        {
            AddStateButton("Simple Label", UIStates.LabelSourceSimpleLabel);
            AddStateButton("Template Label", UIStates.LabelSourceTemplateLabel);
            AddStateButton("Freeform Label", UIStates.LabelSourceFreeformLabel);
            AddStateButton("Label Lists", UIStates.CopyLbtScreen);
        }
    }
}
