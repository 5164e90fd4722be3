/*
 * Sends the register requests through TestEnv.Reg and TestEnv.Gen as the page sends them and
 * checks the replies. The tests cover settings export and import, recipient update, delete and
 * search, saved-layout update, move and delete, and sender registration. The helpers Gen and Shown
 * parse replies as the page does, so the asserts compare the list a user would see. Random tags
 * and names keep rows left by other tests out of searches and lists.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace tegami.Tests
{
    /// <summary>The registers as the page uses them: settings files, recipients, saved layouts, the sender.</summary>
    public class RegTests
    {
        public RegTests() { TestEnv.Init(); }

        /// <summary>A gen_cal request, its reply split as the page splits it: result, layout options, selected id.</summary>
        static string[] Gen(string param, string val)
        {
            // Only the part before the first '|' is kept. Split on ',', it gives [0] the command,
            // [1] the options HTML and [2] the selected id.
            return TestEnv.Gen(param + "=" + Uri.EscapeDataString(val) + "&inx=0&gen_flag=false").Split('|')[0].Split(',');
        }

        /// <summary>The layout list the page draws from a reply: names in order, the selected one starred.</summary>
        static string[] Shown(string[] reply)
        {
            // For example, options 5 "a" and 6 "b" with reply[2] "6" give ["a", "*b"].
            return Regex.Matches(reply[1], "<option value=\"(\\d+)\">([^<]*)</option>").Cast<Match>()
                .Select(m => (m.Groups[1].Value == reply[2] ? "*" : "") + WebUtility.HtmlDecode(m.Groups[2].Value)).ToArray();
        }

        /// <summary>A recipient's first 30 fields as the form joins them: the form adds three picture flags,
        /// the edit read gives back three (empty) pictures.</summary>
        static string Dest(string tag, string sei, string mei, string note)
        {
            // Unset fields stay null. string.Join writes null as an empty item.
            var d = new string[30];
            d[0] = tag; d[3] = sei; d[4] = mei; d[5] = "様"; d[18] = "100-0001"; d[19] = "東京都千代田区1-1"; d[29] = note;
            return string.Join("|", d);
        }

        [Fact]
        public void Exported_settings_come_back_on_import_with_Japanese_text_intact()
        {
            Directory.CreateDirectory(PdfParam._import_export_folder); // as Main does
            // memo.txt sits in the export folder but is not a settings file, so Import_fsearch
            // must leave it out.
            File.WriteAllText(PdfParam._import_export_folder + "memo.txt", "not settings\n");
            string note = "謹賀新年・令和七年";
            Gen("_note4", note);
            Gen("_paper_free_hori", "123");
            Assert.Equal("OK", GenerateSendHtml.Export("fn=export.txt"));
            // Both values are changed after the export, so the asserts pass only if Import
            // restores 123 and the note.
            Gen("_note4", "変更");
            Gen("_paper_free_hori", "100");

            string files = GenerateSendHtml.Import_fsearch("");
            Assert.DoesNotContain("memo", files);
            // The file name for Import is the option's value from the list, not built by the test.
            string fn = Regex.Match(files, "<option value=\"([^\"]+)\">export.txt</option>").Groups[1].Value;
            Assert.Equal("OK", GenerateSendHtml.Import("fn=" + fn));
            Assert.Equal(123, PdfParam._paper_free_hori);
            Assert.Equal(note, PdfParam._note4);
            // PdfParam is shared static state, so the note is cleared for the other tests.
            Gen("_note4", "");
        }

        [Fact]
        public void A_recipient_update_or_delete_touches_that_row_only_and_the_search_lists_the_matches()
        {
            // The same 10-hex-digit tag goes in field 0 of all three rows, so a search on it finds
            // only this test's rows.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 10);
            var id = new[] { Dest(tag, "山田", "太郎", ""), Dest(tag, "佐藤", "次郎", ""), Dest(tag, "鈴木", "花子", "") }
                .Select(d => TestEnv.Reg("dest_reg=" + Uri.EscapeDataString(d + "|0|0|0"))).ToArray();
            string moved = Dest(tag, "山田", "次郎", "転居\n新住所へ");
            // The update carries a note with a line break. The id returned by dest_reg is sent as
            // inx.
            TestEnv.Reg("dest_update=" + Uri.EscapeDataString(moved + "|0|0|0") + "&inx=" + id[0]);
            TestEnv.Reg("dest_del_btn_clk=dummy&inx=" + id[1]);
            Assert.Equal(moved + "|||", TestEnv.Reg("dest_edit_btn_clk=" + id[0]));
            // The third row is untouched by the update and delete of the other two.
            Assert.Equal(Dest(tag, "鈴木", "花子", "") + "|||", TestEnv.Reg("dest_edit_btn_clk=" + id[2]));

            var terms = new string[20];
            // Trace: row 0 is now 山田次郎 and matches, row 1 (佐藤次郎) is deleted, and row 2 (鈴木花子)
            // lacks 次郎. So only id[0] is listed, with count "1".
            terms[0] = tag; terms[1] = "  "; terms[3] = "次郎";   // a term of spaces only is no term
            string[] list = TestEnv.Reg("dest_list_srch=" + Uri.EscapeDataString(string.Join("|", terms) + "^" + string.Join("|", PdfParam._dsp_item_chk_ary))).Split('|');
            // list[0] is the table HTML, with one tbl_tr_<id> per row. list[1] is the row count.
            Assert.Equal(new[] { id[0] }, Regex.Matches(list[0], "tbl_tr_(\\d+)").Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.Equal("1", list[1]);
            // Removes the rows this test left behind.
            TestEnv.Reg("dest_del_btn_clk=dummy&inx=" + id[0]);
            TestEnv.Reg("dest_del_btn_clk=dummy&inx=" + id[2]);
        }

        [Fact]
        public void A_saved_layout_is_updated_moved_and_deleted_in_the_list_the_page_draws()
        {
            string a = "年賀" + Guid.NewGuid().ToString("N").Substring(0, 8), b = a + "暑中", a2 = a + "改";
            string idA = Gen("setting_add", a)[2];
            string[] r = Gen("setting_add", b);
            string idB = r[2];
            // The two layouts just added are the last two entries (a, then the starred b). others
            // is everything before them, so the asserts below look only at this test's entries.
            var others = Shown(r).Take(Shown(r).Length - 2).ToList();

            // As on the page: read the layout, change a setting, update it under a new name.
            Gen("setting_read", idA);
            Gen("_paper_free_verti", "77");
            // setting_update takes "id,name".
            r = Gen("setting_update", idA + "," + a2);
            Assert.Equal("setting_update", r[0]);
            Assert.Equal(others.Concat(new[] { "*" + a2, b }), Shown(r));
            Gen("_paper_free_verti", "100");
            // Reading the layout again after changing the field back returns 77, so setting_update
            // saved the current settings.
            Gen("setting_read", idA);
            Assert.Equal(77, PdfParam._paper_free_verti);

            // The page's own setting_update, run in node, sends a new name with & = ' in it whole.
            string sent = TestEnv.Node(HtmlText2.IndexStr(), "setting_update", "var elems = { setting_sel: { value: '" + idA
                + "', selectedIndex: 0, options: [{ text: '' }] } }, document = { getElementById: function(id) { return elems[id]; } };\n"
                + "var window = { prompt: function() { return \"" + a2 + "&A=B'C\"; } };\n"
                + "function gen_cal(param, val, inx) { console.log(val); }\nsetting_update();");
            // sent is what the page's setting_update passed to gen_cal, printed by node. The list
            // shows &, = and ' as the full-width ＆, ＝ and ’, with the rest of the name kept.
            r = Gen("setting_update", sent);
            Assert.Equal(others.Concat(new[] { "*" + a2 + "＆A＝B’C", b }), Shown(r));
            // Restores the plain name a2 for the moves below.
            r = Gen("setting_update", idA + "," + a2);

            // 上へ then 下へ: the moved layout stays selected, and the page sends the id it shows.
            r = Gen("setting_up_dwn", idB + ",up");
            Assert.Equal(others.Concat(new[] { "*" + b, a2 }), Shown(r));
            // The id comes from the reply, not from idB.
            r = Gen("setting_up_dwn", r[2] + ",dwn");
            Assert.Equal(others.Concat(new[] { a2, "*" + b }), Shown(r));
            // idB is taken from the last reply, because the final delete uses it.
            idB = r[2];
            r = Gen("setting_delete", idA);
            Assert.Equal(others.Concat(new[] { b }), Shown(r));
            // Deleting both layouts leaves exactly the entries that were there before.
            Assert.Equal(others, Shown(Gen("setting_delete", idB)));
        }

        [Fact]
        public void A_registered_sender_reads_back_and_registering_again_updates_it()
        {
            var from = Enumerable.Repeat("", 36).ToArray();
            from[0] = "差出"; from[1] = "一郎"; from[10] = "231-0000"; from[11] = "神奈川県横浜市中区";
            from[28] = "3"; from[29] = "#000000"; from[30] = "#ffffff"; from[31] = "0"; from[35] = "15";
            string id = TestEnv.Reg("from_reg=" + Uri.EscapeDataString(string.Join("|", from)) + "&inx=0");
            Assert.Equal(string.Join("|", from), TestEnv.Reg("from_reg_read=" + id));

            from[1] = "二郎"; from[21] = "転居しました\n新年もよろしく"; from[28] = "5";
            // Registering again with inx=0 returns the same id, and the read shows the new fields,
            // including a line break and a changed number.
            Assert.Equal(id, TestEnv.Reg("from_reg=" + Uri.EscapeDataString(string.Join("|", from)) + "&inx=0"));
            Assert.Equal(string.Join("|", from), TestEnv.Reg("from_reg_read=" + id));
        }
    }
}
