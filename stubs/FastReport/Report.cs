// Stand-in for the FastReport report renderer (not served by NuGet for net48): a report template of
// text objects whose "[Source.Property]" expressions are filled from the registered data, shown
// as lines of text, each in its font size, on a PreviewControl. No layout, printing or export.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FastReport
{
    public class Report : IDisposable
    {
        private const float DEFAULT_FONT_SIZE = 10f;

        private readonly Dictionary<string, IEnumerable> data = new Dictionary<string, IEnumerable>();
        private XElement template = new XElement("Report");

        public Preview.PreviewControl Preview { get; set; }

        /// <summary>
        /// A template: TextObject elements with Text and FontSize, and DataBand elements whose
        /// text objects repeat for each row of their DataSource.
        /// </summary>
        public void Load(Stream stream)
        {
            template = XElement.Load(stream);
        }

        public void RegisterData(IEnumerable rows, string name)
        {
            data[name] = rows;
        }

        /// <summary>
        /// Fills the template and shows it on Preview, or in a window of its own when there is none.
        /// </summary>
        public void Show()
        {
            List<KeyValuePair<string, float>> lines = new List<KeyValuePair<string, float>>();
            foreach (XElement element in template.Elements())
            {
                if (element.Name == "DataBand")
                {
                    string source = (string)element.Attribute("DataSource");
                    foreach (object row in Rows(source))
                    {
                        foreach (XElement text in element.Elements("TextObject"))
                        {
                            lines.Add(Fill(text, source, row));
                        }
                    }
                }
                else if (element.Name == "TextObject")
                {
                    lines.Add(Fill(element, null, null));
                }
            }
            if (Preview == null)
            {
                Form window = new Form { Text = "Preview", Width = 900, Height = 700 };
                Preview = new Preview.PreviewControl { Dock = DockStyle.Fill };
                window.Controls.Add(Preview);
                window.Show();
            }
            Preview.ShowPage(lines);
        }

        private IEnumerable<object> Rows(string source)
        {
            IEnumerable rows;
            return data.TryGetValue(source ?? "", out rows) && rows != null ? rows.Cast<object>() : Enumerable.Empty<object>();
        }

        private KeyValuePair<string, float> Fill(XElement text, string bandSource, object bandRow)
        {
            string value = Evaluate((string)text.Attribute("Text") ?? "", bandSource, bandRow);
            float size;
            if (!float.TryParse(Evaluate((string)text.Attribute("FontSize") ?? "", bandSource, bandRow), NumberStyles.Float, CultureInfo.CurrentCulture, out size) || size <= 0)
            {
                size = DEFAULT_FONT_SIZE;
            }
            return new KeyValuePair<string, float>(value, size);
        }

        /// <summary>
        /// Replaces each [Source.Property] with the property of the band's row, or of the source's
        /// first row outside its band.
        /// </summary>
        private string Evaluate(string expression, string bandSource, object bandRow)
        {
            return Regex.Replace(expression, @"\[(\w+)\.(\w+)\]", m =>
            {
                object row = m.Groups[1].Value == bandSource ? bandRow : Rows(m.Groups[1].Value).FirstOrDefault();
                var property = row == null ? null : row.GetType().GetProperty(m.Groups[2].Value);
                object value = property == null ? null : property.GetValue(row, null);
                return value is DateTime ? ((DateTime)value).ToString("dd.MM.yyyy") : Convert.ToString(value);
            });
        }

        public void Dispose()
        {
        }
    }
}
