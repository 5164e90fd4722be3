/*
 * Makes one PDF through TestEnv the way the page does and inspects it with pdftotext and pdffonts.
 * The tests check the postcard page size, that every word lies on the page, that both fonts are
 * embedded, and that an unrecognised licence leaves Sample on each page. Made caches the path in a
 * static field, so the PDF is built once per process and later tests reuse it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace tegami.Tests
{
    /// <summary>PDFs made as the page makes them: a recipient and a sender registered, the list read, PDF作成する ticked.</summary>
    public class PdfTests
    {
        /// <summary>
        /// Null until Made first runs.
        /// </summary>
        static string pdf;

        public PdfTests() { TestEnv.Init(); }

        static string Made()
        {
            if (pdf != null) return pdf;
            // A recipient has 33 pipe-separated fields. Fields 30–32 are the three picture flags,
            // sent as "0" as RegTests does with "|0|0|0".
            var dest = Enumerable.Repeat("", 33).ToArray();
            dest[0] = "友人"; dest[3] = "山田"; dest[4] = "太郎"; dest[5] = "様";
            dest[18] = "100-0001"; dest[19] = "東京都千代田区千代田1-1/千代田ハイツ101";
            dest[30] = dest[31] = dest[32] = "0";
            TestEnv.Reg("dest_reg=" + Uri.EscapeDataString(string.Join("|", dest)));
            // The sender has 36 fields. Besides the names and address, its numeric and colour
            // fields are given explicit values.
            var from = Enumerable.Repeat("", 36).ToArray();
            from[0] = "鈴木"; from[1] = "花子"; from[10] = "231-0000"; from[11] = "神奈川県横浜市中区";
            from[28] = "3"; from[29] = "#000000"; from[30] = "#ffffff"; from[31] = "0"; from[35] = "15";
            TestEnv.Reg("from_reg=" + Uri.EscapeDataString(string.Join("|", from)));
            // new string[20] joins to 20 empty search terms. The display-item flags follow after
            // '^'.
            TestEnv.Reg("dest_list_srch=" + Uri.EscapeDataString(string.Join("|", new string[20]) + "^" + string.Join("|", PdfParam._dsp_item_chk_ary)));
            TestEnv.Gen("_dest_adr_font=ipam&inx=0&gen_flag=false");
            TestEnv.Gen("_note4=" + Uri.EscapeDataString("迎春\n\n賀正") + "&inx=0&gen_flag=false");   // a note with an empty line
            // Unlike the settings requests, this one has gen_flag=true. NextPdf returns the path
            // of the file it yields.
            pdf = TestEnv.NextPdf("_pdf_flag=1&inx=0&gen_flag=true");
            return pdf;
        }

        [Fact]
        public void The_initial_layout_puts_each_part_inside_a_postcard()
        {
            string bbox = TestEnv.Run("pdftotext", "-bbox \"" + Made() + "\" -");
            var page = Regex.Match(bbox, "<page width=\"([\\d.]+)\" height=\"([\\d.]+)\"");
            double w = double.Parse(page.Groups[1].Value, CultureInfo.InvariantCulture);
            double h = double.Parse(page.Groups[2].Value, CultureInfo.InvariantCulture);
            // Postcard size in points: 100 mm × 72 / 25.4 ≈ 283.5 wide and 148 mm ≈ 419.5 high,
            // compared to one decimal place.
            Assert.Equal(100 * 72 / 25.4, w, 1);
            Assert.Equal(148 * 72 / 25.4, h, 1);

            // Groups 1–4 are xMin, yMin, xMax and yMax, and may be negative. Group 5 is the word's
            // text.
            var words = Regex.Matches(bbox, "<word xMin=\"([-\\d.]+)\" yMin=\"([-\\d.]+)\" xMax=\"([-\\d.]+)\" yMax=\"([-\\d.]+)\">([^<]*)</word>")
                .Cast<Match>().ToList();
            // Words are joined without spaces and each character is checked alone, so the check
            // holds however pdftotext splits or orders the words.
            string text = string.Concat(words.Select(m => m.Groups[5].Value));
            foreach (char c in "1000001東京都千代田区山田太郎様千代田ハイツ鈴木花子2310000神奈川県横浜市中郵便はがき迎春賀正")
                Assert.Contains(c.ToString(), text);
            // The "Sample" mark is drawn at fixed places, partly past the page.
            foreach (var m in words.Where(m => !"Sample".Contains(m.Groups[5].Value)))
            {
                double[] v = Enumerable.Range(1, 4).Select(i => double.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray();
                // m.Value is the failure message, so a failure names the word that leaves the
                // page.
                Assert.True(v[0] >= 0 && v[1] >= 0 && v[2] <= w && v[3] <= h, m.Value);
            }
        }

        [Fact]
        public void The_address_and_the_names_embed_their_own_fonts()
        {
            string fonts = TestEnv.Run("pdffonts", "\"" + Made() + "\"");
            // '.' does not cross a newline, so "yes" (the embedded column) must be on that font's
            // own row.
            Assert.Matches("IPAMincho.*\\byes\\b", fonts);
            Assert.Matches("IPAGothic.*\\byes\\b", fonts);
        }

        [Fact]
        public void No_licence_made_here_passes_and_every_page_shows_Sample()
        {
            // SerialNo creates SerialNo.ini when it is missing. A second call must leave its
            // contents unchanged.
            File.Delete("SerialNo.ini");
            License.SerialNo();
            string serial = File.ReadAllText("SerialNo.ini");
            License.SerialNo();
            Assert.Equal(serial, File.ReadAllText("SerialNo.ini"));
            Assert.False(License.Check());

            // The signature is well formed but made with a fresh random key, so Check must still
            // reject it.
            using (var rsa = new RSACryptoServiceProvider(2048))
            {
                byte[] sign = rsa.SignData(Encoding.ASCII.GetBytes(serial.Trim()), new SHA256CryptoServiceProvider());
                File.WriteAllText("License.ini", Convert.ToBase64String(sign));
            }
            try
            {
                Assert.False(License.Check());
                // Made registers the recipient and sender if this test runs first. Otherwise it
                // returns the cached path.
                Made();
                // _pdf_front_back=2 gives a two-page PDF. pdftotext ends each page with a form
                // feed, so the count of 2 means two pages, and Take(2) drops the empty piece after
                // the last one.
                string text = TestEnv.Run("pdftotext", "\"" + TestEnv.NextPdf("_pdf_front_back=2&inx=0&gen_flag=true") + "\" -");
                string[] pages = text.Split('\f').Take(2).ToArray();
                Assert.Equal(2, Regex.Matches(text, "\f").Count);
                Assert.All(pages, page => Assert.Contains("Sample", page));
            }
            finally
            {
                // Resets _pdf_front_back to 0 and removes the licence, so later tests in the same
                // process do not inherit them.
                File.Delete("License.ini");
                TestEnv.Gen("_pdf_front_back=0&inx=0&gen_flag=false");
            }
        }
    }
}
