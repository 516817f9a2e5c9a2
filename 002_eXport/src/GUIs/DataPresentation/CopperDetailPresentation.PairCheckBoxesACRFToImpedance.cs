/*
 * Keeps the curves drawn on several ZedGraph charts of a copper-detail form in step with the
 * form's check boxes: ACRF, PSACRF, return loss, insertion loss, NEXT locator, RL locator and
 * impedance. Each per-pair handler copies one check box's Checked value into the IsVisible flag of
 * one curve, picked by position through a named index constant, then asks the chart to repaint.
 * The "all pairs" handlers only set the Checked value of a group of per-pair boxes, so curve
 * visibility moves through those per-pair handlers. The refresh methods call the per-pair handlers
 * directly to push the current check states onto the curves again.
 */
using System;
using System.Windows.Forms;
using ZALRONEX.MPO;
using ZedGraph;

namespace eXport.GUIs.DataPresentation
{
    /// <summary>
    /// dispalys a copper cable/connector 
    /// </summary>
    public partial class CopperDetailPresentation : Form
    {

        /// <summary>
        /// Master box for the twelve remote ACRF pair boxes: it copies its own state onto each of
        /// them and touches no curve itself. A curve is hidden or shown only when a child box
        /// raises CheckedChanged, which WinForms does only if the assigned value differs from the
        /// current one, so a child already at the target value is skipped.
        /// </summary>
        private void checkBoxACRFRemotePairs_CheckedChanged(object sender, EventArgs e)
        {
            // Both branches assign the same twelve boxes and differ only in the value, so a box
            // added to one list must also go in the other or it will stop following the master
            // box.
            if (checkBoxACRFRemotePairs.Checked)
            {
                checkBoxACRFRemotePair1278.Checked = true;
                checkBoxACRFRemotePair3612.Checked = true;
                checkBoxACRFRemotePair4512.Checked = true;
                checkBoxACRFRemotePair4536.Checked = true;
                checkBoxACRFRemotePair7836.Checked = true;
                checkBoxACRFRemotePair7845.Checked = true;
                checkBoxACRFRemotePair7812.Checked = true;
                checkBoxACRFRemotePair1236.Checked = true;
                checkBoxACRFRemotePair1245.Checked = true;
                checkBoxACRFRemotePair3645.Checked = true;
                checkBoxACRFRemotePair3678.Checked = true;
                checkBoxACRFRemotePair4578.Checked = true;
            }
            else
            {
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
            }
            // Repaints the ACRF chart even when no child box changed state and so no child handler
            // ran.
            zedGraphControlACRF.Invalidate();
        }
        /// <summary>
        /// Shows or hides one local ACRF curve. It reads the check box itself and ignores sender
        /// and e, so the refresh method can call it with nulls and get the same result as a real
        /// click.
        /// </summary>
        private void checkBoxACRFLocalPair1278_CheckedChanged(object sender, EventArgs e)
        {
            // LOCAL_PAIR_1278 is used as a position in CurveList, so the curve at that position
            // must be the one this box stands for; if the list is shorter than that index, the
            // list indexer throws and the box cannot be used.
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_1278].IsVisible = checkBoxACRFLocalPair1278.Checked;
            // Setting IsVisible does not repaint by itself; Invalidate marks the control for a
            // redraw so the change appears without waiting for some other repaint.
            zedGraphControlACRF.Invalidate();
        }

