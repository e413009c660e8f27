/*
 * Feeds frmChart and frmList an unsorted three-row table along with filter values, and checks what
 * GetItems shows in each form's ReportViewer. Each report parameter must appear as a "name: value"
 * line, the rows must come out in time order, and no message box may open. With an empty table,
 * both forms must show exactly one message box with NoData and add no viewer. Ui.MessagesOf closes
 * any box that GetItems opens and collects its text.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace BelteRen.Tests
{
    /// <summary>
    /// frmChart and frmList, given rows as the main window gives them.
    /// </summary>
    public class ReportTests
    {
        private const string NoData = "داده ای برای نمایش وجود ندارد";

        /// <summary>
        /// Given to GetItems in this order, and paired by index with the parameter names in
        /// AssertShown.
        /// </summary>
        private static readonly string[] Values = { "2024/01/15", "2024/01/16", "08:00:00", "18:00:00", "DEV001", "Cold room", "1" };

        private static csvDataTabel.FromFileDataTable Unsorted()
        {
            csvDataTabel.FromFileDataTable table = new csvDataTabel.FromFileDataTable();
            // The rows are added latest first, so a sorted result shows that the form sorts them
            // itself.
            foreach (string at in new[] { "2024/01/16 09:00:00", "2024/01/15 17:30:00", "2024/01/15 08:15:00" })
            {
                // Only the stamp varies between rows; the second column reuses the stamp's time
                // part after a fixed date.
                table.Rows.Add("DEV001", "1402/10/25 " + at.Substring(11), at, "1", "23.50", "45.50", "---", "---", "---", "---", "0");
            }

            return table;
        }

        /// <summary>
        /// Returns what the form's report viewer shows, with no message box opened on the way.
        /// </summary>
        internal static string Shown(Form form)
        {
            // Single throws unless the form holds exactly one viewer.
            ReportViewer viewer = form.Controls.OfType<ReportViewer>().Single();
            return viewer.Controls[0].Text;
        }

        private static void AssertShown(string shown, string[] parameters)
        {
            string[] lines = shown.Split('\r', '\n');
            for (int i = 0; i < parameters.Length; i++)
            {
                // Each parameter has to match a whole line, such as "DeviceName: DEV001".
                Assert.Contains(parameters[i] + ": " + Values[i], lines);
            }

            // The pattern matches only stamps that start with 2024, so the second column's 1402
            // date is never picked up.
            Assert.Equal(
                new[] { "2024/01/15 08:15:00", "2024/01/15 17:30:00", "2024/01/16 09:00:00" },
                Regex.Matches(shown, @"2024/\S+ \S+").Cast<Match>().Select(m => m.Value));
        }

        [Fact]
        public void ChartShowsTheRowsSortedUnderItsParameters()
        {
            Ui.Run(() =>
            {
                frmChart chart = new frmChart();
                Assert.Empty(Ui.MessagesOf(() => chart.GetItems(Values[0], Values[1], Values[2], Values[3], Values[4], Values[5], Unsorted(), 1)));
                AssertShown(Shown(chart), new[] { "DateFrom", "DateTo", "TimeFrom", "TimeTo", "DeviceName", "ReportDetails", "Language" });
            });
        }

        [Fact]
        public void TableShowsTheRowsSortedUnderItsParameters()
        {
            Ui.Run(() =>
            {
                frmList list = new frmList();
                Assert.Empty(Ui.MessagesOf(() => list.GetItems(Values[0], Values[1], Values[2], Values[3], Values[4], Values[5], Unsorted(), 1)));
                AssertShown(Shown(list), new[] { "DateFrom1", "DateTo1", "TimeFrom1", "TimeTo1", "DeviceName1", "ReportDetails1", "Language" });
            });
        }

        [Fact]
        public void AnEmptyTableShowsTheNoDataMessageAndNoViewer()
        {
            Ui.Run(() =>
            {
                frmChart chart = new frmChart();
                frmList list = new frmList();
                Assert.Equal(new[] { NoData }, Ui.MessagesOf(() => chart.GetItems(Values[0], Values[1], Values[2], Values[3], Values[4], Values[5], new csvDataTabel.FromFileDataTable(), 0)));
                Assert.Equal(new[] { NoData }, Ui.MessagesOf(() => list.GetItems(Values[0], Values[1], Values[2], Values[3], Values[4], Values[5], new csvDataTabel.FromFileDataTable(), 0)));
                Assert.Empty(chart.Controls.OfType<ReportViewer>());
                Assert.Empty(list.Controls.OfType<ReportViewer>());
            });
        }
    }
}
