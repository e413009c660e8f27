/*
 * This is the main window, and it passes user input to one DatabaseTools instance that owns the
 * TCP server, the serial port and the tables. On load it binds the grids to those tables, starts
 * three parse loops and starts a timer that polls the progress counters. The Listen and Open
 * buttons attach db handlers to the server and to the port. Chart and Table copy the readings that
 * match the filter and hand them to a new form.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

namespace BelteRen
{
    public partial class frmMain : Form
    {
        private DatabaseTools db;
        public frmMain()
        {
            InitializeComponent();
            // Every handler uses this one instance, so the grids, the loops and the handlers all
            // work on the same tables.
            db = new DatabaseTools();
        }

        /// <summary>
        /// Starts the parse loops on the UI thread, so that their awaits come back to it, and
        /// binds the grids to the tables that the loops fill.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            dgvData.DataSource = db.ReturnDataBase();
            dgvSSID.DataSource = db.ReturnSSID();
            dgvSetting.DataSource = db.ReturnWifiSetting();
            cmbSerialPort.Items.AddRange(SerialPort.GetPortNames());
            cmbLanguage.SelectedIndex = 0;
            txtDateFrom.Text = txtDateTo.Text = DateTime.Now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
            // The tasks are discarded, so loading does not wait for the loops, which keep running
            // alongside the message loop.
            _ = db.Process1TextOfMainTextBox();
            _ = db.Process2TextOfMainTextBox();
            _ = db.Process3TextOfMainTextBox();
            timer1.Start();
        }

        private void btnListen_Click(object sender, EventArgs e)
        {
            int port;
            if (!int.TryParse(txtPort.Text, out port))
            {
                MessageBox.Show("The TCP port must be a number.", "TCP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            db.server.Start(port);
            // The handler is attached after Start, and the button is then disabled so the handler
            // is never attached twice.
            db.server.DataReceived += db.server_DataReceived;
            btnListen.Enabled = false;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            try
            {
                db.serialPort1.PortName = cmbSerialPort.Text;
                // If Open throws, the handler is not attached and the button stays enabled, so the
                // user can retry.
                db.serialPort1.Open();
                db.serialPort1.DataReceived += db.serialPort1_DataReceived;
                btnOpen.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Serial port", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows how far a device's dump has come: CountOfLine lines are announced by "&lt;n&gt;".
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Math.Max keeps a negative count from becoming the maximum.
            progressBar1.Maximum = Math.Max(db.CountOfLine, 0);
            // The value is clamped so it never exceeds Maximum: a counter of 53 against a maximum
            // of 50 shows 50.
            progressBar1.Value = Math.Min(db.ProgressCounter, progressBar1.Maximum);
        }

        /// <summary>
        /// Copies into a new table the readings of the typed device (of every device when the box
        /// is empty) whose datetimeM lies from "DateFrom TimeFrom" to "DateTo TimeTo".
        /// </summary>
        private DataTable SelectedRows()
        {
            string from = txtDateFrom.Text + " " + txtTimeFrom.Text;
            string to = txtDateTo.Text + " " + txtTimeTo.Text;
            // Clone copies only the schema, so ImportRow can fill the new table.
            DataTable table = db.ReturnDataBase().Clone();
            foreach (DataRow row in db.ReturnDataBase().Rows)
            {
                string at = row["datetimeM"].ToString();
                // The bounds are inclusive and compared as text, so they only match when the
                // stored and typed values share the same zero-padded layout: "9:00" sorts after
                // "10:00".
                if ((txtDevId.Text == string.Empty || row["DevId"].ToString() == txtDevId.Text)
                    && string.CompareOrdinal(at, from) >= 0 && string.CompareOrdinal(at, to) <= 0)
                {
                    table.ImportRow(row);
                }
            }

            return table;
        }

        private void btnChart_Click(object sender, EventArgs e)
        {
            frmChart chart = new frmChart();
            chart.GetItems(txtDateFrom.Text, txtDateTo.Text, txtTimeFrom.Text, txtTimeTo.Text, txtDevId.Text, txtDetails.Text, SelectedRows(), cmbLanguage.SelectedIndex);
            chart.Show();
        }

        private void btnTable_Click(object sender, EventArgs e)
        {
            frmList list = new frmList();
            list.GetItems(txtDateFrom.Text, txtDateTo.Text, txtTimeFrom.Text, txtTimeTo.Text, txtDevId.Text, txtDetails.Text, SelectedRows(), cmbLanguage.SelectedIndex);
            list.Show();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            db.server.Stop();
            // The port is closed only if Open succeeded earlier.
            if (db.serialPort1.IsOpen)
            {
                db.serialPort1.Close();
            }
        }
    }
}
