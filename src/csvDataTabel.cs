namespace BelteRen
{
	using System.Data;

	/// <summary>
	/// The data set of the readings and of the device's WiFi replies.
	/// </summary>
	public class csvDataTabel : DataSet
	{
	    /// <summary>
	    /// The readings, one row a frame, in the column order of DatabaseTools' Rows.Add calls.
	    /// </summary>
	    public class FromFileDataTable : DataTable
	    {
	        /// <summary>
	        /// Initializes a new instance of the <see cref="FromFileDataTable"/> class.
	        /// </summary>
	        public FromFileDataTable()
	            : base("FromFile")
	        {
	            // datetimeS holds the Persian date-time, datetimeM the device's own date-time.
	            foreach (string column in new[] { "DevId", "datetimeS", "datetimeM", "Type", "Temp", "Hum", "Sensor1", "Sensor2", "Sensor3", "Sensor4", "Flag" })
	            {
	                this.Columns.Add(column);
	            }
	        }
	    }

	    /// <summary>
	    /// The networks of a WiFi scan (CWLAP) reply.
	    /// </summary>
	    public class Wifi_SSID_ListDataTable : DataTable
	    {
	        /// <summary>
	        /// Initializes a new instance of the <see cref="Wifi_SSID_ListDataTable"/> class.
	        /// </summary>
	        public Wifi_SSID_ListDataTable()
	            : base("Wifi_SSID_List")
	        {
	            foreach (string column in new[] { "Mark", "SSID", "Signal" })
	            {
	                this.Columns.Add(column);
	            }
	        }
	    }

	    /// <summary>
	    /// The device's network settings from a NETSET reply.
	    /// </summary>
	    public class Wifi_Setting_ListDataTable : DataTable
	    {
	        /// <summary>
	        /// Initializes a new instance of the <see cref="Wifi_Setting_ListDataTable"/> class.
	        /// </summary>
	        public Wifi_Setting_ListDataTable()
	            : base("Wifi_Setting_List")
	        {
	            foreach (string column in new[] { "Mark", "SSID", "Password", "Mode", "IP", "SubnetMask", "Gateway", "DNS", "ServerIP", "ServerPort", "Status" })
	            {
	                this.Columns.Add(column);
	            }
	        }
	    }
	}
}
