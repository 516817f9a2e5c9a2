/*
 * Handles how the user moves around the cable-parameter detail form and how its grids, pair check
 * boxes and ZedGraph plots stay in step. initControlEvents subscribes the form's handlers, and
 * initDataColumns types the numeric grid columns as double; the designer-created controls must
 * exist before either is called. A double-click on the overview grid switches to the tab page for
 * the parameter named in that row. A click or double-click on a detail grid clears that page's
 * pair check boxes, checks only the box whose constant matches the row's first cell, and resets
 * the plot's zoom. A selection change on some detail grids repositions a vertical marker on that
 * grid's plot from the selected row's column 5 and redraws the plot.
 */
using System;
using System.Windows.Forms;
using ZedGraph;

namespace eXport.GUIs.DataPresentation
{
    public partial class CopperDetailPresentation : Form
    {

        #region Methods

        /// <summary>
        /// Subscribes every event handler the form uses. Each += adds one more delegate, so calling
        /// this method a second time would make every handler run twice per event.
        /// </summary>
        private void initControlEvents()
        {
            this.FormClosed += new FormClosedEventHandler(CopperDetailPresentation_FormClosed);

            // Code that sets SelectedIndex, as the overview double-click does, also raises this
            // event whenever the index really changes. Its handler therefore runs for tab switches
            // made in code as well as those made by the user.
            this.tabControlCableParameters.SelectedIndexChanged        += new EventHandler(tabControlCableParameters_SelectedIndexChanged);

            // Only the overview grid gets a double-click handler of its own. The detail grids
            // below reuse one handler per grid for both Click and DoubleClick.
            this.dataGridViewOverviewTable.DoubleClick                 += new EventHandler(dataGridViewOverviewTable_DoubleClick);

            // Eight detail grids, one handler each. Every handler resets its own page's check
            // boxes and graph and touches no other page.
            this.dataGridViewInsertionLoss.DoubleClick                 += new EventHandler(dataGridViewInsertionLoss_DoubleClick);
            this.dataGridViewReturnLoss.DoubleClick                    += new EventHandler(dataGridViewReturnLoss_DoubleClick);
            this.dataGridViewNEXT.DoubleClick                          += new EventHandler(dataGridViewNEXT_DoubleClick);
            this.dataGridViewPSNEXT.DoubleClick                        += new EventHandler(dataGridViewPSNEXT_DoubleClick);
            this.dataGridViewACRN.DoubleClick                          += new EventHandler(dataGridViewACRN_DoubleClick);
            this.dataGridViewPSACRN.DoubleClick                        += new EventHandler(dataGridViewPSACRN_DoubleClick);
            this.dataGridViewACRF.DoubleClick                          += new EventHandler(dataGridViewACRF_DoubleClick);
            this.dataGridViewPSACRF.DoubleClick                        += new EventHandler(dataGridViewPSACRF_DoubleClick);

            // Click is routed to the same handlers as DoubleClick, so a single click already
            // isolates the row's pair and resets the zoom. A double-click raises Click and then
            // DoubleClick, so the handler runs twice. Each run starts by clearing every box, so
            // the end state is the same as after one run.
            this.dataGridViewInsertionLoss.Click                       += new EventHandler(dataGridViewInsertionLoss_DoubleClick);
            this.dataGridViewReturnLoss.Click                          += new EventHandler(dataGridViewReturnLoss_DoubleClick);
            this.dataGridViewNEXT.Click                                += new EventHandler(dataGridViewNEXT_DoubleClick);
            this.dataGridViewPSNEXT.Click                              += new EventHandler(dataGridViewPSNEXT_DoubleClick);
            this.dataGridViewACRN.Click                                += new EventHandler(dataGridViewACRN_DoubleClick);
            this.dataGridViewPSACRN.Click                              += new EventHandler(dataGridViewPSACRN_DoubleClick);
            this.dataGridViewACRF.Click                                += new EventHandler(dataGridViewACRF_DoubleClick);
            this.dataGridViewPSACRF.Click                              += new EventHandler(dataGridViewPSACRF_DoubleClick);

            // Each selection-change handler guards on SelectedRows.Count, because the grid can
            // raise this event while no whole row is selected.
            this.dataGridViewInsertionLoss.SelectionChanged            += new EventHandler(dataGridViewInsertionLoss_SelectionChanged);
            this.dataGridViewReturnLoss.SelectionChanged               += new EventHandler(dataGridViewReturnLoss_SelectionChanged);
            this.dataGridViewNEXT.SelectionChanged                     += new EventHandler(dataGridViewNEXT_SelectionChanged);
            this.dataGridViewPSNEXT.SelectionChanged                   += new EventHandler(dataGridViewPSNEXT_SelectionChanged);
            this.dataGridViewACRN.SelectionChanged                     += new EventHandler(dataGridViewACRN_SelectionChanged);
            this.dataGridViewPSACRN.SelectionChanged                   += new EventHandler(dataGridViewPSACRN_SelectionChanged);
            this.dataGridViewACRF.SelectionChanged                     += new EventHandler(dataGridViewACRF_SelectionChanged);
            this.dataGridViewPSACRF.SelectionChanged                   += new EventHandler(dataGridViewPSACRF_SelectionChanged);

            // KeyUp fires after the grid has handled the key press itself. By then, arrow-key
            // navigation has already moved the current row.
            this.dataGridViewInsertionLoss.KeyUp                       += new KeyEventHandler(dataGridViewInsertionLoss_KeyUp);
            this.dataGridViewReturnLoss.KeyUp                          += new KeyEventHandler(dataGridViewReturnLoss_KeyUp);
            this.dataGridViewNEXT.KeyUp                                += new KeyEventHandler(dataGridViewNEXT_KeyUp);
            this.dataGridViewPSNEXT.KeyUp                              += new KeyEventHandler(dataGridViewPSNEXT_KeyUp);
            this.dataGridViewACRN.KeyUp                                += new KeyEventHandler(dataGridViewACRN_KeyUp);
            this.dataGridViewPSACRN.KeyUp                              += new KeyEventHandler(dataGridViewPSACRN_KeyUp);
            this.dataGridViewACRF.KeyUp                                += new KeyEventHandler(dataGridViewACRF_KeyUp);
            this.dataGridViewPSACRF.KeyUp                              += new KeyEventHandler(dataGridViewPSACRF_KeyUp);
        }

