/*
 * A screen titled from the DEVELOPER language key. The constructor adds no lines or buttons of its
 * own, so everything shown comes from PlainScreen.
 */
using System;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.State;
using Sigma.Model.Utilities;
using Sigma.Model.Localization;
using Sigma.View.Common;

namespace Sigma.View.Tools
{
    /// <summary>
    /// Developer screen: its title and Back.
    /// </summary>
    public class ToolsDeveloperPage : PlainScreen
    {
        public ToolsDeveloperPage()
            : base(LanguageKey.DEVELOPER)
        {
        }
    }
}
