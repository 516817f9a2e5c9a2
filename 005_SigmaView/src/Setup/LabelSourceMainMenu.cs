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
            AddStateButton(LanguageKey.SIMPLE_LABEL, UIStates.LabelSourceSimpleLabel);
            AddStateButton(LanguageKey.TEMPLATE_LABEL, UIStates.LabelSourceTemplateLabel);
            AddStateButton(LanguageKey.FREEFORM_LABEL, UIStates.LabelSourceFreeformLabel);
            AddStateButton(LanguageKey.LABEL_LISTS, UIStates.CopyLbtScreen);
        }
    }
}
