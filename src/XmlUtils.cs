using System.Linq;

namespace SmartRezultate.common
{
    /// <summary>
    /// XML generation utilities.
    /// </summary>
    public static class XmlUtils
    {
        /// <summary>
        /// Builds one line indented by tabNumber tabs. For example, (2, "a", "x") gives "\t\ta"
        /// wrapped as &lt;a&gt;x&lt;/a&gt;. Content is escaped but the tag is not, and a null
        /// content fails in Escape.
        /// </summary>
        public static string GenerateXmlRow(int tabNumber, string tag, string content)
        {
            var xml = string.Concat(Enumerable.Repeat("\t", tabNumber));
            xml += $"<{tag}>{content.Escape()}</{tag}>";

            return xml;
        }

        /// <summary>
        /// Escapes content for XML: &amp;, &lt;, &gt;, " and '. A null content throws.
        /// </summary>
        public static string Escape(this string content)
        {
            return content.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }
    }
}
