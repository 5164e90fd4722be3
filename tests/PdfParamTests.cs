/*
 * Checks that PdfParam's joined parameter strings split back to the same arrays, and that a layout
 * saved with setting_add is restored by setting_read after its fields were changed. TestEnv.Init
 * runs in the constructor, and xUnit builds a new instance for each test, so it runs before each
 * one.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace tegami.Tests
{
    public class PdfParamTests
    {
        public PdfParamTests() { TestEnv.Init(); }

        [Fact]
        public void Arrays_read_back_exactly_what_was_joined()
        {
            // Each item holds something that could break a one-line script literal or the
            // separator: an empty item, quotes, a comma, a backslash, CRLF, a closing script tag
            // and U+2028.
            string[] texts = { "", "a'b", "c,d", "e\"f\\g", "改行\r\nあ", "</script>", "\u2028x" };
            string joined = PdfParam.ParamStrJoin(texts);
            // One line that fits in a script literal: the page script and the export file hold it.
            Assert.DoesNotContain("\n", joined);
            Assert.DoesNotContain("</", joined);
            Assert.Equal(texts, PdfParam.StrSplitStr(joined));

            int[] ints = { -3, 0, 42 };
            Assert.Equal(ints, PdfParam.StrSplitInt(PdfParam.ParamIntJoin(ints)));
            double[] dbls = { -1.5, 0.1, 123.456, 1e-7 };
            Assert.Equal(dbls, PdfParam.StrSplitDbl(PdfParam.ParamDblJoin(dbls)));
            // An empty array must split back to no items, not to one empty string, which texts
            // above shows is also a valid item.
            Assert.Empty(PdfParam.StrSplitStr(PdfParam.ParamStrJoin(new string[0])));
            Assert.Empty(PdfParam.StrSplitInt(PdfParam.ParamIntJoin(new int[0])));
        }

        [Fact]
        public void A_saved_layout_reads_back_what_was_saved()
        {
            string text = "it's, \"quoted\"";
            // The text has a comma, an apostrophe and quotes. It goes into a double, into element
            // 3 of a string array and into a plain string.
            TestEnv.Gen("_dest_adr_x=12.5&inx=0&gen_flag=false");
            TestEnv.Gen("_string_font_ary=" + Uri.EscapeDataString(text) + "&inx=3&gen_flag=false");
            TestEnv.Gen("_string10=" + Uri.EscapeDataString(text) + "&inx=0&gen_flag=false");
            Assert.StartsWith("setting_add,", TestEnv.Gen("setting_add=" + Uri.EscapeDataString("年賀状") + "&inx=0&gen_flag=false"));
            long id = PdfParam._set_id;

            // Every saved field is overwritten here, so the asserts below pass only if
            // setting_read restores them.
            TestEnv.Gen("_dest_adr_x=40&inx=0&gen_flag=false");
            TestEnv.Gen("_string_font_ary=ipag&inx=3&gen_flag=false");
            TestEnv.Gen("_string10=&inx=0&gen_flag=false");
            Assert.StartsWith("setting_read,", TestEnv.Gen("setting_read=" + id + "&inx=0&gen_flag=false"));

            Assert.Equal(12.5, PdfParam._dest_adr_x);
            Assert.Equal(text, PdfParam._string_font_ary[3]);
            Assert.Equal(text, PdfParam._string10);
            // The layout name reaches the option list HTML-encoded.
            Assert.Contains(System.Net.WebUtility.HtmlEncode("年賀状"), PdfParam._set_option_ary_str);
        }
    }
}
