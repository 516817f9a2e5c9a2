/*
 * One screen class serves several pick lists, chosen by a SetupMenuType passed to resetSetupMenu,
 * which also sets the title. SetupBeforeShow rebuilds the body from items(), marks the entry equal
 * to currentItem(), and tags each button with its bare entry text. A tap reads the tag and writes
 * that entry into the test settings for the same type, through the test setting operations, the
 * fiber limit table or a direct push, then returns to the previous screen. items, currentItem and
 * the click handler switch on the same type, so they must agree on which types fall through to the
 * fiber cable default.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sigma.Model;
using Sigma.Model.Data;
using Sigma.Model.Interfaces;
using Sigma.Model.Localization;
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

        /// <summary>
        /// The title of each SetupMenuType, in its order.
        /// </summary>
        private static readonly LanguageKey[] TITLES = { LanguageKey.LIMITS, LanguageKey.CABLES, LanguageKey.CONNECTORS, LanguageKey.FIBER_CABLES, LanguageKey.MPO_CABLES, LanguageKey.MPO_CONNECTORS };

        public TestSetupMenuTypeA()
            : base(LanguageKey.SETUP)
        {
        }

        /// <summary>
        /// Holds Limit, the first enum value, until resetSetupMenu sets it; PreloadDataTables is
        /// never stored here.
        /// </summary>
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
            // PreloadDataTables returns before anything changes, so the previous list and title
            // stay. Its value is also 6, one past the end of the six-entry TITLES, so indexing
            // with it would throw.
            if (type == SetupMenuType.PreloadDataTables) { return; }
            mSetupMenuType = type;
            SetText(uiLabelTitle, TITLES[(int)type]);
        }

        public void SetupBeforeShow()
        {
            // Clearing first drops the buttons from the last showing, so each showing starts from
            // an empty body rather than adding to the old list.
            uiPanelBody.Controls.Clear();
            string current = currentItem();
            foreach (string item in items())
            {
                // An entry is marked only when it equals currentItem exactly, including case and
                // spacing; if two entries were equal, both would be marked.
                Button b = AddButton((item == current ? ListControlTypeB.ON_MARK : ListControlTypeB.OFF_MARK) + item);
                // The tag carries the entry without the mark prefix, so the click handler gets the
                // plain name.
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
            List<string> l_items = new List<string>();
            switch (mSetupMenuType)
            {
                case SetupMenuType.Limit:
                    // Fiber units return the fiber limit table's names and skip the copper lists;
                    // the Cable and Connector cases make no such unit check.
                    if (!isCopper()) { return FiberLimitTable.Names(FiberLimitTable.All(mAbstractActionController.ModelMediatorFacade)); }
                    l_items.AddRange(COPPER_LIMITS);
                    l_items.AddRange(new CustomLimitListHandler().ReadEntries());
                    break;
                case SetupMenuType.Cable:
                    l_items.AddRange(COPPER_CABLES);
                    l_items.AddRange(new CustomCableListHandler().ReadEntries());
                    break;
                case SetupMenuType.Connector:
                    l_items.AddRange(COPPER_CONNECTORS);
                    l_items.AddRange(new CustomConnectorListHandler().ReadEntries());
                    break;
                case SetupMenuType.MPO_Connector:
                    // Returns the shared static array itself rather than a new list.
                    return MPO_CONNECTOR_COUNTS;
                default:
                    // Fiber_Cable and MPO_Cable both land here and list the names of the custom
                    // fiber cables.
                    foreach (FiberCableDbData l_cable in fiberCables().CustomCables) { l_items.Add(l_cable.Name); }
                    break;
            }
            return l_items;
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
                    // Copper units read the copper limit name and other units the fiber limit's
                    // name, matching the sources items() uses for this case.
                    return isCopper() ? s.TestSettingsCu.LimitName : s.TestSettingsFx.fiber_limit_data.LimitName;
                case SetupMenuType.Cable:
                    return s.TestSettingsCu.CableName;
                case SetupMenuType.Connector:
                    return s.TestSettingsCu.ConnectorName;
                case SetupMenuType.MPO_Connector:
                    // The count as text, so 2 becomes "2" and matches that entry of
                    // MPO_CONNECTOR_COUNTS.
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
                    // Copper limits are pushed by name; fiber limits are looked up by name in the
                    // full table and applied with FiberLimitTable.Use.
                    if (isCopper()) { m.TestSettingOps.PushManagedTestSettings(item, TestSettingParameterUpdate.Limit); }
                    else { FiberLimitTable.Use(m, FiberLimitTable.Find(FiberLimitTable.All(m), item)); }
                    break;
                case SetupMenuType.Cable:
                    m.TestSettingOps.PushManagedTestSettings(item, TestSettingParameterUpdate.CopperCable);
                    break;
                case SetupMenuType.Connector:
                    m.TestSettingOps.PushManagedTestSettings(item, TestSettingParameterUpdate.CopperConnector);
                    break;
                case SetupMenuType.MPO_Connector:
                    ConsolidatedSettings s = m.ManagedTestSetting.FetchData();
                    // Every entry offered for this type is one of the digit strings "0" to "6", so
                    // the parse has only those inputs.
                    s.TestSettingsFx.connectors = short.Parse(item);
                    m.ManagedTestSetting.PushDataToMemoryAndFile(s);
                    break;
                default:
                    // Only the first cable with a matching name is pushed; if none matches,
                    // nothing is written, but the screen still goes back.
                    foreach (FiberCableDbData l_cable in fiberCables().CustomCables)
                    {
                        if (l_cable.Name == item) { m.TestSettingOps.PushManagedTestSettings(l_cable, TestSettingParameterUpdate.FiberCable); break; }
                    }
                    break;
            }
            // Every case ends here, so any tap returns to the previous screen.
            mIStateMachineController.BackPrevUIState();
        }
    }
}
