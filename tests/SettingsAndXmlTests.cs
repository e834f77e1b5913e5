/*
 * Checks the settings file writer and the XML row helper by comparing their output to exact
 * expected text.
 */
using System;
using System.IO;
using System.Linq;
using SmartRezultate.common;
using Xunit;

namespace SmartRezultate.common.Tests
{
    public class SettingsAndXmlTests
    {
        [Fact]
        public void SaveFileWritesTheFiveSettingsEncryptedInOrder()
        {
            // A caller makes the SmartRezultate folder first.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SmartRezultate");
            Directory.CreateDirectory(folder);
            SaveFirstIniFile.SaveFile();
            string[] lines = File.ReadAllLines(Path.Combine(folder, "settings.ini"));
            // Comparing against Crypt.Encrypt of each plain line works because the encryption is
            // deterministic; the next assert confirms that no plain text reached the file.
            Assert.Equal(new[] { "SaveLog=false", "Pdata=false", "Adata=false", "Rdata=false", "Udata=false" }.Select(Crypt.Encrypt), lines);
            Assert.DoesNotContain(lines, line => line.Contains("false"));
        }

        [Fact]
        public void GenerateXmlRowIndentsAndEscapesTheContent()
        {
            // Level 2 gives two leading tabs, and each of the five XML special characters is
            // replaced by its entity.
            Assert.Equal("\t\t<result>a &lt; b &amp;&amp; &quot;c&quot; &apos;d&apos; &gt;</result>", XmlUtils.GenerateXmlRow(2, "result", "a < b && \"c\" 'd' >"));
        }
    }
}
