/*
 * Displays a chart report built from a table of rows passed in by a caller. The caller creates the
 * form and calls GetItems, which stores the filter texts, device name, details, table and language
 * in fields and then builds the report at once through Generatereport. The form's Load handler
 * does no work, so nothing is shown until GetItems runs. A null or empty table produces an
 * information message box instead of a viewer.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace BelteRen
{
    public partial class frmChart : Form
    {
        /// <summary>
        /// Filter texts are kept as given and are only forwarded to the report as parameters;
        /// nothing here parses or checks them.
        /// </summary>
        private string DateFrom;
        private string DateTo;
        private string TimeFrom;
        private string TimeTo;
        private string DevId;
        private string Details;
        private int Lang_Type;
        private DataTable dt;
        public frmChart()
        {
            InitializeComponent();
        }

        public void GetItems(string dateFrom, string dateTo, string timeFrom,string timeTo,string devId, string details,DataTable dataTable, int Language)
        {
            DateFrom = dateFrom;
            DateTo = dateTo;
            TimeFrom = timeFrom;
            TimeTo = timeTo;
            DevId = devId;
            Details = details;
            dt = dataTable;
            Lang_Type = Language;
            Generatereport();

        }

        private void Generatereport()
        {
            // This check also keeps the CopyToDataTable call below from running on an empty
            // sequence, which throws.
            if (dt != null && dt.Rows.Count > 0)
            {
                ReportViewer rptviewer = new ReportViewer();
                rptviewer.Show();
                rptviewer.Dock = DockStyle.Fill;
                rptviewer.Visible = true;
                this.Controls.Add(rptviewer);

                // All rows are sorted by their datetimeM value into a new table, so the report
                // gets them in time order while dt keeps its own order. The source name has to
                // match the dataset name inside the report.
                ReportDataSource rptsource = new ReportDataSource("csvDataTabel", dt.Select().OrderBy(x => x["datetimeM"]).ToList().CopyToDataTable());
                rptviewer.LocalReport.DataSources.Add(rptsource);

                // The layout is loaded from a resource embedded in the assembly, looked up by its
                // namespace-qualified name.
                rptviewer.LocalReport.ReportEmbeddedResource = "BelteRen.ReportChart.rdlc";
              
                ReportParameter rptDateFrom = new ReportParameter("DateFrom", DateFrom);
                ReportParameter rptDateTo = new ReportParameter("DateTo", DateTo);
                ReportParameter rptTimeFrom = new ReportParameter("TimeFrom", TimeFrom);
                ReportParameter rptTimeTo = new ReportParameter("TimeTo", TimeTo);
                ReportParameter rptDevId = new ReportParameter("DeviceName", DevId);
                ReportParameter rptDetails = new ReportParameter("ReportDetails", Details);
                // Parameter values are strings, so the language number is converted, for example 2
                // becomes "2".
                ReportParameter rptLangType = new ReportParameter("Language", Lang_Type.ToString());

                // These names must match the parameters declared in ReportChart.rdlc. They are set
                // before RefreshReport so that the first render already uses them.
                rptviewer.LocalReport.SetParameters(new[] { rptDateFrom, rptDateTo, rptTimeFrom, rptTimeTo, rptDevId, rptDetails, rptLangType });
                rptviewer.RefreshReport();

            }
            else
            {
                MessageBox.Show("داده ای برای نمایش وجود ندارد", "خطا", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        private void frmChart_Load(object sender, EventArgs e)
        {

        }
    }
}
