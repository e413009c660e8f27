/*
 * Turns text received from a serial port or a SimpleTCP server into rows of sensor readings, plus
 * wifi scan rows and network-setting rows. Each received chunk is placed in strRecieve on the
 * thread held by _UiContext, and DisplayText appends it to one of three text boxes, which serve as
 * buffers, and to a log file named in the constructor. Three endless polling loops,
 * Process1TextOfMainTextBox, Process2TextOfMainTextBox and Process3TextOfMainTextBox, each look at
 * the front of one buffer and pick a frame layout from the characters at fixed positions. A
 * recognised frame is passed to Type1, Type2, Type2_47Char, Type3 or Type5, and then that many
 * characters are cut off the buffer. The Type methods slice fields between marker characters,
 * apply range checks and call a TempDataSaver method, which checks digit counts and adds a row to
 * _TblInsert, using dateTimeCreator for the two date columns; the Return methods hand out the
 * tables these steps fill.
 */
namespace BelteRen
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Threading.Tasks;

	using System.Windows.Forms;

	/// <summary>
	/// The database.
	/// </summary>
	public class DatabaseTools
	{
	    /// <summary>
	    /// Gets the tbl insert.
	    /// </summary>
	    private csvDataTabel.FromFileDataTable _TblInsert = new csvDataTabel.FromFileDataTable();

	    /// <summary>
	    /// Gets the wifi.
	    /// </summary>

	    public csvDataTabel.Wifi_SSID_ListDataTable _Wifi = new csvDataTabel.Wifi_SSID_ListDataTable();

	    /// <summary>
	    /// Gets the wifi setting.
	    /// </summary>

	    public csvDataTabel.Wifi_Setting_ListDataTable _WifiSetting = new csvDataTabel.Wifi_Setting_ListDataTable();

	    /// <summary>
	    /// The device date.
	    /// </summary>

	    private string DeviceDate = string.Empty;

	    /// <summary>
	    /// The device time.
	    /// </summary>

	    private string DeviceTime = string.Empty;

	    /// <summary>
	    /// The farsi date.
	    /// </summary>

	    private System.Globalization.PersianCalendar _FarsiDate = new System.Globalization.PersianCalendar();

	    /// <summary>
	    /// The my event.
	    /// </summary>

	    public delegate EventHandler MyEvent();

	    /// <summary>
	    /// Gets or sets the file address.
	    /// </summary>
	    private string FileAddress = string.Empty;

	    /// <summary>
	    /// Gets the server.
	    /// </summary>
	    public SimpleTCP.SimpleTcpServer server = new SimpleTCP.SimpleTcpServer();

	    /// <summary>
	    /// Gets the serial port 1.
	    /// </summary>
	    public System.IO.Ports.SerialPort serialPort1 = new System.IO.Ports.SerialPort();

	    /// <summary>
	    /// Gets the txtbox all data.
	    /// </summary>
	    public TextBox txtboxAllData = new TextBox();

	    /// <summary>
	    /// Gets the txtbox all data 2.
	    /// </summary>
	    public TextBox txtboxAllData2 = new TextBox();

	    /// <summary>
	    /// Gets the txtbox all data 3.
	    /// </summary>
	    public TextBox txtboxAllData3 = new TextBox();

	    /// <summary>
	    /// The synchronization context of the thread that creates the text boxes. Received text
	    /// is handed to it, so that the boxes and strRecieve are used on that thread alone.
	    /// </summary>
	    private System.Threading.SynchronizationContext _UiContext = System.Threading.SynchronizationContext.Current;

	    /// <summary>
	    /// Gets or sets the str recieve.
	    /// </summary>
	    public string strRecieve;
	    /// <summary>
	    /// Gets or sets the count of line.
	    /// </summary>
	    public int CountOfLine;

	    /// <summary>
	    /// Gets or sets the progress counter.
	    /// </summary>
	    public int ProgressCounter;

	    /// <summary>
	    /// Initializes a new instance of the <see cref="DatabaseTools"/> class.
	    /// </summary>
	    public DatabaseTools()
	    {
	        // DateTime.Now.ToString() follows the current culture and can contain '/' and ':',
	        // which are not valid in a Windows file name, so both become '-'. The Guid keeps two
	        // instances created within the same second from sharing a file. The result is a .txt
	        // file in the application's startup folder, and DisplayText appends received chunks to
	        // it.
	        this.FileAddress = Application.StartupPath + "/" + DateTime.Now.ToString().Replace('/', '-').Replace(':', '-') + "_"
	                           + Guid.NewGuid() + ".txt";

	        // Creates the file empty, or empties a file already at that path, before any chunk is
	        // appended.
	        File.WriteAllText(this.FileAddress, string.Empty);

	        // File.Create returns an open FileStream; Close releases it at once, so
	        // File.AppendAllText in DisplayText can open the same path later.
	        File.Create(this.FileAddress).Close();
	    }

	    /// <summary>
	    /// The type 1.
	    /// </summary>
	    /// <param name="strRecive">
	    /// The str recive.
	    /// </param>
	    public void Type1(string strRecive)
	    {
	        // First stage: the trailing ';' is stripped when the frame's '&' and a ';' are exactly
	        // 39 characters apart. Example: the 40-character layout has '&' at 0 and ';' at 39, so
	        // the ';' is removed and 39 characters go on to the second stage.
	        int checker_1 = strRecive.IndexOf(";");

	        if (checker_1 != -1)
	        {
	            // This quick test looks only at the first '&' and the first ';'. A gap under 39
	            // skips the pairwise scan, and any ';' stays in the string.
	            if ((strRecive.IndexOf(';') - strRecive.IndexOf('&')) >= 39)
	            {
	                List<int> index_and = new List<int>();

	                List<int> index_semiColon = new List<int>();

	                // Positions are collected once, from the string as it was on entry; the
	                // Replace further down changes strRecive but not these lists.
	                for (int i = 0; i < strRecive.Length; i++)
	                {
	                    if (strRecive[i] == '&')
	                    {
	                        index_and.Add(i);
	                    }

	                    if (strRecive[i] == ';')
	                    {
	                        index_semiColon.Add(i);
	                    }
	                }

	                // Every '&' is compared with every ';'. One pair exactly 39 apart is enough to
	                // remove the ';' characters, and checker_1 ends up holding the result of the
	                // last pair compared.
	                for (int i = 0; i < index_and.Count; i++)
	                {

	                    for (int j = 0; j < index_semiColon.Count; j++)
	                    {
	                        int distance_semiColon = index_semiColon[j] - index_and[i];

	                        if (distance_semiColon == 39)
	                        {
	                            checker_1 = 0;

	                            // Replace removes every ';' in the string, not just the one at the
	                            // matched position.
	                            strRecive = strRecive.Replace(";", "");

	                        }
	                        else
	                        {
	                            checker_1 = -1;
	                        }
	                    }
	                }
	            }
	            else
	            {
	                checker_1 = -1;
	            }
	        }

	        // Second stage: the frame is found by pairing each '&' with each '#' and accepting
	        // gaps of 30 to 35. The Type1 layouts the polling loops pass have '#' at 33 (39 and 40
	        // characters) or at 32 (38 characters), and both fall inside that window.
	        List<int> index_and_2 = new List<int>();

	        List<int> index_hashTag = new List<int>();

	        for (int i = 0; i < strRecive.Length; i++)
	        {
	            if (strRecive[i] == '&')
	            {
	                index_and_2.Add(i);
	            }

	            if (strRecive[i] == '#')
	            {
	                index_hashTag.Add(i);
	            }
	        }

	        // _RealString keeps the text after the ';' stage, so each accepted pair cuts its slice
	        // from that text and not from the slice made for an earlier pair.
	        string _RealString = strRecive;

	        for (int i = 0; i < index_and_2.Count; i++)
	        {
	            for (int j = 0; j < index_hashTag.Count; j++)
	            {
	                int distance = index_hashTag[j] - index_and_2[i];

	                // Every '&'/'#' pair inside the window is parsed, so a string holding more
	                // than one frame can save more than one row in one call.
	                if (distance > 29 && distance < 36)
	                {
	                    strRecive = _RealString;

	                    // The slice runs from the '&' to 5 characters past the '#' when the string
	                    // is long enough, otherwise to 4 or 3 past it; if none of these fit, the
	                    // whole string is kept. Example: a 39-character frame with '&' at 0 and
	                    // '#' at 33 gives distance 33, and 39 - 0 >= 39, so Substring(0, 39) keeps
	                    // all of it.
	                    if (strRecive.Length - index_and_2[i] >= distance + 6)
	                    {
	                        strRecive = strRecive.Substring(index_and_2[i], distance + 6);
	                    }
	                    else if (strRecive.Length - index_and_2[i] >= distance + 5)
	                    {
	                        strRecive = strRecive.Substring(index_and_2[i], distance + 5);
	                    }
	                    else if (strRecive.Length - index_and_2[i] >= distance + 4)
	                    {
	                        strRecive = strRecive.Substring(index_and_2[i], distance + 4);
	                    }

	                    // IndexOf finds the first '@' and the first '#' of the slice. With no '@',
	                    // index_At + 1 is 0 and Sensor_1 starts at the '&', so it then fails
	                    // TryParse.
	                    int index_At = strRecive.IndexOf("@");

	                    int index_hashTag_2 = strRecive.IndexOf("#");

	                    // In the 39-character layout Sensor_1 is characters 28-32 and Sensor_2 is
	                    // 34-38. Sensor_2 runs to the end of the slice, so any characters kept
	                    // past the readings become part of it.
	                    string Sensor_1 = strRecive.Substring(index_At + 1, index_hashTag_2 - (index_At + 1));

	                    string Sensor_2 = strRecive.Substring(index_hashTag_2 + 1, strRecive.Length - (index_hashTag_2 + 1));

	                    // '--.--' becomes '00.00', so TryParse accepts it and the reading is
	                    // stored as zero instead of being skipped.
	                    if (Sensor_2 == "--.--")
	                    {
	                        Sensor_2 = "00.00";
	                    }

	                    if (Sensor_1 == "--.--")
	                    {
	                        Sensor_1 = "00.00";
	                    }

	                    double tempTest;

	                    double humTest;

	                    // double.TryParse uses the current culture; if either reading fails to
	                    // parse, this pair is skipped without touching the table.
	                    bool tempParsed = double.TryParse(Sensor_1, out tempTest);

	                    bool humParsed = double.TryParse(Sensor_2, out humTest);

	                    if (tempParsed)
	                    {
	                        if (humParsed)
	                        {
	                            // CR and LF are removed before the offsets are looked up again, so
	                            // the fields below are cut from the cleaned slice.
	                            strRecive = strRecive.Replace("\r", "");

	                            strRecive = strRecive.Replace("\n", "");

	                            // In a 39-character slice these offsets are '&' 0, '$' 7, '!' 18,
	                            // '@' 27 and '#' 33. That gives a 6-character ID, a 10-character
	                            // date, an 8-character time and two 5-character readings.
	                            int a = strRecive.IndexOf("&");

	                            int b = strRecive.IndexOf("$");

	                            int c = strRecive.IndexOf("!");

	                            int e = strRecive.IndexOf("@");

	                            int f = strRecive.IndexOf("#");

	                            // g is the length of the last field, from just past '#' to the
	                            // end; for a 39-character slice it is 39 - 34 = 5.
	                            int g = strRecive.Length - (f + 1);

	                            string _DeviceID = strRecive.Substring(a + 1, b - (a + 1));

	                            // DeviceDate and DeviceTime are fields shared by all the Type
	                            // methods. Each call overwrites them, so they hold the last values
	                            // parsed.
	                            DeviceDate = strRecive.Substring(b + 1, c - (b + 1));

	                            DeviceTime = strRecive.Substring(c + 1, e - (c + 1));

	                            string _Temp = strRecive.Substring(e + 1, f - (e + 1));

	                            string _Humidity = strRecive.Substring(f + 1, g);

	                            // _Temp and _Humidity are cut again from the cleaned slice, so the
	                            // '--.--' substitution is repeated on these copies. These strings,
	                            // not Sensor_1 and Sensor_2, are what the saver stores.
	                            if (_Temp == "--.--")
	                            {
	                                _Temp = "00.00";
	                            }

	                            if (_Humidity == "--.--")
	                            {
	                                _Humidity = "00.00";
	                            }

	                            double TempValue = 0;

	                            double HumValue = 0;

	                            try
	                            {
	                                TempValue = Convert.ToDouble(_Temp);
	                            }
	                            catch (Exception)
	                            {
	                                TempValue = 0;
	                            }

	                            try
	                            {
	                                HumValue = Convert.ToDouble(_Humidity);
	                            }
	                            catch (Exception)
	                            {
	                                HumValue = 0;
	                            }

	                            // Accepted ranges are -31 to 84 for Temp and 0 to 100 for
	                            // Humidity, both ends included. Example: a Temp of '85.00' fails
	                            // and nothing is saved; '-31.00' passes.
	                            if (TempValue <= 84
	                                && TempValue >= -31
	                                && HumValue <= 100
	                                && HumValue >= 0)
	                            {
	                                try
	                                {
	                                    // The device time is rewritten as two-digit hour, minute
	                                    // and second, parsed with the current culture. A time that
	                                    // cannot be parsed throws into the empty catch, and the
	                                    // reading is dropped.
	                                    DeviceTime = string.Format(
	                                        "{0:00}:{1:00}:{2:00}",
	                                        Convert.ToDateTime(DeviceTime).Hour,
	                                        Convert.ToDateTime(DeviceTime).Minute,
	                                        Convert.ToDateTime(DeviceTime).Second);

	                                    // The parsed value is discarded: the call only checks that
	                                    // date and time parse together, and a throw skips the
	                                    // save.
	                                    Convert.ToDateTime(DeviceDate + " " + DeviceTime);

	                                    // The saver applies its own digit-count check and may
	                                    // still reject the reading.
	                                    this.TempDataSaverType1(_DeviceID, DeviceDate, DeviceTime, _Temp, _Humidity);
	                                }
	                                catch (Exception)
	                                {
	                                }
	                            }
	                        }
	                    }
	                }
	            }
	        }
	    }

	    /// <summary>
	    /// The temp data saver type 1.
	    /// </summary>
	    /// <param name="DeviceID">
	    /// The device id.
	    /// </param>
	    /// <param name="DeviceDate">
	    /// The device date.
	    /// </param>
	    /// <param name="DeviceTime">
	    /// The device time.
	    /// </param>
	    /// <param name="DeviceTemp">
	    /// The device temp.
	    /// </param>
	    /// <param name="DeviceHum">
	    /// The device hum.
	    /// </param>
	    public void TempDataSaverType1(string DeviceID, string DeviceDate, string DeviceTime, string DeviceTemp, string DeviceHum)
	    {
	        // The try also covers a value without '.', where Split gives one part and [1] throws,
	        // and any throw from dateTimeCreator. In those cases no row is added.
	        try
	        {
	            string[] Sensor1 = DeviceTemp.Split('.');

	            string[] Sensor2 = DeviceHum.Split('.');

	            // Temp may have up to 3 characters before the '.' and up to 2 after it; Humidity
	            // must have exactly 2 and 2. Example: Temp '23.5' with Humidity '45.10' passes,
	            // while Humidity '7.25' fails because '7' is one character. A minus sign counts,
	            // so '-12.50' has a 3-character integer part.
	            if (Sensor1[0].Length <= 3
	                && Sensor1[1].Length <= 2
	                && Sensor2[0].Length == 2
	                && Sensor2[1].Length == 2)
	            {
	                // Columns in order: ID, date and time in the Persian calendar, date and time
	                // as received, frame type '1', the two readings, four '---' for the sensor
	                // columns that type '2' rows fill, and '0'. This class only appends to
	                // _TblInsert; nothing here removes rows.
	                this._TblInsert.Rows.Add(
	                    DeviceID,
	                    this.dateTimeCreator(2, DeviceDate, DeviceTime),
	                    this.dateTimeCreator(1, DeviceDate, DeviceTime),
	                    "1",
	                    DeviceTemp,
	                    DeviceHum,
	                    "---",
	                    "---",
	                    "---",
	                    "---",
	                    "0");
	            }
	        }
	        catch (Exception)
	        {
	        }
	    }

	    /// <summary>
	    /// The type 2.
	    /// </summary>
	    /// <param name="strRecive">
	    /// The str recive.
	    /// </param>
	    public void Type2(string strRecive)
	    {
	        // Same ';' stage as Type1, with a gap of 52: the 53-character layout ('&' at 0, ';' at
	        // 52) loses its ';' and becomes 52 characters. When the string has no ';', this stage
	        // is skipped.
	        int checker_1 = strRecive.IndexOf(";");

	        if (checker_1 != -1)
	        {
	            // Only the first '&' and the first ';' are compared here; the pairwise loop then
	            // decides whether to strip.
	            if ((strRecive.IndexOf(';') - strRecive.IndexOf('&')) >= 52)
	            {
	                List<int> index_and = new List<int>();

	                List<int> index_semiColon = new List<int>();

	                for (int i = 0; i < strRecive.Length; i++)
	                {
	                    if (strRecive[i] == '&')
	                    {
	                        index_and.Add(i);
	                    }

	                    if (strRecive[i] == ';')
	                    {
	                        index_semiColon.Add(i);
	                    }
	                }

	                // As in Type1, one pair exactly 52 apart removes all ';' characters. The
	                // position lists still refer to the string before that removal.
	                for (int i = 0; i < index_and.Count; i++)
	                {
	                    for (int j = 0; j < index_semiColon.Count; j++)
	                    {
	                        int distance_semiColon = index_semiColon[j] - index_and[i];

	                        if (distance_semiColon == 52)
	                        {
	                            checker_1 = 0;

	                            strRecive = strRecive.Replace(";", "");
	                        }
	                        else
	                        {
	                            checker_1 = -1;
	                        }
	                    }
	                }
	            }
	            else
	            {
	                checker_1 = -1;
	            }
	        }

	        // The frame is anchored on '*'. The callers' layouts put '*' at 46 (52- and
	        // 53-character frames) or at 43 (47- and 49-character frames), all inside the 41 to 46
	        // window below.
	        List<int> index_and_2 = new List<int>();

	        List<int> index_star = new List<int>();

	        for (int i = 0; i < strRecive.Length; i++)
	        {
	            if (strRecive[i] == '&')
	            {
	                index_and_2.Add(i);
	            }

	            if (strRecive[i] == '*')
	            {
	                index_star.Add(i);
	            }
	        }

	        // strRecive is overwritten by each slice, so _RealString restores the full text for
	        // every '&'/'*' pair.
	        string _RealString = strRecive;

	        for (int i = 0; i < index_and_2.Count; i++)
	        {
	            for (int j = 0; j < index_star.Count; j++)
	            {
	                int distance = index_star[j] - index_and_2[i];
	                // The '*' must be 41 to 46 characters after the '&'. Example 53-character
	                // frame: '*' 46, so distance = 46 and Substring(0, 52) is taken after the ';'
	                // is removed.
	                if (distance > 40 && distance < 47)
	                {
	                    strRecive = _RealString;

	                    // The slice runs from '&' to 5 characters past '*' when possible. Example:
	                    // a 49-character frame with '*' at 43 meets 49 >= 49, giving Substring(0,
	                    // 49). A 47-character frame with '*' at 43 is shorter than 49 and 48, so
	                    // Substring(0, 47) keeps only the 3 characters after '*'.
	                    if (strRecive.Length - index_and_2[i] >= distance + 6)
	                    {
	                        strRecive = strRecive.Substring(index_and_2[i], distance + 6);
	                    }
	                    else if (strRecive.Length - index_and_2[i] >= distance + 5)
	                    {
	                        strRecive = strRecive.Substring(index_and_2[i], distance + 5);
	                    }
	                    else if (strRecive.Length - index_and_2[i] >= distance + 4)
	                    {
	                        strRecive = strRecive.Substring(index_and_2[i], distance + 4);
	                    }

	                    // Removes the first two characters, '&' and the '@' that follows it. The
	                    // frame has a second '@' at 28, and IndexOf below must find that one, now
	                    // at 26, not the one at 1.
	                    strRecive = strRecive.Remove(0, 2);

	                    int index_At = strRecive.IndexOf("@");

	                    int index_hashTag_2 = strRecive.IndexOf("#");

	                    int index_caret = strRecive.IndexOf("^");

	                    int index_star_2 = strRecive.IndexOf("*");

	                    // After removal, a 52-character frame gives '@' 26, '#' 32, '^' 38, '*' 44
	                    // and length 50, so each reading is 5 characters. A 47-character frame
	                    // gives 26, 31, 36, 41 and length 45, so its readings are 4, 4, 4 and 3
	                    // characters.
	                    int lastFieldLength = strRecive.Length - (index_star_2 + 1);

	                    string Sensor_1 = strRecive.Substring(index_At + 1, index_hashTag_2 - (index_At + 1));

	                    string Sensor_2 = strRecive.Substring(index_hashTag_2 + 1, index_caret - (index_hashTag_2 + 1));

	                    string Sensor_3 = strRecive.Substring(index_caret + 1, index_star_2 - (index_caret + 1));

	                    string Sensor_4 = strRecive.Substring(index_star_2 + 1, lastFieldLength);

	                    double sensor1Test;

	                    // Only the first reading is test-parsed; the other three are converted
	                    // below, and any that fail become 0.
	                    bool sensor1Parsed = double.TryParse(Sensor_1, out sensor1Test);

	                    if (sensor1Parsed)
	                    {
	                        // After CR and LF are removed, every marker is looked up again,
	                        // because removing them can shift later offsets.
	                        strRecive = strRecive.Replace("\r", "");

	                        strRecive = strRecive.Replace("\n", "");

	                        int index_Dollar = strRecive.IndexOf("$");

	                        int index_Excelamation = strRecive.IndexOf("!");

	                        index_At = strRecive.IndexOf("@");

	                        index_hashTag_2 = strRecive.IndexOf("#");

	                        index_caret = strRecive.IndexOf("^");

	                        index_star_2 = strRecive.IndexOf("*");

	                        lastFieldLength = strRecive.Length - (index_star_2 + 1);

	                        // The ID is everything before '$', which sits at 6 once the two
	                        // leading characters are gone, so it is 6 characters. The date follows
	                        // up to '!' at 17, and the time up to '@' at 26.
	                        string _DeviceID = strRecive.Substring(0, index_Dollar);

	                        this.DeviceDate = strRecive.Substring(index_Dollar + 1, index_Excelamation - (index_Dollar + 1));

	                        this.DeviceTime = strRecive.Substring(index_Excelamation + 1, index_At - (index_Excelamation + 1));

	                        Sensor_1 = strRecive.Substring(index_At + 1, index_hashTag_2 - (index_At + 1));

	                        Sensor_2 = strRecive.Substring(index_hashTag_2 + 1, index_caret - (index_hashTag_2 + 1));

	                        Sensor_3 = strRecive.Substring(index_caret + 1, index_star_2 - (index_caret + 1));

	                        Sensor_4 = strRecive.Substring(index_star_2 + 1, lastFieldLength);

	                        double Sensor1Value = 0;

	                        double Sensor2Value = 0;

	                        double Sensor3Value = 0;

	                        double Sensor4Value = 0;

	                        // Each reading is converted in its own try, so one bad field leaves
	                        // only that value at 0. The saver receives the strings, not these
	                        // numbers.
	                        try
	                        {
	                            Sensor1Value = Convert.ToDouble(Sensor_1);
	                        }
	                        catch (Exception)
	                        {
	                        }

	                        try
	                        {
	                            Sensor2Value = Convert.ToDouble(Sensor_2);
	                        }
	                        catch (Exception)
	                        {
	                        }

	                        try
	                        {
	                            Sensor3Value = Convert.ToDouble(Sensor_3);
	                        }
	                        catch (Exception)
	                        {
	                        }

	                        try
	                        {
	                            Sensor4Value = Convert.ToDouble(Sensor_4);
	                        }
	                        catch (Exception)
	                        {
	                        }

	                        // All four values must lie strictly between -54 and 100; a reading
	                        // that failed conversion is 0 and passes. Example: '99.99' passes,
	                        // while '100.0' in any position drops the whole frame.
	                        if (Sensor1Value < 100 && Sensor1Value > -54
	                            && Sensor2Value < 100 && Sensor2Value > -54
	                            && Sensor3Value < 100 && Sensor3Value > -54
	                            && Sensor4Value < 100 && Sensor4Value > -54)
	                        {
	                            try
	                            {
	                                // An unparsable device time throws into the catch below, which
	                                // drops the reading, so the caller still removes the frame.
	                                DeviceTime = string.Format(
	                                    "{0:00}:{1:00}:{2:00}",
	                                    Convert.ToDateTime(DeviceTime).Hour,
	                                    Convert.ToDateTime(DeviceTime).Minute,
	                                    Convert.ToDateTime(DeviceTime).Second);

	                                // Sensor_1 to Sensor_4 were re-read from the cleaned string;
	                                // TempDataSaverType2 checks their digit counts before adding
	                                // the row.
	                                this.TempDataSaverType2(_DeviceID, this.DeviceDate, this.DeviceTime, Sensor_1, Sensor_2, Sensor_3, Sensor_4);
	                            }
	                            catch (Exception)
	                            {
	                            }
	                        }
	                    }
	                }
	            }
	        }
	    }

	    /// <summary>
	    /// The type 2_47 char.
	    /// </summary>
	    /// <param name="strRecive">
	    /// The str recive.
	    /// </param>
	    public void Type2_47Char(string strRecive)
	    {
	        // The ';' stage uses a gap of 47. Process1 passes only the first 47 characters of a
	        // frame whose ';' is at 47, so the ';' is not in the string and IndexOf returns -1.
	        int checker_1 = strRecive.IndexOf(";");

	        if (checker_1 != -1)
	        {
	            if ((strRecive.IndexOf(';') - strRecive.IndexOf('&')) >= 47)
	            {
	                List<int> index_and = new List<int>();

	                List<int> index_semiColon = new List<int>();

	                for (int i = 0; i < strRecive.Length; i++)
	                {
	                    if (strRecive[i] == '&')
	                    {
	                        index_and.Add(i);
	                    }

	                    if (strRecive[i] == ';')
	                    {
	                        index_semiColon.Add(i);
	                    }
	                }

	                for (int i = 0; i < index_and.Count; i++)
	                {
	                    for (int j = 0; j < index_semiColon.Count; j++)
	                    {
	                        int distance_semiColon = index_semiColon[j] - index_and[i];

	                        if (distance_semiColon == 47)
	                        {
	                            checker_1 = 0;

	                            strRecive = strRecive.Replace(";", "");
	                        }
	                        else
	                        {
	                            checker_1 = -1;
	                        }
	                    }
	                }
	            }
	            else
	            {
	                checker_1 = -1;
	            }
	        }

	        // This variant is anchored on '^' instead of '*', with a gap of 34 to 40; in the frame
	        // Process1 passes, '^' is at 40.
	        List<int> index_and_2 = new List<int>();

	        List<int> index_caret = new List<int>();

	        for (int i = 0; i < strRecive.Length; i++)
	        {
	            if (strRecive[i] == '&')
	            {
	                index_and_2.Add(i);
	            }

	            if (strRecive[i] == '^')
	            {
	                index_caret.Add(i);
	            }
	        }

	        string _RealString = strRecive;

	        for (int i = 0; i < index_and_2.Count; i++)
	        {
	            for (int j = 0; j < index_caret.Count; j++)
	            {
	                int distance = index_caret[j] - index_and_2[i];

	                if (distance > 33 && distance < 41)
	                {
	                    strRecive = _RealString;

	                    // Example: a 47-character string with '^' at 40 meets 47 >= 46, so
	                    // Substring(0, 46) keeps indices 0 to 45 and stops just before the '*' at
	                    // 46. The third reading is then the 5 characters between '^' and '*'.
	                    if (strRecive.Length - index_and_2[i] >= distance + 6)
	                    {
	                        strRecive = strRecive.Substring(index_and_2[i], distance + 6);
	                    }
	                    else if (strRecive.Length - index_and_2[i] >= distance + 5)
	                    {
	                        strRecive = strRecive.Substring(index_and_2[i], distance + 5);
	                    }
	                    else if (strRecive.Length - index_and_2[i] >= distance + 4)
	                    {
	                        strRecive = strRecive.Substring(index_and_2[i], distance + 4);
	                    }

	                    // Dropping the first two characters leaves a single '@', at 26, with '#'
	                    // at 32, '^' at 38 and a length of 44. The last field is therefore 44 - 39
	                    // = 5 characters.
	                    strRecive = strRecive.Remove(0, 2);

	                    int index_At = strRecive.IndexOf("@");

	                    int index_hashTag_2 = strRecive.IndexOf("#");

	                    int index_caret_2 = strRecive.IndexOf("^");

	                    int lastFieldLength = strRecive.Length - (index_caret_2 + 1);

	                    string Sensor_1 = strRecive.Substring(index_At + 1, index_hashTag_2 - (index_At + 1));

	                    string Sensor_2 = strRecive.Substring(index_hashTag_2 + 1, index_caret_2 - (index_hashTag_2 + 1));

	                    string Sensor_3 = strRecive.Substring(index_caret_2 + 1, lastFieldLength);

	                    double sensor1Test;

	                    // As in Type2, only the first reading is test-parsed before the full
	                    // split.
	                    bool sensor1Parsed = double.TryParse(Sensor_1, out sensor1Test);

	                    if (sensor1Parsed)
	                    {
	                        strRecive = strRecive.Replace("\r", "");

	                        strRecive = strRecive.Replace("\n", "");

	                        int index_Dollar = strRecive.IndexOf("$");

	                        int index_Excelamation = strRecive.IndexOf("!");

	                        index_At = strRecive.IndexOf("@");

	                        index_hashTag_2 = strRecive.IndexOf("#");

	                        index_caret_2 = strRecive.IndexOf("^");

	                        lastFieldLength = strRecive.Length - (index_caret_2 + 1);

	                        // The ID, date and time offsets match Type2: ID before '$' at 6, date
	                        // up to '!' at 17, time up to '@' at 26.
	                        string _DeviceID = strRecive.Substring(0, index_Dollar);

	                        this.DeviceDate = strRecive.Substring(index_Dollar + 1, index_Excelamation - (index_Dollar + 1));

	                        this.DeviceTime = strRecive.Substring(index_Excelamation + 1, index_At - (index_Excelamation + 1));

	                        Sensor_1 = strRecive.Substring(index_At + 1, index_hashTag_2 - (index_At + 1));

	                        Sensor_2 = strRecive.Substring(index_hashTag_2 + 1, index_caret_2 - (index_hashTag_2 + 1));

	                        Sensor_3 = strRecive.Substring(index_caret_2 + 1, lastFieldLength);

	                        double Sensor1Value = 0;

	                        double Sensor2Value = 0;

	                        double Sensor3Value = 0;

	                        // Readings that fail conversion stay 0 and still pass the range test
	                        // below.
	                        try
	                        {
	                            Sensor1Value = Convert.ToDouble(Sensor_1);
	                        }
	                        catch (Exception)
	                        {
	                        }

	                        try
	                        {
	                            Sensor2Value = Convert.ToDouble(Sensor_2);
	                        }
	                        catch (Exception)
	                        {
	                        }

	                        try
	                        {
	                            Sensor3Value = Convert.ToDouble(Sensor_3);
	                        }
	                        catch (Exception)
	                        {
	                        }

	                        // Three values, each strictly between -54 and 100.
	                        if (Sensor1Value < 100 && Sensor1Value > -54
	                            && Sensor2Value < 100 && Sensor2Value > -54
	                            && Sensor3Value < 100 && Sensor3Value > -54)
	                        {
	                            try
	                            {
	                                // As in Type2, an unparsable device time drops only this reading.
	                                DeviceTime = string.Format(
	                                    "{0:00}:{1:00}:{2:00}",
	                                    Convert.ToDateTime(DeviceTime).Hour,
	                                    Convert.ToDateTime(DeviceTime).Minute,
	                                    Convert.ToDateTime(DeviceTime).Second);

	                                // The absent fourth reading is sent as '00.00', which passes
	                                // the saver's digit check, and the row gets type '2' like the
	                                // rows from Type2.
	                                this.TempDataSaverType2(_DeviceID, this.DeviceDate, this.DeviceTime, Sensor_1, Sensor_2, Sensor_3, "00.00");
	                            }
	                            catch (Exception)
	                            {
	                            }
	                        }
	                    }
	                }
	            }
	        }
	    }

	    /// <summary>
	    /// The temp data saver type 2.
	    /// </summary>
	    /// <param name="DeviceID">
	    /// The device id.
	    /// </param>
	    /// <param name="DeviceDate">
	    /// The device date.
	    /// </param>
	    /// <param name="DeviceTime">
	    /// The device time.
	    /// </param>
	    /// <param name="Sensor1">
	    /// The sensor 1.
	    /// </param>
	    /// <param name="Sensor2">
	    /// The sensor 2.
	    /// </param>
	    /// <param name="Sensor3">
	    /// The sensor 3.
	    /// </param>
	    /// <param name="Sensor4">
	    /// The sensor 4.
	    /// </param>
	    public void TempDataSaverType2(string DeviceID, string DeviceDate, string DeviceTime, string Sensor1, string Sensor2, string Sensor3, string Sensor4)
	    {
	        // A reading without '.' makes [1] throw, and the bare catch then drops the row; a
	        // throw from dateTimeCreator is dropped the same way.
	        try
	        {
	            string[] _Sensor1 = Sensor1.Split('.');

	            string[] _Sensor2 = Sensor2.Split('.');

	            string[] _Sensor3 = Sensor3.Split('.');

	            string[] _Sensor4 = Sensor4.Split('.');

	            // Each reading may have up to 3 characters on each side of the '.'. Example:
	            // '-5.25' splits into '-5' and '25' and passes; '1234.5' fails, and one failing
	            // reading drops the whole row.
	            if (_Sensor1[0].Length <= 3 && _Sensor1[1].Length <= 3
	                && _Sensor2[0].Length <= 3 && _Sensor2[1].Length <= 3
	                && _Sensor3[0].Length <= 3 && _Sensor3[1].Length <= 3
	                && _Sensor4[0].Length <= 3 && _Sensor4[1].Length <= 3)
	            {
	                // Type '2' rows put '---' in the two columns type '1' rows use for their
	                // readings and fill the four sensor columns. The last column is '0', as for
	                // the other types.
	                this._TblInsert.Rows.Add(
	                    DeviceID,
	                    this.dateTimeCreator(2, DeviceDate, DeviceTime),
	                    this.dateTimeCreator(1, DeviceDate, DeviceTime),
	                    "2",
	                    "---",
	                    "---",
	                    Sensor1,
	                    Sensor2,
	                    Sensor3,
	                    Sensor4,
	                    "0");
	            }
	        }

	        catch
	        {
	        }
	    }

	    /// <summary>
	    /// The type 3.
	    /// </summary>
	    /// <param name="strRecive">
	    /// The str recive.
	    /// </param>
	    public void Type3(string strRecive)
	    {
	        // The whole body sits in one try, so a failed Substring or Convert at any step drops
	        // the frame silently.
	        try
	        {
	            int checker_1 = strRecive.IndexOf(";");

	            if (checker_1 != -1)
	            {
	                // Unlike the other types, this test is 'at most 62' rather than an exact gap,
	                // and it runs only when the string contains a ';'.
	                if ((checker_1 - strRecive.IndexOf('&')) <= 62)
	                {
	                    List<int> index_and = new List<int>();

	                    List<int> index_semiColon = new List<int>();

	                    for (int i = 0; i < strRecive.Length; i++)
	                    {
	                        if (strRecive[i] == '&')
	                        {
	                            index_and.Add(i);
	                        }

	                        if (strRecive[i] == ';')
	                        {
	                            index_semiColon.Add(i);
	                        }
	                    }

	                    for (int i = 0; i < index_and.Count; i++)
	                    {
	                        for (int j = 0; j < index_semiColon.Count; j++)
	                        {
	                            int distance_semiColon = index_semiColon[j] - index_and[i];

	                            // Any pair 62 or fewer apart strips every ';'. This includes a ';'
	                            // before the '&', whose gap is negative.
	                            if (distance_semiColon <= 62)
	                            {
	                                checker_1 = 0;

	                                strRecive = strRecive.Replace(";", "");
	                            }
	                            else
	                            {
	                                checker_1 = -1;
	                            }
	                        }
	                    }
	                }
	                else
	                {
	                    checker_1 = -1;
	                }
	            }

	            List<int> index_and_2 = new List<int>();

	            List<int> index_tilde = new List<int>();

	            // The frame is anchored on '~'. The else-if is enough, because one character
	            // cannot be both.
	            for (int i = 0; i < strRecive.Length; i++)
	            {
	                if (strRecive[i] == '&')
	                {
	                    index_and_2.Add(i);
	                }
	                else if (strRecive[i] == '~')
	                {
	                    index_tilde.Add(i);
	                }
	            }

	            string _RealString = strRecive;

	            for (int i = 0; i < index_and_2.Count; i++)
	            {
	                for (int j = 0; j < index_tilde.Count; j++)
	                {
	                    int distance = index_tilde[j] - index_and_2[i];

	                    // Window of 46 to 58; the frame the polling loops pass has '~' at 58. The
	                    // slice runs up to 3 characters past '~'. Example: a 62-character frame
	                    // has distance 58 and meets 62 >= 62, so the whole frame is kept.
	                    if (distance > 45 && distance < 59)
	                    {
	                        strRecive = _RealString;

	                        if (strRecive.Length - index_and_2[i] >= distance + 4)
	                        {
	                            strRecive = strRecive.Substring(index_and_2[i], distance + 4);
	                        }
	                        else if (strRecive.Length - index_and_2[i] >= distance + 3)
	                        {
	                            strRecive = strRecive.Substring(index_and_2[i], distance + 3);
	                        }
	                        else if (strRecive.Length - index_and_2[i] >= distance + 2)
	                        {
	                            strRecive = strRecive.Substring(index_and_2[i], distance + 2);
	                        }

		                    // From here on, fields are cut at fixed offsets, not found by
		                    // searching. In the slice '@' is at 28, '#' at 34 and '^' at 40, so
		                    // the pre-check reads characters 29-33 and 35-39.
		                    const int prefixed_At = 28;

	                        const int prefixed_hashTag = 34;

	                        const int prefixed_caret = 40;

	                        string Sensor_1 = strRecive.Substring(prefixed_At + 1, prefixed_hashTag - (prefixed_At + 1));

	                        string Sensor_2 = strRecive.Substring(prefixed_hashTag + 1, prefixed_caret - (prefixed_hashTag + 1));

	                        if (Sensor_1 == "" && Sensor_2 == "")
	                        {
	                            Sensor_1 = "00.00";

	                            Sensor_2 = "00.00";
	                        }

	                        // '--.--' becomes '00.00', so TryParse accepts it.
	                        if (Sensor_2 == "--.--" || Sensor_2 == "00.00")
	                        {
	                            Sensor_2 = "00.00";
	                        }

	                        if (Sensor_1 == "--.--" || Sensor_1 == "00.00")
	                        {
	                            Sensor_1 = "00.00";
	                        }

	                        double tempTest;

	                        double humTest;

	                        bool tempParsed = double.TryParse(Sensor_1, out tempTest);

	                        bool humParsed = double.TryParse(Sensor_2, out humTest);

	                        if (tempParsed)
	                        {
	                            if (humParsed)
	                            {
	                                // The two leading characters are removed before the fixed
	                                // offsets below are applied, so each offset is the slice
	                                // position minus 2.
	                                strRecive = strRecive.Remove(0, 2);

	                                strRecive = strRecive.Replace("\r", "");

	                                strRecive = strRecive.Replace("\n", "");

	                                // Layout after removal: ID 0-5, '$' 6, date 7-16, '!' 17, time
	                                // 18-25, '@' 26, Sensor_1 27-31, '#' 32, Sensor_2 33-37, '^'
	                                // 38, latitude 39-46, ',' 47, longitude 48-55, '~' 56, then
	                                // speed to the end. A 62-character frame leaves 60 characters,
	                                // so speed is 60 - 57 = 3 characters.
	                                const int index_Dollar = 6;
	                                const int index_Excelamation = 17;
	                                const int index_At = 26;
	                                const int index_hashTag_2 = 32;
	                                const int index_caret = 38;
	                                const int index_comma = 47;
	                                const int index_tilde_2 = 56;

	                                int lastFieldLength = strRecive.Length - (index_tilde_2 + 1);

	                                string _DeviceID = strRecive.Substring(0, index_Dollar);

	                                this.DeviceDate = strRecive.Substring(index_Dollar + 1, index_Excelamation - (index_Dollar + 1));

	                                this.DeviceTime = strRecive.Substring(index_Excelamation + 1, index_At - (index_Excelamation + 1));

	                                Sensor_1 = strRecive.Substring(index_At + 1, index_hashTag_2 - (index_At + 1));

	                                Sensor_2 = strRecive.Substring(index_hashTag_2 + 1, index_caret - (index_hashTag_2 + 1));

	                                string _DeviceLat = strRecive.Substring(index_caret + 1, index_comma - (index_caret + 1));

	                                string _DeviceLong = strRecive.Substring(index_comma + 1, index_tilde_2 - (index_comma + 1));

	                                string _DeviceSpeed = strRecive.Substring(index_tilde_2 + 1, lastFieldLength);

	                                if (Sensor_1 == "" && Sensor_2 == "")
	                                {
	                                    Sensor_1 = "00.00";

	                                    Sensor_2 = "00.00";
	                                }

	                                if (Sensor_2 == "--.--" || Sensor_2 == "00.00")
	                                {
	                                    Sensor_2 = "00.00";
	                                }

	                                if (Sensor_1 == "--.--" || Sensor_1 == "00.00")
	                                {
	                                    Sensor_1 = "00.00";
	                                }

	                                double TempValue = Convert.ToDouble(Sensor_1);

	                                // A Temp equal to -0.1 or -0.3, or above 66, is replaced with
	                                // '00.00' before the range test. Such readings are therefore
	                                // stored as '00.00' instead of being rejected.
	                                if (TempValue == -0.1)
	                                {
	                                    Sensor_1 = "00.00";

	                                    TempValue = Convert.ToDouble(Sensor_1);
	                                }

	                                if (TempValue == -0.3)
	                                {
	                                    Sensor_1 = "00.00";

	                                    TempValue = Convert.ToDouble(Sensor_1);
	                                }

	                                if (TempValue > 66)
	                                {
	                                    Sensor_1 = "00.00";

	                                    TempValue = Convert.ToDouble(Sensor_1);
	                                }

	                                // Humidity is not remapped; it must lie between 0 and 100,
	                                // both ends included.
	                                double HumValue = Convert.ToDouble(Sensor_2);

	                                // Temp must be strictly between -11 and 66. Latitude and
	                                // longitude must each differ from the exact text '00.00000';
	                                // the comparison is on text, not on value.
	                                if (TempValue < 66
	                                    && TempValue > -11
	                                    && HumValue <= 100
	                                    && HumValue >= 0
	                                    && _DeviceLat != "00.00000"
	                                    && _DeviceLong != "00.00000"
	                                    && TempValue != -0.1)
	                                {
	                                    // The time is normalised to two-digit fields; a time that
	                                    // cannot be parsed throws into the outer catch.
	                                    this.DeviceTime = string.Format(
	                                        "{0:00}:{1:00}:{2:00}",
	                                        Convert.ToDateTime(this.DeviceTime).Hour,
	                                        Convert.ToDateTime(this.DeviceTime).Minute,
	                                        Convert.ToDateTime(this.DeviceTime).Second);

	                                    // DeviceDate goes to the saver unchanged; only the time
	                                    // was normalised.
	                                    this.TempDataSaverType3(_DeviceID, this.DeviceDate, this.DeviceTime, Sensor_1, Sensor_2, _DeviceLat, _DeviceLong, _DeviceSpeed);
	                                }
	                            }
	                        }
	                    }
	                }
	            }
	        }
	        catch
	        {
	        }
	    }

	    /// <summary>
	    /// The temp data saver type 3.
	    /// </summary>
	    /// <param name="DeviceID">
	    /// The device id.
	    /// </param>
	    /// <param name="DeviceDate">
	    /// The device date.
	    /// </param>
	    /// <param name="DeviceTime">
	    /// The device time.
	    /// </param>
	    /// <param name="DeviceTemp">
	    /// The device temp.
	    /// </param>
	    /// <param name="DeviceHum">
	    /// The device hum.
	    /// </param>
	    /// <param name="DeviceLat">
	    /// The device lat.
	    /// </param>
	    /// <param name="DeviceLong">
	    /// The device long.
	    /// </param>
	    /// <param name="DeviceSpeed">
	    /// The device speed.
	    /// </param>
	    public void TempDataSaverType3(string DeviceID, string DeviceDate, string DeviceTime, string DeviceTemp, string DeviceHum, string DeviceLat, string DeviceLong, string DeviceSpeed)
	    {
	        // Split followed by [1] throws on a value without '.', and dateTimeCreator throws on a
	        // date it cannot parse; either way no row is added.
	        try
	        {
	            string[] Sensor1 = DeviceTemp.Split('.');

	            string[] Sensor2 = DeviceHum.Split('.');

	            // Both readings must have exactly 2 characters before and after the '.'. Example:
	            // '23.45' passes, while '5.20' and '-5.2' fail. The '00.00' substitutions made in
	            // Type3 pass.
	            if (Sensor1[0].Length == 2
	                && Sensor1[1].Length == 2
	                && Sensor2[0].Length == 2
	                && Sensor2[1].Length == 2)
	            {
	                // The row has type '3' and the same column layout as type '1' rows.
	                this._TblInsert.Rows.Add(
	                    DeviceID,
	                    this.dateTimeCreator(2, DeviceDate, DeviceTime),
	                    this.dateTimeCreator(1, DeviceDate, DeviceTime),
	                    "3",
	                    DeviceTemp,
	                    DeviceHum,
	                    "---",
	                    "---",
	                    "---",
	                    "---",
	                    "0");
	            }
	        }
	        catch (Exception)
	        {
	        }
	    }

	    /// <summary>
	    /// The type 5.
	    /// </summary>
	    /// <param name="strRecive">
	    /// The str recive.
	    /// </param>
	    public void Type5(string strRecive)
	    {
	        // Frames here start with '*', and the '#' that ends them must come 16 to 20 characters
	        // later. The 20-character layout the polling loops pass has '*' at 0, '&' at 7, '/' at
	        // 13 and '#' at 19.
	        List<int> index_star = new List<int>();

	        List<int> index_hashTag = new List<int>();

	        for (int i = 0; i < strRecive.Length; i++)
	        {
	            if (strRecive[i] == '*')
	            {
	                index_star.Add(i);
	            }

	            if (strRecive[i] == '#')
	            {
	                index_hashTag.Add(i);
	            }
	        }

	        string _RealString = strRecive;

	        // Each '*' is paired with each '#', and every pair inside the window is parsed from
	        // the full text kept in _RealString.
	        for (int i = 0; i < index_star.Count; i++)
	        {
	            for (int j = 0; j < index_hashTag.Count; j++)
	            {
	                int distance = index_hashTag[j] - index_star[i];

	                if (distance > 15 && distance < 21)
	                {
	                    strRecive = _RealString;

	                    // The slice runs from '*' through '#'; if that does not fit, the whole
	                    // string is kept. Example: distance 19 meets 20 - 0 >= 20, so Substring(0,
	                    // 20) is taken.
	                    if (strRecive.Length - index_star[i] >= distance + 1)
	                    {
	                        strRecive = strRecive.Substring(index_star[i], distance + 1);
	                    }

	                    int index_And = strRecive.IndexOf("&");

	                    int index_Slash = strRecive.IndexOf("/");

	                    int index_hashTag_2 = strRecive.IndexOf("#");

	                    // The readings lie between '&' and '/' and between '/' and '#'. In the
	                    // 20-character layout these are characters 8-12 and 14-18, five each.
	                    string Sensor1 = strRecive.Substring(index_And + 1, index_Slash - (index_And + 1));

	                    string Sensor2 = strRecive.Substring(index_Slash + 1, index_hashTag_2 - (index_Slash + 1));

	                    double tempTest;

	                    double humTest;

	                    bool tempParsed = double.TryParse(Sensor1, out tempTest);

	                    bool humParsed = double.TryParse(Sensor2, out humTest);

	                    if (tempParsed)
	                    {
	                        if (humParsed)
	                        {
	                            // This layout carries no date or time, so both come from
	                            // DateTime.Now at parse time. The date is a four-digit year, month
	                            // and day joined by '/', and the time uses two-digit fields.
	                            DateTime time = DateTime.Now;

	                            int a = strRecive.IndexOf("*");

	                            int b = strRecive.IndexOf("&");

	                            int c = strRecive.IndexOf("/");

	                            int e = strRecive.IndexOf("#");

	                            // The ID is the 6 characters between '*' and '&'.
	                            string _DeviceID = strRecive.Substring(a + 1, b - (a + 1));

	                            this.DeviceDate = string.Format(
	                                "{0:0000}/{1:00}/{2:00}",
	                                time.Year,
	                                time.Month,
	                                time.Day);

	                            this.DeviceTime = string.Format("{0:00}:{1:00}:{2:00}", time.Hour, time.Minute, time.Second);

	                            string _Temp = strRecive.Substring(b + 1, c - (b + 1));

	                            string _Humidity = strRecive.Substring(c + 1, e - (c + 1));

	                            // No try guards these conversions; they read the same substrings
	                            // TryParse accepted above.
	                            double TempValue = Convert.ToDouble(_Temp);

	                            double HumValue = Convert.ToDouble(_Humidity);

	                            // Both bounds are exclusive: Temp must be strictly between -35 and
	                            // 100, and Humidity strictly between 0 and 100, so a Humidity of
	                            // exactly 0 is rejected.
	                            if (TempValue < 100 && TempValue > -35
	                                && HumValue < 100 && HumValue > 0)
	                            {
	                                this.TempDataSaverType5(_DeviceID, this.DeviceDate, this.DeviceTime, _Temp, _Humidity);
	                            }
	                        }
	                    }
	                }
	            }
	        }
	    }

	    /// <summary>
	    /// The temp data saver type 5.
	    /// </summary>
	    /// <param name="DeviceID">
	    /// The device id.
	    /// </param>
	    /// <param name="DeviceDate">
	    /// The device date.
	    /// </param>
	    /// <param name="DeviceTime">
	    /// The device time.
	    /// </param>
	    /// <param name="DeviceTemp">
	    /// The device temp.
	    /// </param>
	    /// <param name="DeviceHum">
	    /// The device hum.
	    /// </param>
	    public void TempDataSaverType5(string DeviceID, string DeviceDate, string DeviceTime, string DeviceTemp, string DeviceHum)
	    {
	        try
	        {
	            // Type '5' rows get no digit-count check. A throw, such as one from
	            // dateTimeCreator on a date it cannot parse, is swallowed and no row is added.
	            this._TblInsert.Rows.Add(DeviceID, this.dateTimeCreator(2, DeviceDate, DeviceTime), this.dateTimeCreator(1, DeviceDate, DeviceTime), "5", DeviceTemp, DeviceHum, "---", "---", "---", "---", "0");
	        }
	        catch (Exception)
	        {
	        }
	    }

	    /// <summary>
	    /// The date time creator.
	    /// </summary>
	    /// <param name="type">
	    /// The type.
	    /// </param>
	    /// <param name="inputDate">
	    /// The input date.
	    /// </param>
	    /// <param name="inputTime">
	    /// The input time.
	    /// </param>
	    /// <returns>
	    /// The <see cref="string"/>.
	    /// </returns>
	    private string dateTimeCreator(int type, string inputDate, string inputTime)
	    {
	        // Type 1 returns the date and time joined by one space, as given.
	        if (type == 1)
	        {
	            return string.Format("{0} {1}", inputDate, inputTime);
	        }

	        if (type == 2)
	        {
	            // Type 2 parses the date with the current culture and lets a failure throw to the
	            // caller. It then writes the PersianCalendar year, month and day, zero-padded to
	            // 4, 2 and 2 digits with '/' between, followed by a space and the time as given.
	            DateTime datetime = Convert.ToDateTime(inputDate);

	            return string.Format(
	                "{0:0000}/{1:00}/{2:00} {3}",
	                this._FarsiDate.GetYear(datetime),
	                this._FarsiDate.GetMonth(datetime),
	                this._FarsiDate.GetDayOfMonth(datetime),
	                inputTime);
	        }

	        // Any other type gives null; the callers here pass only 1 or 2.
	        return null;
	    }

	    /// <summary>
	    /// The return data base.
	    /// </summary>
	    /// <returns>
	    /// The <see cref="csvDataTabel.FromFileDataTable"/>.
	    /// </returns>
	    public csvDataTabel.FromFileDataTable ReturnDataBase()
	    {
	        // Returns the table the saver methods append to, not a copy, so rows added later show
	        // up in it.
	        return this._TblInsert;
	    }

	    /// <summary>
	    /// The return ssid.
	    /// </summary>
	    /// <returns>
	    /// The <see cref="csvDataTabel.Wifi_SSID_ListDataTable"/>.
	    /// </returns>
	    public csvDataTabel.Wifi_SSID_ListDataTable ReturnSSID()
	    {
	        // This is the same instance that Process1TextOfMainTextBox clears and refills whenever
	        // the buffer holds 'CWLAP'.
	        return this._Wifi;
	    }

	    /// <summary>
	    /// Returns the wifi setting.
	    /// </summary>
	    /// <returns>
	    /// The <see cref="csvDataTabel.Wifi_Setting_ListDataTable"/>.
	    /// </returns>
	    public csvDataTabel.Wifi_Setting_ListDataTable ReturnWifiSetting()
	    {
	        // This is the same instance that Process1TextOfMainTextBox clears and refills on each
	        // 'NETSET(' reply.
	        return this._WifiSetting;
	    }

	    /// <summary>
	    /// The set to main textbox.
	    /// </summary>
	    /// <param name="text">
	    /// The text.
	    /// </param>
	    /// <param name="_Flag">
	    /// The _ flag.
	    /// </param>
	    private delegate void SetTextCallbackWriteToMainTextBox1(string text, bool _Flag);

	    /// <summary>
	    /// The set to main textbox.
	    /// </summary>
	    /// <param name="text">
	    /// The text.
	    /// </param>
	    /// <param name="_Flag">
	    /// The _ flag.
	    /// </param>
	    private void SetToMainTextbox1(string text, bool _Flag)
	    {
	        // The polling loop may run on another thread. In that case Invoke runs this method
	        // again on the box's thread and waits for it to finish.
	        if (this.txtboxAllData.InvokeRequired)
	        {
	            SetTextCallbackWriteToMainTextBox1 set = this.SetToMainTextbox1;
	            this.txtboxAllData.Invoke(set, new object[] { text, _Flag });
	        }
	        else
	        {
	            try
	            {
	                // Only the length of text matters: that many characters are cut from the front
	                // of the box, whatever they are. Callers pass a prefix of the current text, so
	                // this consumes exactly what they just handled.
	                this.txtboxAllData.Text = this.txtboxAllData.Text.Remove(0, text.Length);
	            }
	            catch 
	            {
	                // If the box holds fewer characters than requested, Remove throws and the box
	                // is emptied instead.
	                this.txtboxAllData.Text = this.txtboxAllData.Text.Remove(0, this.txtboxAllData.Text.Length);
	            }
	        }
	    }

	    /// <summary>
	    /// The process 1 text of main text box.
	    /// </summary>
	    public async Task Process1TextOfMainTextBox()
	    {
	        // Runs until the process ends. Each pass may clear the whole box for a control reply
	        // and otherwise removes text for at most one frame from the front. A throw anywhere in
	        // the pass is swallowed, and the same text is examined again on the next pass.
	        while (true)
	        {
	            try
	            {
	                // Control replies are looked for only once more than 61 characters are
	                // buffered.
	                if (this.txtboxAllData.Text.Length > 61)
	                {
	                    if (this.txtboxAllData.Text != string.Empty)
	                    {
	                        if (this.txtboxAllData.Text.Contains("<") && this.txtboxAllData.Text.Contains(">"))
	                        {
	                            // CountOfLine takes the number between the first '<' and the first
	                            // '>'. Text that is not an integer, or a '>' before the '<', gives
	                            // 0. Example: '<125>' sets 125. The '<...>' text itself is not
	                            // removed here.
	                            int start = this.txtboxAllData.Text.IndexOf('<');

	                            int end = this.txtboxAllData.Text.IndexOf('>');

	                            try
	                            {
	                                this.CountOfLine = Convert.ToInt32(this.txtboxAllData.Text.Substring(start + 1, end - start - 1));
	                            }
	                            catch
	                            {
	                                this.CountOfLine = 0;
	                            }

	                        }

	                        if (this.txtboxAllData.Text.Contains("CWLAP"))
	                        {
	                            // The scan table is rebuilt from scratch on each pass that finds
	                            // 'CWLAP' in the buffer.
	                            this._Wifi.Clear();

	                            // The buffer is split on '+'. Each part longer than 5 characters
	                            // must hold a '(' and a later ')', or Substring throws and the
	                            // pass ends before the box is cleared.
	                            string[] result = this.txtboxAllData.Text.Replace("\r", "").Split('+');

	                            for (int i = 0; i < result.Length; i++)
	                            {
	                                if (result[i].Length > 5)
	                                {
	                                    int start = result[i].IndexOf('(');

	                                    int end = result[i].IndexOf(')');

	                                    // Inside the parentheses, backslashes are dropped and the
	                                    // fields are split on ','. Example: 'x(a,b,c)' gives a, b
	                                    // and c, and the row is '-', b, c.
	                                    string[] rowResult = result[i].Substring(start + 1, end - start - 1).Replace("\\", "").Split(',');

	                                    this._Wifi.Rows.Add("-", rowResult[1], rowResult[2]);
	                                }
	                            }

	                            // Passing the whole text empties the box, so any frames buffered
	                            // alongside the reply are discarded too.
	                            this.SetToMainTextbox1(this.txtboxAllData.Text, true);
	                        }

	                        // The settings reply takes the fields between the first '(' and the
	                        // first ')' of the whole buffer. At least 9 fields are needed, because
	                        // index 8 is read; with fewer, the pass ends in the catch.
	                        if (this.txtboxAllData.Text.Contains("NETSET(") && this.txtboxAllData.Text.Length > 30)
	                        {
	                            this._WifiSetting.Clear();

	                            int start = this.txtboxAllData.Text.IndexOf('(');

	                            int end = this.txtboxAllData.Text.IndexOf(')');

	                            string[] rowResult = this.txtboxAllData.Text.Substring(start + 1, end - start - 1).Replace("\\", "").Split(',');

	                            string status_ = string.Empty;

	                            // Field 8 equal to 'N' gives status 'Off'; any other value gives
	                            // 'On'.
	                            if (rowResult[8] != "N")
	                            {
	                                status_ = "On";
	                            }
	                            else
	                            {
	                                status_ = "Off";
	                            }

	                            // When field 2 is 'A', the row records 'DHCP' and puts 'A' in the
	                            // four columns after it; otherwise it records 'Static' and fields
	                            // 2 to 5. Fields 0, 1, 6 and 7 are copied in both cases.
	                            if (rowResult[2] == "A")
	                            {
	                                this._WifiSetting.Rows.Add("-", rowResult[0], rowResult[1], "DHCP", "A", "A", "A", "A", rowResult[6], rowResult[7], status_);
	                            }
	                            else
	                            {
	                                this._WifiSetting.Rows.Add("-", rowResult[0], rowResult[1], "Static", rowResult[2], rowResult[3], rowResult[4], rowResult[5], rowResult[6], rowResult[7], status_);
	                            }

	                            this.SetToMainTextbox1(this.txtboxAllData.Text, true);
	                        }
	                    }
	                }

	                // A length over 61 keeps in range every index the tests read (58 at most) and
	                // Substring(0, 62). Frames are therefore examined only once enough text is
	                // buffered.
	                if (this.txtboxAllData.Text.Length > 61)
	                {
	                    if (this.txtboxAllData.Text != string.Empty)
	                    {
	                        // Layouts are tried in a fixed order, which matters where one test
	                        // checks a subset of another's markers. The 47-character '&@' test
	                        // (';' at 47) and the 53-character one (';' at 52) come before the
	                        // 52-character test, which stops at the '*' at 46. Likewise, the
	                        // 40-character Type1 test (';' at 39) comes before the 39-character
	                        // one.
	                        if (this.txtboxAllData.Text[0] == '&'
	                            && this.txtboxAllData.Text[1] == '!'
	                            && this.txtboxAllData.Text[8] == '$'
	                            && this.txtboxAllData.Text[19] == '!'
	                            && this.txtboxAllData.Text[28] == '@'
	                            && this.txtboxAllData.Text[34] == '#'
	                            && this.txtboxAllData.Text[40] == '^'
	                            && this.txtboxAllData.Text[49] == ','
	                            && this.txtboxAllData.Text[58] == '~')
	                        {
	                            // The 62 characters go to Type3, and the same count is then cut
	                            // from the box whether or not a row was saved.
	                            string _str3_X2 = this.txtboxAllData.Text.Substring(0, 62);

	                            if (_str3_X2.Length == 62)
	                            {
	                                this.Type3(_str3_X2);

	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 62), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData.Text[0] == '&'
	                            && this.txtboxAllData.Text[1] == '@'
	                            && this.txtboxAllData.Text[8] == '$'
	                            && this.txtboxAllData.Text[19] == '!'
	                            && this.txtboxAllData.Text[28] == '@'
	                            && this.txtboxAllData.Text[34] == '#'
	                            && this.txtboxAllData.Text[40] == '^'
	                            && this.txtboxAllData.Text[46] == '*'
	                            && this.txtboxAllData.Text[47] == ';')
	                        {
	                            // Only the first 47 characters go to Type2_47Char, so the ';' at
	                            // 47 stays at the front of the box. A later pass finds no layout
	                            // there, and the '&' fallback drops it along with anything up to
	                            // the next '&'.
	                            string _str2_47 = this.txtboxAllData.Text.Substring(0, 47);

	                            if (_str2_47.Length == 47)
	                            {
	                                this.Type2_47Char(_str2_47);

	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 47), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData.Text[0] == '&'
	                            && this.txtboxAllData.Text[1] == '@'
	                            && this.txtboxAllData.Text[8] == '$'
	                            && this.txtboxAllData.Text[19] == '!'
	                            && this.txtboxAllData.Text[28] == '@'
	                            && this.txtboxAllData.Text[34] == '#'
	                            && this.txtboxAllData.Text[40] == '^'
	                            && this.txtboxAllData.Text[46] == '*'
	                            && this.txtboxAllData.Text[52] == ';')
	                        {
	                            // All 53 characters, including the ';' at 52, are handed to Type2,
	                            // which strips the ';' before parsing.
	                            string _str2_X2 = this.txtboxAllData.Text.Substring(0, 53);

	                            if (_str2_X2.Length == 53)
	                            {
	                                this.Type2(_str2_X2);

	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 53), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData.Text[0] == '&'
	                            && this.txtboxAllData.Text[1] == '@'
	                            && this.txtboxAllData.Text[8] == '$'
	                            && this.txtboxAllData.Text[19] == '!'
	                            && this.txtboxAllData.Text[28] == '@'
	                            && this.txtboxAllData.Text[34] == '#'
	                            && this.txtboxAllData.Text[40] == '^'
	                            && this.txtboxAllData.Text[46] == '*')
	                        {
	                            // Frames that match up to the '*' at 46 but have no ';' at 52 are
	                            // taken as 52 characters.
	                            string _str2_X1 = this.txtboxAllData.Text.Substring(0, 52);

	                            if (_str2_X1.Length == 52)
	                            {
	                                this.Type2(_str2_X1);

	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 52), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData.Text[0] == '&'
	                            && this.txtboxAllData.Text[1] == '@'
	                            && this.txtboxAllData.Text[8] == '$'
	                            && this.txtboxAllData.Text[19] == '!'
	                            && this.txtboxAllData.Text[28] == '@'
	                            && this.txtboxAllData.Text[33] == '#'
	                            && this.txtboxAllData.Text[38] == '^'
	                            && this.txtboxAllData.Text[43] == '*')
	                        {
	                            // Shorter '&@' layout with '#' at 33, '^' at 38 and '*' at 43. All
	                            // 49 characters are passed, so Type2 keeps the 5 characters after
	                            // '*'.
	                            string _str2_1 = this.txtboxAllData.Text.Substring(0, 49);

	                            if (_str2_1.Length == 49)
	                            {
	                                this.Type2(_str2_1);

	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 49), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData.Text[0] == '&'
	                            && this.txtboxAllData.Text[7] == '$'
	                            && this.txtboxAllData.Text[18] == '!'
	                            && this.txtboxAllData.Text[27] == '@'
	                            && this.txtboxAllData.Text[33] == '#'
	                            && this.txtboxAllData.Text[39] == ';')
	                        {
	                            // Type1 layouts have no second marker after '&', so '$' is at 7
	                            // instead of 8; the 40-character form ends in ';' at 39.
	                            string _str1_X2 = this.txtboxAllData.Text.Substring(0, 40);

	                            if (_str1_X2.Length == 40)
	                            {
	                                this.Type1(_str1_X2);

	                                // The cut string is passed for its length, which equals the
	                                // prefix to remove.
	                                this.SetToMainTextbox1(_str1_X2, true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData.Text[0] == '&'
	                            && this.txtboxAllData.Text[7] == '$'
	                            && this.txtboxAllData.Text[18] == '!'
	                            && this.txtboxAllData.Text[27] == '@'
	                            && this.txtboxAllData.Text[33] == '#')
	                        {
	                            // 39-character form: '#' at 33, with five characters after it.
	                            string _str1_1 = this.txtboxAllData.Text.Substring(0, 39);

	                            if (_str1_1.Length == 39)
	                            {
	                                this.Type1(_str1_1);

	                                this.SetToMainTextbox1(_str1_1, true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData.Text[0] == '&'
	                            && this.txtboxAllData.Text[7] == '$'
	                            && this.txtboxAllData.Text[18] == '!'
	                            && this.txtboxAllData.Text[27] == '@'
	                            && this.txtboxAllData.Text[32] == '#')
	                        {
	                            // 38-character form with '#' at 32, so the first reading is 4
	                            // characters instead of 5.
	                            string _str1_2 = this.txtboxAllData.Text.Substring(0, 38);

	                            if (_str1_2.Length == 38)
	                            {
	                                this.Type1(_str1_2);

	                                this.SetToMainTextbox1(_str1_2, true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), true);
	                            }
	                        }
	                        else if (this.txtboxAllData.Text[0] == '*'
	                            && this.txtboxAllData.Text[7] == '&'
	                            && this.txtboxAllData.Text[13] == '/'
	                            && this.txtboxAllData.Text[19] == '#')
	                        {
	                            // Type5 layout of 20 characters: '*' at 0, '&' at 7, '/' at 13 and
	                            // '#' at 19.
	                            string str5 = this.txtboxAllData.Text.Substring(0, 20);

	                            if (str5.Length == 20)
	                            {
	                                this.Type5(str5);

	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 20), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData.Text[0] == '['
	                            && this.txtboxAllData.Text[37] == ']')
	                        {
	                            // Text from '[' to a ']' at 37 is 38 characters long and is
	                            // removed without being parsed.
	                            string str6 = this.txtboxAllData.Text.Substring(0, 38);

	                            if (str6.Length == 38)
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 38), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData.Text[0] == 'S'
	                            && (this.txtboxAllData.Text[1] == 'a' && this.txtboxAllData.Text[2] == 'v' && this.txtboxAllData.Text[3] == 'e'))
	                        {
	                            // A buffer starting with 'Save' loses its first 26 characters
	                            // without parsing.
	                            string str7 = this.txtboxAllData.Text.Substring(0, 26);

	                            if (str7.Length == 26)
	                            {
	                                this.SetToMainTextbox1(str7, true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData.Text.Contains("&"))
	                        {
	                            // When nothing matched and an '&' lies further in, everything
	                            // before it is dropped, so the next pass starts at that '&'. When
	                            // the buffer already starts with '&', one character is dropped so
	                            // the search moves on. Example: 'xy&...' loses 'xy'. A buffer with
	                            // no '&' loses nothing in this pass.
	                            if (this.txtboxAllData.Text.IndexOf('&') > 0)
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, this.txtboxAllData.Text.IndexOf('&')), false);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox1(this.txtboxAllData.Text.Substring(0, 1), false);
	                            }
	                        }
	                    }
	                }
	            }
	            catch 
	            {
	            }

	            // Waits 60 ms between passes. Awaiting hands the thread back, and when the loop
	            // runs on a thread with a SynchronizationContext, the next pass resumes on that
	            // thread.
	            await Task.Delay(60);
	        }
	    }

	    /// <summary>
	    /// The set to main textbox.
	    /// </summary>
	    /// <param name="text">
	    /// The text.
	    /// </param>
	    /// <param name="_Flag">
	    /// The _ flag.
	    /// </param>
	    private delegate void SetTextCallbackWriteToMainTextBox2(string text, bool _Flag);

	    /// <summary>
	    /// The set to main textbox.
	    /// </summary>
	    /// <param name="text">
	    /// The text.
	    /// </param>
	    /// <param name="_Flag">
	    /// The _ flag.
	    /// </param>
	    private void SetToMainTextbox2(string text, bool _Flag)
	    {
	        // Same marshalling as SetToMainTextbox1, for txtboxAllData2, the buffer that
	        // Process2TextOfMainTextBox drains.
	        if (this.txtboxAllData2.InvokeRequired)
	        {
	            SetTextCallbackWriteToMainTextBox2 set = this.SetToMainTextbox2;
	            this.txtboxAllData2.Invoke(set, new object[] { text, _Flag });
	        }
	        else
	        {
	            try
	            {
	                // Cuts text.Length characters from the front of txtboxAllData2, or empties the
	                // box when fewer are left.
	                this.txtboxAllData2.Text = this.txtboxAllData2.Text.Remove(0, text.Length);
	            }
	            catch 
	            {
	                this.txtboxAllData2.Text = this.txtboxAllData2.Text.Remove(0, this.txtboxAllData2.Text.Length);
	            }
	        }
	    }

	    /// <summary>
	    /// The process 2 text of main text box.
	    /// </summary>
	    public async Task Process2TextOfMainTextBox()
	    {
	        // Polls txtboxAllData2; a pass does work only when more than 40 characters are
	        // buffered.
	        while (true)
	        {
	            try
	            {
	                // The threshold is 40, below the 62 that some branches read. A buffer of 41 to
	                // 61 characters starting with '&!' throws at an index test or at Substring(0,
	                // 62). The catch swallows that, and the pass is retried once more text has
	                // arrived.
	                if (this.txtboxAllData2.Text.Length > 40)
	                {
	                    if (this.txtboxAllData2.Text != string.Empty)
	                    {
	                        // This loop has the same frame table as Process1TextOfMainTextBox,
	                        // minus the "<n>", scan, settings and "Save" handling. Here the
	                        // 47-character "&@" layout is recognised with '#' at 33, '^' at 38 and
	                        // '*' at 43, and Type2 reads its four sensors.
	                        if (this.txtboxAllData2.Text[0] == '&'
	                            && this.txtboxAllData2.Text[1] == '!'
	                            && this.txtboxAllData2.Text[8] == '$'
	                            && this.txtboxAllData2.Text[19] == '!'
	                            && this.txtboxAllData2.Text[28] == '@'
	                            && this.txtboxAllData2.Text[34] == '#'
	                            && this.txtboxAllData2.Text[40] == '^'
	                            && this.txtboxAllData2.Text[49] == ','
	                            && this.txtboxAllData2.Text[58] == '~')
	                        {
	                            // As in Process1, 62 characters are parsed by Type3 and then
	                            // removed.
	                            string _str3_X2 = this.txtboxAllData2.Text.Substring(0, 62);

	                            if (_str3_X2.Length == 62)
	                            {
	                                this.Type3(_str3_X2);

	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 62), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData2.Text[0] == '&'
	                            && this.txtboxAllData2.Text[1] == '@'
	                            && this.txtboxAllData2.Text[8] == '$'
	                            && this.txtboxAllData2.Text[19] == '!'
	                            && this.txtboxAllData2.Text[28] == '@'
	                            && this.txtboxAllData2.Text[33] == '#'
	                            && this.txtboxAllData2.Text[38] == '^'
	                            && this.txtboxAllData2.Text[43] == '*')
	                        {
	                            string _str2_47 = this.txtboxAllData2.Text.Substring(0, 47);

	                            if (_str2_47.Length == 47)
	                            {
	                                this.Type2(_str2_47);

	                                // After the call, 47 characters, the whole layout, are
	                                // removed.
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 47), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData2.Text[0] == '&'
	                            && this.txtboxAllData2.Text[1] == '@'
	                            && this.txtboxAllData2.Text[8] == '$'
	                            && this.txtboxAllData2.Text[19] == '!'
	                            && this.txtboxAllData2.Text[28] == '@'
	                            && this.txtboxAllData2.Text[34] == '#'
	                            && this.txtboxAllData2.Text[40] == '^'
	                            && this.txtboxAllData2.Text[46] == '*'
	                            && this.txtboxAllData2.Text[52] == ';')
	                        {
	                            // This test comes after the 47-character one and before the
	                            // 52-character one, so a ';' at 52 makes the frame 53 characters
	                            // long.
	                            string _str2_X2 = this.txtboxAllData2.Text.Substring(0, 53);

	                            if (_str2_X2.Length == 53)
	                            {
	                                this.Type2(_str2_X2);

	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 53), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData2.Text[0] == '&'
	                            && this.txtboxAllData2.Text[1] == '@'
	                            && this.txtboxAllData2.Text[8] == '$'
	                            && this.txtboxAllData2.Text[19] == '!'
	                            && this.txtboxAllData2.Text[28] == '@'
	                            && this.txtboxAllData2.Text[34] == '#'
	                            && this.txtboxAllData2.Text[40] == '^'
	                            && this.txtboxAllData2.Text[46] == '*')
	                        {
	                            string _str2_X1 = this.txtboxAllData2.Text.Substring(0, 52);

	                            if (_str2_X1.Length == 52)
	                            {
	                                // 52-character frames without a ';' at 52; Type2's slice keeps
	                                // all 52 characters.
	                                this.Type2(_str2_X1);

	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 52), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData2.Text[0] == '&'
	                            && this.txtboxAllData2.Text[7] == '$'
	                            && this.txtboxAllData2.Text[18] == '!'
	                            && this.txtboxAllData2.Text[27] == '@'
	                            && this.txtboxAllData2.Text[33] == '#'
	                            && this.txtboxAllData2.Text[39] == ';')
	                        {
	                            // Type1 forms follow the '&@' tests and are told apart by '$' at 7
	                            // instead of 8.
	                            string _str1_X2 = this.txtboxAllData2.Text.Substring(0, 40);

	                            if (_str1_X2.Length == 40)
	                            {
	                                this.Type1(_str1_X2);

	                                this.SetToMainTextbox2(_str1_X2, true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData2.Text[0] == '&'
	                            && this.txtboxAllData2.Text[7] == '$'
	                            && this.txtboxAllData2.Text[18] == '!'
	                            && this.txtboxAllData2.Text[27] == '@'
	                            && this.txtboxAllData2.Text[33] == '#')
	                        {

	                            // 39-character Type1 form, without a ';'.
	                            string _str1_1 = this.txtboxAllData2.Text.Substring(0, 39);

	                            if (_str1_1.Length == 39)
	                            {
	                                this.Type1(_str1_1);

	                                this.SetToMainTextbox2(_str1_1, true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData2.Text[0] == '&'
	                            && this.txtboxAllData2.Text[7] == '$'
	                            && this.txtboxAllData2.Text[18] == '!'
	                            && this.txtboxAllData2.Text[27] == '@'
	                            && this.txtboxAllData2.Text[32] == '#')
	                        {
	                            // 38-character Type1 form, with '#' at 32.
	                            string _str1_2 = this.txtboxAllData2.Text.Substring(0, 38);

	                            if (_str1_2.Length == 38)
	                            {
	                                this.Type1(_str1_2);

	                                this.SetToMainTextbox2(_str1_2, true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData2.Text[0] == '*'
	                            && this.txtboxAllData2.Text[7] == '&'
	                            && this.txtboxAllData2.Text[13] == '/'
	                            && this.txtboxAllData2.Text[19] == '#')
	                        {
	                            // Type5 frames start with '*', so none of the '&' tests above can
	                            // match them.
	                            string str5 = this.txtboxAllData2.Text.Substring(0, 20);

	                            if (str5.Length == 20)
	                            {
	                                this.Type5(str5);

	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 20), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData2.Text[0] == '['
	                            && this.txtboxAllData2.Text[37] == ']')
	                        {
	                            // Bracketed text is removed without parsing, as in Process1.
	                            string str6 = this.txtboxAllData2.Text.Substring(0, 38);

	                            if (str6.Length == 38)
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 38), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData2.Text.Contains("&"))
	                        {
	                            // Same fallback as in Process1: drop everything up to the next
	                            // '&', or drop one character when '&' is already first.
	                            if (this.txtboxAllData2.Text.IndexOf('&') > 0)
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, this.txtboxAllData2.Text.IndexOf('&')), false);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox2(this.txtboxAllData2.Text.Substring(0, 1), false);
	                            }
	                        }
	                    }
	                }
	            }
	            catch 
	            {
	            }

	            // Waits 200 ms between passes, longer than the 60 ms in Process1.
	            await Task.Delay(200);
	        }
	    }

	    /// <summary>
	    /// The set to main textbox.
	    /// </summary>
	    /// <param name="text">
	    /// The text.
	    /// </param>
	    /// <param name="_Flag">
	    /// The _ flag.
	    /// </param>
	    private delegate void SetTextCallbackWriteToMainTextBox3(string text, bool _Flag);

	    /// <summary>
	    /// The set to main textbox.
	    /// </summary>
	    /// <param name="text">
	    /// The text.
	    /// </param>
	    /// <param name="_Flag">
	    /// The _ flag.
	    /// </param>
	    private void SetToMainTextbox3(string text, bool _Flag)
	    {
	        // Same marshalling as SetToMainTextbox1, for txtboxAllData3.
	        if (this.txtboxAllData3.InvokeRequired)
	        {
	            SetTextCallbackWriteToMainTextBox3 set = this.SetToMainTextbox3;
	            this.txtboxAllData3.Invoke(set, new object[] { text, _Flag });
	        }
	        else
	        {
	            try
	            {
	                // Cuts text.Length characters from the front of txtboxAllData3, or empties the
	                // box when fewer are left.
	                this.txtboxAllData3.Text = this.txtboxAllData3.Text.Remove(0, text.Length);
	            }
	            catch 
	            {
	                this.txtboxAllData3.Text = this.txtboxAllData3.Text.Remove(0, this.txtboxAllData3.Text.Length);
	            }
	        }
	    }

	    /// <summary>
	    /// The process 3 text of main text box.
	    /// </summary>
	    public async Task Process3TextOfMainTextBox()
	    {
	        // Polls txtboxAllData3 every 200 ms with the same layout order as
	        // Process2TextOfMainTextBox, except that there is no '[...]' branch.
	        while (true)
	        {
	            try
	            {
	                // Same 40-character threshold. A short buffer that starts like a long frame
	                // throws and is tried again on a later pass.
	                if (this.txtboxAllData3.Text.Length > 40)
	                {
	                    if (this.txtboxAllData3.Text != string.Empty)
	                    {
	                        if (this.txtboxAllData3.Text[0] == '&'
	                            && this.txtboxAllData3.Text[1] == '!'
	                            && this.txtboxAllData3.Text[8] == '$'
	                            && this.txtboxAllData3.Text[19] == '!'
	                            && this.txtboxAllData3.Text[28] == '@'
	                            && this.txtboxAllData3.Text[34] == '#'
	                            && this.txtboxAllData3.Text[40] == '^'
	                            && this.txtboxAllData3.Text[49] == ','
	                            && this.txtboxAllData3.Text[58] == '~')
	                        {
	                            string _str3_X2 = this.txtboxAllData3.Text.Substring(0, 62);

	                            if (_str3_X2.Length == 62)
	                            {
	                                this.Type3(_str3_X2);

	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 62), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData3.Text[0] == '&'
	                            && this.txtboxAllData3.Text[1] == '@'
	                            && this.txtboxAllData3.Text[8] == '$'
	                            && this.txtboxAllData3.Text[19] == '!'
	                            && this.txtboxAllData3.Text[28] == '@'
	                            && this.txtboxAllData3.Text[33] == '#'
	                            && this.txtboxAllData3.Text[38] == '^'
	                            && this.txtboxAllData3.Text[43] == '*')
	                        {
	                            string _str2_47 = this.txtboxAllData3.Text.Substring(0, 47);

	                            if (_str2_47.Length == 47)
	                            {
	                                // Here too the 47-character '&@' layout goes to Type2, which
	                                // reads four readings from it.
	                                this.Type2(_str2_47);

	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 47), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData3.Text[0] == '&'
	                            && this.txtboxAllData3.Text[1] == '@'
	                            && this.txtboxAllData3.Text[8] == '$'
	                            && this.txtboxAllData3.Text[19] == '!'
	                            && this.txtboxAllData3.Text[28] == '@'
	                            && this.txtboxAllData3.Text[34] == '#'
	                            && this.txtboxAllData3.Text[40] == '^'
	                            && this.txtboxAllData3.Text[46] == '*'
	                            && this.txtboxAllData3.Text[52] == ';')
	                        {
	                            string _str2_X2 = this.txtboxAllData3.Text.Substring(0, 53);

	                            if (_str2_X2.Length == 53)
	                            {
	                                // 53-character frame with a ';' at 52, which Type2 strips.
	                                this.Type2(_str2_X2);

	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 53), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData3.Text[0] == '&'
	                            && this.txtboxAllData3.Text[1] == '@'
	                            && this.txtboxAllData3.Text[8] == '$'
	                            && this.txtboxAllData3.Text[19] == '!'
	                            && this.txtboxAllData3.Text[28] == '@'
	                            && this.txtboxAllData3.Text[34] == '#'
	                            && this.txtboxAllData3.Text[40] == '^'
	                            && this.txtboxAllData3.Text[46] == '*')
	                        {
	                            string _str2_X1 = this.txtboxAllData3.Text.Substring(0, 52);

	                            if (_str2_X1.Length == 52)
	                            {
	                                this.Type2(_str2_X1);

	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 52), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData3.Text[0] == '&'
	                            && this.txtboxAllData3.Text[7] == '$'
	                            && this.txtboxAllData3.Text[18] == '!'
	                            && this.txtboxAllData3.Text[27] == '@'
	                            && this.txtboxAllData3.Text[33] == '#'
	                            && this.txtboxAllData3.Text[39] == ';')
	                        {
	                            string _str1_X2 = this.txtboxAllData3.Text.Substring(0, 40);

	                            if (_str1_X2.Length == 40)
	                            {
	                                // Type1 frame ending in a ';' at 39.
	                                this.Type1(_str1_X2);

	                                this.SetToMainTextbox3(_str1_X2, true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData3.Text[0] == '&'
	                            && this.txtboxAllData3.Text[7] == '$'
	                            && this.txtboxAllData3.Text[18] == '!'
	                            && this.txtboxAllData3.Text[27] == '@'
	                            && this.txtboxAllData3.Text[33] == '#')
	                        {

	                            string _str1_1 = this.txtboxAllData3.Text.Substring(0, 39);

	                            if (_str1_1.Length == 39)
	                            {
	                                this.Type1(_str1_1);

	                                this.SetToMainTextbox3(_str1_1, true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData3.Text[0] == '&'
	                            && this.txtboxAllData3.Text[7] == '$'
	                            && this.txtboxAllData3.Text[18] == '!'
	                            && this.txtboxAllData3.Text[27] == '@'
	                            && this.txtboxAllData3.Text[32] == '#')
	                        {
	                            string _str1_2 = this.txtboxAllData3.Text.Substring(0, 38);

	                            if (_str1_2.Length == 38)
	                            {
	                                this.Type1(_str1_2);

	                                this.SetToMainTextbox3(_str1_2, true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData3.Text[0] == '*'
	                            && this.txtboxAllData3.Text[7] == '&'
	                            && this.txtboxAllData3.Text[13] == '/'
	                            && this.txtboxAllData3.Text[19] == '#')
	                        {
	                            string str5 = this.txtboxAllData3.Text.Substring(0, 20);

	                            if (str5.Length == 20)
	                            {
	                                // Type5 frame of 20 characters.
	                                this.Type5(str5);

	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 20), true);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 1), false);
	                            }
	                        }
	                        else if (this.txtboxAllData3.Text.Contains("&"))
	                        {
	                            // Without a '[' branch, a buffer such as '[...]&...' loses
	                            // everything before its '&' here.
	                            if (this.txtboxAllData3.Text.IndexOf('&') > 0)
	                            {
	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, this.txtboxAllData3.Text.IndexOf('&')), false);
	                            }
	                            else
	                            {
	                                this.SetToMainTextbox3(this.txtboxAllData3.Text.Substring(0, 1), false);
	                            }
	                        }
	                    }
	                }
	            }
	            catch 
	            {
	            }

	            // Waits 200 ms between passes.
	            await Task.Delay(200);
	        }
	    }

	    /// <summary>
	    /// The display text.
	    /// </summary>
	    /// <param name="sender">
	    /// The sender.
	    /// </param>
	    /// <param name="e">
	    /// The e.
	    /// </param>
	    public void DisplayText(object sender, EventArgs e)
	    {
	        try
	        {
	            try
	            {
	                // CR and LF are removed before buffering, so chunks join end to end in the
	                // box, and the polling loops find frames by marker positions alone.
	                this.strRecieve = this.strRecieve.Replace("\r", "");

	                this.strRecieve = this.strRecieve.Replace("\n", "");

	                // The chunk is buffered and logged unless it contains all four words 'Save',
	                // 'Read', 'Data' and 'EEPROM'. A chunk holding only some of them is still
	                // passed on.
	                if (!this.strRecieve.Contains("Save") || !this.strRecieve.Contains("Read") || !this.strRecieve.Contains("Data") || !this.strRecieve.Contains("EEPROM"))
	                {
	                    // Routing depends on line counts: under 100 lines in txtboxAllData sends
	                    // the chunk there, and 101 to 199 lines sends it to txtboxAllData2. More
	                    // than 200 lines in txtboxAllData2 sends it to txtboxAllData3.
	                    if (this.txtboxAllData.Lines.Length < 100)
	                    {
	                        this.txtboxAllData.Text += this.strRecieve;
	                    }
	                    else if (this.txtboxAllData.Lines.Length > 100 && this.txtboxAllData.Lines.Length < 200)
	                    {
	                        this.txtboxAllData2.Text += this.strRecieve;
	                    }
	                    else if (this.txtboxAllData2.Lines.Length > 200)
	                    {
	                        this.txtboxAllData3.Text += this.strRecieve;
	                    }

	                    if (this.strRecieve != "\u001a" && this.strRecieve != string.Empty)
	                    {
	                        File.AppendAllText(
	                            this.FileAddress,
	                            this.strRecieve.Replace("\u001a", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty) + Environment.NewLine);
	                    }
	                }
	            }
	            catch
	            {
	            }

	            // strRecieve is emptied even when the inner try failed, so the field does not
	            // carry this chunk into a later call.
	            this.strRecieve = string.Empty;
	        }
	        catch 
	        {
	        }
	    }

	    /// <summary>
	    /// The serial port 1_ data received.
	    /// </summary>
	    /// <param name="sender">
	    /// The sender.
	    /// </param>
	    /// <param name="e">
	    /// The e.
	    /// </param>
	    public void serialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
	    {
	        try
	        {
	            // ReadLine blocks on the port's event thread until a whole line has arrived and
	            // returns it without the NewLine text. If _UiContext was null at construction,
	            // Post below throws and the catch drops the line.
	            string line = this.serialPort1.ReadLine();

	            // The line is handed to the thread that created the text boxes, where TCP chunks
	            // are buffered too, and DisplayText reads it there from strRecieve.
	            this._UiContext.Post(
	                state =>
	                {
	                    this.strRecieve = line;

	                    if (this.strRecieve != "\u001a" && this.strRecieve != string.Empty)
	                    {
	                        this.ProgressCounter++;
	                    }

	                    this.DisplayText(sender, e);
	                },
	                null);
	        }
	        catch
	        {
	        }
	    }

	    /// <summary>
	    /// The server_ data received.
	    /// </summary>
	    /// <param name="sender">
	    /// The sender.
	    /// </param>
	    /// <param name="e">
	    /// The e.
	    /// </param>
	    public void server_DataReceived(object sender, SimpleTCP.Message e)
	    {
	        // The TCP server raises this on its own threads. The chunk is re-sent with the same
	        // arguments to the thread that created the text boxes, one chunk at a time.
	        if (System.Threading.SynchronizationContext.Current != this._UiContext)
	        {
	            // The posted call runs this method again on the context's thread. Post does not
	            // wait, so the TCP thread returns at once. When both contexts are null they
	            // compare equal, and the chunk is handled on the calling thread.
	            this._UiContext.Post(state => this.server_DataReceived(sender, e), null);
	            return;
	        }

	        try
	        {
	            // The whole MessageString becomes strRecieve; unlike the serial path, no ReadLine
	            // splits it, so the chunk is buffered as it arrived.
	            this.strRecieve = e.MessageString;

	            if (this.strRecieve != "\u001a" && this.strRecieve != string.Empty)
	            {
	                this.ProgressCounter++;
	            }

	            // default(EventArgs) passes null as the event arguments.
	            this.DisplayText(sender, default(EventArgs));
	        }
	        catch 
	        {
	        }
	    }

	    /// <summary>
	    /// The csv_dir_detection.
	    /// </summary>
	    /// <param name="csv_path">
	    /// The csv_path.
	    /// </param>
	    public void csv_dir_detection(string csv_path)
	    {
	    }
	}
}