        /// <summary>
        /// Same pattern as the 1278 handler, for the curve at LOCAL_PAIR_3612; the twelve local and
        /// twelve remote constants must all differ, or two boxes would fight over one curve.
        /// </summary>
        private void checkBoxACRFLocalPair3612_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_3612].IsVisible = checkBoxACRFLocalPair3612.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFLocalPair4512_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_4512].IsVisible = checkBoxACRFLocalPair4512.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFLocalPair4536_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_4536].IsVisible = checkBoxACRFLocalPair4536.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFLocalPair7836_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_7836].IsVisible = checkBoxACRFLocalPair7836.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFLocalPair7845_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_7845].IsVisible = checkBoxACRFLocalPair7845.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFLocalPair7812_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_7812].IsVisible = checkBoxACRFLocalPair7812.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFLocalPair1236_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_1236].IsVisible = checkBoxACRFLocalPair1236.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFLocalPair1245_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_1245].IsVisible = checkBoxACRFLocalPair1245.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFLocalPair3645_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_3645].IsVisible = checkBoxACRFLocalPair3645.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFLocalPair3678_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_3678].IsVisible = checkBoxACRFLocalPair3678.Checked;
            zedGraphControlACRF.Invalidate();
        }

        /// <summary>
        /// Last of the twelve local ACRF handlers; every one of them follows the read-box,
        /// set-IsVisible, invalidate pattern, so changing the pattern means changing all of them.
        /// </summary>
        private void checkBoxACRFLocalPair4578_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[LOCAL_PAIR_4578].IsVisible = checkBoxACRFLocalPair4578.Checked;
            zedGraphControlACRF.Invalidate();
        }

        /// <summary>
        /// First of the twelve remote ACRF handlers. Each one indexes the same ACRF chart as the
        /// local handlers, through a REMOTE_PAIR_ constant rather than a LOCAL_PAIR_ one.
        /// </summary>
        private void checkBoxACRFRemotePair1278_CheckedChanged(object sender, EventArgs e)
        {
            // If REMOTE_PAIR_1278 held the same value as a local constant, this box and a local
            // box would control one curve, and the last one changed would win.
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_1278].IsVisible = checkBoxACRFRemotePair1278.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFRemotePair3612_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_3612].IsVisible = checkBoxACRFRemotePair3612.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFRemotePair4512_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_4512].IsVisible = checkBoxACRFRemotePair4512.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFRemotePair4536_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_4536].IsVisible = checkBoxACRFRemotePair4536.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFRemotePair7836_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_7836].IsVisible = checkBoxACRFRemotePair7836.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFRemotePair7845_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_7845].IsVisible = checkBoxACRFRemotePair7845.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFRemotePair7812_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_7812].IsVisible = checkBoxACRFRemotePair7812.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFRemotePair1236_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_1236].IsVisible = checkBoxACRFRemotePair1236.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFRemotePair1245_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_1245].IsVisible = checkBoxACRFRemotePair1245.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFRemotePair3645_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_3645].IsVisible = checkBoxACRFRemotePair3645.Checked;
            zedGraphControlACRF.Invalidate();
        }

        private void checkBoxACRFRemotePair3678_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_3678].IsVisible = checkBoxACRFRemotePair3678.Checked;
            zedGraphControlACRF.Invalidate();
        }

        /// <summary>
        /// Last remote ACRF handler. It is reached both from a click and, with the box's state set
        /// beforehand, from the master remote box.
        /// </summary>
        private void checkBoxACRFRemotePair4578_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlACRF.GraphPane.CurveList[REMOTE_PAIR_4578].IsVisible = checkBoxACRFRemotePair4578.Checked;
            zedGraphControlACRF.Invalidate();
        }

        /// <summary>
        /// Re-applies all 24 ACRF check states to the chart, local first and then remote. Useful
        /// when the curves in CurveList were built with their own IsVisible values and the boxes
        /// have to win again; each call invalidates, so the chart is marked for redraw up to 24
        /// times, which Windows merges into one paint.
        /// </summary>
        private void refreshACRFPairsWithCheckState()
        {
            // Null sender and e are safe here because none of the per-pair handlers reads either
            // argument.
            checkBoxACRFLocalPair1278_CheckedChanged(null, null);
            checkBoxACRFLocalPair3612_CheckedChanged(null, null);
            checkBoxACRFLocalPair4512_CheckedChanged(null, null);
            checkBoxACRFLocalPair4536_CheckedChanged(null, null);
            checkBoxACRFLocalPair7836_CheckedChanged(null, null);
            checkBoxACRFLocalPair7845_CheckedChanged(null, null);
            checkBoxACRFLocalPair7812_CheckedChanged(null, null);
            checkBoxACRFLocalPair1236_CheckedChanged(null, null);
            checkBoxACRFLocalPair1245_CheckedChanged(null, null);
            checkBoxACRFLocalPair3645_CheckedChanged(null, null);
            checkBoxACRFLocalPair3678_CheckedChanged(null, null);
            checkBoxACRFLocalPair4578_CheckedChanged(null, null);

            // The remote half runs after the local half; because the two halves touch different
            // indices, the order does not change the result.
            checkBoxACRFRemotePair1278_CheckedChanged(null, null);
            checkBoxACRFRemotePair3612_CheckedChanged(null, null);
            checkBoxACRFRemotePair4512_CheckedChanged(null, null);
            checkBoxACRFRemotePair4536_CheckedChanged(null, null);
            checkBoxACRFRemotePair7836_CheckedChanged(null, null);
            checkBoxACRFRemotePair7845_CheckedChanged(null, null);
            checkBoxACRFRemotePair7812_CheckedChanged(null, null);
            checkBoxACRFRemotePair1236_CheckedChanged(null, null);
            checkBoxACRFRemotePair1245_CheckedChanged(null, null);
            checkBoxACRFRemotePair3645_CheckedChanged(null, null);
            checkBoxACRFRemotePair3678_CheckedChanged(null, null);
            checkBoxACRFRemotePair4578_CheckedChanged(null, null);
        }

        /// <summary>
        /// Master box for the four local PSACRF pair boxes. It only sets their Checked values, and
        /// each changed box then updates its own curve through its own handler.
        /// </summary>
        private void checkBoxPSACRFLocalPairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPSACRFLocalPairs.Checked)
            {
                checkBoxPSACRFLocalPair12.Checked = true;
                checkBoxPSACRFLocalPair36.Checked = true;
                checkBoxPSACRFLocalPair45.Checked = true;
                checkBoxPSACRFLocalPair78.Checked = true;
            }
            else
            {
                checkBoxPSACRFLocalPair12.Checked = false;
                checkBoxPSACRFLocalPair36.Checked = false;
                checkBoxPSACRFLocalPair45.Checked = false;
                checkBoxPSACRFLocalPair78.Checked = false;
            }
            // Forces a repaint of the PSACRF chart even if every child box already held the new
            // value.
            zedGraphControlPSACRF.Invalidate();
        }

        /// <summary>
        /// Same as the local PSACRF master, but for the four remote PSACRF boxes; the local and
        /// remote masters act independently of each other.
        /// </summary>
        private void checkBoxPSACRFRemotePairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPSACRFRemotePairs.Checked)
            {
                checkBoxPSACRFRemotePair12.Checked = true;
                checkBoxPSACRFRemotePair36.Checked = true;
                checkBoxPSACRFRemotePair45.Checked = true;
                checkBoxPSACRFRemotePair78.Checked = true;
            }
            else
            {
                checkBoxPSACRFRemotePair12.Checked = false;
                checkBoxPSACRFRemotePair36.Checked = false;
                checkBoxPSACRFRemotePair45.Checked = false;
                checkBoxPSACRFRemotePair78.Checked = false;
            }
            zedGraphControlPSACRF.Invalidate();
        }

        /// <summary>
        /// Toggles one local PSACRF curve. The constant LOCAL_PAIR_12 is also used for the
        /// return-loss and impedance charts, so all three charts must add their curves in the same
        /// order for this index to hit the right curve.
        /// </summary>
        private void checkBoxPSACRFLocalPair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRF.GraphPane.CurveList[LOCAL_PAIR_12].IsVisible = checkBoxPSACRFLocalPair12.Checked;
            zedGraphControlPSACRF.Invalidate();
        }

        private void checkBoxPSACRFLocalPair36_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRF.GraphPane.CurveList[LOCAL_PAIR_36].IsVisible = checkBoxPSACRFLocalPair36.Checked;
            zedGraphControlPSACRF.Invalidate();
        }

        private void checkBoxPSACRFLocalPair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRF.GraphPane.CurveList[LOCAL_PAIR_45].IsVisible = checkBoxPSACRFLocalPair45.Checked;
            zedGraphControlPSACRF.Invalidate();
        }

        private void checkBoxPSACRFLocalPair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRF.GraphPane.CurveList[LOCAL_PAIR_78].IsVisible = checkBoxPSACRFLocalPair78.Checked;
            zedGraphControlPSACRF.Invalidate();
        }

        /// <summary>
        /// Remote counterpart for PSACRF: REMOTE_PAIR_12 must point at the remote pair-12 curve in
        /// every chart that uses the shared constants.
        /// </summary>
        private void checkBoxPSACRFRemotePair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRF.GraphPane.CurveList[REMOTE_PAIR_12].IsVisible = checkBoxPSACRFRemotePair12.Checked;
            zedGraphControlPSACRF.Invalidate();
        }

        private void checkBoxPSACRFRemotePair36_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRF.GraphPane.CurveList[REMOTE_PAIR_36].IsVisible = checkBoxPSACRFRemotePair36.Checked;
            zedGraphControlPSACRF.Invalidate();
        }

        private void checkBoxPSACRFRemotePair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRF.GraphPane.CurveList[REMOTE_PAIR_45].IsVisible = checkBoxPSACRFRemotePair45.Checked;
            zedGraphControlPSACRF.Invalidate();
        }

        /// <summary>
        /// Last PSACRF handler; together with the other seven it covers indices drawn from the
        /// eight LOCAL_PAIR_ and REMOTE_PAIR_ constants for the four pairs.
        /// </summary>
        private void checkBoxPSACRFRemotePair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlPSACRF.GraphPane.CurveList[REMOTE_PAIR_78].IsVisible = checkBoxPSACRFRemotePair78.Checked;
            zedGraphControlPSACRF.Invalidate();
        }

        /// <summary>
        /// Pushes all eight PSACRF check states onto their curves by calling each handler with
        /// nulls, in the same local-then-remote order as the ACRF refresh.
        /// </summary>
        private void refreshPSACRFPairsWithCheckState()
        {
            checkBoxPSACRFLocalPair12_CheckedChanged(null, null);
            checkBoxPSACRFLocalPair36_CheckedChanged(null, null);
            checkBoxPSACRFLocalPair45_CheckedChanged(null, null);
            checkBoxPSACRFLocalPair78_CheckedChanged(null, null);

            checkBoxPSACRFRemotePair12_CheckedChanged(null, null);
            checkBoxPSACRFRemotePair36_CheckedChanged(null, null);
            checkBoxPSACRFRemotePair45_CheckedChanged(null, null);
            checkBoxPSACRFRemotePair78_CheckedChanged(null, null);
        }

        /// <summary>
        /// Master box for the local return-loss pairs. It assigns the four child boxes, and their
        /// handlers do the actual curve work.
        /// </summary>
        private void checkBoxReturnLossLocalPairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxReturnLossLocalPairs.Checked)
            {
                checkBoxReturnLossLocalPair12.Checked = true;
                checkBoxReturnLossLocalPair36.Checked = true;
                checkBoxReturnLossLocalPair45.Checked = true;
                checkBoxReturnLossLocalPair78.Checked = true;
            }
            else
            {
                checkBoxReturnLossLocalPair12.Checked = false;
                checkBoxReturnLossLocalPair36.Checked = false;
                checkBoxReturnLossLocalPair45.Checked = false;
                checkBoxReturnLossLocalPair78.Checked = false;
            }
            zedGraphControlReturnLoss.Invalidate();
        }

        /// <summary>
        /// Remote return-loss master; it works like the local one but leaves the local boxes alone.
        /// </summary>
        private void checkBoxReturnLossRemotePairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxReturnLossRemotePairs.Checked)
            {
                checkBoxReturnLossRemotePair12.Checked = true;
                checkBoxReturnLossRemotePair36.Checked = true;
                checkBoxReturnLossRemotePair45.Checked = true;
                checkBoxReturnLossRemotePair78.Checked = true;
            }
            else
            {
                checkBoxReturnLossRemotePair12.Checked = false;
                checkBoxReturnLossRemotePair36.Checked = false;
                checkBoxReturnLossRemotePair45.Checked = false;
                checkBoxReturnLossRemotePair78.Checked = false;
            }
            zedGraphControlReturnLoss.Invalidate();
        }

        /// <summary>
        /// Return-loss curve toggle. Because the shared LOCAL_PAIR_12 constant is used, a reorder
        /// of curves in this chart alone would make this box hide the wrong line.
        /// </summary>
        private void checkBoxReturnLossLocalPair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlReturnLoss.GraphPane.CurveList[LOCAL_PAIR_12].IsVisible = checkBoxReturnLossLocalPair12.Checked;
            zedGraphControlReturnLoss.Invalidate();
        }

        private void checkBoxReturnLossLocalPair36_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlReturnLoss.GraphPane.CurveList[LOCAL_PAIR_36].IsVisible = checkBoxReturnLossLocalPair36.Checked;
            zedGraphControlReturnLoss.Invalidate();
        }

        private void checkBoxReturnLossLocalPair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlReturnLoss.GraphPane.CurveList[LOCAL_PAIR_45].IsVisible = checkBoxReturnLossLocalPair45.Checked;
            zedGraphControlReturnLoss.Invalidate();
        }

        private void checkBoxReturnLossLocalPair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlReturnLoss.GraphPane.CurveList[LOCAL_PAIR_78].IsVisible = checkBoxReturnLossLocalPair78.Checked;
            zedGraphControlReturnLoss.Invalidate();
        }

        /// <summary>
        /// Remote return-loss pair 12. Like the others, it reads the box, not the event arguments,
        /// so calling it directly gives the same result as a click.
        /// </summary>
        private void checkBoxReturnLossRemotePair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlReturnLoss.GraphPane.CurveList[REMOTE_PAIR_12].IsVisible = checkBoxReturnLossRemotePair12.Checked;
            zedGraphControlReturnLoss.Invalidate();
        }

        private void checkBoxReturnLossRemotePair36_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlReturnLoss.GraphPane.CurveList[REMOTE_PAIR_36].IsVisible = checkBoxReturnLossRemotePair36.Checked;
            zedGraphControlReturnLoss.Invalidate();
        }

        private void checkBoxReturnLossRemotePair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlReturnLoss.GraphPane.CurveList[REMOTE_PAIR_45].IsVisible = checkBoxReturnLossRemotePair45.Checked;
            zedGraphControlReturnLoss.Invalidate();
        }

        private void checkBoxReturnLossRemotePair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlReturnLoss.GraphPane.CurveList[REMOTE_PAIR_78].IsVisible = checkBoxReturnLossRemotePair78.Checked;
            zedGraphControlReturnLoss.Invalidate();
        }

        /// <summary>
        /// Re-syncs all eight return-loss curves with their boxes; nothing in it depends on call
        /// order, since each handler writes a different index.
        /// </summary>
        private void refreshRLPairsWithCheckState()
        {
            checkBoxReturnLossLocalPair12_CheckedChanged(null, null);
            checkBoxReturnLossLocalPair36_CheckedChanged(null, null);
            checkBoxReturnLossLocalPair45_CheckedChanged(null, null);
            checkBoxReturnLossLocalPair78_CheckedChanged(null, null);

            checkBoxReturnLossRemotePair12_CheckedChanged(null, null);
            checkBoxReturnLossRemotePair36_CheckedChanged(null, null);
            checkBoxReturnLossRemotePair45_CheckedChanged(null, null);
            checkBoxReturnLossRemotePair78_CheckedChanged(null, null);
        }

        /// <summary>
        /// One master box drives the four insertion-loss pair boxes; this chart has no local/remote
        /// split in the shown code and uses the PAIR_ constants.
        /// </summary>
        private void checkBoxInsertionLossAllPairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxInsertionLossAllPairs.Checked)
            {
                checkBoxInsertionLossPair12.Checked = true;
                checkBoxInsertionLossPair36.Checked = true;
                checkBoxInsertionLossPair45.Checked = true;
                checkBoxInsertionLossPair78.Checked = true;
            }
            else
            {
                checkBoxInsertionLossPair12.Checked = false;
                checkBoxInsertionLossPair36.Checked = false;
                checkBoxInsertionLossPair45.Checked = false;
                checkBoxInsertionLossPair78.Checked = false;
            }
            // The repaint here covers the case where no child box changed state, so no child
            // handler ran.
            zedGraphControlInsertionLoss.Invalidate();
        }

        /// <summary>
        /// Insertion-loss pair 12 indexes CurveList with PAIR_12, the same constant the RL locator
        /// chart uses, so both charts depend on pair 12 sitting at that position.
        /// </summary>
        private void checkBoxInsertionLossPair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlInsertionLoss.GraphPane.CurveList[PAIR_12].IsVisible = checkBoxInsertionLossPair12.Checked;
            zedGraphControlInsertionLoss.Invalidate();
        }

        private void checkBoxInsertionLossPair36_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlInsertionLoss.GraphPane.CurveList[PAIR_36].IsVisible = checkBoxInsertionLossPair36.Checked;
            zedGraphControlInsertionLoss.Invalidate();
        }

        private void checkBoxInsertionLossPair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlInsertionLoss.GraphPane.CurveList[PAIR_45].IsVisible = checkBoxInsertionLossPair45.Checked;
            zedGraphControlInsertionLoss.Invalidate();
        }

        /// <summary>
        /// Last insertion-loss pair handler; the four PAIR_ constants it and its siblings use must
        /// be distinct positions in this chart.
        /// </summary>
        private void checkBoxInsertionLossPair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlInsertionLoss.GraphPane.CurveList[PAIR_78].IsVisible = checkBoxInsertionLossPair78.Checked;
            zedGraphControlInsertionLoss.Invalidate();
        }

        /// <summary>
        /// Applies the four insertion-loss check states to the chart's curves through the per-pair
        /// handlers.
        /// </summary>
        private void refreshILPairsWithCheckState()
        {
            checkBoxInsertionLossPair12_CheckedChanged(null, null);
            checkBoxInsertionLossPair36_CheckedChanged(null, null);
            checkBoxInsertionLossPair45_CheckedChanged(null, null);
            checkBoxInsertionLossPair78_CheckedChanged(null, null);
        }

        /// <summary>
        /// NEXT locator handler for one of six pair combinations, using the PAIR_ combination
        /// constants rather than the local/remote ones.
        /// </summary>
        private void checkBoxNEXTLocatorPair1236_CheckedChanged(object sender, EventArgs e)
        {
            // PAIR_1236 must be a valid index into the NEXT locator chart's CurveList; an index
            // past the end makes the list indexer throw.
            zedGraphControlNEXTLocator.GraphPane.CurveList[PAIR_1236].IsVisible = checkBoxNEXTLocatorPair1236.Checked;
            zedGraphControlNEXTLocator.Invalidate();
        }

        private void checkBoxNEXTLocatorPair1245_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXTLocator.GraphPane.CurveList[PAIR_1245].IsVisible = checkBoxNEXTLocatorPair1245.Checked;
            zedGraphControlNEXTLocator.Invalidate();
        }

        private void checkBoxNEXTLocatorPair1278_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXTLocator.GraphPane.CurveList[PAIR_1278].IsVisible = checkBoxNEXTLocatorPair1278.Checked;
            zedGraphControlNEXTLocator.Invalidate();
        }

        private void checkBoxNEXTLocatorPair3645_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXTLocator.GraphPane.CurveList[PAIR_3645].IsVisible = checkBoxNEXTLocatorPair3645.Checked;
            zedGraphControlNEXTLocator.Invalidate();
        }

        private void checkBoxNEXTLocatorPair3678_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXTLocator.GraphPane.CurveList[PAIR_3678].IsVisible = checkBoxNEXTLocatorPair3678.Checked;
            zedGraphControlNEXTLocator.Invalidate();
        }

        /// <summary>
        /// Last of the six NEXT locator handlers; each one ends with Invalidate, so a run of them
        /// marks the chart for repaint six times.
        /// </summary>
        private void checkBoxNEXTLocatorPair4578_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlNEXTLocator.GraphPane.CurveList[PAIR_4578].IsVisible = checkBoxNEXTLocatorPair4578.Checked;
            zedGraphControlNEXTLocator.Invalidate();
        }

        /// <summary>
        /// Re-applies all six NEXT locator check states to the chart's curves.
        /// </summary>
        private void refreshNEXTLocatorPairsWithCheckState()
        {
            checkBoxNEXTLocatorPair1236_CheckedChanged(null, null);
            checkBoxNEXTLocatorPair1245_CheckedChanged(null, null);
            checkBoxNEXTLocatorPair1278_CheckedChanged(null, null);
            checkBoxNEXTLocatorPair3645_CheckedChanged(null, null);
            checkBoxNEXTLocatorPair3678_CheckedChanged(null, null);
            checkBoxNEXTLocatorPair4578_CheckedChanged(null, null);
        }

        /// <summary>
        /// RL locator pair 12: same pattern as the insertion-loss handlers and the same PAIR_12
        /// index, applied to a different chart.
        /// </summary>
        private void checkBoxRLLocatorPair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlRLLocator.GraphPane.CurveList[PAIR_12].IsVisible = checkBoxRLLocatorPair12.Checked;
            zedGraphControlRLLocator.Invalidate();
        }

        private void checkBoxRLLocatorPair36_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlRLLocator.GraphPane.CurveList[PAIR_36].IsVisible = checkBoxRLLocatorPair36.Checked;
            zedGraphControlRLLocator.Invalidate();
        }

        private void checkBoxRLLocatorPair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlRLLocator.GraphPane.CurveList[PAIR_45].IsVisible = checkBoxRLLocatorPair45.Checked;
            zedGraphControlRLLocator.Invalidate();
        }

        private void checkBoxRLLocatorPair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlRLLocator.GraphPane.CurveList[PAIR_78].IsVisible = checkBoxRLLocatorPair78.Checked;
            zedGraphControlRLLocator.Invalidate();
        }

        /// <summary>
        /// Pushes the four RL locator check states onto their curves by calling each handler with
        /// null arguments.
        /// </summary>
        private void refreshRLLocatorPairsWithCheckState()
        {
            checkBoxRLLocatorPair12_CheckedChanged(null, null);
            checkBoxRLLocatorPair36_CheckedChanged(null, null);
            checkBoxRLLocatorPair45_CheckedChanged(null, null);
            checkBoxRLLocatorPair78_CheckedChanged(null, null);
        }

        /// <summary>
        /// Master box for the four local impedance pair boxes; like the other masters, it changes
        /// curves only through the child handlers.
        /// </summary>
        private void checkBoxImpedanceLocalPairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxImpedanceLocalPairs.Checked)
            {
                checkBoxImpedanceLocalPair12.Checked = true;
                checkBoxImpedanceLocalPair36.Checked = true;
                checkBoxImpedanceLocalPair45.Checked = true;
                checkBoxImpedanceLocalPair78.Checked = true;
            }
            else
            {
                checkBoxImpedanceLocalPair12.Checked = false;
                checkBoxImpedanceLocalPair36.Checked = false;
                checkBoxImpedanceLocalPair45.Checked = false;
                checkBoxImpedanceLocalPair78.Checked = false;
            }
            zedGraphControlImpedance.Invalidate();
        }

        /// <summary>
        /// Remote impedance master; it assigns only the four remote boxes and then repaints the
        /// impedance chart.
        /// </summary>
        private void checkBoxImpedanceRemotePairs_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxImpedanceRemotePairs.Checked)
            {
                checkBoxImpedanceRemotePair12.Checked = true;
                checkBoxImpedanceRemotePair36.Checked = true;
                checkBoxImpedanceRemotePair45.Checked = true;
                checkBoxImpedanceRemotePair78.Checked = true;
            }
            else
            {
                checkBoxImpedanceRemotePair12.Checked = false;
                checkBoxImpedanceRemotePair36.Checked = false;
                checkBoxImpedanceRemotePair45.Checked = false;
                checkBoxImpedanceRemotePair78.Checked = false;
            }
            zedGraphControlImpedance.Invalidate();
        }

        /// <summary>
        /// Impedance curve toggle using the shared LOCAL_PAIR_12 constant, so the impedance chart's
        /// curve order must match that of the PSACRF and return-loss charts.
        /// </summary>
        private void checkBoxImpedanceLocalPair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlImpedance.GraphPane.CurveList[LOCAL_PAIR_12].IsVisible = checkBoxImpedanceLocalPair12.Checked;
            zedGraphControlImpedance.Invalidate();
        }

        private void checkBoxImpedanceLocalPair36_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlImpedance.GraphPane.CurveList[LOCAL_PAIR_36].IsVisible = checkBoxImpedanceLocalPair36.Checked;
            zedGraphControlImpedance.Invalidate();
        }

        private void checkBoxImpedanceLocalPair45_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlImpedance.GraphPane.CurveList[LOCAL_PAIR_45].IsVisible = checkBoxImpedanceLocalPair45.Checked;
            zedGraphControlImpedance.Invalidate();
        }

        private void checkBoxImpedanceLocalPair78_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlImpedance.GraphPane.CurveList[LOCAL_PAIR_78].IsVisible = checkBoxImpedanceLocalPair78.Checked;
            zedGraphControlImpedance.Invalidate();
        }

        /// <summary>
        /// Remote impedance pair 12; it sets IsVisible at index REMOTE_PAIR_12 of the impedance
        /// chart's CurveList from its box and then repaints.
        /// </summary>
        private void checkBoxImpedanceRemotePair12_CheckedChanged(object sender, EventArgs e)
        {
            zedGraphControlImpedance.GraphPane.CurveList[REMOTE_PAIR_12].IsVisible = checkBoxImpedanceRemotePair12.Checked;
            zedGraphControlImpedance.Invalidate();
        }
    }
}
