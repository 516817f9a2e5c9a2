/*
 * Loads the full result behind the row picked in the test-results grid and sends it to the
 * matching detail form and summary view. The selected row's Test_Type text is mapped to a
 * TestType, and a chain of separate if blocks picks the branch for that type. Each branch sets the
 * grid's visible columns and stores the row's Autotest_ID in the shared auto_id field. It then
 * asks the Database_1_0 object kept in the grid's Tag for the detailed result, refreshes that
 * type's detail form if it is already open, and passes the result to showSummaryView together with
 * a TestType.
 */
using eXport.APIs;
using eXport.APIs.DatabaseModule;
using eXport.GUIs.DataPresentation;
using eXport.Structure;
using static eXport.Structure.AXTStructure;
using static eXport.Structure.CM600Structure;
using static eXport.Structure.CommonStructure;
using static eXport.Structure.CopperStructure;
using static eXport.Structure.FiberStructure;
using static eXport.Structure.InspectionProbeStructure;
using static eXport.Structure.MPOStructure;
using static eXport.Structure.MPOLPStructure;
using static eXport.Structure.OFDRStructure;
using static eXport.Structure.OTDRStructure;
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace eXport.GUIs.Main
{
    public partial class eXport : Form
    {
        /// <summary>
        /// Does nothing when no grid row is selected. Otherwise the row is read from
        /// dgv_summary_table at the grid row's Index, so grid row i must correspond to table row i.
        /// </summary>
        private void loadSummaryView()
		{
			DataGridView dgv = this.dataGridViewTestResults;
			if (dgv.SelectedRows.Count > 0)
			{
				// The column name is the first space-separated token of a column definition
				// string, so "Test_Type nvarchar(20)" gives "Test_Type". If the table has no such
				// column, IndexOf returns -1 and indexing ItemArray with it throws. Every later if
				// block reads the type from the row again instead of storing it once.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.COPPER)
				{
					dataGridViewColumnsVisible(TestType.COPPER);
					// The copper result is kept in the copper_test_result field, whereas the other
					// branches use locals. This new instance is replaced by the database result
					// two lines below.
					this.copper_test_result = new CopperTestResult();
					// The same first-token rule turns "Autotest_ID nvarchar(50) NOT NULL" into
					// "Autotest_ID". The cast to string throws if the cell holds DBNull or any
					// non-string value. Each branch overwrites auto_id, so afterwards the field
					// holds the id of the row just loaded.
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					// dgv.Tag must hold a Database_1_0 instance, or this cast throws
					// InvalidCastException. The lookup is keyed by the auto_id set on the line
					// above, so that assignment has to come first.
					this.copper_test_result = ((Database_1_0)dgv.Tag).getDetailCopperResult(this.auto_id);
					// Only an open detail form receives the new result. A hidden form stays
					// hidden, so selecting a row never opens it.
					if (this.copper_detail_form.Visible)
					{
						this.copper_detail_form.inputTestResult(this.copper_test_result);
						// The form is hidden, shown again and then raised with BringToFront, so
						// the refreshed window is displayed at the front of the z-order.
						this.copper_detail_form.Visible = false;
						this.copper_detail_form.Show();
						this.copper_detail_form.BringToFront();
					}
					// Runs after the detail form update, so both views show the record for the
					// same auto_id.
					this.showSummaryView(copper_test_result, TestType.COPPER);
				}
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.FIBER_SM)
				{
					dataGridViewColumnsVisible(TestType.FIBER_SM);
					// Single-mode and multimode fiber share FiberTier1TestResult,
					// getDetailFiberResult and fiber_detail_form. They differ only in the TestType
					// used for the columns and the summary.
					FiberTier1TestResult fiber_test_result = new FiberTier1TestResult();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					fiber_test_result = ((Database_1_0)dgv.Tag).getDetailFiberResult(this.auto_id);
					if (this.fiber_detail_form.Visible)
					{
						this.fiber_detail_form.inputTestResult(fiber_test_result);
						this.fiber_detail_form.Visible = false;
						this.fiber_detail_form.Show();
						this.fiber_detail_form.BringToFront();
					}
					this.showSummaryView(fiber_test_result, TestType.FIBER_SM);
				}
				// Same steps as the single-mode branch, with FIBER_MM used for both the column
				// layout and the summary call.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.FIBER_MM)
				{
					dataGridViewColumnsVisible(TestType.FIBER_MM);
					FiberTier1TestResult fiber_test_result = new FiberTier1TestResult();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					fiber_test_result = ((Database_1_0)dgv.Tag).getDetailFiberResult(this.auto_id);
					if (this.fiber_detail_form.Visible)
					{
						this.fiber_detail_form.inputTestResult(fiber_test_result);
						this.fiber_detail_form.Visible = false;
						this.fiber_detail_form.Show();
						this.fiber_detail_form.BringToFront();
					}
					this.showSummaryView(fiber_test_result, TestType.FIBER_MM);
				}
				// Power meter records are loaded as fiber results through getDetailFiberResult and
				// shown in fiber_detail_form.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.POWER_METER)
				{
					// The columns are set with the FIBER_MM layout, while showSummaryView below
					// still receives POWER_METER.
					dataGridViewColumnsVisible(TestType.FIBER_MM);
					FiberTier1TestResult fiber_test_result = new FiberTier1TestResult();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					fiber_test_result = ((Database_1_0)dgv.Tag).getDetailFiberResult(this.auto_id);
					if (this.fiber_detail_form.Visible)
					{
						this.fiber_detail_form.inputTestResult(fiber_test_result);
						this.fiber_detail_form.Visible = false;
						this.fiber_detail_form.Show();
						this.fiber_detail_form.BringToFront();
					}
					this.showSummaryView(fiber_test_result, TestType.POWER_METER);
				}
				// MPO results come from getDetailMPOResult and go to mpo_detail_form. The steps
				// match the copper branch, except that the result is held in a local.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.MPO)
				{
					dataGridViewColumnsVisible(TestType.MPO);
					MpoTestResult mpo_test_result = new MpoTestResult();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					mpo_test_result = ((Database_1_0)dgv.Tag).getDetailMPOResult(this.auto_id);
					if (this.mpo_detail_form.Visible)
					{
						this.mpo_detail_form.inputTestResult(mpo_test_result);
						this.mpo_detail_form.Visible = false;
						this.mpo_detail_form.Show();
						this.mpo_detail_form.BringToFront();
					}
					this.showSummaryView(mpo_test_result, TestType.MPO);
				}
				// MPOLP follows the same pattern with MpolpTestResult, getDetailMPOLPResult and
				// mpolp_detail_form.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.MPOLP)
				{
					dataGridViewColumnsVisible(TestType.MPOLP);
					MpolpTestResult mpolp_test_result = new MpolpTestResult();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					mpolp_test_result = ((Database_1_0)dgv.Tag).getDetailMPOLPResult(this.auto_id);
					if (this.mpolp_detail_form.Visible)
					{
						this.mpolp_detail_form.inputTestResult(mpolp_test_result);
						this.mpolp_detail_form.Visible = false;
						this.mpolp_detail_form.Show();
						this.mpolp_detail_form.BringToFront();
					}
					this.showSummaryView(mpolp_test_result, TestType.MPOLP);
				}
				// OTDR detail arrives as an OTDRData object rather than a result type, but
				// otdr_detail_form and showSummaryView handle it the same way.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.OTDR)
				{
					dataGridViewColumnsVisible(TestType.OTDR);
					OTDRData otdr_data = new OTDRData();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					otdr_data = ((Database_1_0)dgv.Tag).getDetailOTDRResult(this.auto_id);
					if (this.otdr_detail_form.Visible)
					{
						this.otdr_detail_form.inputTestResult(otdr_data);
						this.otdr_detail_form.Visible = false;
						this.otdr_detail_form.Show();
						this.otdr_detail_form.BringToFront();
					}
					this.showSummaryView(otdr_data, TestType.OTDR);
				}
				// Three test types share InspectionProbeTestResult, getDetailIPResult and
				// ip_detail_form: INSPECTION_PROBE here, then OLTS85_IP and MPOLP_IP.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.INSPECTION_PROBE)
				{
					dataGridViewColumnsVisible(TestType.INSPECTION_PROBE);
					InspectionProbeTestResult ip_test_result = new InspectionProbeTestResult();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					// The second argument to getDetailIPResult is false only in this branch; the
					// OLTS85_IP and MPOLP_IP branches pass true.
					ip_test_result = ((Database_1_0)dgv.Tag).getDetailIPResult(this.auto_id, false);
					if (this.ip_detail_form.Visible)
					{
						this.ip_detail_form.inputTestResult(ip_test_result);
						this.ip_detail_form.Visible = false;
						this.ip_detail_form.Show();
						this.ip_detail_form.BringToFront();
					}
					this.showSummaryView(ip_test_result, TestType.INSPECTION_PROBE);
				}
				// Differs from the inspection probe branch only in the column layout, the true
				// flag given to getDetailIPResult and the TestType passed to showSummaryView.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.OLTS85_IP)
				{
					dataGridViewColumnsVisible(TestType.OLTS85_IP);
					InspectionProbeTestResult ip_test_result = new InspectionProbeTestResult();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					ip_test_result = ((Database_1_0)dgv.Tag).getDetailIPResult(this.auto_id, true);
					if (this.ip_detail_form.Visible)
					{
						this.ip_detail_form.inputTestResult(ip_test_result);
						this.ip_detail_form.Visible = false;
						this.ip_detail_form.Show();
						this.ip_detail_form.BringToFront();
					}
					this.showSummaryView(ip_test_result, TestType.OLTS85_IP);
				}
				// Identical to the OLTS85_IP branch apart from the MPOLP_IP column layout and
				// summary type. Both branches pass true to getDetailIPResult and share
				// ip_detail_form, so this result replaces whatever that form showed.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.MPOLP_IP)
				{
					dataGridViewColumnsVisible(TestType.MPOLP_IP);
					InspectionProbeTestResult ip_test_result = new InspectionProbeTestResult();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					ip_test_result = ((Database_1_0)dgv.Tag).getDetailIPResult(this.auto_id, true);
					if (this.ip_detail_form.Visible)
					{
						this.ip_detail_form.inputTestResult(ip_test_result);
						this.ip_detail_form.Visible = false;
						this.ip_detail_form.Show();
						this.ip_detail_form.BringToFront();
					}
					this.showSummaryView(ip_test_result, TestType.MPOLP_IP);
				}
				// CM600 results use their own type, query and cm600_detail_form, with the same
				// open-form refresh.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.CM600)
				{
					dataGridViewColumnsVisible(TestType.CM600);
					CM600TestResult cm600_test_result = new CM600TestResult();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					cm600_test_result = ((Database_1_0)dgv.Tag).getDetailCM600Result(this.auto_id);
					if (this.cm600_detail_form.Visible)
					{
						this.cm600_detail_form.inputTestResult(cm600_test_result);
						this.cm600_detail_form.Visible = false;
						this.cm600_detail_form.Show();
						this.cm600_detail_form.BringToFront();
					}
					this.showSummaryView(cm600_test_result, TestType.CM600);
				}
				// AXT detail is loaded as an OverallAXTFullTestResult and refreshed into
				// axt_detail_form when that form is open.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.AXT)
				{
					dataGridViewColumnsVisible(TestType.AXT);
					OverallAXTFullTestResult axt_test_result = new OverallAXTFullTestResult();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					axt_test_result = ((Database_1_0)dgv.Tag).getDetailAXTResult(this.auto_id);
					if (this.axt_detail_form.Visible)
					{
						this.axt_detail_form.inputTestResult(axt_test_result);
						this.axt_detail_form.Visible = false;
						this.axt_detail_form.Show();
						this.axt_detail_form.BringToFront();
					}
					this.showSummaryView(axt_test_result, TestType.AXT);
				}
				// OFDR is the last type checked. A Test_Type that maps to none of the listed types
				// matches no branch, so nothing is loaded or shown for that row and auto_id keeps
				// its previous value.
				if (getTestTypeFromString(dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Test_Type nvarchar(20)".Split(' ')[0])].ToString()) == TestType.OFDR)
				{
					dataGridViewColumnsVisible(TestType.OFDR);
					OFDRTestResults ofdr_test_result = new OFDRTestResults();
					this.auto_id = (string)dgv_summary_table.Rows[dgv.SelectedRows[0].Index].ItemArray[dgv_summary_table.Columns.IndexOf("Autotest_ID nvarchar(50) NOT NULL".Split(' ')[0])];
					// getDetailOFDRResult returns an OFDRTestResults object, and this same object
					// is passed to both ofdr_detail_form and showSummaryView.
					ofdr_test_result = ((Database_1_0)dgv.Tag).getDetailOFDRResult(this.auto_id);
					if (this.ofdr_detail_form.Visible)
					{
						this.ofdr_detail_form.inputTestResult(ofdr_test_result);
						this.ofdr_detail_form.Visible = false;
						this.ofdr_detail_form.Show();
						this.ofdr_detail_form.BringToFront();
					}
					this.showSummaryView(ofdr_test_result, TestType.OFDR);
				}
			}
		}
    }
}
