using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Autotest
{
    /// <summary>
    /// Locator screen: the locator chart of the held copper result.
    /// </summary>
    public class LocatorCharting : ResultScreen
    {
        public LocatorCharting()
            : base(LanguageKey.LOCATOR)
        {
            Sigma.View.AutoTest.AutoTestResultSections.AttachLocatorChart(this, uiPanelBody, mAbstractActionController, ThemeManager);
        }
    }
}
