using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using eXport.Localization;
using eXport.APIs.ReportModule.PDF;
using static eXport.Structure.CommonStructure;

namespace eXport.GUIs.DataPresentation
{
    /// <summary>
    /// What the fiber, MPO, MPOLP and inspection-probe detail windows share: File > Exit,
    /// Export > PDF, the pass/fail headline and a table of the result's values. Each window fills
    /// the table from the result it is handed and adds its result's page to the PDF.
    /// </summary>
    public class ResultDetailPresentation : Form
    {
        protected MenuStrip menuStrip;
        protected ToolStripMenuItem fileToolStripMenuItem;
        protected ToolStripMenuItem exitToolStripMenuItem;
        protected ToolStripMenuItem exportToolStripMenuItem;
        protected ToolStripMenuItem pDFToolStripMenuItem;
        protected Label labelSummaryPassFail;
        protected DataGridView dataGridViewResult;

        public ResultDetailPresentation()
        {
            menuStrip = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem(GlobalStrings.Menustrip_File);
            exitToolStripMenuItem = new ToolStripMenuItem(GlobalStrings.Menustrip_Exit);
            exportToolStripMenuItem = new ToolStripMenuItem(GlobalStrings.Menustrip_Export);
            pDFToolStripMenuItem = new ToolStripMenuItem("PDF", Properties.Resources.pdf_icon);
            fileToolStripMenuItem.DropDownItems.Add(exitToolStripMenuItem);
            exportToolStripMenuItem.DropDownItems.Add(pDFToolStripMenuItem);
            menuStrip.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, exportToolStripMenuItem });
            exitToolStripMenuItem.Click += new EventHandler(exitToolStripMenuItem_Click);
            pDFToolStripMenuItem.Click += new EventHandler(pDFToolStripMenuItem_Click);

            labelSummaryPassFail = new Label();
            labelSummaryPassFail.Name = "labelSummaryPassFail";
            labelSummaryPassFail.Dock = DockStyle.Top;
            labelSummaryPassFail.Height = 40;
            labelSummaryPassFail.Font = new Font("Arial", 18F, FontStyle.Bold);
            labelSummaryPassFail.TextAlign = ContentAlignment.MiddleLeft;

            dataGridViewResult = new DataGridView();
            dataGridViewResult.Name = "dataGridViewResult";
            dataGridViewResult.Dock = DockStyle.Fill;
            dataGridViewResult.AllowUserToAddRows = false;
            dataGridViewResult.AllowUserToDeleteRows = false;
            dataGridViewResult.ReadOnly = true;
            dataGridViewResult.RowHeadersVisible = false;
            dataGridViewResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewResult.BackgroundColor = SystemColors.InactiveCaption;
            dataGridViewResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            Controls.Add(dataGridViewResult);
            Controls.Add(labelSummaryPassFail);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
            ClientSize = new Size(760, 560);
            StartPosition = FormStartPosition.CenterScreen;
            Icon = Properties.Resources.JReporter_logo;
        }

        /// <summary>
        /// Sets the title, the menus in the chosen language and the pass/fail headline, and gives
        /// the table these column headers.
        /// </summary>
        protected void showHeader(string title, ResultType overall, params string[] columns)
        {
            Text = title;
            fileToolStripMenuItem.Text = GlobalStrings.Menustrip_File;
            exitToolStripMenuItem.Text = GlobalStrings.Menustrip_Exit;
            exportToolStripMenuItem.Text = GlobalStrings.Menustrip_Export;
            bool pass = overall == ResultType.PASS || overall == ResultType.MPAS;
            labelSummaryPassFail.Text = pass ? GlobalStrings.TestResult_Pass : GlobalStrings.TestResult_Fail;
            labelSummaryPassFail.ForeColor = pass ? Color.Green : Color.Red;
            dataGridViewResult.Rows.Clear();
            dataGridViewResult.Columns.Clear();
            foreach (string column in columns)
                dataGridViewResult.Columns.Add(column, column);
        }

        /// <summary>
        /// Adds a channel's row: its two leading cells, then power, loss and margin, held in
        /// hundredths (of a dBm, a dB: 125 shows as 1.25), and its verdict.
        /// </summary>
        protected void addChannelRow(object first, object second, short[] power, short[] loss, short[] margin, ResultType[] result, int i)
        {
            dataGridViewResult.Rows.Add(first, second,
                power == null ? "" : (power[i] / 100.0).ToString("0.00"),
                (loss[i] / 100.0).ToString("0.00"),
                margin == null ? "" : (margin[i] / 100.0).ToString("0.00"),
                result == null ? "" : result[i].ToString());
        }

        /// <summary>
        /// Adds this window's result to the report; each window overrides it with its own type.
        /// </summary>
        internal virtual void createPDFReport(PDFReport pdf_report)
        {
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the result shown as PDF, named after the window title, and opens it.
        /// </summary>
        private void pDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "pdf";
            sfd.Title = string.Format("{0} PDF", GlobalStrings.Dialog_Save_As);
            sfd.Filter = "Adobe Reader Document(*.pdf)|*.pdf";
            sfd.FileName = string.Format("{0}.pdf", APIs.ReportModule.PDFSummaryReport.OmitingChar(Text));
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                PDFReport pdf_report = new PDFReport();
                pdf_report.createPDFDocument();
                createPDFReport(pdf_report);
                try
                {
                    pdf_report.savePDFDocument(sfd.FileName);
                    Process.Start(sfd.FileName);
                }
                catch
                {
                    CustomMessageBox.Show(GlobalStrings.MessageBox_File_Not_Accessible, GlobalStrings.MessageBox_Error,
                        CustomMessageBox.CustomButtons.OK, CustomMessageBox.CustomIcon.Error);
                }
            }
        }
    }
}