        /// <summary>
        /// Sets columns 2 and up of all nine grids to double. Columns 0 and 1 keep their own type;
        /// the handlers below read column 0 and column 1 as text labels. The loop bound comes from
        /// the insertion-loss grid alone, but each of the other grids is indexed with the same i.
        /// Every one of them must therefore have at least as many columns, or an
        /// ArgumentOutOfRangeException stops the loop part way. Example: with 7 insertion-loss
        /// columns, i runs 2 to 6, which is five columns per grid and 45 columns in all.
        /// </summary>
        private void initDataColumns()
        {
            for (int i = 2; i < dataGridViewInsertionLoss.Columns.Count; i++)
            {
                // The cell template decides the value type of cells created for rows added later,
                // so this has to run before the grids are filled.
                this.dataGridViewInsertionLoss.Columns[i].CellTemplate.ValueType = typeof(double);
                this.dataGridViewReturnLoss.Columns[i].CellTemplate.ValueType = typeof(double);
                this.dataGridViewNEXT.Columns[i].CellTemplate.ValueType = typeof(double);
                this.dataGridViewPSNEXT.Columns[i].CellTemplate.ValueType = typeof(double);
                this.dataGridViewACRN.Columns[i].CellTemplate.ValueType = typeof(double);
                this.dataGridViewPSACRN.Columns[i].CellTemplate.ValueType = typeof(double);
                this.dataGridViewACRF.Columns[i].CellTemplate.ValueType = typeof(double);
                this.dataGridViewPSACRF.Columns[i].CellTemplate.ValueType = typeof(double);
                this.dataGridViewImpedance.Columns[i].CellTemplate.ValueType = typeof(double);

                // The column's own ValueType is set as well, so the column itself reports double,
                // not only the template its new cells come from.
                this.dataGridViewInsertionLoss.Columns[i].ValueType = typeof(double);
                this.dataGridViewReturnLoss.Columns[i].ValueType = typeof(double);
                this.dataGridViewNEXT.Columns[i].ValueType = typeof(double);
                this.dataGridViewPSNEXT.Columns[i].ValueType = typeof(double);
                this.dataGridViewACRN.Columns[i].ValueType = typeof(double);
                this.dataGridViewPSACRN.Columns[i].ValueType = typeof(double);
                this.dataGridViewACRF.Columns[i].ValueType = typeof(double);
                this.dataGridViewPSACRF.Columns[i].ValueType = typeof(double);
                this.dataGridViewImpedance.Columns[i].ValueType = typeof(double);
                
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Reads the parameter name from column 1 of the first selected row, not column 0. The page
        /// is looked up by its Name through IndexOfKey, so the right tab is found even if the pages
        /// are reordered or some are removed from TabPages.
        /// </summary>
        private void dataGridViewOverviewTable_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;
            // With no selected row, or a null value in column 1, the double-click does nothing.
            if (senderGrid.SelectedRows.Count == 0 || senderGrid.SelectedRows[0].Cells[1].Value == null)
            {
                return;
            }
            // The C# string switch compares ordinally and is case-sensitive, so the cell text must
            // equal a constant exactly. Example: a row whose column 1 holds exactly the
            // RETURN_LOSS text selects the return-loss page. Any other text reaches default and
            // leaves the current tab unchanged.
            switch (senderGrid.SelectedRows[0].Cells[1].Value.ToString())
            {
                case INSERTION_LOSS:
                    // The index is resolved from the live TabPages collection each time, not
                    // stored, so it stays correct after pages change position.
                    this.tabControlCableParameters.SelectedIndex = this.tabControlCableParameters.TabPages.IndexOfKey(this.tabPageInsertionLoss.Name);
                    break;
                case RETURN_LOSS:
                    this.tabControlCableParameters.SelectedIndex = this.tabControlCableParameters.TabPages.IndexOfKey(this.tabPageReturnLoss.Name);
                    break;
                case NEXT:
                    this.tabControlCableParameters.SelectedIndex = this.tabControlCableParameters.TabPages.IndexOfKey(this.tabPageNEXT.Name);
                    break;
                case PSNEXT:
                    this.tabControlCableParameters.SelectedIndex = this.tabControlCableParameters.TabPages.IndexOfKey(this.tabPagePSNEXT.Name);
                    break;
                case ACRN:
                    this.tabControlCableParameters.SelectedIndex = this.tabControlCableParameters.TabPages.IndexOfKey(this.tabPageACRN.Name);
                    break;
                case PSACRN:
                    this.tabControlCableParameters.SelectedIndex = this.tabControlCableParameters.TabPages.IndexOfKey(this.tabPagePSACRN.Name);
                    break;
                case ACRF:
                    this.tabControlCableParameters.SelectedIndex = this.tabControlCableParameters.TabPages.IndexOfKey(this.tabPageACRF.Name);
                    break;
                case PSACRF:
                    this.tabControlCableParameters.SelectedIndex = this.tabControlCableParameters.TabPages.IndexOfKey(this.tabPagePSACRF.Name);
                    break;
                // Impedance is reached from the overview in the same way, even though its grid is
                // not subscribed in initControlEvents.
                case IMPEDANCE:
                    this.tabControlCableParameters.SelectedIndex = this.tabControlCableParameters.TabPages.IndexOfKey(this.tabPageImpedance.Name);
                    break;
                default:
                    break;
            }
        }

        private void dataGridViewRLLocator_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;
        }

