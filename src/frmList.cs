/*
 * Displays a table report built from caller-supplied rows, in the same way as the chart form but
 * with a different embedded layout and with parameter names ending in 1. GetItems empties any
 * table kept from an earlier call, stores the new inputs, and builds the report straight away.
 * Generatereport wraps all of its work in a try block, so a failure while building or rendering
 * shows a message box with the exception text and is not passed back to the caller. A null or
 * empty table shows an information message instead of a viewer.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace BelteRen
{
    public partial class frmList : Form
    {
        private string DateFrom;
        private string DateTo;
        private string TimeFrom;
        private string TimeTo;
        private string DevId;
        private string Details;
        private int Lang_Type;
        private DataTable dt;
        public frmList()
        {
            InitializeComponent();
        }
        public void GetItems(string dateFrom, string dateTo, string timeFrom, string timeTo, string devId, string details,DataTable dataTable, int Language)
        {
            // Clears the rows of the table held from an earlier call. Since dt refers to the
            // caller's table object, that object loses its rows as well. If the same table is
            // passed again, it is emptied here and the no-data message follows.
            if (dt != null && dt.Rows.Count > 0)
            {
                dt.Clear();
 
            }
            DateFrom = dateFrom;
            DateTo = dateTo;
            TimeFrom = timeFrom;
            TimeTo = timeTo;
            DevId = devId;
            Details = details;
            Lang_Type = Language;
            // Assigned after the clear above, so only the previous table is affected and the new
            // one keeps its rows.
            dt = dataTable;
            Generatereport();
        }

        private void Generatereport()
        {
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {                
                    ReportViewer rptviewer = new ReportViewer();
                    rptviewer.Show();
                    rptviewer.Dock = DockStyle.Fill;
                    rptviewer.Visible = true;
                    this.Controls.Add(rptviewer);

                    // Rows are sorted by datetimeM into a new table for the report, and dt is left
                    // in its original order.
                    ReportDataSource rptsource = new ReportDataSource("csvDataTabel", dt.Select().OrderBy(x => x["datetimeM"]).ToList().CopyToDataTable());
                    rptviewer.LocalReport.DataSources.Add(rptsource);

                    // The layout comes from a resource embedded in the assembly.
                    rptviewer.LocalReport.ReportEmbeddedResource = "BelteRen.ReportTable.rdlc";
                    // The trailing 1 in each name must match the parameters declared in
                    // ReportTable.rdlc. Language is the one name without the suffix.
                    ReportParameter rptDateFrom = new ReportParameter("DateFrom1", DateFrom);
                    ReportParameter rptDateTo = new ReportParameter("DateTo1", DateTo);
                    ReportParameter rptTimeFrom = new ReportParameter("TimeFrom1", TimeFrom);
                    ReportParameter rptTimeTo = new ReportParameter("TimeTo1", TimeTo);
                    ReportParameter rptDevId = new ReportParameter("DeviceName1", DevId);
                    ReportParameter rptDetails = new ReportParameter("ReportDetails1", Details);
                    ReportParameter rptLangType=new ReportParameter("Language", Lang_Type.ToString());
                    rptviewer.LocalReport.SetParameters(new[] { rptDateFrom, rptDateTo, rptTimeFrom, rptTimeTo, rptDevId, rptDetails, rptLangType });
                    rptviewer.RefreshReport();
                }
                else
                {
                    MessageBox.Show("داده ای برای نمایش وجود ندارد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch (Exception ex)
            {
                // ToString includes the exception type, message and stack trace, not just the
                // message.
                MessageBox.Show(ex.ToString());
            }
            
        }

        /// <summary>
        /// No work happens at load time, because the report is built from GetItems.
        /// </summary>
        private void frmList_Load(object sender, EventArgs e)
        {

        }

        private void frmList_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }

        private void frmList_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Close();
        }
    }
}
