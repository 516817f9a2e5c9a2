/*
 * Builds the form's display text from the localized strings in Localization.GlobalStrings and
 * applies it to the menu items, tabs, grid column headers, group titles and check boxes of the
 * detail view. initLocalizationText first fills the L_ label fields: single-pair,
 * pair-combination, local-pair and remote-pair names, each made by joining the localized words
 * with fixed pin numbers. It then assigns text to the controls, and the check boxes take their
 * captions from those label fields, so the fields must be set earlier in the same call. Dispose
 * releases the components container before handing off to the base Form.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace eXport.GUIs.DataPresentation {

    public partial class AXTDetailPresentation : Form {

        #region Designer generated code

        #region Localization

        /// <summary>
        /// Going to initialize <see cref="string"/> with the correct Localized Value(s).
        /// </summary>  
        private void initLocalizationText() {
            // Single-pair labels put the localized pair word before fixed pin numbers, so only the
            // word is translated; if TestResult_Pair were "Pair", this line would give "Pair 1,2".
            L_PAIR_12 = string.Format("{0} 1,2", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_36 = string.Format("{0} 3,6", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_45 = string.Format("{0} 4,5", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_78 = string.Format("{0} 7,8", Localization.GlobalStrings.TestResult_Pair);

            // Pair-combination labels join two pin pairs with a hyphen; all six unordered
            // combinations of the four pairs 1,2, 3,6, 4,5 and 7,8 get a label here.
            L_PAIR_1236 = string.Format("{0} 1,2-3,6", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_1245 = string.Format("{0} 1,2-4,5", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_1278 = string.Format("{0} 1,2-7,8", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_3645 = string.Format("{0} 3,6-4,5", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_3678 = string.Format("{0} 3,6-7,8", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_4578 = string.Format("{0} 4,5-7,8", Localization.GlobalStrings.TestResult_Pair);

            // The same six combinations in the opposite order; "3,6-1,2" is a separate string from
            // "1,2-3,6", so each direction of a pair combination has its own label.
            L_PAIR_3612 = string.Format("{0} 3,6-1,2", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_4512 = string.Format("{0} 4,5-1,2", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_7812 = string.Format("{0} 7,8-1,2", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_4536 = string.Format("{0} 4,5-3,6", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_7836 = string.Format("{0} 7,8-3,6", Localization.GlobalStrings.TestResult_Pair);
            L_PAIR_7845 = string.Format("{0} 7,8-4,5", Localization.GlobalStrings.TestResult_Pair);

            // Local labels put two localized words before the pins; with "Local" and "Pair" the
            // result would be "Local Pair 1,2". These four strings later become check box
            // captions.
            L_LOCAL_PAIR_12 = string.Format("{0} {1} 1,2", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_36 = string.Format("{0} {1} 3,6", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_45 = string.Format("{0} {1} 4,5", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_78 = string.Format("{0} {1} 7,8", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);

            // Remote labels match the local ones above except for the first word, so each local
            // label has a remote label with the same pin text.
            L_REMOTE_PAIR_12 = string.Format("{0} {1} 1,2", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_36 = string.Format("{0} {1} 3,6", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_45 = string.Format("{0} {1} 4,5", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_78 = string.Format("{0} {1} 7,8", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);

            // Local versions of the six pair combinations, in the same order and pin text as the
            // plain combination labels above.
            L_LOCAL_PAIR_1236 = string.Format("{0} {1} 1,2-3,6", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_1245 = string.Format("{0} {1} 1,2-4,5", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_1278 = string.Format("{0} {1} 1,2-7,8", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_3645 = string.Format("{0} {1} 3,6-4,5", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_3678 = string.Format("{0} {1} 3,6-7,8", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_4578 = string.Format("{0} {1} 4,5-7,8", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);

            // Local versions of the reversed combinations, in the same order and pin text as the
            // plain reversed labels above.
            L_LOCAL_PAIR_3612 = string.Format("{0} {1} 3,6-1,2", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_4512 = string.Format("{0} {1} 4,5-1,2", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_7812 = string.Format("{0} {1} 7,8-1,2", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_4536 = string.Format("{0} {1} 4,5-3,6", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_7836 = string.Format("{0} {1} 7,8-3,6", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            L_LOCAL_PAIR_7845 = string.Format("{0} {1} 7,8-4,5", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);

            // Remote versions of the six pair combinations, matching the local versions above
            // except for the first word.
            L_REMOTE_PAIR_1236 = string.Format("{0} {1} 1,2-3,6", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_1245 = string.Format("{0} {1} 1,2-4,5", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_1278 = string.Format("{0} {1} 1,2-7,8", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_3645 = string.Format("{0} {1} 3,6-4,5", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_3678 = string.Format("{0} {1} 3,6-7,8", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_4578 = string.Format("{0} {1} 4,5-7,8", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);

            // Remote versions of the reversed combinations, which completes 4 plain, 12
            // combination and 32 local or remote pair labels.
            L_REMOTE_PAIR_3612 = string.Format("{0} {1} 3,6-1,2", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_4512 = string.Format("{0} {1} 4,5-1,2", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_7812 = string.Format("{0} {1} 7,8-1,2", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_4536 = string.Format("{0} {1} 4,5-3,6", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_7836 = string.Format("{0} {1} 7,8-3,6", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            L_REMOTE_PAIR_7845 = string.Format("{0} {1} 7,8-4,5", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);

            // Menu captions come straight from the string table with no formatting, so a change of
            // language only needs new table entries.
            fileToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_File;
            exitToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_Exit;
            exportToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_Export;
            settingsToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_Settings;
            yAxisScaleToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_YAxis_Scale;
            xAxisScaleToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_XAxis_Scale;
            markersToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_Markers;
            worstMarginToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_Worst_Margin;
            invertedToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_Inverted;
            linearToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_Linear;
            logarithmicToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_Logarithmic;
            ethernetStandardsToolStripMenuItem.Text = Localization.GlobalStrings.Menustrip_Ethernet_Standards;

            // The local and remote side labels reuse the same localized words as the L_LOCAL and
            // L_REMOTE prefixes.
            orientedTextLabelLocal.Text = Localization.GlobalStrings.TestResult_Local;
            orientedTextLabelRemote.Text = Localization.GlobalStrings.TestResult_Remote;

            // Tab titles; the PSANEXT and PSAACRF tabs take their own string entries rather than a
            // shared one.
            tabPageSummary.Text = Localization.GlobalStrings.TestResult_Summary;
            tabPagePSANEXT.Text = Localization.GlobalStrings.TestResult_PSANEXT;
            tabPagePSAACRF.Text = Localization.GlobalStrings.TestResult_PSAACRF;
            tabPageOverview.Text = Localization.GlobalStrings.Presentation_Overview;
            tabPageTestSettings.Text = Localization.GlobalStrings.Presentation_Test_Settings;
            tabPageTestProbes.Text = Localization.GlobalStrings.Presentation_Test_Probes;

            // Unit suffixes such as "(dB)" are literal and sit outside the translation, so every
            // language shows the same units; if TestResult_Margin were "Margin", the header would
            // read "Margin (dB)".
            dataGridViewTextBoxColumnOverviewMeasurement.HeaderText = Localization.GlobalStrings.TestResult_Measurement;
            dataGridViewTextBoxColumnOverviewMargin.HeaderText = string.Format("{0} (dB)", Localization.GlobalStrings.TestResult_Margin);

            // The local and remote columns use the localized words alone, with no unit suffix.
            dataGridViewTextBoxColumnLocal.HeaderText = Localization.GlobalStrings.TestResult_Local;
            dataGridViewTextBoxColumnRemote.HeaderText = Localization.GlobalStrings.TestResult_Remote;

            // PSANEXT grid headers: value, limit and margin are given in dB and frequency in MHz,
            // while the pair column has no unit.
            dataGridViewTextBoxColumnPSANEXTPair.HeaderText = Localization.GlobalStrings.TestResult_Pair;
            dataGridViewTextBoxColumnPSANEXTValue.HeaderText = string.Format("{0} (dB)", Localization.GlobalStrings.TestResult_Value);
            dataGridViewTextBoxColumnPSANEXTLimit.HeaderText = string.Format("{0} (dB)", Localization.GlobalStrings.TestResult_Limit);
            dataGridViewTextBoxColumnPSANEXTMargin.HeaderText = string.Format("{0} (dB)", Localization.GlobalStrings.TestResult_Margin);
            dataGridViewTextBoxColumnPSANEXTFreq.HeaderText = string.Format("{0} (MHz)", Localization.GlobalStrings.TestResult_Frequency);

            // The PSAACRF grid uses the same header words and units as the PSANEXT grid, so a
            // change to one set of headers usually needs the same change here.
            dataGridViewTextBoxColumnPSAACRFPair.HeaderText = Localization.GlobalStrings.TestResult_Pair;
            dataGridViewTextBoxColumnPSAACRFValue.HeaderText = string.Format("{0} (dB)", Localization.GlobalStrings.TestResult_Value);
            dataGridViewTextBoxColumnPSAACRFLimit.HeaderText = string.Format("{0} (dB)", Localization.GlobalStrings.TestResult_Limit);
            dataGridViewTextBoxColumnPSAACRFMargin.HeaderText = string.Format("{0} (dB)", Localization.GlobalStrings.TestResult_Margin);
            dataGridViewTextBoxColumnPSAACRFFreq.HeaderText = string.Format("{0} (MHz)", Localization.GlobalStrings.TestResult_Frequency);

            // Group titles reuse the Menustrip_Settings entry, so renaming that menu entry also
            // renames both settings groups.
            grouperPSANEXTSettings.GroupTitle = Localization.GlobalStrings.Menustrip_Settings;
            grouperPSANEXTWorstCase.GroupTitle = Localization.GlobalStrings.Presentation_Worst_Case;
            grouperPSAACRFSettings.GroupTitle = Localization.GlobalStrings.Menustrip_Settings;
            grouperPSAACRFWorstCase.GroupTitle = Localization.GlobalStrings.Presentation_Worst_Case;

            // Both PSANEXT and PSAACRF group boxes are labelled with the same local and remote
            // words.
            groupBoxLocalPSANEXT.Text = Localization.GlobalStrings.TestResult_Local;
            groupBoxRemotePSANEXT.Text = Localization.GlobalStrings.TestResult_Remote;
            groupBoxLocalPSAACRF.Text = Localization.GlobalStrings.TestResult_Local;
            groupBoxRemotePSAACRF.Text = Localization.GlobalStrings.TestResult_Remote;

            // Group check boxes combine the local or remote word with the pair word but carry no
            // pin numbers, which sets them apart from the per-pair boxes below.
            checkBoxPSANEXTLocalPairs.Text = string.Format("{0} {1}", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            checkBoxPSANEXTRemotePairs.Text = string.Format("{0} {1}", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            // Per-pair captions read the L_LOCAL_PAIR and L_REMOTE_PAIR fields, so those fields
            // must be assigned earlier in this method; if they were not, these boxes would get
            // whatever the fields held before.
            checkBoxPSANEXTLocalPair12.Text = L_LOCAL_PAIR_12;
            checkBoxPSANEXTLocalPair36.Text = L_LOCAL_PAIR_36;
            checkBoxPSANEXTLocalPair45.Text = L_LOCAL_PAIR_45;
            checkBoxPSANEXTLocalPair78.Text = L_LOCAL_PAIR_78;
            checkBoxPSANEXTRemotePair12.Text = L_REMOTE_PAIR_12;
            checkBoxPSANEXTRemotePair36.Text = L_REMOTE_PAIR_36;
            checkBoxPSANEXTRemotePair45.Text = L_REMOTE_PAIR_45;
            checkBoxPSANEXTRemotePair78.Text = L_REMOTE_PAIR_78;

            // PSAACRF check boxes take the same captions as the PSANEXT ones, so both tabs show
            // identical pair names.
            checkBoxPSAACRFLocalPairs.Text = string.Format("{0} {1}", Localization.GlobalStrings.TestResult_Local, Localization.GlobalStrings.TestResult_Pair);
            checkBoxPSAACRFRemotePairs.Text = string.Format("{0} {1}", Localization.GlobalStrings.TestResult_Remote, Localization.GlobalStrings.TestResult_Pair);
            checkBoxPSAACRFLocalPair12.Text = L_LOCAL_PAIR_12;
            checkBoxPSAACRFLocalPair36.Text = L_LOCAL_PAIR_36;
            checkBoxPSAACRFLocalPair45.Text = L_LOCAL_PAIR_45;
            checkBoxPSAACRFLocalPair78.Text = L_LOCAL_PAIR_78;
            checkBoxPSAACRFRemotePair12.Text = L_REMOTE_PAIR_12;
            checkBoxPSAACRFRemotePair36.Text = L_REMOTE_PAIR_36;
            checkBoxPSAACRFRemotePair45.Text = L_REMOTE_PAIR_45;
            checkBoxPSAACRFRemotePair78.Text = L_REMOTE_PAIR_78;
        }

        #endregion Localization

        #endregion Designer generated code

        /// <summary>
        /// Releases the form's resources; components is disposed only when disposing is true and it
        /// is not null.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // When disposing is false, managed objects such as the components container are left
            // alone and only the base class runs.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base Form's Dispose runs on every path, whether or not components existed.
            base.Dispose(disposing);
        }
    }
}