        private void dataGridViewNEXTLocator_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;
        }

        /// <summary>
        /// Leaves at most one pair box checked on the PSACRF page: the one named in column 0 of the
        /// first selected row. It then restores the plot's full scale. Both the all-pairs box and
        /// the eight single-pair boxes are cleared first, so nothing from an earlier selection
        /// stays checked.
        /// </summary>
        private void dataGridViewPSACRF_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            // Each assignment that changes a box's state raises that box's CheckedChanged event.
            // Clearing ten boxes can therefore trigger up to ten change notifications before the
            // chosen one is set.
            checkBoxPSACRFLocalPairs.Checked   = false;
            checkBoxPSACRFLocalPair12.Checked  = false;
            checkBoxPSACRFLocalPair36.Checked  = false;
            checkBoxPSACRFLocalPair45.Checked  = false;
            checkBoxPSACRFLocalPair78.Checked  = false;

            checkBoxPSACRFRemotePairs.Checked  = false;
            checkBoxPSACRFRemotePair12.Checked = false;
            checkBoxPSACRFRemotePair36.Checked = false;
            checkBoxPSACRFRemotePair45.Checked = false;
            checkBoxPSACRFRemotePair78.Checked = false;

            // SelectedRows holds only rows selected as a whole. With no such row, or with a null
            // label, every box stays cleared and only the zoom reset below takes place.
            if (senderGrid.SelectedRows.Count > 0 && senderGrid.SelectedRows[0].Cells[0].Value != null)
            {
                // Column 0 carries the pair label. PSACRF matches it against the same four-per-end
                // LOCAL_PAIR_xx and REMOTE_PAIR_xx constants used by PSNEXT, PSACRN, return loss
                // and impedance. A label matching none of them, such as a summary row, leaves all
                // ten boxes unchecked.
                switch (senderGrid.SelectedRows[0].Cells[0].Value.ToString())
                {
                    case LOCAL_PAIR_12:
                        checkBoxPSACRFLocalPair12.Checked = true;
                        break;
                    case LOCAL_PAIR_36:
                        checkBoxPSACRFLocalPair36.Checked = true;
                        break;
                    case LOCAL_PAIR_45:
                        checkBoxPSACRFLocalPair45.Checked = true;
                        break;
                    case LOCAL_PAIR_78:
                        checkBoxPSACRFLocalPair78.Checked = true;
                        break;
                    case REMOTE_PAIR_12:
                        checkBoxPSACRFRemotePair12.Checked = true;
                        break;
                    case REMOTE_PAIR_36:
                        checkBoxPSACRFRemotePair36.Checked = true;
                        break;
                    case REMOTE_PAIR_45:
                        checkBoxPSACRFRemotePair45.Checked = true;
                        break;
                    case REMOTE_PAIR_78:
                        checkBoxPSACRFRemotePair78.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            // ZoomOutAll runs on every path, matched or not, and returns the pane to full scale.
            // After any click, the plot is shown unzoomed whatever the user had zoomed into
            // before.
            zedGraphControlPSACRF.ZoomOutAll(zedGraphControlPSACRF.GraphPane);
        
        }
        /// <summary>
        /// Same clear-then-check pattern as the other handlers, over 26 boxes: an all-pairs box per
        /// end plus twelve pair combinations per end. ACRF keeps both orderings of the same two
        /// pairs as separate constants, for example LOCAL_PAIR_1236 and LOCAL_PAIR_3612. Example: a
        /// column 0 value equal to REMOTE_PAIR_3612 leaves only checkBoxACRFRemotePair3612 checked
        /// and the other 25 unchecked.
        /// </summary>
        private void dataGridViewACRF_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            // The local side has the all-pairs box and twelve combination boxes, all cleared here.
            // Adding a new combination means adding it to this reset list as well as to the
            // switch, or it will not be cleared on the next click.
            checkBoxACRFLocalPairs.Checked    = false;
            checkBoxACRFLocalPair1278.Checked = false;
            checkBoxACRFLocalPair3612.Checked = false;
            checkBoxACRFLocalPair4512.Checked = false;
            checkBoxACRFLocalPair4536.Checked = false;
            checkBoxACRFLocalPair7836.Checked = false;
            checkBoxACRFLocalPair7845.Checked = false;
            checkBoxACRFLocalPair7812.Checked = false;
            checkBoxACRFLocalPair1236.Checked = false;
            checkBoxACRFLocalPair1245.Checked = false;
            checkBoxACRFLocalPair3645.Checked = false;
            checkBoxACRFLocalPair3678.Checked = false;
            checkBoxACRFLocalPair4578.Checked = false;

            // The remote side mirrors the local side box for box, so both ends are cleared
            // whichever end the selected row names.
            checkBoxACRFRemotePairs.Checked    = false;
            checkBoxACRFRemotePair1278.Checked = false;
            checkBoxACRFRemotePair3612.Checked = false;
            checkBoxACRFRemotePair4512.Checked = false;
            checkBoxACRFRemotePair4536.Checked = false;
            checkBoxACRFRemotePair7836.Checked = false;
            checkBoxACRFRemotePair7845.Checked = false;
            checkBoxACRFRemotePair7812.Checked = false;
            checkBoxACRFRemotePair1236.Checked = false;
            checkBoxACRFRemotePair1245.Checked = false;
            checkBoxACRFRemotePair3645.Checked = false;
            checkBoxACRFRemotePair3678.Checked = false;
            checkBoxACRFRemotePair4578.Checked = false;

            if (senderGrid.SelectedRows.Count > 0 && senderGrid.SelectedRows[0].Cells[0].Value != null)
            {
                // Only one case can match, so at most one of the 24 combination boxes ends up
                // checked. The two all-pairs boxes are never set by this handler.
                switch (senderGrid.SelectedRows[0].Cells[0].Value.ToString())
                {
                    case LOCAL_PAIR_1278:
                        checkBoxACRFLocalPair1278.Checked = true;
                        break;
                    case LOCAL_PAIR_3612:
                        checkBoxACRFLocalPair3612.Checked = true;
                        break;
                    case LOCAL_PAIR_4512:
                        checkBoxACRFLocalPair4512.Checked = true;
                        break;
                    case LOCAL_PAIR_4536:
                        checkBoxACRFLocalPair4536.Checked = true;
                        break;
                    case LOCAL_PAIR_7836:
                        checkBoxACRFLocalPair7836.Checked = true;
                        break;
                    case LOCAL_PAIR_7845:
                        checkBoxACRFLocalPair7845.Checked = true;
                        break;
                    case LOCAL_PAIR_7812:
                        checkBoxACRFLocalPair7812.Checked = true;
                        break;
                    case LOCAL_PAIR_1236:
                        checkBoxACRFLocalPair1236.Checked = true;
                        break;
                    case LOCAL_PAIR_1245:
                        checkBoxACRFLocalPair1245.Checked = true;
                        break;
                    case LOCAL_PAIR_3645:
                        checkBoxACRFLocalPair3645.Checked = true;
                        break;
                    case LOCAL_PAIR_3678:
                        checkBoxACRFLocalPair3678.Checked = true;
                        break;
                    case LOCAL_PAIR_4578:
                        checkBoxACRFLocalPair4578.Checked = true;
                        break;

                    // The remote cases use the same twelve orderings as the local ones. A label
                    // differs only in its LOCAL_ or REMOTE_ constant, which picks the end.
                    case REMOTE_PAIR_1278:
                        checkBoxACRFRemotePair1278.Checked = true;
                        break;
                    case REMOTE_PAIR_3612:
                        checkBoxACRFRemotePair3612.Checked = true;
                        break;
                    case REMOTE_PAIR_4512:
                        checkBoxACRFRemotePair4512.Checked = true;
                        break;
                    case REMOTE_PAIR_4536:
                        checkBoxACRFRemotePair4536.Checked = true;
                        break;
                    case REMOTE_PAIR_7836:
                        checkBoxACRFRemotePair7836.Checked = true;
                        break;
                    case REMOTE_PAIR_7845:
                        checkBoxACRFRemotePair7845.Checked = true;
                        break;
                    case REMOTE_PAIR_7812:
                        checkBoxACRFRemotePair7812.Checked = true;
                        break;
                    case REMOTE_PAIR_1236:
                        checkBoxACRFRemotePair1236.Checked = true;
                        break;
                    case REMOTE_PAIR_1245:
                        checkBoxACRFRemotePair1245.Checked = true;
                        break;
                    case REMOTE_PAIR_3645:
                        checkBoxACRFRemotePair3645.Checked = true;
                        break;
                    case REMOTE_PAIR_3678:
                        checkBoxACRFRemotePair3678.Checked = true;
                        break;
                    case REMOTE_PAIR_4578:
                        checkBoxACRFRemotePair4578.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            // Restores the ACRF plot to full scale after the boxes change, including when nothing
            // matched.
            zedGraphControlACRF.ZoomOutAll(zedGraphControlACRF.GraphPane);
        
        }
        /// <summary>
        /// Clear-then-check over the ten PSACRN boxes: an all-pairs box and four single pairs for
        /// each end. The matched constant sets one box, and the plot's zoom is reset afterwards.
        /// </summary>
        private void dataGridViewPSACRN_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            checkBoxPSACRNLocalPairs.Checked   = false;
            checkBoxPSACRNLocalPair12.Checked  = false;
            checkBoxPSACRNLocalPair36.Checked  = false;
            checkBoxPSACRNLocalPair45.Checked  = false;
            checkBoxPSACRNLocalPair78.Checked  = false;

            checkBoxPSACRNRemotePairs.Checked  = false;
            checkBoxPSACRNRemotePair12.Checked = false;
            checkBoxPSACRNRemotePair36.Checked = false;
            checkBoxPSACRNRemotePair45.Checked = false;
            checkBoxPSACRNRemotePair78.Checked = false;

            // The same whole-row and null-label guard as the other detail grids. Without a usable
            // row, all ten boxes end up cleared.
            if (senderGrid.SelectedRows.Count > 0 && senderGrid.SelectedRows[0].Cells[0].Value != null)
            {
                switch (senderGrid.SelectedRows[0].Cells[0].Value.ToString())
                {
                    case LOCAL_PAIR_12:
                        checkBoxPSACRNLocalPair12.Checked = true;
                        break;
                    case LOCAL_PAIR_36:
                        checkBoxPSACRNLocalPair36.Checked = true;
                        break;
                    case LOCAL_PAIR_45:
                        checkBoxPSACRNLocalPair45.Checked = true;
                        break;
                    case LOCAL_PAIR_78:
                        checkBoxPSACRNLocalPair78.Checked = true;
                        break;
                    case REMOTE_PAIR_12:
                        checkBoxPSACRNRemotePair12.Checked = true;
                        break;
                    case REMOTE_PAIR_36:
                        checkBoxPSACRNRemotePair36.Checked = true;
                        break;
                    case REMOTE_PAIR_45:
                        checkBoxPSACRNRemotePair45.Checked = true;
                        break;
                    case REMOTE_PAIR_78:
                        checkBoxPSACRNRemotePair78.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            // The zoom reset runs whether or not a row matched.
            zedGraphControlPSACRN.ZoomOutAll(zedGraphControlPSACRN.GraphPane);

        }
        /// <summary>
        /// ACRN uses six unordered pair combinations per end, twelve in all, unlike ACRF's twelve
        /// orderings per end. That makes 14 boxes cleared, including the two all-pairs boxes.
        /// </summary>
        private void dataGridViewACRN_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            checkBoxACRNLocalPairs.Checked    = false;
            checkBoxACRNLocalPair1236.Checked = false;
            checkBoxACRNLocalPair1245.Checked = false;
            checkBoxACRNLocalPair1278.Checked = false;
            checkBoxACRNLocalPair3645.Checked = false;
            checkBoxACRNLocalPair3678.Checked = false;
            checkBoxACRNLocalPair4578.Checked = false;

            checkBoxACRNRemotePairs.Checked    = false;
            checkBoxACRNRemotePair1236.Checked = false;
            checkBoxACRNRemotePair1245.Checked = false;
            checkBoxACRNRemotePair1278.Checked = false;
            checkBoxACRNRemotePair3645.Checked = false;
            checkBoxACRNRemotePair3678.Checked = false;
            checkBoxACRNRemotePair4578.Checked = false;

            if (senderGrid.SelectedRows.Count > 0 && senderGrid.SelectedRows[0].Cells[0].Value != null)
            {
                // The constants are shared with the NEXT handler. The same column 0 text selects
                // the same-named combination box on whichever page's grid was clicked.
                switch (senderGrid.SelectedRows[0].Cells[0].Value.ToString())
                {
                    case LOCAL_PAIR_1236:
                        checkBoxACRNLocalPair1236.Checked = true;
                        break;
                    case LOCAL_PAIR_1245:
                        checkBoxACRNLocalPair1245.Checked = true;
                        break;
                    case LOCAL_PAIR_1278:
                        checkBoxACRNLocalPair1278.Checked = true;
                        break;
                    case LOCAL_PAIR_3645:
                        checkBoxACRNLocalPair3645.Checked = true;
                        break;
                    case LOCAL_PAIR_3678:
                        checkBoxACRNLocalPair3678.Checked = true;
                        break;
                    case LOCAL_PAIR_4578:
                        checkBoxACRNLocalPair4578.Checked = true;
                        break;
                    case REMOTE_PAIR_1236:
                        checkBoxACRNRemotePair1236.Checked = true;
                        break;
                    case REMOTE_PAIR_1245:
                        checkBoxACRNRemotePair1245.Checked = true;
                        break;
                    case REMOTE_PAIR_1278:
                        checkBoxACRNRemotePair1278.Checked = true;
                        break;
                    case REMOTE_PAIR_3645:
                        checkBoxACRNRemotePair3645.Checked = true;
                        break;
                    case REMOTE_PAIR_3678:
                        checkBoxACRNRemotePair3678.Checked = true;
                        break;
                    case REMOTE_PAIR_4578:
                        checkBoxACRNRemotePair4578.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            // Returns the ACRN plot to full scale after the box changes.
            zedGraphControlACRN.ZoomOutAll(zedGraphControlACRN.GraphPane);
        
        }
        /// <summary>
        /// Same ten-box pattern as PSACRN, applied to the PSNEXT check boxes and plot.
        /// </summary>
        private void dataGridViewPSNEXT_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            checkBoxPSNEXTLocalPairs.Checked   = false;
            checkBoxPSNEXTLocalPair12.Checked  = false;
            checkBoxPSNEXTLocalPair36.Checked  = false;
            checkBoxPSNEXTLocalPair45.Checked  = false;
            checkBoxPSNEXTLocalPair78.Checked  = false;

            checkBoxPSNEXTRemotePairs.Checked  = false;
            checkBoxPSNEXTRemotePair12.Checked = false;
            checkBoxPSNEXTRemotePair36.Checked = false;
            checkBoxPSNEXTRemotePair45.Checked = false;
            checkBoxPSNEXTRemotePair78.Checked = false;

            // With no whole-row selection or a null label, the PSNEXT boxes all stay cleared.
            if (senderGrid.SelectedRows.Count > 0 && senderGrid.SelectedRows[0].Cells[0].Value != null)
            {
                switch (senderGrid.SelectedRows[0].Cells[0].Value.ToString())
                {
                    case LOCAL_PAIR_12:
                        checkBoxPSNEXTLocalPair12.Checked = true;
                        break;
                    case LOCAL_PAIR_36:
                        checkBoxPSNEXTLocalPair36.Checked = true;
                        break;
                    case LOCAL_PAIR_45:
                        checkBoxPSNEXTLocalPair45.Checked = true;
                        break;
                    case LOCAL_PAIR_78:
                        checkBoxPSNEXTLocalPair78.Checked = true;
                        break;
                    case REMOTE_PAIR_12:
                        checkBoxPSNEXTRemotePair12.Checked = true;
                        break;
                    case REMOTE_PAIR_36:
                        checkBoxPSNEXTRemotePair36.Checked = true;
                        break;
                    case REMOTE_PAIR_45:
                        checkBoxPSNEXTRemotePair45.Checked = true;
                        break;
                    case REMOTE_PAIR_78:
                        checkBoxPSNEXTRemotePair78.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            // Zoom reset for the PSNEXT plot, on every path.
            zedGraphControlPSNEXT.ZoomOutAll(zedGraphControlPSNEXT.GraphPane);

        }
        /// <summary>
        /// Same six-combinations-per-end set as ACRN, 14 boxes in all. Example: a row labelled
        /// exactly as LOCAL_PAIR_3678 leaves only checkBoxNEXTLocalPair3678 checked.
        /// </summary>
        private void dataGridViewNEXT_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            checkBoxNEXTLocalPairs.Checked    = false;
            checkBoxNEXTLocalPair1236.Checked = false;
            checkBoxNEXTLocalPair1245.Checked = false;
            checkBoxNEXTLocalPair1278.Checked = false;
            checkBoxNEXTLocalPair3645.Checked = false;
            checkBoxNEXTLocalPair3678.Checked = false;
            checkBoxNEXTLocalPair4578.Checked = false;

            checkBoxNEXTRemotePairs.Checked    = false;
            checkBoxNEXTRemotePair1236.Checked = false;
            checkBoxNEXTRemotePair1245.Checked = false;
            checkBoxNEXTRemotePair1278.Checked = false;
            checkBoxNEXTRemotePair3645.Checked = false;
            checkBoxNEXTRemotePair3678.Checked = false;
            checkBoxNEXTRemotePair4578.Checked = false;

            if (senderGrid.SelectedRows.Count > 0 && senderGrid.SelectedRows[0].Cells[0].Value != null)
            {
                // An unmatched label leaves all 14 NEXT boxes unchecked.
                switch (senderGrid.SelectedRows[0].Cells[0].Value.ToString())
                {
                    case LOCAL_PAIR_1236:
                        checkBoxNEXTLocalPair1236.Checked = true;
                        break;
                    case LOCAL_PAIR_1245:
                        checkBoxNEXTLocalPair1245.Checked = true;
                        break;
                    case LOCAL_PAIR_1278:
                        checkBoxNEXTLocalPair1278.Checked = true;
                        break;
                    case LOCAL_PAIR_3645:
                        checkBoxNEXTLocalPair3645.Checked = true;
                        break;
                    case LOCAL_PAIR_3678:
                        checkBoxNEXTLocalPair3678.Checked = true;
                        break;
                    case LOCAL_PAIR_4578:
                        checkBoxNEXTLocalPair4578.Checked = true;
                        break;
                    case REMOTE_PAIR_1236:
                        checkBoxNEXTRemotePair1236.Checked = true;
                        break;
                    case REMOTE_PAIR_1245:
                        checkBoxNEXTRemotePair1245.Checked = true;
                        break;
                    case REMOTE_PAIR_1278:
                        checkBoxNEXTRemotePair1278.Checked = true;
                        break;
                    case REMOTE_PAIR_3645:
                        checkBoxNEXTRemotePair3645.Checked = true;
                        break;
                    case REMOTE_PAIR_3678:
                        checkBoxNEXTRemotePair3678.Checked = true;
                        break;
                    case REMOTE_PAIR_4578:
                        checkBoxNEXTRemotePair4578.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            // Zoom reset for the NEXT plot.
            zedGraphControlNEXT.ZoomOutAll(zedGraphControlNEXT.GraphPane);

        }
        /// <summary>
        /// Same ten-box, four-pairs-per-end pattern as PSNEXT, for the return-loss page.
        /// </summary>
        private void dataGridViewReturnLoss_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            checkBoxReturnLossLocalPairs.Checked   = false;
            checkBoxReturnLossLocalPair12.Checked  = false;
            checkBoxReturnLossLocalPair36.Checked  = false;
            checkBoxReturnLossLocalPair45.Checked  = false;
            checkBoxReturnLossLocalPair78.Checked  = false;

            checkBoxReturnLossRemotePairs.Checked  = false;
            checkBoxReturnLossRemotePair12.Checked = false;
            checkBoxReturnLossRemotePair36.Checked = false;
            checkBoxReturnLossRemotePair45.Checked = false;
            checkBoxReturnLossRemotePair78.Checked = false;
            
            // Guarded like the other detail handlers, so a click with no whole row selected only
            // clears the boxes and resets the zoom.
            if (senderGrid.SelectedRows.Count > 0 && senderGrid.SelectedRows[0].Cells[0].Value != null)
            {
                switch (senderGrid.SelectedRows[0].Cells[0].Value.ToString())
                {
                    case LOCAL_PAIR_12:
                        checkBoxReturnLossLocalPair12.Checked = true;
                        break;
                    case LOCAL_PAIR_36:
                        checkBoxReturnLossLocalPair36.Checked = true;
                        break;
                    case LOCAL_PAIR_45:
                        checkBoxReturnLossLocalPair45.Checked = true;
                        break;
                    case LOCAL_PAIR_78:
                        checkBoxReturnLossLocalPair78.Checked = true;
                        break;
                    case REMOTE_PAIR_12:
                        checkBoxReturnLossRemotePair12.Checked = true;
                        break;
                    case REMOTE_PAIR_36:
                        checkBoxReturnLossRemotePair36.Checked = true;
                        break;
                    case REMOTE_PAIR_45:
                        checkBoxReturnLossRemotePair45.Checked = true;
                        break;
                    case REMOTE_PAIR_78:
                        checkBoxReturnLossRemotePair78.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            // Zoom reset for the return-loss plot.
            zedGraphControlReturnLoss.ZoomOutAll(zedGraphControlReturnLoss.GraphPane);
        
        }
        /// <summary>
        /// Insertion loss has no local/remote split and no all-pairs box, only four pair boxes. Its
        /// labels are matched against the PAIR_xx constants, not the LOCAL_ or REMOTE_ ones.
        /// </summary>
        private void dataGridViewInsertionLoss_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            checkBoxInsertionLossPair12.Checked = false;
            checkBoxInsertionLossPair36.Checked = false;
            checkBoxInsertionLossPair45.Checked = false;
            checkBoxInsertionLossPair78.Checked = false;

            // A null or unmatched column 0 leaves all four boxes unchecked.
            if (senderGrid.SelectedRows.Count > 0 && senderGrid.SelectedRows[0].Cells[0].Value != null)
            {
                switch (senderGrid.SelectedRows[0].Cells[0].Value.ToString())
                {
                    case PAIR_12:
                        checkBoxInsertionLossPair12.Checked = true;
                        break;
                    case PAIR_36:
                        checkBoxInsertionLossPair36.Checked = true;
                        break;
                    case PAIR_45:
                        checkBoxInsertionLossPair45.Checked = true;
                        break;
                    case PAIR_78:
                        checkBoxInsertionLossPair78.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            // Restores the insertion-loss plot to full scale.
            zedGraphControlInsertionLoss.ZoomOutAll(zedGraphControlInsertionLoss.GraphPane);
        }
        /// <summary>
        /// Same ten-box, four-pairs-per-end pattern as return loss, for the impedance check boxes
        /// and plot, using the shared LOCAL_PAIR_xx and REMOTE_PAIR_xx constants.
        /// </summary>
        private void dataGridViewImpedance_DoubleClick(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            checkBoxImpedanceLocalPairs.Checked   = false;
            checkBoxImpedanceLocalPair12.Checked  = false;
            checkBoxImpedanceLocalPair36.Checked  = false;
            checkBoxImpedanceLocalPair45.Checked  = false;
            checkBoxImpedanceLocalPair78.Checked  = false;

            checkBoxImpedanceRemotePairs.Checked  = false;
            checkBoxImpedanceRemotePair12.Checked = false;
            checkBoxImpedanceRemotePair36.Checked = false;
            checkBoxImpedanceRemotePair45.Checked = false;
            checkBoxImpedanceRemotePair78.Checked = false;
            
            // The row label comes from column 0 of the first selected row, and a null label leaves
            // every impedance box cleared.
            if (senderGrid.SelectedRows[0].Cells[0].Value != null)
            {
                switch (senderGrid.SelectedRows[0].Cells[0].Value.ToString())
                {
                    case LOCAL_PAIR_12:
                        checkBoxImpedanceLocalPair12.Checked = true;
                        break;
                    case LOCAL_PAIR_36:
                        checkBoxImpedanceLocalPair36.Checked = true;
                        break;
                    case LOCAL_PAIR_45:
                        checkBoxImpedanceLocalPair45.Checked = true;
                        break;
                    case LOCAL_PAIR_78:
                        checkBoxImpedanceLocalPair78.Checked = true;
                        break;
                    case REMOTE_PAIR_12:
                        checkBoxImpedanceRemotePair12.Checked = true;
                        break;
                    case REMOTE_PAIR_36:
                        checkBoxImpedanceRemotePair36.Checked = true;
                        break;
                    case REMOTE_PAIR_45:
                        checkBoxImpedanceRemotePair45.Checked = true;
                        break;
                    case REMOTE_PAIR_78:
                        checkBoxImpedanceRemotePair78.Checked = true;
                        break;
                    default:
                        break;
                }
            }
            // Zoom reset for the impedance plot.
            zedGraphControlImpedance.ZoomOutAll(zedGraphControlImpedance.GraphPane);

        }                
        /// <summary>
        /// On each selection change, calls the remove helper and then the insert helper on the
        /// insertion-loss pane. The x position is read from column 5 of the first selected row, and
        /// then the axes are rescaled and the plot redrawn. Nothing is done while no whole row is
        /// selected.
        /// </summary>
        private void dataGridViewInsertionLoss_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            if (senderGrid.SelectedRows.Count > 0)
            {
                removeWorstVerticalMarker(zedGraphControlInsertionLoss.GraphPane);
                insertWorstVerticalMarker(zedGraphControlInsertionLoss.GraphPane, Convert.ToDouble(senderGrid.SelectedRows[0].Cells[5].Value));

                // AxisChange recomputes the axis scales after the pane's contents change. It must
                // follow the insert, or the scale would not account for the new marker.
                zedGraphControlInsertionLoss.GraphPane.AxisChange();

                // Invalidate only schedules a repaint. Without it, the new marker would appear
                // only when the control happened to be redrawn for some other reason.
                zedGraphControlInsertionLoss.Invalidate();
            }
        }

        /// <summary>
        /// Same remove, insert, rescale and redraw sequence as insertion loss, on the return-loss
        /// pane with the x value from column 5.
        /// </summary>
        private void dataGridViewReturnLoss_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            if (senderGrid.SelectedRows.Count > 0)
            {
                removeWorstVerticalMarker(zedGraphControlReturnLoss.GraphPane);
                // A null cell gives x = 0 and a non-numeric cell throws, exactly as for insertion
                // loss.
                insertWorstVerticalMarker(zedGraphControlReturnLoss.GraphPane, Convert.ToDouble(senderGrid.SelectedRows[0].Cells[5].Value));
                zedGraphControlReturnLoss.GraphPane.AxisChange();

                zedGraphControlReturnLoss.Invalidate();
            }
        }
        
        /// <summary>
        /// Same sequence again, on the NEXT pane. Column 5 of the NEXT grid must hold the x value
        /// the marker is placed at.
        /// </summary>
        private void dataGridViewNEXT_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView senderGrid = (DataGridView)sender;

            if (senderGrid.SelectedRows.Count > 0)
            {
                removeWorstVerticalMarker(zedGraphControlNEXT.GraphPane);
                insertWorstVerticalMarker(zedGraphControlNEXT.GraphPane, Convert.ToDouble(senderGrid.SelectedRows[0].Cells[5].Value));

                // The axes are rescaled before the repaint is requested, so the redraw uses the
                // updated scale.
                zedGraphControlNEXT.GraphPane.AxisChange();

                zedGraphControlNEXT.Invalidate();
            }
        }
        #endregion

    }
}
