/*
 * Drives DatabaseTools the way its TCP server and UI thread do, and checks what comes out. Chunks
 * go in through server_DataReceived, which appends them to a text box and a log file. The Process
 * methods are started without being awaited and parse the buffered frames into the tables behind
 * ReturnDataBase, ReturnSSID and ReturnWifiSetting, or set CountOfLine. Their work shows up only
 * while Ui.Pump pumps the shared UI thread, so each test runs inside Ui.Run and polls. Most
 * batches end with Trailer so that their last real frame gets parsed too.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using SimpleTCP;
using Xunit;

namespace BelteRen.Tests
{
    /// <summary>
    /// Text goes in through server_DataReceived, as the TCP server hands it on, and
    /// Process1TextOfMainTextBox parses it on the thread that created DatabaseTools.
    /// </summary>
    public class ParsingTests
    {
        // Frames are parsed only while more than 61 characters wait; this trails the last one.
        private static readonly string Trailer = new string('.', 62);

        /// <summary>
        /// Creates the instance and starts the first parsing loop without awaiting it; it has to be
        /// called inside Ui.Run so that the loop lives on the shared UI thread.
        /// </summary>
        private static DatabaseTools Started()
        {
            DatabaseTools db = new DatabaseTools();
            _ = db.Process1TextOfMainTextBox();
            return db;
        }

        private static void Send(DatabaseTools db, params string[] chunks)
        {
            foreach (string chunk in chunks)
            {
                // The sender is null and each chunk is wrapped in a Message, as the server's event
                // would hand it on; chunks go in one after another on the calling thread.
                db.server_DataReceived(null, new Message(chunk));
            }
        }

        private static string[] Rows(DataTable table)
        {
            // Joins each row's item values with '|', so that a single string compares a whole row,
            // such as "DEV001|...|0".
            return table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        private static string[] Logged(DatabaseTools db)
        {
            // Finds the log file through the private FileAddress field, read by reflection, and
            // returns its lines.
            return File.ReadAllLines((string)typeof(DatabaseTools).GetField("FileAddress", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(db));
        }

        [Fact]
        public void EachFrameLayoutGivesItsRow()
        {
            Ui.Run(() =>
            {
                // Type5 stamps the clock's time: start early in a minute, so that an unpadded
                // second would show.
                while (DateTime.Now.Second > 7)
                {
                    Thread.Sleep(100);
                }

                DatabaseTools db = Started();
                // Covers several layouts: '&' with two readings, both with and without ';'; '&@'
                // with four sensors, the last of them empty in DEV004; '&!' with more fields after
                // '^' and '~'; and '*', which has no date of its own.
                Send(
                    db,
                    "&DEV001$2024/01/15!12:30:05@23.50#45.50;\r\n",
                    "&DEV002$2024/01/15!12:30:06@-5.25#50.00\r\n",
                    "&@DEV003$2024/01/15!12:31:00@11.10#22.20^33.30*44.40;\r\n",
                    "&@DEV004$2024/01/15!12:32:00@11.10#22.20^33.30*;\r\n",
                    "&!DEV005$2024/01/15!12:33:00@23.50#45.50^35.68950,51.38900~045\r\n",
                    "*DEV006&23.50/45.50#\r\n",
                    Trailer);
                // Pump gives up after ten seconds and then returns false, which fails the assert.
                Assert.True(Ui.Pump(() => db.ReturnDataBase().Rows.Count == 6));

                string[] rows = Rows(db.ReturnDataBase());
                // The fourth column holds the layout: 1 for '&', 2 for '&@', 3 for '&!' and 5 for
                // '*'. Columns a layout doesn't fill hold '---'.
                Assert.Equal("DEV001|1402/10/25 12:30:05|2024/01/15 12:30:05|1|23.50|45.50|---|---|---|---|0", rows[0]);
                Assert.Equal("DEV002|1402/10/25 12:30:06|2024/01/15 12:30:06|1|-5.25|50.00|---|---|---|---|0", rows[1]);
                Assert.Equal("DEV003|1402/10/25 12:31:00|2024/01/15 12:31:00|2|---|---|11.10|22.20|33.30|44.40|0", rows[2]);
                // The empty fourth sensor of DEV004 is stored as 00.00.
                Assert.Equal("DEV004|1402/10/25 12:32:00|2024/01/15 12:32:00|2|---|---|11.10|22.20|33.30|00.00|0", rows[3]);
                Assert.Equal("DEV005|1402/10/25 12:33:00|2024/01/15 12:33:00|3|23.50|45.50|---|---|---|---|0", rows[4]);

                // The '*' frame carries no date, so only the date part of its stamp is pinned to
                // today, and the other time columns are checked for their shape alone.
                string today = DateTime.Now.ToString("yyyy/MM/dd");
                Assert.Matches("^DEV006\\|\\d{4}/\\d\\d/\\d\\d \\d\\d:\\d\\d:\\d\\d\\|" + today + " \\d\\d:\\d\\d:\\d\\d\\|5\\|23.50\\|45.50\\|---\\|---\\|---\\|---\\|0$", rows[5]);
            });
        }

        [Fact]
        public void ReadingsOutOfRangeOrOfUnparsableTimeAreDroppedAndMissingOnesStoredAsZero()
        {
            Ui.Run(() =>
            {
                DatabaseTools db = Started();
                // The expected rows leave only DEV005: the first two frames have letters in the
                // time, DEV001 reads 85.00, DEV002 reads -60.0, DEV003 reads -12.0 and DEV004
                // reads 00.00, while DEV005's '--.--' is stored as 00.00.
                Send(
                    db,
                    "&@DEV006$2024/01/15!12:xx:00@11.10#22.20^33.30*44.40;",
                    "&@DEV007$2024/01/15!1x:31:00@11.10#22.20^33.30*;",
                    "&DEV001$2024/01/15!12:30:05@85.00#45.50",
                    "&@DEV002$2024/01/15!12:31:00@11.10#-60.0^33.30*44.40;",
                    "&!DEV003$2024/01/15!12:33:00@-12.0#45.50^35.68950,51.38900~045",
                    "*DEV004&23.50/00.00#",
                    "&DEV005$2024/01/15!12:30:05@23.50#--.--",
                    Trailer);
                // Waits for the '&' frames to leave the buffer instead of waiting for a row count,
                // because dropped frames add no rows.
                Assert.True(Ui.Pump(() => !db.txtboxAllData.Text.Contains("&")));

                Assert.Equal(
                    new[] { "DEV005|1402/10/25 12:30:05|2024/01/15 12:30:05|1|23.50|00.00|---|---|---|---|0" },
                    Rows(db.ReturnDataBase()));
            });
        }

        [Fact]
        public void TheSecondAndThirdBuffersReadTheFourSensorsOfA47CharacterFrame()
        {
            Ui.Run(() =>
            {
                DatabaseTools db = new DatabaseTools();
                // Only the second and third loops run, each reading its own text box, which is
                // filled directly rather than through server_DataReceived.
                _ = db.Process2TextOfMainTextBox();
                _ = db.Process3TextOfMainTextBox();
                // The frame is 47 characters long, with one-digit readings such as 4.4; both boxes
                // get the same text, so two identical rows are expected.
                db.txtboxAllData2.Text = db.txtboxAllData3.Text = "&@DEV007$2024/01/15!12:34:00@11.1#22.2^33.3*4.4" + Trailer;
                Assert.True(Ui.Pump(() => db.ReturnDataBase().Rows.Count == 2));

                Assert.All(Rows(db.ReturnDataBase()), row => Assert.Equal("DEV007|1402/10/25 12:34:00|2024/01/15 12:34:00|2|---|---|11.1|22.2|33.3|4.4|0", row));
            });
        }

        [Fact]
        public void ChunksFromSeveralReceiveThreadsAreAllBufferedAndLoggedOnce()
        {
            Ui.Run(() =>
            {
                // The TCP server raises DataReceived on one thread for each client.
                DatabaseTools db = new DatabaseTools();
                // Makes 300 distinct frames, T0N000 to T2N099, so that each one can be matched
                // back after sorting.
                string[] frames = Enumerable.Range(0, 300).Select(n => string.Format("&T{0}N{1:000}$2024/01/15!12:30:05@23.50#45.50;", n / 100, n % 100)).ToArray();
                using (ManualResetEventSlim go = new ManualResetEventSlim())
                {
                    Thread[] clients = Enumerable.Range(0, 3).Select(t => new Thread(() =>
                    {
                        // All three threads block here until go is set, so that their sends
                        // overlap.
                        go.Wait();
                        foreach (string frame in frames.Skip(t * 100).Take(100))
                        {
                            Send(db, frame);
                        }
                    }) { IsBackground = true }).ToArray();
                    Array.ForEach(clients, c => c.Start());
                    go.Set();
                    // Waits by pumping instead of by Join, so that this thread keeps handling its
                    // messages while the clients run.
                    Assert.True(Ui.Pump(() => clients.All(c => !c.IsAlive)));
                }

                // Each frame is 40 characters long, so the buffer is complete at 300 * 40; the
                // result is ignored because the next asserts check the exact contents.
                Ui.Pump(() => db.txtboxAllData.Text.Length >= 300 * 40);
                // Splitting on '&' and sorting ordinally recovers the frames whatever their
                // interleaving, so a lost or doubled chunk changes the sequence.
                Assert.Equal(frames, db.txtboxAllData.Text.Split('&').Skip(1).Select(f => "&" + f).OrderBy(f => f, StringComparer.Ordinal));
                Assert.Equal(frames, Logged(db).OrderBy(f => f, StringComparer.Ordinal));
            });
        }

        [Fact]
        public void WifiRepliesFillTheirTables()
        {
            Ui.Run(() =>
            {
                DatabaseTools db = Started();
                // Each entry of the scan reply gives one row holding '-', the quoted name and the
                // signal value.
                Send(db, "AT+CWLAP\r\n+CWLAP:(3,\"HomeNet\",-61,\"aa:bb:cc:dd:ee:ff\",1)\r\n+CWLAP:(4,\"Office\",-75,\"11:22:33:44:55:66\",6)\r\nOK\r\n");
                Assert.True(Ui.Pump(() => db.ReturnSSID().Rows.Count == 2));
                Assert.Equal(new[] { "-|\"HomeNet\"|-61", "-|\"Office\"|-75" }, Rows(db.ReturnSSID()));

                // With 'A' in the address fields the mode is DHCP, and 'N' maps to Off.
                Send(db, "NETSET(HomeNet,secret12,A,A,A,A,10.0.0.5,5000,N)", Trailer);
                Assert.True(Ui.Pump(() => db.ReturnWifiSetting().Rows.Count == 1));
                Assert.Equal(new[] { "-|HomeNet|secret12|DHCP|A|A|A|A|10.0.0.5|5000|Off" }, Rows(db.ReturnWifiSetting()));

                // The second NETSET, which has addresses and 'Y', replaces the single row instead
                // of adding one.
                Send(db, "NETSET(HomeNet,secret12,10.0.0.20,255.255.255.0,10.0.0.1,10.0.0.2,10.0.0.5,5000,Y)");
                Assert.True(Ui.Pump(() => db.ReturnWifiSetting().Rows[0]["Mode"].ToString() == "Static"));
                Assert.Equal(new[] { "-|HomeNet|secret12|Static|10.0.0.20|255.255.255.0|10.0.0.1|10.0.0.2|10.0.0.5|5000|On" }, Rows(db.ReturnWifiSetting()));
            });
        }

        [Fact]
        public void LineCountMarkerSetsCountOfLine()
        {
            Ui.Run(() =>
            {
                DatabaseTools db = Started();
                Send(db, "<250>", Trailer);
                Assert.True(Ui.Pump(() => db.CountOfLine == 250));
            });
        }

        [Fact]
        public void ChunksAreCountedBufferedAndLoggedByTheirRules()
        {
            Ui.Run(() =>
            {
                DatabaseTools db = new DatabaseTools();
                Send(db, string.Empty, "\u001a", "abc\r\n", "Save Data Read EEPROM", "Save Data\u001a");

                Assert.Equal(3, db.ProgressCounter);
                Assert.Equal("\u001aabcSave Data\u001a", db.txtboxAllData.Text);
                Assert.Equal(new[] { "abc", "Save Data" }, Logged(db));
            });
        }
    }
}
