// Stand-in for Microsoft.Reporting.WinForms (Microsoft's ReportViewer), which NuGet does not serve
// here. It is a plain stand-in, not a renderer: it reads the report definition (.rdlc) from the
// manifest resource that ReportEmbeddedResource names, refuses parameters that the report does not
// declare, and shows as text the parameters' values and the rows of the report's DataSet, in the
// columns that its Fields name. Charts, tables and layout are not drawn.
namespace Microsoft.Reporting.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Linq;

    /// <summary>
    /// The control that shows a local report.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly TextBox output = new TextBox
        {
            Multiline = true,
            ReadOnly = true,
            WordWrap = false,
            ScrollBars = ScrollBars.Both,
            Dock = DockStyle.Fill
        };

        public ReportViewer()
        {
            this.LocalReport = new LocalReport();
            this.Controls.Add(this.output);
        }

        /// <summary>
        /// Gets the report shown.
        /// </summary>
        public LocalReport LocalReport { get; private set; }

        /// <summary>
        /// Shows the report's parameters and rows, or the error that keeps them from being shown.
        /// </summary>
        public void RefreshReport()
        {
            this.output.Text = this.LocalReport.Render();
        }
    }

    /// <summary>
    /// A report definition with its data sources and parameter values.
    /// </summary>
    public class LocalReport
    {
        private XElement definition;

        private string embeddedResource;

        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        /// <summary>
        /// Gets the data sources, matched by name to the report's DataSets.
        /// </summary>
        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();

        /// <summary>
        /// Gets or sets the name of the manifest resource, in the assembly that sets it, that
        /// holds the report definition.
        /// </summary>
        public string ReportEmbeddedResource
        {
            get
            {
                return this.embeddedResource;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                using (Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(value))
                {
                    if (stream == null)
                    {
                        throw new FileNotFoundException("No embedded report definition is named " + value + ".");
                    }

                    this.definition = XElement.Load(stream);
                }

                this.embeddedResource = value;
            }
        }

        /// <summary>
        /// Sets parameter values; a parameter that the report does not declare is refused.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> values)
        {
            List<string> declared = this.Elements("ReportParameter").Select(p => (string)p.Attribute("Name")).ToList();
            foreach (ReportParameter parameter in values)
            {
                if (!declared.Contains(parameter.Name))
                {
                    throw new ArgumentException("The report does not declare the parameter " + parameter.Name + ".");
                }

                this.parameters.RemoveAll(p => p.Name == parameter.Name);
                this.parameters.Add(parameter);
            }
        }

        internal string Render()
        {
            StringBuilder text = new StringBuilder();
            foreach (ReportParameter parameter in this.parameters)
            {
                text.AppendLine(parameter.Name + ": " + parameter.Value);
            }

            foreach (XElement dataSet in this.Elements("DataSet"))
            {
                string name = (string)dataSet.Attribute("Name");
                DataTable table = this.DataSources.Where(s => s.Name == name).Select(s => s.Value as DataTable).FirstOrDefault();
                if (table == null)
                {
                    return "No data source is named " + name + ".";
                }

                List<string> fields = dataSet.Descendants().Where(e => e.Name.LocalName == "DataField").Select(e => e.Value).ToList();
                string missing = fields.FirstOrDefault(f => !table.Columns.Contains(f));
                if (missing != null)
                {
                    return "The field " + missing + " is no column of the data source " + name + ".";
                }

                text.AppendLine().AppendLine(string.Join("\t", fields));
                foreach (DataRow row in table.Rows)
                {
                    text.AppendLine(string.Join("\t", fields.Select(f => row[f])));
                }
            }

            return text.ToString();
        }

        private IEnumerable<XElement> Elements(string localName)
        {
            return this.definition.Descendants().Where(e => e.Name.LocalName == localName);
        }
    }

    /// <summary>
    /// A named source of rows for a report DataSet.
    /// </summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }

    /// <summary>
    /// A named value for a report parameter.
    /// </summary>
    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }
}
