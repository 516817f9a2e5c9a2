/*
 * Switches the main form's language, shows the search combo box items in full, and guards closing
 * the form and its projects. initLocalization sets the thread's UI culture from the saved language
 * setting first, and only then, when asked, has initLocalizationText rewrite control texts from
 * GlobalStrings. The project tree is the shared state: each root node's Tag holds that project's
 * Database_1_0. The close handlers and prompts read those databases, and quitUnsavedProject and
 * closeUnsavedProject both flag a project as unsaved by testing whether its path sits under the
 * "Network" folder beside default_prx. Toolbar buttons forward to menu items through PerformClick,
 * so the menu handlers hold the actual work.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using eXport.APIs.DatabaseModule;
using eXport.APIs.Misc;
using eXport.GUIs.Miscellaneous;
using eXport.Localization;
using eXport.Properties;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// Draws an item of the search combo boxes from its top left corner. Mono draws a combo
        /// box's item only where its whole line fits, and a line of Chinese or Japanese stands
        /// taller than the box's own font leaves room for, so the box would stay blank.
        /// </summary>
        private void toolStripComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox box = (ComboBox)sender;
            e.DrawBackground();
            // Index is -1 when there is no item to paint, for example in an empty box, so only the
            // background and focus rectangle are drawn then.
            if (e.Index >= 0)
            {
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(e.ForeColor))
                {
                    // Drawing at the bounds' top-left point instead of inside the bounds rectangle
                    // lets a line taller than the item still appear; the text is not clipped to
                    // the item height.
                    e.Graphics.DrawString(box.GetItemText(box.Items[e.Index]), e.Font, brush, e.Bounds.Location);
                }
            }
            // The focus rectangle comes after the text so it is painted over it.
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Maps the integer CurrentLanguage setting to the Language enum and sets the UI culture
        /// from the matching culture name in Resources. A value that matches no case leaves the
        /// thread's culture as it was. IsTextInit false changes only the culture, and control texts
        /// keep whatever they currently show.
        /// </summary>
        private void initLocalization(bool IsTextInit)
        {
            switch ((LocalizationFonts.Language)Settings.Default.CurrentLanguage)
            {
                case LocalizationFonts.Language.English:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.English_Culture);
                    break;
                case LocalizationFonts.Language.SimplifiedChinese:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Simplified_Chinese_Culture);
                    break;
                case LocalizationFonts.Language.Cestina:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Cestina_Culture);
                    break;
                case LocalizationFonts.Language.Deutsch:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Deutsch_Culture);
                    break;
                case LocalizationFonts.Language.Espanol:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Espanol_Culture);
                    break;
                case LocalizationFonts.Language.Finnish:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Finnish_Culture);
                    break;
                case LocalizationFonts.Language.Francaise:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Francaise_Culture);
                    break;
                case LocalizationFonts.Language.Italiano:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Italiano_Culture);
                    break;
                case LocalizationFonts.Language.Japanese:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Japanese_Culture);
                    break;
                case LocalizationFonts.Language.Korean:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Korean_Culture);
                    break;
                case LocalizationFonts.Language.Polska:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Polska_Culture);
                    break;
                case LocalizationFonts.Language.Portugues:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Portugues_Culture);
                    break;
                case LocalizationFonts.Language.Svenska:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Svenska_Culture);
                    break;
                case LocalizationFonts.Language.TraditionalChinese:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Traditional_Chinese_Culture);
                    break;
                case LocalizationFonts.Language.Turkish:
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Resources.Turkish_Culture);
                    break;
            }

            // The culture is set before the texts are read, so this call must stay after the
            // switch.
            if (IsTextInit)
            {
                initLocalizationText();
            }
        }

        /// <summary>
        /// Rewrites the text, tooltip, group title and combo box items of the menus, tool strip,
        /// status bar, summary panels and context menus. It then refreshes the tree and its
        /// tooltips. Every assignment replaces the old value, so calling it again after a language
        /// change leaves no text from the earlier language.
        /// </summary>
        private void initLocalizationText()
        {
            // Menu strip
            fileToolStripMenuItem.Text = GlobalStrings.Menustrip_File;
            importToolStripMenuItem.Text = GlobalStrings.Menustrip_Import;
            exportToolStripMenuItem.Text = GlobalStrings.Menustrip_Export;
            settingsToolStripMenuItem.Text = GlobalStrings.Menustrip_Settings;
            toolsToolStripMenuItem.Text = GlobalStrings.Menustrip_Tools;
            cloudToolStripMenuItem.Text = GlobalStrings.Menustrip_Cloud;
            helpToolStripMenuItem.Text = GlobalStrings.Menustrip_Help;
            languagesToolStripMenuItem.Text = GlobalStrings.Menustrip_Languages;
            toolStripMenuItem4Cloud.Text = GlobalStrings.Menustrip_FromCloud;
            loginToolStripMenuItem.Text = GlobalStrings.Menustrip_Connect;
            serverViewToolStripMenuItem.Text = GlobalStrings.Menustrip_FileView;
            logOutToolStripMenuItem1.Text = GlobalStrings.Menustrip_Logout;
            newProjectToolStripMenuItem.Text = GlobalStrings.Menustrip_New_Project;
            openProjectToolStripMenuItem.Text = GlobalStrings.Menustrip_Open_Project;
            saveProjectToolStripMenuItem.Text = GlobalStrings.Menustrip_Save_Project;
            closeProjectFileToolStripMenuItem.Text = GlobalStrings.Context_Close_Project;
            closeAllProjectsToolStripMenuItem.Text = GlobalStrings.Context_Close_AllProjects;
            recentToolStripMenuItem.Text = GlobalStrings.Menustrip_Recent;
            exitToolStripMenuItem.Text = GlobalStrings.Menustrip_Exit;
            uSBCableToolStripMenuItem.Text = GlobalStrings.Menustrip_Device;
            uSBDriveToolStripMenuItem.Text = GlobalStrings.Menustrip_USB_Drive;
            fromPCToolStripMenuItem.Text = GlobalStrings.Menustrip_From_PC;
            summaryPDFToolStripMenuItem.Text = GlobalStrings.Menustrip_Summary;
            detailPDFToolStripMenuItem.Text = GlobalStrings.Menustrip_Detail;
            summaryCSVToolStripMenuItem.Text = GlobalStrings.Menustrip_Summary;
            detailCSVToolStripMenuItem.Text = GlobalStrings.Menustrip_Detail;
            companyDetailsToolStripMenuItem.Text = GlobalStrings.Menustrip_Company_Details;
            lengthUnitToolStripMenuItem.Text = GlobalStrings.Menustrip_Length_Unit;
            metermToolStripMenuItem.Text = GlobalStrings.Menustrip_Meter;
            feetftToolStripMenuItem.Text = GlobalStrings.Menustrip_Feet;
            // Both report format items share one localized string, and the fixed "PDF " and "CSV "
            // prefixes tell them apart. The prefixes are not translated.
            reportFormatToolStripMenuItem.Text = "PDF " + GlobalStrings.Menustrip_Report_Format;
            cSVReportFormaToolStripMenuItem.Text = "CSV " + GlobalStrings.Menustrip_Report_Format;
            dateFormatToolStripMenuItem.Text = GlobalStrings.Menustrip_DateFormat;
            timeFormatToolStripMenuItem.Text = GlobalStrings.Menustrip_TimeFormat;
            importCheckDuplicateToolStripMenuItem.Text = GlobalStrings.Menustrip_Import_Check_Duplicate;
            QuickView2000ToolStripMenuItem.Text = GlobalStrings.Menustrip_QuickView_2000;
            openLastProjectOnStartupToolStripMenuItem.Text = GlobalStrings.OpenLastProject_on_Startup;
            yAxisInvertedToolStripMenuItem.Text = GlobalStrings.Menustrip_YAxisInverted;
            calibrationDateToolStripMenuItem.Text = GlobalStrings.Menustrip_Calibration_Date;
            plotsToolStripMenuItem.Text = GlobalStrings.Menustrip_Plots;
            lowResolutionToolStripMenuItem.Text = GlobalStrings.Menustrip_Low_Resolution;
            highResolutionToolStripMenuItem.Text = GlobalStrings.Menustrip_High_Resolution;
            summaryPDFToolStrip.Text = GlobalStrings.Menustrip_SummaryPDF;
            worstMarginCUToolStrip.Text = GlobalStrings.Menustrip_WM_cu;
            NEXTToolStripMenu.Text = GlobalStrings.Menustrip_Next;
            RLToolStripMenu.Text = GlobalStrings.Menustrip_RL;
            ILToolStripMenu.Text = GlobalStrings.Menustrip_IL;
            updateDeviceSoftwareToolStripMenuItem.Text = GlobalStrings.Menustrip_Update_Device_Software;
            labelListGeneratorToolStripMenuItem.Text = GlobalStrings.Menustrip_Label_List_Generator;
            checkForUpdateToolStripMenuItem.Text = GlobalStrings.Menustrip_Check_For_Update;
            aboutToolStripMenuItem.Text = GlobalStrings.Menustrip_About;
            toolStripLBTDirectoryPathToolStripMenuItem.Text = GlobalStrings.LBT_DirectoryPath;

            // Tool strip
            toolStripButtonNewProject.ToolTipText = GlobalStrings.Menustrip_New_Project;
            toolStripButtonOpenProject.ToolTipText = GlobalStrings.Menustrip_Open_Project;
            toolStripButtonSaveProject.ToolTipText = GlobalStrings.Menustrip_Save_Project;
            toolStripButtonUSBCable.ToolTipText = GlobalStrings.Menustrip_Device;
            toolStripButtonUSBDrive.ToolTipText = GlobalStrings.Menustrip_USB_Drive;
            toolStripButtonSearch.ToolTipText = GlobalStrings.Tooltips_Search;

            // Status bar
            deviceInformationToolStripMenuItem.Text = GlobalStrings.Statusbar_Device_Information;
            remoteDisplayToolStripMenuItem.Text = GlobalStrings.Statusbar_Remote_Display;

            // Copper summary
            grouperCopperSummaryResults.GroupTitle = GlobalStrings.TestResult_Summary;
            labelCopperSummaryLocalSNTitle.Text = GlobalStrings.TestResult_Local_SN;
            labelCopperSummaryRemoteSNTitle.Text = GlobalStrings.TestResult_Remote_SN;
            labelCopperSummaryCableManufacturerTitle.Text = GlobalStrings.TestResult_Cable_Manufacturer;
            labelCopperSummaryCableNameTitle.Text = GlobalStrings.TestResult_Cable_Name;
            labelCopperSummaryCableTypeTitle.Text = GlobalStrings.TestResult_Cable_Type;
            labelCopperSummaryConnectorManufacturerTitle.Text = GlobalStrings.TestResult_Connector_Manufacturer;
            labelCopperSummaryConnectorNameTitle.Text = GlobalStrings.TestResult_Connector_Name;
            labelCopperSummaryConnectorTypeTitle.Text = GlobalStrings.TestResult_Connector_Type;
            labelCopperLimitTitle.Text = GlobalStrings.TestResult_Limit;
            grouperCopperOverallResult.GroupTitle = GlobalStrings.TestResult_Overall_Result;
            labelCopperMeasurementTitle.Text = GlobalStrings.TestResult_Measurement;

            // LengthUnit 0 gives meters, and any other value gives feet. With LengthUnit 1 and an
            // English string of "Length", the label reads "Length (ft)".
            if (Settings.Default.LengthUnit == 0)
            {
                labelCopperOverallCableLengthTitle.Text = string.Format("{0} (m)", GlobalStrings.TestResult_Length);
            }
            else
            {
                labelCopperOverallCableLengthTitle.Text = string.Format("{0} (ft)", GlobalStrings.TestResult_Length);
            }

            // Unit suffixes such as ns, %, Ohms and dB are fixed text appended to the translated
            // name; they are not translated themselves.
            labelCopperDelayTitle.Text = string.Format("{0} (ns)", GlobalStrings.TestResult_Delay);
            labelCopperCableNVPTitle.Text = string.Format("{0} (%)", GlobalStrings.TestResult_Cable_NVP);
            labelCopperResistanceTitle.Text = string.Format("{0} (Ohms)", GlobalStrings.TestResult_DCLoopResistance);
            lblDCRU.Text = string.Format("{0} (Ohms)", GlobalStrings.TestResult_DCRUIP);
            lblDCRUP2P.Text = string.Format("{0} (Ohms)", GlobalStrings.TestResult_DCRUP2P);
            labelCopperInsertionLossTitle.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Insertion_Loss);
            labelCopperReturnLossTitle.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Return_Loss);
            labelCopperNEXTTitle.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_NEXT);
            labelCopperPSNEXTTitle.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_PSNEXT);
            labelCopperACRFTitle.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_ACRF);
            labelCopperPSACRFTitle.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_PSACRF);
            labelCopperACRNTitle.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_ACRN);
            labelCopperPSACRNTitle.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_PSACRN);

            // Fiber summary
            grouperFiberSummaryResults.GroupTitle = GlobalStrings.TestResult_Summary;
            labelFiberSummaryW1Loss.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Loss);
            labelFiberSummaryW1Limit.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Limit);
            labelFiberSummaryW1Margin.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Margin);
            labelFiberSummaryW2Loss.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Loss);
            labelFiberSummaryW2Limit.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Limit);
            labelFiberSummaryW2Margin.Text = string.Format("{0} (dB)", GlobalStrings.TestResult_Margin);
            // The fiber number is appended after the translated word. With "Fiber" as the string,
            // the labels read "Fiber 1" and "Fiber 2" in each wavelength and direction group.
            labelFiberSummaryW1L2RF1.Text = string.Format("{0} 1", GlobalStrings.TestResult_Fiber);
            labelFiberSummaryW1L2RF2.Text = string.Format("{0} 2", GlobalStrings.TestResult_Fiber);
            labelFiberSummaryW1R2LF1.Text = string.Format("{0} 1", GlobalStrings.TestResult_Fiber);
            labelFiberSummaryW1R2LF2.Text = string.Format("{0} 2", GlobalStrings.TestResult_Fiber);
            labelFiberSummaryW2L2RF1.Text = string.Format("{0} 1", GlobalStrings.TestResult_Fiber);
            labelFiberSummaryW2L2RF2.Text = string.Format("{0} 2", GlobalStrings.TestResult_Fiber);
            labelFiberSummaryW2R2LF1.Text = string.Format("{0} 1", GlobalStrings.TestResult_Fiber);
            labelFiberSummaryW2R2LF2.Text = string.Format("{0} 2", GlobalStrings.TestResult_Fiber);
            grouperFiberOverallResult.GroupTitle = GlobalStrings.TestResult_Overall_Result;
            labelFiberLocalSNTitle.Text = GlobalStrings.TestResult_Local_SN;
            labelFiberRemoteSNTitle.Text = GlobalStrings.TestResult_Remote_SN;
            // Unlike the copper length title, this title gets no unit suffix and does not follow
            // the LengthUnit setting.
            labelFiberLengthTitle.Text = GlobalStrings.TestResult_Length;
            labelFiberPropagationalDelayTitle.Text = string.Format("{0} (ns)", GlobalStrings.TestResult_Propagational_Delay);
            labelFiberRefractiveIndexTitle.Text = GlobalStrings.TestResult_Refractive_Index;
            labelFiberMeasurementTitle.Text = GlobalStrings.TestResult_Measurement;
            labelFiberReferenceSchemeTitle.Text = GlobalStrings.TestResult_Reference_Scheme;
            labelFiberCableNameTitle.Text = GlobalStrings.TestResult_Cable_Name;
            labelFiberCableTypeTitle.Text = GlobalStrings.TestResult_Cable_Type;
            labelFiberConnectionsTitle.Text = GlobalStrings.TestResult_Connections;
            labelFiberSplicesTitle.Text = GlobalStrings.TestResult_Splices;
            labelFiberOperatorTitle.Text = GlobalStrings.TestResult_Operator;

            // MPO summary
            grouperMPOSummaryResults.GroupTitle = GlobalStrings.TestResult_Summary;
            labelMPOSummaryRefPolarityTitle.Text = GlobalStrings.TestResult_Referenced_Polarity;
            labelMPOSummaryMeasuredPolarityTitle.Text = GlobalStrings.TestResult_Measured_Polarity;
            grouperMPOOverallResult.GroupTitle = GlobalStrings.TestResult_Overall_Result;
            labelMPOLocalSNTitle.Text = GlobalStrings.TestResult_Local_SN;
            labelMPOCableNameTitle.Text = GlobalStrings.TestResult_Cable_Name;
            labelMPOCableTypeTitle.Text = GlobalStrings.TestResult_Cable_Type;
            labelMPOWavelengthTitle.Text = GlobalStrings.TestResult_Wavelength;
            labelMPOSelectedChannelsTitle.Text = GlobalStrings.TestResult_Selected_Channels;
            labelMPOOperatorTitle.Text = GlobalStrings.TestResult_Operator;

            // Context menus
            addToolStripMenuItem.Text = GlobalStrings.Context_Add;
            renameTreeViewToolStripMenuItem.Text = GlobalStrings.Context_Rename;
            deleteToolStripMenuItem.Text = GlobalStrings.Context_Delete;
            openContainFoldertoolStripMenuItem.Text = GlobalStrings.Context_Open_Contain_Folder;
            closeProjectToolStripMenuItem.Text = GlobalStrings.Context_Close_Project;
            siteToolStripMenuItem.Text = GlobalStrings.Context_Site;
            buildingToolStripMenuItem.Text = GlobalStrings.Context_Building;
            floorToolStripMenuItem.Text = GlobalStrings.Context_Floor;
            telecomRoomToolStripMenuItem.Text = GlobalStrings.Context_Telecom_Room;
            rackToolStripMenuItem.Text = GlobalStrings.Context_Rack;
            panelToolStripMenuItem.Text = GlobalStrings.Context_Panel;
            expandAllToolStripMenuItem.Text = GlobalStrings.Context_Expand_All;
            collapseAllToolStripMenuItem.Text = GlobalStrings.Context_Collapse_All;
            sortingToolStripMenuItem.Text = GlobalStrings.Context_Sort_AtoZ;
            toolStripForNVPValue.Text = GlobalStrings.Menustrip_RecertifyNVB;
            openInANewWindowToolStripMenuItem.Text = GlobalStrings.Context_Open_New_Window;
            renameToolStripMenuItem.Text = GlobalStrings.Context_Rename;
            replaceToolStripMenuItem.Text = GlobalStrings.Context_Replace;
            toolStripMenuItemDelete.Text = GlobalStrings.Context_Delete;
            propertiesToolStripMenuItem.Text = GlobalStrings.Context_Properties;
            cableLabelRenameToolStripMenuItem.Text = GlobalStrings.Context_Cable_Label;
            operatorNameRenameToolStripMenuItem.Text = GlobalStrings.Context_Operator_Name;
            cableLabelReplaceToolStripMenuItem.Text = GlobalStrings.Context_Cable_Label;
            operatorNameReplaceToolStripMenuItem.Text = GlobalStrings.Context_Operator_Name;
            conversionToolStripMenuItem.Text = GlobalStrings.Context_Conversion;
            cablePairingToolStripMenuItem.Text = GlobalStrings.TestResult_Cable_Pairing;
            locateTreeItemToolStripMenuItem.Text = GlobalStrings.Context_Locate_Tree_Item;

            // Search combo boxes
            toolStripComboBoxSearch.Items.Clear();
            toolStripComboBoxSearch.Items.Add(GlobalStrings.Context_Cable_Label);
            toolStripComboBoxSearch.Items.Add(GlobalStrings.TestResult_Limit);
            toolStripComboBoxSearch.Items.Add(GlobalStrings.Database_Test_Type);
            toolStripComboBoxSearch.Items.Add(GlobalStrings.Search_Length_Longer);
            toolStripComboBoxSearch.Items.Add(GlobalStrings.Search_Length_Shorter);
            toolStripComboBoxSearch.Items.Add(GlobalStrings.Search_Time_Later);
            toolStripComboBoxSearch.Items.Add(GlobalStrings.Search_Time_Before);
            toolStripComboBoxSearch.Items.Add(GlobalStrings.Search_Duplicate_Data);

            // The test type list starts with the "all" entry at index 0, followed by the test
            // types in a fixed order.
            toolStripComboBoxTestType.Items.Clear();
            toolStripComboBoxTestType.Items.Add(GlobalStrings.Search_All);
            toolStripComboBoxTestType.Items.Add(GlobalStrings.TestResult_Copper);
            toolStripComboBoxTestType.Items.Add(GlobalStrings.TestResult_Fiber_SM);
            toolStripComboBoxTestType.Items.Add(GlobalStrings.TestResult_Fiber_MM);
            toolStripComboBoxTestType.Items.Add(GlobalStrings.TestResult_Power_Meter);
            toolStripComboBoxTestType.Items.Add(GlobalStrings.TestResult_MPO);
            toolStripComboBoxTestType.Items.Add(GlobalStrings.TestResult_Inspection_Probe);
            toolStripComboBoxTestType.Items.Add(GlobalStrings.TestResult_OTDR);

            // The shown text is reset to the cable label and copper entries, so any earlier choice
            // is replaced by these defaults after a language change.
            toolStripComboBoxSearch.Text = GlobalStrings.Context_Cable_Label;
            toolStripComboBoxTestType.Text = GlobalStrings.TestResult_Copper;
            // Sets the status text to the disconnected string every time the texts are rebuilt.
            toolStripStatusLabelConnectionStatus.Text = GlobalStrings.Statusbar_Disconnected;

            // The tree is refreshed before its tooltips are relocalized, starting from the root
            // nodes.
            refreshTreeView();
            Update_TvToolTipText_Localization(treeViewProject.Nodes);
        }

        /// <summary>
        /// Runs only after FormClosing has not cancelled the close. It saves the settings on every
        /// close, and clears cloud data only when CheckedWSD equals 1.
        /// </summary>
        private void eXport_FormClosed(object sender, FormClosedEventArgs e)
        {
            Settings.Default.Save();

            if (frmImportWSD.CheckedWSD == 1)
            {
                cleareXporCloud();
            }
        }

        /// <summary>
        /// Setting Cancel keeps the form open when the user answers No to any unsaved-project
        /// prompt.
        /// </summary>
        private void eXport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!quitUnsavedProject())
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Creates the database at default_prx, adds its project node to the tree, then loads it as
        /// the current project and fills the summary view, in that order.
        /// </summary>
        private void initDefaultProject()
        {
            Database_1_0.createProjectDatabase(default_prx, false);
            createProjectNode(treeViewProject, default_prx);
            loadCurrentProject();
            loadSummaryView();
        }

        private bool quitUnsavedProject()
        {
            // Each root node of the tree is one project, and its Tag must hold a Database_1_0 for
            // the cast below to work.
            foreach (TreeNode projectNode in treeViewProject.Nodes)
            {
                Database_1_0 database = (Database_1_0)projectNode.Tag;

                // A project counts as unsaved when its path contains the "Network" folder next to
                // default_prx and IsSave is false. For a default_prx of "...\Data\default.prx",
                // the folder tested is "...\Data\Network". Contains is a substring test, so a path
                // holding that text anywhere matches.
                if (database.filepath.Contains(Path.Combine(Path.GetDirectoryName(default_prx), "Network")) && !database.IsSave)
                {
                    // Each matching project is asked about in turn. Yes moves on to the next
                    // project in the tree and No stops the close at once.
                    if (CustomMessageBox.Show(
                        string.Format("{0} {1}", projectNode.Text, GlobalStrings.MessageBox_Check_Default_Project),
                        GlobalStrings.MessageBox_Warning,
                        CustomMessageBox.CustomButtons.YesNo,
                        CustomMessageBox.CustomIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }

            // Reached when no project meets the unsaved rule, including when the tree is empty, or
            // when every prompt was answered Yes, so the form may close.
            return true;
        }

        /// <summary>
        /// Applies the same unsaved rule as quitUnsavedProject, but only to the current project
        /// node, and names the project by its file name without extension rather than by the node
        /// text. It returns true when the rule does not apply, or when the user answers Yes to the
        /// prompt.
        /// </summary>
        private bool closeUnsavedProject()
        {
            Database_1_0 database = (Database_1_0)getCurrentProjectNode().Tag;

            if (database.filepath.Contains(Path.Combine(Path.GetDirectoryName(default_prx), "Network")) && !database.IsSave)
            {
                return CustomMessageBox.Show(
                    string.Format("{0} {1}", Path.GetFileNameWithoutExtension(database.filepath), GlobalStrings.MessageBox_Check_Close_Project),
                    GlobalStrings.MessageBox_Warning,
                    CustomMessageBox.CustomButtons.YesNo,
                    CustomMessageBox.CustomIcon.Question) == DialogResult.Yes;
            }

            return true;
        }

        /// <summary>
        /// The toolbar button runs the menu item's handler, and the data grid menu is enabled only
        /// after that handler returns.
        /// </summary>
        private void toolStripButtonNewProject_Click(object sender, EventArgs e)
        {
            newProjectToolStripMenuItem.PerformClick();
            contextMenuStripDataGrid.Enabled = true;
        }

        private void toolStripButtonOpenProject_Click(object sender, EventArgs e)
        {
            openProjectToolStripMenuItem.PerformClick();
        }

        private void toolStripButtonSaveProject_Click(object sender, EventArgs e)
        {
            saveProjectToolStripMenuItem.PerformClick();
        }

        /// <summary>
        /// Closing goes through the context menu item's handler. Afterwards both context menus are
        /// disabled if the tree is empty, and enabled again otherwise.
        /// </summary>
        private void closeProjectFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            closeProjectToolStripMenuItem.PerformClick();

            if (treeViewProject.Nodes.Count == 0)
            {
                contextMenuStripDataGrid.Enabled = false;
                contextMenuStripProjectTree.Enabled = false;
                return;
            }

            contextMenuStripProjectTree.Enabled = true;
            contextMenuStripDataGrid.Enabled = true;
        }

        /// <summary>
        /// The loop ends only because each pass removes one project node; a pass that removed
        /// nothing would repeat forever.
        /// </summary>
        private void closeAllProjectsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            while (treeViewProject.Nodes.Count > 0)
            {
                // The selected node may sit deep inside a project, so the walk up to level 0
                // reaches the root node whose Tag holds the database.
                TreeNode projectNode = treeViewProject.SelectedNode ?? treeViewProject.Nodes[0];

                while (projectNode.Level > 0)
                {
                    projectNode = projectNode.Parent;
                }

                Database_1_0 database = (Database_1_0)projectNode.Tag;
                database.closeDatabase();
                // The database is closed before the current project node is removed from the tree.
                getCurrentProjectNode().Remove();
            }

            // DataSource is cleared first because Rows.Clear throws while the grid is data-bound.
            if (dataGridViewTestResults.Rows.Count > 0)
            {
                dataGridViewTestResults.DataSource = null;
                dataGridViewTestResults.Rows.Clear();
            }

            // With no project left, the summary view, both record indicators and both context
            // menus are reset. The window title returns to the bare product name.
            clearSummaryView();
            updateRecordNoIndicator(0);
            updateTotalRecordsIndicator(0);
            contextMenuStripDataGrid.Enabled = false;
            contextMenuStripProjectTree.Enabled = false;
            this.Text = AboutBox.AssemblyProduct;
        }
    }
}
