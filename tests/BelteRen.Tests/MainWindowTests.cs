/*
 * Drives frmMain through its controls as a user would. One test sends two device frames over
 * loopback TCP and expects them as rows of dgvData. The other fills dgvData's bound table directly
 * and expects the Chart and Table reports to show only one device's rows inside a date and time
 * range. Each form is closed in a finally block, so a failed assertion leaves no window open.
 */
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace BelteRen.Tests
{
    /// <summary>
    /// frmMain driven as a user drives it: typing into its boxes and clicking its buttons.
    /// </summary>
    public class MainWindowTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested children too, so controls inside the group boxes and tab pages are
            // found. Single throws unless exactly one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void FramesSentToTheTypedPortAppearInTheGrid()
        {
            Ui.Run(() =>
            {
                frmMain form = new frmMain();
                form.Show();
                try
                {
                    Button listen = Find<Button>(form, "btnListen");
                    // A non-numeric port must yield exactly one message from the click and leave
                    // Listen enabled.
                    Find<TextBox>(form, "txtPort").Text = "port";
                    Assert.Single(Ui.MessagesOf(listen.PerformClick));
                    Assert.True(listen.Enabled);

                    // Binding to port 0 lets the system pick a free port, which is read and
                    // released before Listen uses it.
                    TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                    probe.Stop();
                    Find<TextBox>(form, "txtPort").Text = port.ToString();
                    listen.PerformClick();

                    using (TcpClient device = new TcpClient())
                    {
                        device.Connect(IPAddress.Loopback, port);
                        // Both frames and 62 trailing dots go in one write, and they must still
                        // become exactly two rows.
                        byte[] frames = Encoding.ASCII.GetBytes(
                            "&DEV001$2024/01/15!12:30:05@23.50#45.50;\r\n&@DEV002$2024/01/15!12:31:00@11.10#22.20^33.30*44.40;\r\n" + new string('.', 62));
                        device.GetStream().Write(frames, 0, frames.Length);

                        DataGridView grid = Find<DataGridView>(form, "dgvData");
                        Assert.True(Ui.Pump(() => grid.Rows.Count == 2));
                        // Cells 0, 3, 4 and 6 are DevId, Type, Temp and Sensor1. The first frame
                        // reads as type 1 with Temp 23.50, the second as type 2 with Sensor1
                        // 11.10.
                        Assert.Equal(new object[] { "DEV001", "1", "23.50" }, new[] { 0, 3, 4 }.Select(i => grid.Rows[0].Cells[i].Value));
                        Assert.Equal(new object[] { "DEV002", "2", "11.10" }, new[] { 0, 3, 6 }.Select(i => grid.Rows[1].Cells[i].Value));
                    }
                }
                finally
                {
                    form.Close();
                }
            });
        }

        [Fact]
        public void ReportButtonsShowTheChosenDevicesRowsInsideTheRange()
        {
            Ui.Run(() =>
            {
                frmMain form = new frmMain();
                form.Show();
                try
                {
                    DataTable live = (DataTable)Find<DataGridView>(form, "dgvData").DataSource;
                    // Rows are out of time order and sit one second outside each bound (10:59:59,
                    // 14:00:01), plus one DEV002 row at an in-range time.
                    foreach (string reading in new[] { "DEV001 14:00:00", "DEV001 10:59:59", "DEV002 12:00:00", "DEV001 12:00:00", "DEV001 11:00:00", "DEV001 14:00:01" })
                    {
                        string[] part = reading.Split(' ');
                        live.Rows.Add(part[0], "1402/10/25 " + part[1], "2024/01/15 " + part[1], "1", "23.50", "45.50", "---", "---", "---", "---", "0");
                    }

                    Find<TextBox>(form, "txtDevId").Text = "DEV001";
                    Find<TextBox>(form, "txtDateFrom").Text = "2024/01/15";
                    Find<TextBox>(form, "txtDateTo").Text = "2024/01/15";
                    Find<TextBox>(form, "txtTimeFrom").Text = "11:00:00";
                    Find<TextBox>(form, "txtTimeTo").Text = "14:00:00";
                    foreach (string button in new[] { "btnChart", "btnTable" })
                    {
                        Assert.Empty(Ui.MessagesOf(Find<Button>(form, button).PerformClick));
                        Form report = Application.OpenForms.Cast<Form>().Single(f => f is frmChart || f is frmList);
                        // The pattern matches only datetimeM values, since datetimeS starts with
                        // 1402. The expected values show inclusive bounds and rows sorted by time.
                        Assert.Equal(
                            new[] { "2024/01/15 11:00:00", "2024/01/15 12:00:00", "2024/01/15 14:00:00" },
                            Regex.Matches(ReportTests.Shown(report), @"2024/\S+ \S+").Cast<Match>().Select(m => m.Value));
                        // Closing each report keeps the Single lookup unambiguous for the next
                        // button.
                        report.Close();
                    }

                    Assert.Equal(6, live.Rows.Count);
                }
                finally
                {
                    form.Close();
                }
            });
        }
    }
}
