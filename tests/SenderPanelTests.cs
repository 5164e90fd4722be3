/*
 * Compares the _from_ names that the sender panel page passes to gen_cal with the _from_ columns
 * of the config table in ./db/config_V20.db. It then sends a value for each name and reads the
 * PdfParam static field of the same name by reflection to confirm the change arrived, restoring
 * the old value after each one.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace tegami.Tests
{
    public class SenderPanelTests
    {
        public SenderPanelTests() { TestEnv.Init(); }

        [Fact]
        public void Every_sender_layout_column_has_a_control_whose_change_reaches_PdfParam()
        {
            // The regex takes the first argument of each gen_cal call when it starts with _from_,
            // de-duplicated and sorted for the comparison.
            var sent = Regex.Matches(HtmlText4.IndexStr(), @"gen_cal\(\s*'(_from_\w+)'").Cast<Match>()
                .Select(m => m.Groups[1].Value).Distinct().OrderBy(n => n).ToList();
            var columns = new List<string>();
            using (var con = new SQLiteConnection("Data Source=./db/config_V20.db"))
            {
                con.Open();
                using (var cmd = new SQLiteCommand("PRAGMA table_info(config)", con))
                using (var dr = cmd.ExecuteReader())
                    while (dr.Read())
                        if (((string)dr["name"]).StartsWith("_from_")) columns.Add((string)dr["name"]);
            }
            // As on the recipient panel, the given name's Y has no control: the PDF places the given
            // name after the surname.
            Assert.Equal(columns.Where(n => n != "_from_name_b_y_ary").OrderBy(n => n), sent);

            foreach (string name in sent)
            {
                var field = typeof(PdfParam).GetField(name);
                var array = field.GetValue(null) as Array;
                // Array fields are read and set at index 1, matching inx=1 in the request. Other
                // fields are read whole.
                object old = array != null ? array.GetValue(1) : field.GetValue(null);
                Type type = array != null ? array.GetType().GetElementType() : field.FieldType;
                // The value is picked by type: 7 for int, 7.5 for double, #123456 for *_color
                // names, and the font name ipam otherwise. Reading back with the invariant culture
                // makes 7.5 print as "7.5".
                string value = type == typeof(int) ? "7" : type == typeof(double) ? "7.5" : name.EndsWith("_color") ? "#123456" : "ipam";

                TestEnv.Gen(name + "=" + Uri.EscapeDataString(value) + "&inx=1&gen_flag=false");

                object now = array != null ? array.GetValue(1) : field.GetValue(null);
                Assert.True(value == Convert.ToString(now, System.Globalization.CultureInfo.InvariantCulture), name);
                // Puts the old value back, so PdfParam is unchanged for later checks and tests.
                if (array != null) array.SetValue(old, 1); else field.SetValue(null, old);
            }
        }
    }
}
