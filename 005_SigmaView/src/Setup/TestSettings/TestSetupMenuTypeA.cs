using System;
using System.Collections.Generic;
using System.Linq;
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
    /// Setup screen: the limits, cables or
    /// connectors the type names, the one in use marked; a tap makes one the choice of the next
    /// autotest and goes back.
    /// </summary>
    public class TestSetupMenuTypeA : PlainScreen, IViewCommonSetupBeforeShow
    {
        /// <summary>
        /// The copper limits, cables and connectors of the unit; the custom ones of their lists
        /// follow them.
        /// </summary>
        public static readonly string[] COPPER_LIMITS =
        {
            "TIA Cat 5e Channel", "TIA Cat 5e Permanent Link", "TIA Cat 6 Channel", "TIA Cat 6 Permanent Link",
            "TIA Cat 6A Channel", "TIA Cat 6A Permanent Link", "ISO Class D Channel", "ISO Class E Channel", "ISO Class EA Channel",
        };
        public static readonly string[] COPPER_CABLES = { "Cat 5e UTP", "Cat 5e F/UTP", "Cat 6 UTP", "Cat 6 F/UTP", "Cat 6A UTP", "Cat 6A F/UTP", "Cat 7 S/FTP" };
        public static readonly string[] COPPER_CONNECTORS = { "RJ45", "ARJ45", "GG45", "TERA" };
        /// <summary>
        /// The numbers of mated connector pairs an MPO link can hold, for its loss budget.
        /// </summary>
        public static readonly string[] MPO_CONNECTOR_COUNTS = { "0", "1", "2", "3", "4", "5", "6" };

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

        public void SetupBeforeShow()
        {
            uiPanelBody.Controls.Clear();
            string current = currentItem();
            foreach (string item in items())
            {
                Button b = AddButton((item == current ? ListControlTypeB.ON_MARK : ListControlTypeB.OFF_MARK) + item);
                b.Tag = item;
                b.Click += new System.EventHandler(this.uiButtonItem_Click);
            }
        }

        private static bool isCopper()
        {
            return IsUnit(UnitInfoOnBootUp.CopperBootUp);
        }

        private IEnumerable<string> items()
        {
            switch (mSetupMenuType)
            {
                case SetupMenuType.Limit:
                    if (isCopper()) { return COPPER_LIMITS.Concat(new CustomLimitListHandler().ReadEntries()); }
                    return FiberLimitTable.All(mAbstractActionController.ModelMediatorFacade).Select(l => l.LimitName);
                case SetupMenuType.Cable:
                    return COPPER_CABLES.Concat(new CustomCableListHandler().ReadEntries());
                case SetupMenuType.Connector:
                    return COPPER_CONNECTORS.Concat(new CustomConnectorListHandler().ReadEntries());
                case SetupMenuType.MPO_Connector:
                    return MPO_CONNECTOR_COUNTS;
                default:
                    return fiberCables().CustomCables.Select(c => c.Name);
            }
        }

        private CustomFiberCableDbData fiberCables()
        {
            return ((CustomFiberCableManager)mAbstractActionController.ModelMediatorFacade.CustomFiberCableManager).GetDataList();
        }

        private string currentItem()
        {
            ConsolidatedSettings s = mAbstractActionController.ModelMediatorFacade.ManagedTestSetting.FetchData();
            switch (mSetupMenuType)
            {
                case SetupMenuType.Limit:
                    return isCopper() ? s.TestSettingsCu.LimitName : s.TestSettingsFx.fiber_limit_data.LimitName;
                case SetupMenuType.Cable:
                    return s.TestSettingsCu.CableName;
                case SetupMenuType.Connector:
                    return s.TestSettingsCu.ConnectorName;
                case SetupMenuType.MPO_Connector:
                    return s.TestSettingsFx.connectors.ToString();
                default:
                    return s.TestSettingsFx.fiber_cable.Name;
            }
        }

        private void uiButtonItem_Click(object sender, EventArgs e)
        {
            string item = (string)((Button)sender).Tag;
            Sigma.Controller.ModelMediatorFacade m = mAbstractActionController.ModelMediatorFacade;
            switch (mSetupMenuType)
            {
                case SetupMenuType.Limit:
                    if (isCopper()) { m.TestSettingOps.PushManagedTestSettings(item, TestSettingParameterUpdate.Limit); }
                    else { FiberLimitTable.Use(m, FiberLimitTable.All(m).First(l => l.LimitName == item)); }
                    break;
                case SetupMenuType.Cable:
                    m.TestSettingOps.PushManagedTestSettings(item, TestSettingParameterUpdate.CopperCable);
                    break;
                case SetupMenuType.Connector:
                    m.TestSettingOps.PushManagedTestSettings(item, TestSettingParameterUpdate.CopperConnector);
                    break;
                case SetupMenuType.MPO_Connector:
                    ConsolidatedSettings s = m.ManagedTestSetting.FetchData();
                    s.TestSettingsFx.connectors = short.Parse(item);
                    m.ManagedTestSetting.PushDataToMemoryAndFile(s);
                    break;
                default:
                    m.TestSettingOps.PushManagedTestSettings(fiberCables().CustomCables.First(c => c.Name == item), TestSettingParameterUpdate.FiberCable);
                    break;
            }
            mIStateMachineController.BackPrevUIState();
        }
    }
}
