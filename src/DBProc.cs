/*
 * Stores print-layout settings (table config), recipient records (dest_reg) and sender records
 * (from_reg) in one SQLite file under ./db/, and answers postal-code lookups from ./db/ken_all.db.
 * Values pass through PdfParam's static fields: read methods copy columns into them, and add or
 * update methods write their current values back. Callers therefore fill those fields before a
 * write and read them after a read. Each database method opens its own connection. Apart from
 * Create, each one does nothing or returns a default or a message when its file is missing, so
 * Create must run first. Every layout write ends in GetConfigList, which rebuilds the HTML option
 * list of saved layouts.
 */
using System;
using System.Data.SQLite;
using System.Net;

namespace tegami
{
    /// <summary>
    /// Has only static members, so nothing is kept between calls except what is written into
    /// PdfParam's static fields.
    /// </summary>
    class DBProc
    {
        /// <summary>
        /// Changing this value points every method at a different file name. Create then builds new
        /// empty tables there, and the file named with the old value is no longer opened by any
        /// method here.
        /// </summary>
        private const string DB_VER = "_V20"; // データベースバージョン

        // SQL パラメータを追加し、プレースホルダ名を返す
        private static string AddPrm(SQLiteCommand cmd, object value)
        {
            // Names are numbered from the command's current parameter count. On a fresh command
            // the first call yields @p0, the next @p1, and so on, so names stay distinct within
            // one command as long as nothing else adds a parameter following the same pattern.
            string name = "@p" + cmd.Parameters.Count;
            // A null value is bound as an empty string because every column in the three tables is
            // declared NOT NULL; binding a null there would make the INSERT or UPDATE fail with a
            // constraint error.
            cmd.Parameters.AddWithValue(name, value ?? "");
            // The caller splices the returned name into the SQL text at the matching place, so the
            // value reaches SQLite as a bound parameter rather than as part of the statement text.
            return name;
        }

        // HTML 出力用に文字列をエンコード
        private static string Html(string s)
        {
            // A null input gives an empty string. Otherwise, characters that have meaning in HTML,
            // such as <, > and &, become entity references; this is how DestRead, GetConfigList
            // and AdrToCode put stored text into markup.
            return WebUtility.HtmlEncode(s ?? "");
        }

        // JavaScript 文字列リテラル（HTML 属性内）用にエンコード
        private static string JsStr(string s)
        {
            // Builds the escaped copy one character at a time; a null input gives an empty string.
            var sb = new System.Text.StringBuilder();
            foreach (char c in s ?? "")
            {
                if (char.IsLetterOrDigit(c) || "+/=:;,.-_ ".IndexOf(c) >= 0) sb.Append(c);
                else sb.AppendFormat("\\u{0:x4}", (int)c);
            }
            // Returns only the escaped text; the callers supply the enclosing double quotes
            // themselves.
            return sb.ToString();
        }

        // sqlite3 データベースファイル作成
        public static void Create()
        {
            // The relative path resolves against the process's current directory, not the
            // executable's folder. CreateDirectory also creates any missing parent folders.
            string folder_path = "./db/";
            if (!System.IO.Directory.Exists(folder_path)) System.IO.Directory.CreateDirectory(folder_path);

            // With DB_VER this gives "./db/config_V20.db". Every other method here builds the
            // same file name from DB_VER.
            string db_path = folder_path + "config" + DB_VER + ".db";

            // Records whether the file existed before any connection is opened, because opening a
            // connection to a missing path creates the file.
            bool db_is_there = false;

            if(System.IO.File.Exists(db_path))
            {
                db_is_there = true;
            }

            // When the file exists, the method only refreshes the layout option list and does not
            // check or create any table. The CREATE TABLE statements below run only for a file
            // that did not exist before this call.
            if (db_is_there)
            {
                // SQLiteファイル存在する場合、一覧取得
                GetConfigList();
            }
            else
            {
                    // データベース作成
                    using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                    {
                        // Opening a connection to a path that does not exist makes
                        // System.Data.SQLite create an empty database file there. This is how the
                        // new file appears before the tables are added.
                        SQLCon.Open();

                        // config テーブルを作成
                        using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                        {
                            // Layout table, one row per saved layout. _set_id is an INTEGER
                            // PRIMARY KEY, so it aliases SQLite's rowid and is unique. Each column
                            // ending in _ary holds a whole array as one text value, produced by
                            // PdfParam's ParamStrJoin, ParamIntJoin or ParamDblJoin and read back
                            // with the matching StrSplit method. No column has a default. A column
                            // added here must also be added to ConfigAdd's INSERT, ConfigUpdate
                            // and ConfigRead, or inserts fail the NOT NULL rule.
                            cmd.CommandText = "CREATE TABLE IF NOT EXISTS config("
                                + "_set_id INTEGER NOT NULL PRIMARY KEY,"
                                + "_set_name TEXT NOT NULL,"
                                + "_dsp_item_chk_ary TEXT NOT NULL,"
                                + "_srch_str_ary TEXT NOT NULL,"

                                + "_paper_size TEXT NOT NULL,"
                                + "_paper_orient TEXT NOT NULL,"
                                + "_paper_free_hori INTEGER NOT NULL,"
                                + "_paper_free_verti INTEGER NOT NULL,"

                                + "_adr_verti_hori INTEGER NOT NULL,"

                                + "_note1 INTEGER NOT NULL,"
                                + "_note2 INTEGER NOT NULL,"
                                + "_note3 INTEGER NOT NULL,"
                                + "_note4 TEXT NOT NULL,"
                                + "_note5 TEXT NOT NULL,"
                                + "_note_font_ary TEXT NOT NULL,"
                                + "_note_size_ary TEXT NOT NULL,"
                                + "_note_x_ary TEXT NOT NULL,"
                                + "_note_y_ary TEXT NOT NULL,"
                                + "_note_alpha_ary TEXT NOT NULL,"
                                + "_note_color_ary TEXT NOT NULL,"
                                + "_note_verti_hori_ary TEXT NOT NULL,"
                                + "_note_char_space_ary TEXT NOT NULL,"

                                + "_dest_color TEXT NOT NULL,"
                                + "_dest_alpha INTEGER NOT NULL,"
                                + "_dest_adr_home_or_company INTEGER NOT NULL,"
                                + "_dest_adr_x REAL NOT NULL,"
                                + "_dest_adr_y REAL NOT NULL,"
                                + "_dest_adr_margin REAL NOT NULL,"
                                + "_dest_adr_char_space REAL NOT NULL,"
                                + "_dest_adr_font TEXT NOT NULL,"
                                + "_dest_adr_size INTEGER NOT NULL,"
                                + "_dest_company_flag INTEGER NOT NULL,"
                                + "_dest_company_x REAL NOT NULL,"
                                + "_dest_company_y REAL NOT NULL,"
                                + "_dest_company_char_space REAL NOT NULL,"
                                + "_dest_company_font TEXT NOT NULL,"
                                + "_dest_company_size INTEGER NOT NULL,"
                                + "_dest_belong_flag INTEGER NOT NULL,"
                                + "_dest_belong_x REAL NOT NULL,"
                                + "_dest_belong_y REAL NOT NULL,"
                                + "_dest_belong_char_space REAL NOT NULL,"
                                + "_dest_belong_font TEXT NOT NULL,"
                                + "_dest_belong_size INTEGER NOT NULL,"
                                + "_dest_position_flag INTEGER NOT NULL,"
                                + "_dest_position_x REAL NOT NULL,"
                                + "_dest_position_y REAL NOT NULL,"
                                + "_dest_position_char_space REAL NOT NULL,"
                                + "_dest_position_font TEXT NOT NULL,"
                                + "_dest_position_size INTEGER NOT NULL,"


                                + "_dest_name_flag_ary TEXT NOT NULL,"


                                + "_dest_name_a_x_ary TEXT NOT NULL,"
                                + "_dest_name_a_y_ary TEXT NOT NULL,"
                                + "_dest_name_a_char_space_ary TEXT NOT NULL,"


                                + "_dest_name_b_x_ary TEXT NOT NULL,"
                                + "_dest_name_b_y_ary TEXT NOT NULL,"
                                + "_dest_name_b_char_space_ary TEXT NOT NULL,"


                                + "_dest_name_c_x_ary TEXT NOT NULL,"
                                + "_dest_name_c_y_ary TEXT NOT NULL,"
                                + "_dest_name_c_char_space_ary TEXT NOT NULL,"


                                + "_dest_name_font_ary TEXT NOT NULL,"
                                + "_dest_name_size_ary TEXT NOT NULL,"
                                + "_dest_code_pos_x_ary TEXT NOT NULL,"
                                + "_dest_code_pos_y REAL NOT NULL,"
                                + "_dest_code_font TEXT NOT NULL,"
                                + "_dest_code_size INTEGER NOT NULL,"
                                + "_dest_code_rect_flag INTEGER NOT NULL,"
                                + "_dest_code_rect_pos_x_ary TEXT NOT NULL,"
                                + "_dest_code_rect_pos_y REAL NOT NULL,"
                                + "_dest_code_rect_w REAL NOT NULL,"
                                + "_dest_code_rect_h REAL NOT NULL,"
                                + "_dest_code_rect1_border_w REAL NOT NULL,"
                                + "_dest_code_rect2_border_w REAL NOT NULL,"
                                + "_dest_code_rect_color TEXT NOT NULL,"

                                + "_from_adr_front_or_back INTEGER NOT NULL,"
                                + "_from_color TEXT NOT NULL,"
                                + "_from_alpha INTEGER NOT NULL,"
                                + "_from_adr_home_or_company INTEGER NOT NULL,"
                                + "_from_adr_x REAL NOT NULL,"
                                + "_from_adr_y REAL NOT NULL,"
                                + "_from_adr_margin REAL NOT NULL,"
                                + "_from_adr_char_space REAL NOT NULL,"
                                + "_from_adr_font TEXT NOT NULL,"
                                + "_from_adr_size INTEGER NOT NULL,"
                                + "_from_company_flag INTEGER NOT NULL,"
                                + "_from_company_x REAL NOT NULL,"
                                + "_from_company_y REAL NOT NULL,"
                                + "_from_company_char_space REAL NOT NULL,"
                                + "_from_company_font TEXT NOT NULL,"
                                + "_from_company_size INTEGER NOT NULL,"
                                + "_from_belong_flag INTEGER NOT NULL,"
                                + "_from_belong_x REAL NOT NULL,"
                                + "_from_belong_y REAL NOT NULL,"
                                + "_from_belong_char_space REAL NOT NULL,"
                                + "_from_belong_font TEXT NOT NULL,"
                                + "_from_belong_size INTEGER NOT NULL,"
                                + "_from_position_flag INTEGER NOT NULL,"
                                + "_from_position_x REAL NOT NULL,"
                                + "_from_position_y REAL NOT NULL,"
                                + "_from_position_char_space REAL NOT NULL,"
                                + "_from_position_font TEXT NOT NULL,"
                                + "_from_position_size INTEGER NOT NULL,"



                                + "_from_name_flag_ary TEXT NOT NULL,"


                                + "_from_name_a_x_ary TEXT NOT NULL,"
                                + "_from_name_a_y_ary TEXT NOT NULL,"
                                + "_from_name_a_char_space_ary TEXT NOT NULL,"


                                + "_from_name_b_x_ary TEXT NOT NULL,"
                                + "_from_name_b_y_ary TEXT NOT NULL,"
                                + "_from_name_b_char_space_ary TEXT NOT NULL,"


                                + "_from_name_font_ary TEXT NOT NULL,"
                                + "_from_name_size_ary TEXT NOT NULL,"


                                + "_from_tel_flag INTEGER NOT NULL,"
                                + "_from_tel_x REAL NOT NULL,"
                                + "_from_tel_y REAL NOT NULL,"
                                + "_from_tel_char_space REAL NOT NULL,"
                                + "_from_tel_font TEXT NOT NULL,"
                                + "_from_tel_size INTEGER NOT NULL,"
                                + "_from_tel_alpha INTEGER NOT NULL,"
                                + "_from_tel_color TEXT NOT NULL,"


                                + "_from_mobile_flag INTEGER NOT NULL,"
                                + "_from_mobile_x REAL NOT NULL,"
                                + "_from_mobile_y REAL NOT NULL,"
                                + "_from_mobile_char_space REAL NOT NULL,"
                                + "_from_mobile_font TEXT NOT NULL,"
                                + "_from_mobile_size INTEGER NOT NULL,"
                                + "_from_mobile_alpha INTEGER NOT NULL,"
                                + "_from_mobile_color TEXT NOT NULL,"


                                + "_from_note1_flag INTEGER NOT NULL,"
                                + "_from_note1_x REAL NOT NULL,"
                                + "_from_note1_y REAL NOT NULL,"
                                + "_from_note1_char_space REAL NOT NULL,"
                                + "_from_note1_font TEXT NOT NULL,"
                                + "_from_note1_size INTEGER NOT NULL,"
                                + "_from_note1_alpha INTEGER NOT NULL,"
                                + "_from_note1_color TEXT NOT NULL,"

                                + "_from_note2_flag INTEGER NOT NULL,"
                                + "_from_note2_x REAL NOT NULL,"
                                + "_from_note2_y REAL NOT NULL,"
                                + "_from_note2_char_space REAL NOT NULL,"
                                + "_from_note2_font TEXT NOT NULL,"
                                + "_from_note2_size INTEGER NOT NULL,"
                                + "_from_note2_alpha INTEGER NOT NULL,"
                                + "_from_note2_color TEXT NOT NULL,"

                                + "_from_note3_flag INTEGER NOT NULL,"
                                + "_from_note3_x REAL NOT NULL,"
                                + "_from_note3_y REAL NOT NULL,"
                                + "_from_note3_char_space REAL NOT NULL,"
                                + "_from_note3_font TEXT NOT NULL,"
                                + "_from_note3_size INTEGER NOT NULL,"
                                + "_from_note3_alpha INTEGER NOT NULL,"
                                + "_from_note3_color TEXT NOT NULL,"


                                + "_from_code_pos_x_ary TEXT NOT NULL,"
                                + "_from_code_pos_y REAL NOT NULL,"
                                + "_from_code_font TEXT NOT NULL,"
                                + "_from_code_size INTEGER NOT NULL,"
                                + "_from_code_rect_flag INTEGER NOT NULL,"
                                + "_from_code_rect_pos_x_ary TEXT NOT NULL,"
                                + "_from_code_rect_pos_y REAL NOT NULL,"
                                + "_from_code_rect_w REAL NOT NULL,"
                                + "_from_code_rect_h REAL NOT NULL,"
                                + "_from_code_rect1_border_w REAL NOT NULL,"
                                + "_from_code_rect2_border_w REAL NOT NULL,"
                                + "_from_code_rect_color TEXT NOT NULL,"

                                + "_from_pict_flag INTEGER NOT NULL,"
                                + "_from_pict_x REAL NOT NULL,"
                                + "_from_pict_y REAL NOT NULL,"
                                + "_from_pict_zoom INTEGER NOT NULL,"
                                + "_from_pict_rotate INTEGER NOT NULL,"

                                + "_from_qrcode_flag INTEGER NOT NULL,"
                                + "_from_qrcode_x REAL NOT NULL,"
                                + "_from_qrcode_y REAL NOT NULL,"

                                + "_string1 TEXT NOT NULL,"
                                + "_string2 TEXT NOT NULL,"
                                + "_string3 TEXT NOT NULL,"
                                + "_string4 TEXT NOT NULL,"
                                + "_string5 TEXT NOT NULL,"
                                + "_string6 TEXT NOT NULL,"
                                + "_string7 TEXT NOT NULL,"
                                + "_string8 TEXT NOT NULL,"
                                + "_string9 TEXT NOT NULL,"
                                + "_string10 TEXT NOT NULL,"
                                + "_string_font_ary TEXT NOT NULL,"
                                + "_string_size_ary TEXT NOT NULL,"
                                + "_string_x_ary TEXT NOT NULL,"
                                + "_string_y_ary TEXT NOT NULL,"
                                + "_string_alpha_ary TEXT NOT NULL,"
                                + "_string_color_ary TEXT NOT NULL,"
                                + "_string_verti_hori_ary TEXT NOT NULL,"
                                + "_string_rotation_ary TEXT NOT NULL,"

                                + "_pict_file_dir_ary TEXT NOT NULL,"
                                + "_pict_file_full_path_ary TEXT NOT NULL,"
                                + "_pict_file_name_ary TEXT NOT NULL,"
                                + "_pict_x_ary TEXT NOT NULL,"
                                + "_pict_y_ary TEXT NOT NULL,"
                                + "_pict_zoom_ary TEXT NOT NULL,"
                                + "_pict_rotation_ary TEXT NOT NULL)";
                            // With IF NOT EXISTS, a table already present would be left as it is,
                            // including its column set.
                            cmd.ExecuteNonQuery();
                        }

                        // dest_reg テーブルを作成
                        using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                        {
                            // Recipient table; all columns except the id are text. Each of the
                            // five _dest_nameN_ary columns stores a joined array. DestRead splits
                            // it and reads positions 0, 1 and 2, so each stored value must split
                            // into at least three entries. The three _pict columns hold text that
                            // DestRead places directly in an img src attribute.
                            cmd.CommandText = "CREATE TABLE IF NOT EXISTS dest_reg("
                                + "_dest_reg_id INTEGER NOT NULL PRIMARY KEY,"
                                + "_dest_class1 TEXT NOT NULL,"
                                + "_dest_class2 TEXT NOT NULL,"
                                + "_dest_class3 TEXT NOT NULL,"

                                + "_dest_name1_ary TEXT NOT NULL,"
                                + "_dest_name2_ary TEXT NOT NULL,"
                                + "_dest_name3_ary TEXT NOT NULL,"
                                + "_dest_name4_ary TEXT NOT NULL,"
                                + "_dest_name5_ary TEXT NOT NULL,"

                                + "_dest_home_code TEXT NOT NULL,"
                                + "_dest_home_adr TEXT NOT NULL,"
                                + "_dest_home_tel TEXT NOT NULL,"
                                + "_dest_home_mobile TEXT NOT NULL,"

                                + "_dest_company TEXT NOT NULL,"
                                + "_dest_belong TEXT NOT NULL,"
                                + "_dest_position TEXT NOT NULL,"

                                + "_dest_company_code TEXT NOT NULL,"
                                + "_dest_company_adr TEXT NOT NULL,"
                                + "_dest_company_tel TEXT NOT NULL,"
                                + "_dest_company_mobile TEXT NOT NULL,"

                                + "_dest_note TEXT NOT NULL,"

                                + "_dest_pict1_base64 TEXT NOT NULL,"
                                + "_dest_pict2_base64 TEXT NOT NULL,"
                                + "_dest_pict3_base64 TEXT NOT NULL)";
                            // A fresh command on the same open connection runs each CREATE TABLE
                            // on its own; no transaction groups the three statements.
                            cmd.ExecuteNonQuery();
                        }


                        // from_reg テーブルを作成
                        using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                        {
                            // Sender table. FromAdd inserts only when the table holds no row and
                            // otherwise updates the row with the largest id, so writes through it
                            // keep a single row. FromRead reads positions 0 and 1 of each
                            // _from_nameN_ary value. Apart from the id, only _from_qrcode_size,
                            // _from_qrcode_frame and _from_qrcode_emb_size are integers; the rest
                            // are text.
                            cmd.CommandText = "CREATE TABLE IF NOT EXISTS from_reg("
                                + "_from_reg_id INTEGER NOT NULL PRIMARY KEY,"

                                + "_from_name1_ary TEXT NOT NULL,"
                                + "_from_name2_ary TEXT NOT NULL,"
                                + "_from_name3_ary TEXT NOT NULL,"
                                + "_from_name4_ary TEXT NOT NULL,"
                                + "_from_name5_ary TEXT NOT NULL,"

                                + "_from_home_code TEXT NOT NULL,"
                                + "_from_home_adr TEXT NOT NULL,"
                                + "_from_home_tel TEXT NOT NULL,"
                                + "_from_home_mobile TEXT NOT NULL,"

                                + "_from_company TEXT NOT NULL,"
                                + "_from_belong TEXT NOT NULL,"
                                + "_from_position TEXT NOT NULL,"

                                + "_from_company_code TEXT NOT NULL,"
                                + "_from_company_adr TEXT NOT NULL,"
                                + "_from_company_tel TEXT NOT NULL,"
                                + "_from_company_mobile TEXT NOT NULL,"

                                + "_from_note1 TEXT NOT NULL,"
                                + "_from_note2 TEXT NOT NULL,"
                                + "_from_note3 TEXT NOT NULL,"

                                + "_from_pict_file_dir TEXT NOT NULL,"
                                + "_from_pict_file_full_path TEXT NOT NULL,"
                                + "_from_pict_file_name TEXT NOT NULL,"

                                + "_from_qrcode_txt TEXT NOT NULL,"
                                + "_from_qrcode_size INTEGER NOT NULL,"
                                + "_from_qrcode_color TEXT NOT NULL,"
                                + "_from_qrcode_back_color TEXT NOT NULL,"
                                + "_from_qrcode_frame INTEGER NOT NULL,"
                                + "_from_qrcode_emb_file_dir TEXT NOT NULL,"
                                + "_from_qrcode_emb_file_full_path TEXT NOT NULL,"
                                + "_from_qrcode_emb_file_name TEXT NOT NULL,"
                                + "_from_qrcode_emb_size INTEGER NOT NULL)";
                            cmd.ExecuteNonQuery();
                        }
                    }
            }
        }


        /// <summary>
        /// Rebuilds PdfParam._set_option_ary_str as one &lt;option&gt; element per saved layout, in
        /// ascending _set_id order, so the id order produced by ConfigAdd and ConfigListUpDwn is
        /// the order shown. When the database file is missing, the string is left as it was rather
        /// than cleared.
        /// </summary>
        public static void GetConfigList()
        {
            // The same path is built separately in every method, so a change to the folder or file
            // name has to be made in each one.
            string db_path = "./db/" + "config" + DB_VER + ".db";
            if (System.IO.File.Exists(db_path))
            {
                // SQLiteファイル存在する場合
                PdfParam._set_option_ary_str = "";

                // データベース接続
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        // Only the id and name are read; the id becomes the option value and the
                        // name its visible label.
                        cmd.CommandText = "SELECT _set_id, _set_name FROM config ORDER BY _set_id ASC";
                        using (var dr = cmd.ExecuteReader())
                        {

                            // With no rows the string stays empty, which gives a list with no
                            // options.
                            while (dr.Read())
                            {
                                // Both the id and the name pass through Html, so a layout name
                                // containing < or & shows as plain text. Example: id 1000 named
                                // A&B gives <option value="1000">A&amp;B</option>.
                                PdfParam._set_option_ary_str += "<option value=\"" + Html(dr["_set_id"].ToString()) + "\">" + Html(dr["_set_name"].ToString()) + "</option>";
                            }

                        }
                    }
                }

            }

        }

        /// <summary>
        /// Moves one layout a step up ("up") or down ("dwn") in the id-ordered list by renumbering
        /// ids; the list is sorted by _set_id and there is no separate position column. Returns the
        /// row count of the final UPDATE: 1 when the move happened, and 0 when it could not.
        /// Examples of 0 are moving the first layout up, a direction string other than the two, or
        /// a missing file.
        /// </summary>
        public static int ConfigListUpDwn(long _set_id, string up_dwn)
        {
            // Stays 0 unless one of the two branches runs its final UPDATE.
            int ret_st = 0;

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";

            if (System.IO.File.Exists(db_path))
            {

                // Grows by one slot per row through Array.Resize, so it ends holding every id in
                // ascending order.
                long[] _set_id_ary = { };
                int hit_id_no = -1; // ary_id に_set_id がなければ -1（存在しないはず）

                // データベース接続
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    // One command object serves the SELECT and all the following UPDATEs. Its text
                    // is replaced before each run, and the reader's using block closes before the
                    // first UPDATE, which leaves the command free to execute again.
                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {

                        // _set_id 一覧いいあわせ
                        cmd.CommandText = "SELECT _set_id FROM config ORDER BY _set_id ASC";
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                try
                                {
                                    // The slot is added before parsing, so the array length always
                                    // equals the number of rows read.
                                    Array.Resize(ref _set_id_ary, _set_id_ary.Length + 1);
                                    _set_id_ary[_set_id_ary.Length - 1] = Int64.Parse(dr["_set_id"].ToString());
                                    // Records the position of the layout being moved; ids are
                                    // unique, so at most one position matches.
                                    if (_set_id_ary[_set_id_ary.Length - 1] == _set_id)
                                    {
                                        hit_id_no = _set_id_ary.Length - 1; // 処理対象 _set_array 何番目にいるか
                                    }
                                }
                                catch (Exception ex)
                                {

                                }
                            }
                        }

                        // Moving up needs a predecessor, so position 0 and an id that was not
                        // found (-1) both skip this branch.
                        if (up_dwn == "up" && hit_id_no > 0)
                        {
                            // _set_id -1 
                            long _new_set_id;
                            // Every id below the predecessor is lowered by one, walking from the
                            // smallest upward, so each new value has just been vacated or was
                            // never used. Example with ids 5, 6, 7, 8 and moving 8 (position 3): 5
                            // becomes 4, then 6 becomes 5, and 7 is left alone.
                            for (int i = 0; i < (hit_id_no - 1); i++)
                            {
                                long _old_set_id = _set_id_ary[i];
                                _new_set_id = _set_id_ary[i] - 1;
                                cmd.CommandText = string.Format("UPDATE config SET _set_id = {0} WHERE _set_id = {1}", _new_set_id, _old_set_id);
                                cmd.ExecuteNonQuery();
                            }
                            // The moved layout takes the predecessor's id minus one. That value is
                            // free because the id just below the predecessor has been lowered.
                            // Continuing the example, 8 becomes 7 − 1 = 6, giving 4, 5, 6 (moved),
                            // 7, so the moved row now sorts just before its old predecessor. With
                            // ids 10, 20, 30, moving 30 gives 9, 19 (moved), 20.
                            _new_set_id = _set_id_ary[(hit_id_no - 1)] - 1;
                            cmd.CommandText = string.Format("UPDATE config SET _set_id = {0} WHERE _set_id = {1}", _new_set_id, _set_id);
                            // Only this UPDATE's row count is returned; the shifting UPDATEs above
                            // are not counted.
                            ret_st = cmd.ExecuteNonQuery();
                            // Points PdfParam at the moved layout under its new id.
                            PdfParam._set_id = _new_set_id;

                        }
                        else if (up_dwn == "dwn" && hit_id_no < (_set_id_ary.Length - 1))
                        {
                            // _set_id +1 
                            long _new_set_id;
                            // Moving down needs a successor, so the last position fails the branch
                            // condition. Every id above the successor is raised by one, walking
                            // from the largest downward so each new value is free. Example with
                            // ids 10, 20, 30 and moving 10 (position 0): 30 becomes 31, and 20 is
                            // left alone.
                            for (int i = (_set_id_ary.Length - 1); i > (hit_id_no + 1); i--)
                            {
                                long _old_set_id = _set_id_ary[i];
                                _new_set_id = _set_id_ary[i] + 1;
                                cmd.CommandText = string.Format("UPDATE config SET _set_id = {0} WHERE _set_id = {1}", _new_set_id, _old_set_id);
                                cmd.ExecuteNonQuery();
                            }
                            // The moved layout takes the successor's id plus one. Continuing the
                            // example, 10 becomes 20 + 1 = 21, giving 20, 21 (moved), 31, so the
                            // moved row now sorts just after its old successor.
                            _new_set_id = _set_id_ary[(hit_id_no + 1)] + 1;
                            cmd.CommandText = string.Format("UPDATE config SET _set_id = {0} WHERE _set_id = {1}", _new_set_id, _set_id);
                            ret_st = cmd.ExecuteNonQuery();
                            // As in the up branch, PdfParam follows the moved layout to its new
                            // id.
                            PdfParam._set_id = _new_set_id;

                        }

                    }
                }

                // Runs after either branch and also when nothing moved, so the option list always
                // matches the ids now stored.
                GetConfigList();

            }

            return ret_st;

        }

        /// <summary>
        /// Loads one saved layout into PdfParam's layout fields by id. When the id matches no row,
        /// PdfParam is left unchanged and the previous values stay in effect. _set_name is not
        /// copied. As long as the file exists, the option list is rebuilt at the end whatever the
        /// outcome.
        /// </summary>
        public static void ConfigRead(long _set_id)
        {
            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";

            if (System.IO.File.Exists(db_path))
            {
                // SQLiteファイル存在する場合

                // データベース接続
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        // The id is a long and goes into the SQL text as digits. With SELECT *,
                        // each column below is fetched by name, so the column order in the table
                        // does not matter here.
                        cmd.CommandText = "SELECT * FROM config WHERE _set_id=" + _set_id;
                        using (var dr = cmd.ExecuteReader())
                        {
                            // _set_id is the primary key, so the loop body runs at most once.
                            while (dr.Read())
                            {
                                // The reader returns boxed values whose runtime type follows the
                                // declared column type: INTEGER as Int64, REAL as double, TEXT as
                                // string. An unboxing cast must name that exact type. That is why
                                // integer columns below are read as (int)(Int64): a direct (int)
                                // cast of a boxed Int64 throws InvalidCastException.
                                PdfParam._set_id = (Int64)dr["_set_id"];
                                // Each array column is split back with the StrSplit method whose
                                // element type matches the Join used when writing: Int for
                                // _dsp_item_chk_ary, Str for _srch_str_ary.
                                PdfParam._dsp_item_chk_ary = PdfParam.StrSplitInt((string)dr["_dsp_item_chk_ary"]);
                                PdfParam._srch_str_ary = PdfParam.StrSplitStr((string)dr["_srch_str_ary"]);

                                PdfParam._paper_size = (string)dr["_paper_size"];
                                PdfParam._paper_orient = (string)dr["_paper_orient"];
                                // The narrowing from Int64 to int keeps the low 32 bits without a
                                // check in C#'s default unchecked context, so values first written
                                // from int fields come back unchanged.
                                PdfParam._paper_free_hori = (int)(Int64)dr["_paper_free_hori"];
                                PdfParam._paper_free_verti = (int)(Int64)dr["_paper_free_verti"];

                                PdfParam._adr_verti_hori = (int)(Int64)dr["_adr_verti_hori"];

                                // _note1 to _note3 are integer columns while _note4 and _note5 are
                                // text, as declared in Create; swapping a cast here would throw
                                // InvalidCastException.
                                PdfParam._note1 = (int)(Int64)dr["_note1"];
                                PdfParam._note2 = (int)(Int64)dr["_note2"];
                                PdfParam._note3 = (int)(Int64)dr["_note3"];
                                PdfParam._note4 = (string)dr["_note4"];
                                PdfParam._note5 = (string)dr["_note5"];
                                // The _note_*_ary group splits into separate arrays. Fonts and
                                // colors split as strings; sizes, alpha and _note_verti_hori_ary
                                // as ints; x, y and character spacing as doubles.
                                PdfParam._note_font_ary = PdfParam.StrSplitStr((string)dr["_note_font_ary"]);
                                PdfParam._note_size_ary = PdfParam.StrSplitInt((string)dr["_note_size_ary"]);
                                PdfParam._note_x_ary = PdfParam.StrSplitDbl((string)dr["_note_x_ary"]);
                                PdfParam._note_y_ary = PdfParam.StrSplitDbl((string)dr["_note_y_ary"]);
                                PdfParam._note_alpha_ary = PdfParam.StrSplitInt((string)dr["_note_alpha_ary"]);
                                PdfParam._note_color_ary = PdfParam.StrSplitStr((string)dr["_note_color_ary"]);
                                PdfParam._note_verti_hori_ary = PdfParam.StrSplitInt((string)dr["_note_verti_hori_ary"]);
                                PdfParam._note_char_space_ary = PdfParam.StrSplitDbl((string)dr["_note_char_space_ary"]);

                                // Recipient block. REAL columns are cast straight to double,
                                // INTEGER ones through Int64 and TEXT ones to string, and each
                                // cast has to agree with the type declared in Create.
                                PdfParam._dest_color = (string)dr["_dest_color"];
                                PdfParam._dest_alpha = (int)(Int64)dr["_dest_alpha"];
                                PdfParam._dest_adr_home_or_company = (int)(Int64)dr["_dest_adr_home_or_company"];
                                PdfParam._dest_adr_x = (double)dr["_dest_adr_x"];
                                PdfParam._dest_adr_y = (double)dr["_dest_adr_y"];
                                PdfParam._dest_adr_margin = (double)dr["_dest_adr_margin"];
                                PdfParam._dest_adr_char_space = (double)dr["_dest_adr_char_space"];
                                PdfParam._dest_adr_font = (string)dr["_dest_adr_font"];
                                PdfParam._dest_adr_size = (int)(Int64)dr["_dest_adr_size"];
                                PdfParam._dest_company_flag = (int)(Int64)dr["_dest_company_flag"];
                                PdfParam._dest_company_x = (double)dr["_dest_company_x"];
                                PdfParam._dest_company_y = (double)dr["_dest_company_y"];
                                PdfParam._dest_company_char_space = (double)dr["_dest_company_char_space"];
                                PdfParam._dest_company_font = (string)dr["_dest_company_font"];
                                PdfParam._dest_company_size = (int)(Int64)dr["_dest_company_size"];
                                PdfParam._dest_belong_flag = (int)(Int64)dr["_dest_belong_flag"];
                                PdfParam._dest_belong_x = (double)dr["_dest_belong_x"];
                                PdfParam._dest_belong_y = (double)dr["_dest_belong_y"];
                                PdfParam._dest_belong_char_space = (double)dr["_dest_belong_char_space"];
                                PdfParam._dest_belong_font = (string)dr["_dest_belong_font"];
                                PdfParam._dest_belong_size = (int)(Int64)dr["_dest_belong_size"];
                                PdfParam._dest_position_flag = (int)(Int64)dr["_dest_position_flag"];
                                PdfParam._dest_position_x = (double)dr["_dest_position_x"];
                                PdfParam._dest_position_y = (double)dr["_dest_position_y"];
                                PdfParam._dest_position_char_space = (double)dr["_dest_position_char_space"];
                                PdfParam._dest_position_font = (string)dr["_dest_position_font"];
                                PdfParam._dest_position_size = (int)(Int64)dr["_dest_position_size"];


                                // The name settings are stored as arrays: one flag array, then
                                // separate x, y and character-spacing arrays for each of the a, b
                                // and c groups.
                                PdfParam._dest_name_flag_ary = PdfParam.StrSplitInt((string)dr["_dest_name_flag_ary"]);


                                PdfParam._dest_name_a_x_ary = PdfParam.StrSplitDbl((string)dr["_dest_name_a_x_ary"]);
                                PdfParam._dest_name_a_y_ary = PdfParam.StrSplitDbl((string)dr["_dest_name_a_y_ary"]);
                                PdfParam._dest_name_a_char_space_ary = PdfParam.StrSplitDbl((string)dr["_dest_name_a_char_space_ary"]);


                                // Each of the b group's three arrays is split independently, so
                                // its length is whatever was stored for it.
                                PdfParam._dest_name_b_x_ary = PdfParam.StrSplitDbl((string)dr["_dest_name_b_x_ary"]);
                                PdfParam._dest_name_b_y_ary = PdfParam.StrSplitDbl((string)dr["_dest_name_b_y_ary"]);
                                PdfParam._dest_name_b_char_space_ary = PdfParam.StrSplitDbl((string)dr["_dest_name_b_char_space_ary"]);


                                // The c group is read only for recipients; the sender name
                                // settings stop at b.
                                PdfParam._dest_name_c_x_ary = PdfParam.StrSplitDbl((string)dr["_dest_name_c_x_ary"]);
                                PdfParam._dest_name_c_y_ary = PdfParam.StrSplitDbl((string)dr["_dest_name_c_y_ary"]);
                                PdfParam._dest_name_c_char_space_ary = PdfParam.StrSplitDbl((string)dr["_dest_name_c_char_space_ary"]);


                                PdfParam._dest_name_font_ary = PdfParam.StrSplitStr((string)dr["_dest_name_font_ary"]);
                                PdfParam._dest_name_size_ary = PdfParam.StrSplitInt((string)dr["_dest_name_size_ary"]);
                                // The code and frame x positions are arrays, while each matching y
                                // position is a single double.
                                PdfParam._dest_code_pos_x_ary = PdfParam.StrSplitDbl((string)dr["_dest_code_pos_x_ary"]);
                                PdfParam._dest_code_pos_y = (double)dr["_dest_code_pos_y"];
                                PdfParam._dest_code_font = (string)dr["_dest_code_font"];
                                // _dest_code_size and _dest_code_rect_flag are integers, cast
                                // through Int64 like every other INTEGER column.
                                PdfParam._dest_code_size = (int)(Int64)dr["_dest_code_size"];
                                PdfParam._dest_code_rect_flag = (int)(Int64)dr["_dest_code_rect_flag"];
                                PdfParam._dest_code_rect_pos_x_ary = PdfParam.StrSplitDbl((string)dr["_dest_code_rect_pos_x_ary"]);
                                PdfParam._dest_code_rect_pos_y = (double)dr["_dest_code_rect_pos_y"];
                                PdfParam._dest_code_rect_w = (double)dr["_dest_code_rect_w"];
                                PdfParam._dest_code_rect_h = (double)dr["_dest_code_rect_h"];
                                PdfParam._dest_code_rect1_border_w = (double)dr["_dest_code_rect1_border_w"];
                                PdfParam._dest_code_rect2_border_w = (double)dr["_dest_code_rect2_border_w"];
                                PdfParam._dest_code_rect_color = (string)dr["_dest_code_rect_color"];

                                // Sender settings follow the same layout and casting rules as the
                                // recipient block, starting with the integer
                                // _from_adr_front_or_back.
                                PdfParam._from_adr_front_or_back = (int)(Int64)dr["_from_adr_front_or_back"];

                                PdfParam._from_color = (string)dr["_from_color"];
                                PdfParam._from_alpha = (int)(Int64)dr["_from_alpha"];

                                PdfParam._from_adr_home_or_company = (int)(Int64)dr["_from_adr_home_or_company"];
                                PdfParam._from_adr_x = (double)dr["_from_adr_x"];
                                PdfParam._from_adr_y = (double)dr["_from_adr_y"];
                                PdfParam._from_adr_margin = (double)dr["_from_adr_margin"];
                                PdfParam._from_adr_char_space = (double)dr["_from_adr_char_space"];
                                PdfParam._from_adr_font = (string)dr["_from_adr_font"];
                                PdfParam._from_adr_size = (int)(Int64)dr["_from_adr_size"];
                                PdfParam._from_company_flag = (int)(Int64)dr["_from_company_flag"];
                                PdfParam._from_company_x = (double)dr["_from_company_x"];
                                PdfParam._from_company_y = (double)dr["_from_company_y"];
                                PdfParam._from_company_char_space = (double)dr["_from_company_char_space"];
                                PdfParam._from_company_font = (string)dr["_from_company_font"];
                                PdfParam._from_company_size = (int)(Int64)dr["_from_company_size"];
                                PdfParam._from_belong_flag = (int)(Int64)dr["_from_belong_flag"];
                                PdfParam._from_belong_x = (double)dr["_from_belong_x"];
                                PdfParam._from_belong_y = (double)dr["_from_belong_y"];
                                PdfParam._from_belong_char_space = (double)dr["_from_belong_char_space"];
                                PdfParam._from_belong_font = (string)dr["_from_belong_font"];
                                PdfParam._from_belong_size = (int)(Int64)dr["_from_belong_size"];
                                PdfParam._from_position_flag = (int)(Int64)dr["_from_position_flag"];
                                PdfParam._from_position_x = (double)dr["_from_position_x"];
                                PdfParam._from_position_y = (double)dr["_from_position_y"];
                                PdfParam._from_position_char_space = (double)dr["_from_position_char_space"];
                                PdfParam._from_position_font = (string)dr["_from_position_font"];
                                PdfParam._from_position_size = (int)(Int64)dr["_from_position_size"];


                                // The sender name arrays have only the a and b groups, against a,
                                // b and c for the recipient.
                                PdfParam._from_name_flag_ary = PdfParam.StrSplitInt((string)dr["_from_name_flag_ary"]);


                                PdfParam._from_name_a_x_ary = PdfParam.StrSplitDbl((string)dr["_from_name_a_x_ary"]);
                                PdfParam._from_name_a_y_ary = PdfParam.StrSplitDbl((string)dr["_from_name_a_y_ary"]);
                                PdfParam._from_name_a_char_space_ary = PdfParam.StrSplitDbl((string)dr["_from_name_a_char_space_ary"]);


                                PdfParam._from_name_b_x_ary = PdfParam.StrSplitDbl((string)dr["_from_name_b_x_ary"]);
                                PdfParam._from_name_b_y_ary = PdfParam.StrSplitDbl((string)dr["_from_name_b_y_ary"]);
                                PdfParam._from_name_b_char_space_ary = PdfParam.StrSplitDbl((string)dr["_from_name_b_char_space_ary"]);


                                PdfParam._from_name_font_ary = PdfParam.StrSplitStr((string)dr["_from_name_font_ary"]);
                                PdfParam._from_name_size_ary = PdfParam.StrSplitInt((string)dr["_from_name_size_ary"]);


                                // The telephone, mobile and three note blocks each carry their own
                                // alpha (int) and color (string), in addition to position,
                                // spacing, font and size.
                                PdfParam._from_tel_flag = (int)(Int64)dr["_from_tel_flag"];
                                PdfParam._from_tel_x = (double)dr["_from_tel_x"];
                                PdfParam._from_tel_y = (double)dr["_from_tel_y"];
                                PdfParam._from_tel_char_space = (double)dr["_from_tel_char_space"];
                                PdfParam._from_tel_font = (string)dr["_from_tel_font"];
                                PdfParam._from_tel_size = (int)(Int64)dr["_from_tel_size"];
                                PdfParam._from_tel_alpha = (int)(Int64)dr["_from_tel_alpha"];
                                PdfParam._from_tel_color = (string)dr["_from_tel_color"];


                                // The mobile block repeats the telephone block's eight columns
                                // under _from_mobile_ names.
                                PdfParam._from_mobile_flag = (int)(Int64)dr["_from_mobile_flag"];
                                PdfParam._from_mobile_x = (double)dr["_from_mobile_x"];
                                PdfParam._from_mobile_y = (double)dr["_from_mobile_y"];
                                PdfParam._from_mobile_char_space = (double)dr["_from_mobile_char_space"];
                                PdfParam._from_mobile_font = (string)dr["_from_mobile_font"];
                                PdfParam._from_mobile_size = (int)(Int64)dr["_from_mobile_size"];
                                PdfParam._from_mobile_alpha = (int)(Int64)dr["_from_mobile_alpha"];
                                PdfParam._from_mobile_color = (string)dr["_from_mobile_color"];


                                PdfParam._from_note1_flag = (int)(Int64)dr["_from_note1_flag"];
                                PdfParam._from_note1_x = (double)dr["_from_note1_x"];
                                PdfParam._from_note1_y = (double)dr["_from_note1_y"];
                                PdfParam._from_note1_char_space = (double)dr["_from_note1_char_space"];
                                PdfParam._from_note1_font = (string)dr["_from_note1_font"];
                                PdfParam._from_note1_size = (int)(Int64)dr["_from_note1_size"];
                                PdfParam._from_note1_alpha = (int)(Int64)dr["_from_note1_alpha"];
                                PdfParam._from_note1_color = (string)dr["_from_note1_color"];

                                // Note blocks 2 and 3 repeat note 1's eight columns with their own
                                // numbers.
                                PdfParam._from_note2_flag = (int)(Int64)dr["_from_note2_flag"];
                                PdfParam._from_note2_x = (double)dr["_from_note2_x"];
                                PdfParam._from_note2_y = (double)dr["_from_note2_y"];
                                PdfParam._from_note2_char_space = (double)dr["_from_note2_char_space"];
                                PdfParam._from_note2_font = (string)dr["_from_note2_font"];
                                PdfParam._from_note2_size = (int)(Int64)dr["_from_note2_size"];
                                PdfParam._from_note2_alpha = (int)(Int64)dr["_from_note2_alpha"];
                                PdfParam._from_note2_color = (string)dr["_from_note2_color"];

                                PdfParam._from_note3_flag = (int)(Int64)dr["_from_note3_flag"];
                                PdfParam._from_note3_x = (double)dr["_from_note3_x"];
                                PdfParam._from_note3_y = (double)dr["_from_note3_y"];
                                PdfParam._from_note3_char_space = (double)dr["_from_note3_char_space"];
                                PdfParam._from_note3_font = (string)dr["_from_note3_font"];
                                PdfParam._from_note3_size = (int)(Int64)dr["_from_note3_size"];
                                PdfParam._from_note3_alpha = (int)(Int64)dr["_from_note3_alpha"];
                                PdfParam._from_note3_color = (string)dr["_from_note3_color"];


                                // Same layout as the recipient code block: x positions as arrays,
                                // and single doubles for y, width, height and the two border
                                // widths.
                                PdfParam._from_code_pos_x_ary = PdfParam.StrSplitDbl((string)dr["_from_code_pos_x_ary"]);
                                PdfParam._from_code_pos_y = (double)dr["_from_code_pos_y"];
                                PdfParam._from_code_font = (string)dr["_from_code_font"];
                                PdfParam._from_code_size = (int)(Int64)dr["_from_code_size"];
                                PdfParam._from_code_rect_flag = (int)(Int64)dr["_from_code_rect_flag"];
                                PdfParam._from_code_rect_pos_x_ary = PdfParam.StrSplitDbl((string)dr["_from_code_rect_pos_x_ary"]);
                                PdfParam._from_code_rect_pos_y = (double)dr["_from_code_rect_pos_y"];
                                PdfParam._from_code_rect_w = (double)dr["_from_code_rect_w"];
                                PdfParam._from_code_rect_h = (double)dr["_from_code_rect_h"];
                                PdfParam._from_code_rect1_border_w = (double)dr["_from_code_rect1_border_w"];
                                PdfParam._from_code_rect2_border_w = (double)dr["_from_code_rect2_border_w"];
                                PdfParam._from_code_rect_color = (string)dr["_from_code_rect_color"];

                                // _from_pict_zoom and _from_pict_rotate are single integers,
                                // whereas the picture arrays further down keep zoom as ints and
                                // rotation as doubles.
                                PdfParam._from_pict_flag = (int)(Int64)dr["_from_pict_flag"];
                                PdfParam._from_pict_x = (double)dr["_from_pict_x"];
                                PdfParam._from_pict_y = (double)dr["_from_pict_y"];
                                PdfParam._from_pict_zoom = (int)(Int64)dr["_from_pict_zoom"];
                                PdfParam._from_pict_rotate = (int)(Int64)dr["_from_pict_rotate"];

                                // Only the QR code's flag and position come from config; its
                                // content and colors live in from_reg and are read by FromRead.
                                PdfParam._from_qrcode_flag = (int)(Int64)dr["_from_qrcode_flag"];
                                PdfParam._from_qrcode_x = (double)dr["_from_qrcode_x"];
                                PdfParam._from_qrcode_y = (double)dr["_from_qrcode_y"];

                                // The ten free texts are single text columns; their styles are the
                                // _string_*_ary arrays that follow.
                                PdfParam._string1 = (string)dr["_string1"];
                                PdfParam._string2 = (string)dr["_string2"];
                                PdfParam._string3 = (string)dr["_string3"];
                                PdfParam._string4 = (string)dr["_string4"];
                                PdfParam._string5 = (string)dr["_string5"];
                                PdfParam._string6 = (string)dr["_string6"];
                                PdfParam._string7 = (string)dr["_string7"];
                                PdfParam._string8 = (string)dr["_string8"];
                                PdfParam._string9 = (string)dr["_string9"];
                                PdfParam._string10 = (string)dr["_string10"];
                                // Fonts and colors split as strings; size, alpha and
                                // _string_verti_hori_ary split as ints; x, y and rotation as
                                // doubles.
                                PdfParam._string_font_ary = PdfParam.StrSplitStr((string)dr["_string_font_ary"]);
                                PdfParam._string_size_ary = PdfParam.StrSplitInt((string)dr["_string_size_ary"]);
                                PdfParam._string_x_ary = PdfParam.StrSplitDbl((string)dr["_string_x_ary"]);
                                PdfParam._string_y_ary = PdfParam.StrSplitDbl((string)dr["_string_y_ary"]);
                                PdfParam._string_alpha_ary = PdfParam.StrSplitInt((string)dr["_string_alpha_ary"]);
                                PdfParam._string_color_ary = PdfParam.StrSplitStr((string)dr["_string_color_ary"]);
                                PdfParam._string_verti_hori_ary = PdfParam.StrSplitInt((string)dr["_string_verti_hori_ary"]);
                                PdfParam._string_rotation_ary = PdfParam.StrSplitDbl((string)dr["_string_rotation_ary"]);

                                // Picture entries are kept as separate arrays of dir, full path,
                                // name, x, y, zoom and rotation.
                                PdfParam._pict_file_dir_ary = PdfParam.StrSplitStr((string)dr["_pict_file_dir_ary"]);
                                PdfParam._pict_file_full_path_ary = PdfParam.StrSplitStr((string)dr["_pict_file_full_path_ary"]);
                                PdfParam._pict_file_name_ary = PdfParam.StrSplitStr((string)dr["_pict_file_name_ary"]);
                                // x and y split as doubles, _pict_zoom_ary as ints and
                                // _pict_rotation_ary as doubles, matching the Join calls in
                                // ConfigAdd and ConfigUpdate.
                                PdfParam._pict_x_ary = PdfParam.StrSplitDbl((string)dr["_pict_x_ary"]);
                                PdfParam._pict_y_ary = PdfParam.StrSplitDbl((string)dr["_pict_y_ary"]);
                                PdfParam._pict_zoom_ary = PdfParam.StrSplitInt((string)dr["_pict_zoom_ary"]);
                                PdfParam._pict_rotation_ary = PdfParam.StrSplitDbl((string)dr["_pict_rotation_ary"]);
                            }

                        }
                    }
                }

                // Reads config again over a new connection, after the one above has been closed by
                // its using block.
                GetConfigList();

            }

        }

        /// <summary>
        /// Searches recipients and returns the HTML table rows plus the hit count as "rows|count".
        /// The argument has the form "terms^flags". Terms are twenty '|'-separated words matched
        /// against recipient columns. Flags are '|'-separated values, where "1" shows a column. The
        /// input must contain a '^', because the part after it is indexed without a check. Matching
        /// rows also fill PdfParam's _dest_list_* arrays, and the single _dest_* fields end up with
        /// the last row read.
        /// </summary>
        public static string DestRead(string srch_flag_str)
        {
            // srch_flag_str ... 「^」で2つに分割する |
            string[] srch_flag_str_ary = srch_flag_str.Split('^');
            string srch_str = srch_flag_str_ary[0]; // ^ の前半： 検索キーワード |で区切る
            // Flags are read at indices 0 to 22, so this part must hold at least 23 entries.
            // Indices 0–19 follow the same column order as the search terms, and 20–22 select the
            // three pictures.
            string[] srch_flag_ary = srch_flag_str_ary[1].Split('|');

            // Accumulates the <tr> markup of every matching row.
            string dst_data_list = "";
            // Indexes the _dest_list_* arrays as they grow, and ends as the count written after
            // the final '|'.
            int reco_cnt = 0;

            string db_path = "./db/" + "config" + DB_VER + ".db";

            if (System.IO.File.Exists(db_path))
            {
                // SQLiteファイル存在する場合

                // データベース接続
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {

                        // The default query returns every recipient. It is replaced below only
                        // when at least one search term is filled in.
                        cmd.CommandText = "SELECT * FROM dest_reg";

                        // An empty terms part keeps the unfiltered query.
                        if (srch_str != "")
                        {
                            string[] srch_ary = srch_str.Split('|');
                            // The terms must split into exactly twenty parts; any other count
                            // skips the filter and every recipient is returned. Position to
                            // column: 0–2 class1–3; 3–7 name1–5; 8–11 home code, address, tel and
                            // mobile; 12–14 company, belong and position; 15–18 company code,
                            // address, tel and mobile; 19 note.
                            if (srch_ary.Length == 20)
                            {
                                // Collects the WHERE conditions. Each filled term adds one
                                // condition joined with AND, and AddPrm adds one parameter per
                                // condition to this command.
                                string str_wh = "";

                                // A term of spaces only is left out like an empty one. Each
                                // other term is a substring match, LIKE '%term%'. A
                                // leading "!" or full-width "！" (then trimmed) turns it into NOT
                                // LIKE. The term is bound as a parameter, but % and _ typed by the
                                // user still act as LIKE wildcards. SQLite LIKE ignores case only
                                // for ASCII letters.
                                if (srch_ary[0].Trim() != "") { string not_str = ""; srch_ary[0] = srch_ary[0].Trim(); if (srch_ary[0].Substring(0, 1) == "!" || srch_ary[0].Substring(0, 1) == "！") { srch_ary[0] = srch_ary[0].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_class1 " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[0] + "%"); }
                                // From the second filled term on, an AND is written first, so the
                                // clause never begins with AND whichever terms are blank. Example:
                                // abc at position 3 and !xyz at position 9 give _dest_name1_ary
                                // LIKE @p0 AND _dest_home_adr NOT LIKE @p1, with @p0 = %abc% and
                                // @p1 = %xyz%.
                                if (srch_ary[1].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[1] = srch_ary[1].Trim(); if (srch_ary[1].Substring(0, 1) == "!" || srch_ary[1].Substring(0, 1) == "！") { srch_ary[1] = srch_ary[1].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_class2 " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[1] + "%"); }
                                // A term of only "!" leaves an empty word after the mark is
                                // removed. That gives NOT LIKE '%%', which is false for every text
                                // value, so no recipient is returned.
                                if (srch_ary[2].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[2] = srch_ary[2].Trim(); if (srch_ary[2].Substring(0, 1) == "!" || srch_ary[2].Substring(0, 1) == "！") { srch_ary[2] = srch_ary[2].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_class3 " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[2] + "%"); }
                                // Name terms match against the whole joined text that ParamStrJoin
                                // stored for that name array, not against its separate entries.
                                if (srch_ary[3].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[3] = srch_ary[3].Trim(); if (srch_ary[3].Substring(0, 1) == "!" || srch_ary[3].Substring(0, 1) == "！") { srch_ary[3] = srch_ary[3].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_name1_ary " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[3] + "%"); }
                                if (srch_ary[4].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[4] = srch_ary[4].Trim(); if (srch_ary[4].Substring(0, 1) == "!" || srch_ary[4].Substring(0, 1) == "！") { srch_ary[4] = srch_ary[4].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_name2_ary " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[4] + "%"); }
                                if (srch_ary[5].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[5] = srch_ary[5].Trim(); if (srch_ary[5].Substring(0, 1) == "!" || srch_ary[5].Substring(0, 1) == "！") { srch_ary[5] = srch_ary[5].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_name3_ary " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[5] + "%"); }
                                if (srch_ary[6].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[6] = srch_ary[6].Trim(); if (srch_ary[6].Substring(0, 1) == "!" || srch_ary[6].Substring(0, 1) == "！") { srch_ary[6] = srch_ary[6].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_name4_ary " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[6] + "%"); }
                                if (srch_ary[7].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[7] = srch_ary[7].Trim(); if (srch_ary[7].Substring(0, 1) == "!" || srch_ary[7].Substring(0, 1) == "！") { srch_ary[7] = srch_ary[7].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_name5_ary " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[7] + "%"); }
                                // The home code is matched as text like every other column, so a
                                // partial code finds every code that contains it anywhere, not
                                // only at the start.
                                if (srch_ary[8].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[8] = srch_ary[8].Trim(); if (srch_ary[8].Substring(0, 1) == "!" || srch_ary[8].Substring(0, 1) == "！") { srch_ary[8] = srch_ary[8].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_home_code " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[8] + "%"); }
                                if (srch_ary[9].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[9] = srch_ary[9].Trim(); if (srch_ary[9].Substring(0, 1) == "!" || srch_ary[9].Substring(0, 1) == "！") { srch_ary[9] = srch_ary[9].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_home_adr " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[9] + "%"); }
                                if (srch_ary[10].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[10] = srch_ary[10].Trim(); if (srch_ary[10].Substring(0, 1) == "!" || srch_ary[10].Substring(0, 1) == "！") { srch_ary[10] = srch_ary[10].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_home_tel " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[10] + "%"); }
                                if (srch_ary[11].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[11] = srch_ary[11].Trim(); if (srch_ary[11].Substring(0, 1) == "!" || srch_ary[11].Substring(0, 1) == "！") { srch_ary[11] = srch_ary[11].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_home_mobile " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[11] + "%"); }
                                if (srch_ary[12].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[12] = srch_ary[12].Trim(); if (srch_ary[12].Substring(0, 1) == "!" || srch_ary[12].Substring(0, 1) == "！") { srch_ary[12] = srch_ary[12].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_company " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[12] + "%"); }
                                if (srch_ary[13].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[13] = srch_ary[13].Trim(); if (srch_ary[13].Substring(0, 1) == "!" || srch_ary[13].Substring(0, 1) == "！") { srch_ary[13] = srch_ary[13].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_belong " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[13] + "%"); }
                                if (srch_ary[14].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[14] = srch_ary[14].Trim(); if (srch_ary[14].Substring(0, 1) == "!" || srch_ary[14].Substring(0, 1) == "！") { srch_ary[14] = srch_ary[14].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_position " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[14] + "%"); }
                                if (srch_ary[15].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[15] = srch_ary[15].Trim(); if (srch_ary[15].Substring(0, 1) == "!" || srch_ary[15].Substring(0, 1) == "！") { srch_ary[15] = srch_ary[15].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_company_code " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[15] + "%"); }
                                if (srch_ary[16].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[16] = srch_ary[16].Trim(); if (srch_ary[16].Substring(0, 1) == "!" || srch_ary[16].Substring(0, 1) == "！") { srch_ary[16] = srch_ary[16].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_company_adr " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[16] + "%"); }
                                if (srch_ary[17].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[17] = srch_ary[17].Trim(); if (srch_ary[17].Substring(0, 1) == "!" || srch_ary[17].Substring(0, 1) == "！") { srch_ary[17] = srch_ary[17].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_company_tel " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[17] + "%"); }
                                if (srch_ary[18].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[18] = srch_ary[18].Trim(); if (srch_ary[18].Substring(0, 1) == "!" || srch_ary[18].Substring(0, 1) == "！") { srch_ary[18] = srch_ary[18].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_company_mobile " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[18] + "%"); }
                                // The note term is the last of the twenty; the three picture
                                // columns have display flags but no search term.
                                if (srch_ary[19].Trim() != "") { if (str_wh != "") { str_wh += " AND"; } string not_str = ""; srch_ary[19] = srch_ary[19].Trim(); if (srch_ary[19].Substring(0, 1) == "!" || srch_ary[19].Substring(0, 1) == "！") { srch_ary[19] = srch_ary[19].Remove(0, 1).Trim(); not_str = "NOT"; } str_wh += " _dest_note " + not_str + " LIKE " + AddPrm(cmd, "%" + srch_ary[19] + "%"); }

                                // All twenty terms may be blank or spaces even when the terms part
                                // itself was not empty; then no WHERE is added.
                                if (str_wh != "")
                                {
                                    // Each condition already begins with a space, so appending it
                                    // directly after WHERE keeps the SQL well spaced.
                                    cmd.CommandText = "SELECT * FROM dest_reg WHERE" + str_wh;
                                }
                            }
                        }

                        // SQL実行
                        using (var dr = cmd.ExecuteReader())
                        {
                            // Every _dest_list_* array is reset before reading, so a search with
                            // no hits leaves them empty instead of holding the previous search's
                            // rows.
                            PdfParam._dest_list_class1 = new string[] { };
                            PdfParam._dest_list_class2 = new string[] { };
                            PdfParam._dest_list_class3 = new string[] { };
                            PdfParam._dest_list_name1_0_ary = new string[] { };
                            PdfParam._dest_list_name1_1_ary = new string[] { };
                            PdfParam._dest_list_name1_2_ary = new string[] { };
                            PdfParam._dest_list_name2_0_ary = new string[] { };
                            PdfParam._dest_list_name2_1_ary = new string[] { };
                            PdfParam._dest_list_name2_2_ary = new string[] { };
                            PdfParam._dest_list_name3_0_ary = new string[] { };
                            PdfParam._dest_list_name3_1_ary = new string[] { };
                            PdfParam._dest_list_name3_2_ary = new string[] { };
                            PdfParam._dest_list_name4_0_ary = new string[] { };
                            PdfParam._dest_list_name4_1_ary = new string[] { };
                            PdfParam._dest_list_name4_2_ary = new string[] { };
                            PdfParam._dest_list_name5_0_ary = new string[] { };
                            PdfParam._dest_list_name5_1_ary = new string[] { };
                            PdfParam._dest_list_name5_2_ary = new string[] { };
                            PdfParam._dest_list_home_code = new string[] { };
                            PdfParam._dest_list_home_adr = new string[] { };
                            PdfParam._dest_list_home_tel = new string[] { };
                            PdfParam._dest_list_home_mobile = new string[] { };
                            PdfParam._dest_list_company = new string[] { };
                            PdfParam._dest_list_belong = new string[] { };
                            PdfParam._dest_list_position = new string[] { };
                            PdfParam._dest_list_company_code = new string[] { };
                            PdfParam._dest_list_company_adr = new string[] { };
                            PdfParam._dest_list_company_tel = new string[] { };
                            PdfParam._dest_list_company_mobile = new string[] { };
                            PdfParam._dest_list_note = new string[] { };
                            PdfParam._dest_list_pict1_base64 = new string[] { };
                            PdfParam._dest_list_pict2_base64 = new string[] { };
                            PdfParam._dest_list_pict3_base64 = new string[] { };

                            // Rows arrive in whatever order SQLite returns them, because the query
                            // has no ORDER BY.
                            while (dr.Read())
                            {
                                // After the loop, the single _dest_* fields hold the last row
                                // read, not a chosen record.
                                PdfParam._dest_reg_id = (Int64)dr["_dest_reg_id"];

                                PdfParam._dest_class1 = (string)dr["_dest_class1"];
                                // Each list array grows by one slot per row. After the loop they
                                // all hold reco_cnt entries, and the same index across them
                                // describes the same recipient.
                                Array.Resize(ref PdfParam._dest_list_class1, reco_cnt + 1); PdfParam._dest_list_class1[reco_cnt] = PdfParam._dest_class1;
                                PdfParam._dest_class2 = (string)dr["_dest_class2"];
                                Array.Resize(ref PdfParam._dest_list_class2, reco_cnt + 1); PdfParam._dest_list_class2[reco_cnt] = PdfParam._dest_class2;
                                PdfParam._dest_class3 = (string)dr["_dest_class3"];
                                Array.Resize(ref PdfParam._dest_list_class3, reco_cnt + 1); PdfParam._dest_list_class3[reco_cnt] = PdfParam._dest_class3;
                                // Each stored name array is split, and its first three entries go
                                // into three separate list arrays. A stored value that splits into
                                // fewer than three entries throws IndexOutOfRangeException at
                                // these reads.
                                PdfParam._dest_name1_ary = PdfParam.StrSplitStr((string)dr["_dest_name1_ary"]);
                                Array.Resize(ref PdfParam._dest_list_name1_0_ary, reco_cnt + 1); PdfParam._dest_list_name1_0_ary[reco_cnt] = PdfParam._dest_name1_ary[0];
                                Array.Resize(ref PdfParam._dest_list_name1_1_ary, reco_cnt + 1); PdfParam._dest_list_name1_1_ary[reco_cnt] = PdfParam._dest_name1_ary[1];
                                Array.Resize(ref PdfParam._dest_list_name1_2_ary, reco_cnt + 1); PdfParam._dest_list_name1_2_ary[reco_cnt] = PdfParam._dest_name1_ary[2];
                                PdfParam._dest_name2_ary = PdfParam.StrSplitStr((string)dr["_dest_name2_ary"]);
                                Array.Resize(ref PdfParam._dest_list_name2_0_ary, reco_cnt + 1); PdfParam._dest_list_name2_0_ary[reco_cnt] = PdfParam._dest_name2_ary[0];
                                Array.Resize(ref PdfParam._dest_list_name2_1_ary, reco_cnt + 1); PdfParam._dest_list_name2_1_ary[reco_cnt] = PdfParam._dest_name2_ary[1];
                                Array.Resize(ref PdfParam._dest_list_name2_2_ary, reco_cnt + 1); PdfParam._dest_list_name2_2_ary[reco_cnt] = PdfParam._dest_name2_ary[2];
                                PdfParam._dest_name3_ary = PdfParam.StrSplitStr((string)dr["_dest_name3_ary"]);
                                Array.Resize(ref PdfParam._dest_list_name3_0_ary, reco_cnt + 1); PdfParam._dest_list_name3_0_ary[reco_cnt] = PdfParam._dest_name3_ary[0];
                                Array.Resize(ref PdfParam._dest_list_name3_1_ary, reco_cnt + 1); PdfParam._dest_list_name3_1_ary[reco_cnt] = PdfParam._dest_name3_ary[1];
                                Array.Resize(ref PdfParam._dest_list_name3_2_ary, reco_cnt + 1); PdfParam._dest_list_name3_2_ary[reco_cnt] = PdfParam._dest_name3_ary[2];
                                PdfParam._dest_name4_ary = PdfParam.StrSplitStr((string)dr["_dest_name4_ary"]);
                                Array.Resize(ref PdfParam._dest_list_name4_0_ary, reco_cnt + 1); PdfParam._dest_list_name4_0_ary[reco_cnt] = PdfParam._dest_name4_ary[0];
                                Array.Resize(ref PdfParam._dest_list_name4_1_ary, reco_cnt + 1); PdfParam._dest_list_name4_1_ary[reco_cnt] = PdfParam._dest_name4_ary[1];
                                Array.Resize(ref PdfParam._dest_list_name4_2_ary, reco_cnt + 1); PdfParam._dest_list_name4_2_ary[reco_cnt] = PdfParam._dest_name4_ary[2];
                                PdfParam._dest_name5_ary = PdfParam.StrSplitStr((string)dr["_dest_name5_ary"]);
                                Array.Resize(ref PdfParam._dest_list_name5_0_ary, reco_cnt + 1); PdfParam._dest_list_name5_0_ary[reco_cnt] = PdfParam._dest_name5_ary[0];
                                Array.Resize(ref PdfParam._dest_list_name5_1_ary, reco_cnt + 1); PdfParam._dest_list_name5_1_ary[reco_cnt] = PdfParam._dest_name5_ary[1];
                                Array.Resize(ref PdfParam._dest_list_name5_2_ary, reco_cnt + 1); PdfParam._dest_list_name5_2_ary[reco_cnt] = PdfParam._dest_name5_ary[2];
                                PdfParam._dest_home_code = (string)dr["_dest_home_code"];
                                Array.Resize(ref PdfParam._dest_list_home_code, reco_cnt + 1); PdfParam._dest_list_home_code[reco_cnt] = PdfParam._dest_home_code;
                                PdfParam._dest_home_adr = (string)dr["_dest_home_adr"];
                                Array.Resize(ref PdfParam._dest_list_home_adr, reco_cnt + 1); PdfParam._dest_list_home_adr[reco_cnt] = PdfParam._dest_home_adr;
                                PdfParam._dest_home_tel = (string)dr["_dest_home_tel"];
                                Array.Resize(ref PdfParam._dest_list_home_tel, reco_cnt + 1); PdfParam._dest_list_home_tel[reco_cnt] = PdfParam._dest_home_tel;
                                PdfParam._dest_home_mobile = (string)dr["_dest_home_mobile"];
                                Array.Resize(ref PdfParam._dest_list_home_mobile, reco_cnt + 1); PdfParam._dest_list_home_mobile[reco_cnt] = PdfParam._dest_home_mobile;
                                PdfParam._dest_company = (string)dr["_dest_company"];
                                Array.Resize(ref PdfParam._dest_list_company, reco_cnt + 1); PdfParam._dest_list_company[reco_cnt] = PdfParam._dest_company;
                                PdfParam._dest_belong = (string)dr["_dest_belong"];
                                Array.Resize(ref PdfParam._dest_list_belong, reco_cnt + 1); PdfParam._dest_list_belong[reco_cnt] = PdfParam._dest_belong;
                                PdfParam._dest_position = (string)dr["_dest_position"];
                                Array.Resize(ref PdfParam._dest_list_position, reco_cnt + 1); PdfParam._dest_list_position[reco_cnt] = PdfParam._dest_position;
                                PdfParam._dest_company_code = (string)dr["_dest_company_code"];
                                Array.Resize(ref PdfParam._dest_list_company_code, reco_cnt + 1); PdfParam._dest_list_company_code[reco_cnt] = PdfParam._dest_company_code;
                                PdfParam._dest_company_adr = (string)dr["_dest_company_adr"];
                                Array.Resize(ref PdfParam._dest_list_company_adr, reco_cnt + 1); PdfParam._dest_list_company_adr[reco_cnt] = PdfParam._dest_company_adr;
                                PdfParam._dest_company_tel = (string)dr["_dest_company_tel"];
                                Array.Resize(ref PdfParam._dest_list_company_tel, reco_cnt + 1); PdfParam._dest_list_company_tel[reco_cnt] = PdfParam._dest_company_tel;
                                PdfParam._dest_company_mobile = (string)dr["_dest_company_mobile"];
                                Array.Resize(ref PdfParam._dest_list_company_mobile, reco_cnt + 1); PdfParam._dest_list_company_mobile[reco_cnt] = PdfParam._dest_company_mobile;
                                PdfParam._dest_note = (string)dr["_dest_note"];
                                Array.Resize(ref PdfParam._dest_list_note, reco_cnt + 1); PdfParam._dest_list_note[reco_cnt] = PdfParam._dest_note;
                                PdfParam._dest_pict1_base64 = (string)dr["_dest_pict1_base64"];
                                Array.Resize(ref PdfParam._dest_list_pict1_base64, reco_cnt + 1); PdfParam._dest_list_pict1_base64[reco_cnt] = PdfParam._dest_pict1_base64;
                                PdfParam._dest_pict2_base64 = (string)dr["_dest_pict2_base64"];
                                Array.Resize(ref PdfParam._dest_list_pict2_base64, reco_cnt + 1); PdfParam._dest_list_pict2_base64[reco_cnt] = PdfParam._dest_pict2_base64;
                                PdfParam._dest_pict3_base64 = (string)dr["_dest_pict3_base64"];
                                Array.Resize(ref PdfParam._dest_list_pict3_base64, reco_cnt + 1); PdfParam._dest_list_pict3_base64[reco_cnt] = PdfParam._dest_pict3_base64;

                                // The row's element id carries the record id, for example
                                // tbl_tr_1000 for id 1000.
                                dst_data_list += "<tr id='tbl_tr_" + PdfParam._dest_reg_id + "'>";
                                // Name used by the delete button: the first two entries of name1
                                // joined directly, then a space and the third. Example: entries A,
                                // B and C give "AB C".
                                string dest_man_name = PdfParam._dest_list_name1_0_ary[reco_cnt] + PdfParam._dest_list_name1_1_ary[reco_cnt] + " " + PdfParam._dest_list_name1_2_ary[reco_cnt];
                                // The edit button passes only the numeric id to dest_edit_btn_clk,
                                // so no escaping is applied to it.
                                string btn1_str = "<button style='padding:0; border:none; background:transparent;' onclick='dest_edit_btn_clk(" + PdfParam._dest_reg_id + ");'><img src='./img/edit.png' style='vertical-align:middle;' /></button>";
                                string btn2_str = "<button style='padding:0; border:none; background:transparent;' onclick='dest_del_btn_clk(" + PdfParam._dest_reg_id + ",\"" + JsStr(dest_man_name) + "\");'><img src='./img/del.png' style='vertical-align:middle;' /></button>";

                                // The two button cells come first in every row, before any flagged
                                // column.
                                dst_data_list += "<td style='width:20px; table-layout:fixed; padding:0px !important;'>" + btn1_str + "</td>";
                                dst_data_list += "<td style='width:20px; table-layout:fixed; padding:0px !important;'>" + btn2_str + "</td>";

                                // A flagged column adds its cell only when its flag is exactly
                                // "1"; any other value, including "0" or an empty entry, leaves
                                // the cell out.
                                if (srch_flag_ary[0] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_class1[reco_cnt]) + "</td>";
                                if (srch_flag_ary[1] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_class2[reco_cnt]) + "</td>";
                                if (srch_flag_ary[2] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_class3[reco_cnt]) + "</td>";
                                // Name columns show the three split entries separated by &ensp;.
                                // Each entry is encoded on its own, so the entity between them
                                // stays markup.
                                if (srch_flag_ary[3] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_name1_0_ary[reco_cnt]) + "&ensp;" + Html(PdfParam._dest_list_name1_1_ary[reco_cnt]) + "&ensp;" + Html(PdfParam._dest_list_name1_2_ary[reco_cnt]) + "</td>";
                                if (srch_flag_ary[4] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_name2_0_ary[reco_cnt]) + "&ensp;" + Html(PdfParam._dest_list_name2_1_ary[reco_cnt]) + "&ensp;" + Html(PdfParam._dest_list_name2_2_ary[reco_cnt]) + "</td>";
                                if (srch_flag_ary[5] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_name3_0_ary[reco_cnt]) + "&ensp;" + Html(PdfParam._dest_list_name3_1_ary[reco_cnt]) + "&ensp;" + Html(PdfParam._dest_list_name3_2_ary[reco_cnt]) + "</td>";
                                if (srch_flag_ary[6] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_name4_0_ary[reco_cnt]) + "&ensp;" + Html(PdfParam._dest_list_name4_1_ary[reco_cnt]) + "&ensp;" + Html(PdfParam._dest_list_name4_2_ary[reco_cnt]) + "</td>";
                                if (srch_flag_ary[7] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_name5_0_ary[reco_cnt]) + "&ensp;" + Html(PdfParam._dest_list_name5_1_ary[reco_cnt]) + "&ensp;" + Html(PdfParam._dest_list_name5_2_ary[reco_cnt]) + "</td>";
                                if (srch_flag_ary[8] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_home_code[reco_cnt]) + "</td>";
                                // Slashes in the address are shown in bold red. HtmlEncode leaves
                                // / unchanged, so the replacement after encoding still finds every
                                // slash, and the inserted span is not encoded. AdrToCode strips
                                // the same character before its lookup.
                                if (srch_flag_ary[9] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_home_adr[reco_cnt]).Replace("/", "<span style='color:red; font-weight:bold;'>/</span>") + "</td>";
                                if (srch_flag_ary[10] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_home_tel[reco_cnt]) + "</td>";
                                if (srch_flag_ary[11] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_home_mobile[reco_cnt]) + "</td>";
                                if (srch_flag_ary[12] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_company[reco_cnt]) + "</td>";
                                if (srch_flag_ary[13] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_belong[reco_cnt]) + "</td>";
                                if (srch_flag_ary[14] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_position[reco_cnt]) + "</td>";
                                if (srch_flag_ary[15] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_company_code[reco_cnt]) + "</td>";
                                // The company address gets the same slash highlighting as the home
                                // address.
                                if (srch_flag_ary[16] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_company_adr[reco_cnt]).Replace("/", "<span style='color:red; font-weight:bold;'>/</span>") + "</td>";
                                if (srch_flag_ary[17] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_company_tel[reco_cnt]) + "</td>";
                                if (srch_flag_ary[18] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_company_mobile[reco_cnt]) + "</td>";
                                if (srch_flag_ary[19] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + Html(PdfParam._dest_list_note[reco_cnt]) + "</td>";
                                // The stored picture text becomes the img src after HTML encoding,
                                // and the same text goes through JsStr into list_image_open. The
                                // cell is 100 by 100 pixels and scrolls on overflow.
                                if (srch_flag_ary[20] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'><div style='width:100px; height:100px; overflow:auto;'>" + "<img src='" + Html(PdfParam._dest_list_pict1_base64[reco_cnt]) + "' onclick='list_image_open(\"" + JsStr(PdfParam._dest_list_pict1_base64[reco_cnt]) + "\")' style='cursor:pointer; width:100px;'></div>" + "</td>";
                                if (srch_flag_ary[21] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'><div style='width:100px; height:100px; overflow:auto;'>" + "<img src='" + Html(PdfParam._dest_list_pict2_base64[reco_cnt]) + "' onclick='list_image_open(\"" + JsStr(PdfParam._dest_list_pict2_base64[reco_cnt]) + "\")' style='cursor:pointer; width:100px;'></div>" + "</td>";
                                if (srch_flag_ary[22] == "1") dst_data_list += "<td style='width:100px; table-layout:fixed; padding:0px !important;'><div style='width:100px; height:100px; overflow:auto;'>" + "<img src='" + Html(PdfParam._dest_list_pict3_base64[reco_cnt]) + "' onclick='list_image_open(\"" + JsStr(PdfParam._dest_list_pict3_base64[reco_cnt]) + "\")' style='cursor:pointer; width:100px;'></div>" + "</td>";
                                dst_data_list += "</tr>";

                                // Incremented only after all of this row's array writes, because
                                // reco_cnt indexes the current row until this point.
                                reco_cnt++; 

                            }

                            // With no hit, a single message row spanning 22 columns is added, and
                            // the count after '|' stays 0.
                            if (reco_cnt == 0)
                            {
                                dst_data_list += "<tr><td colspan='22' style='color:blue;'>検索にヒットするデータがありません。</td></tr>";
                            }

                        }
                    }
                }
            }

            // The count follows the final '|' of the result. Example: two hits give "<tr
            // …>…</tr><tr …>…</tr>|2", and a missing database file gives "|0".
            return (dst_data_list + "|" + reco_cnt);

        }

        /// <summary>
        /// Loads one recipient by id into PdfParam's _dest_* fields and returns the same values as
        /// one '|'-joined string. The 33 fields are: class1–3; three entries of each of the five
        /// name arrays; home code, address, tel and mobile; company, belong and position; company
        /// code, address, tel and mobile; note; and the three pictures. Returns an empty string
        /// when the id matches nothing or the file is missing.
        /// </summary>
        public static string DestRead(long read_id)
        {
            string dat = "";

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";

            if (System.IO.File.Exists(db_path))
            {
                // SQLiteファイル存在する場合

                // データベース接続
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        // read_id is a long and enters the SQL text as digits. _dest_reg_id is the
                        // primary key, so at most one row is read.
                        cmd.CommandText = "SELECT * FROM dest_reg WHERE _dest_reg_id=" + read_id;
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {

                                PdfParam._dest_class1 = (string)dr["_dest_class1"]; dat += PdfParam._dest_class1 + "|";
                                PdfParam._dest_class2 = (string)dr["_dest_class2"]; dat += PdfParam._dest_class2 + "|";
                                PdfParam._dest_class3 = (string)dr["_dest_class3"]; dat += PdfParam._dest_class3 + "|";
                                // Only positions 0–2 of each name array go into the string, even
                                // if the stored array holds more entries.
                                PdfParam._dest_name1_ary = PdfParam.StrSplitStr((string)dr["_dest_name1_ary"]); dat += PdfParam._dest_name1_ary[0] + "|";
                                                                                                dat += PdfParam._dest_name1_ary[1] + "|";
                                                                                                dat += PdfParam._dest_name1_ary[2] + "|";
                                PdfParam._dest_name2_ary = PdfParam.StrSplitStr((string)dr["_dest_name2_ary"]); dat += PdfParam._dest_name2_ary[0] + "|";
                                                                                                dat += PdfParam._dest_name2_ary[1] + "|";
                                                                                                dat += PdfParam._dest_name2_ary[2] + "|";
                                PdfParam._dest_name3_ary = PdfParam.StrSplitStr((string)dr["_dest_name3_ary"]); dat += PdfParam._dest_name3_ary[0] + "|";
                                                                                                dat += PdfParam._dest_name3_ary[1] + "|";
                                                                                                dat += PdfParam._dest_name3_ary[2] + "|";
                                PdfParam._dest_name4_ary = PdfParam.StrSplitStr((string)dr["_dest_name4_ary"]); dat += PdfParam._dest_name4_ary[0] + "|";
                                                                                                dat += PdfParam._dest_name4_ary[1] + "|";
                                                                                                dat += PdfParam._dest_name4_ary[2] + "|";
                                PdfParam._dest_name5_ary = PdfParam.StrSplitStr((string)dr["_dest_name5_ary"]); dat += PdfParam._dest_name5_ary[0] + "|";
                                                                                                dat += PdfParam._dest_name5_ary[1] + "|";
                                                                                                dat += PdfParam._dest_name5_ary[2] + "|";
                                PdfParam._dest_home_code = (string)dr["_dest_home_code"]; dat += PdfParam._dest_home_code + "|";
                                PdfParam._dest_home_adr = (string)dr["_dest_home_adr"]; dat += PdfParam._dest_home_adr + "|";
                                PdfParam._dest_home_tel = (string)dr["_dest_home_tel"]; dat += PdfParam._dest_home_tel + "|";
                                PdfParam._dest_home_mobile = (string)dr["_dest_home_mobile"]; dat += PdfParam._dest_home_mobile + "|";

                                PdfParam._dest_company = (string)dr["_dest_company"]; dat += PdfParam._dest_company + "|";
                                PdfParam._dest_belong = (string)dr["_dest_belong"]; dat += PdfParam._dest_belong + "|";
                                PdfParam._dest_position = (string)dr["_dest_position"]; dat += PdfParam._dest_position + "|";

                                PdfParam._dest_company_code = (string)dr["_dest_company_code"]; dat += PdfParam._dest_company_code + "|";
                                PdfParam._dest_company_adr = (string)dr["_dest_company_adr"]; dat += PdfParam._dest_company_adr + "|";
                                PdfParam._dest_company_tel = (string)dr["_dest_company_tel"]; dat += PdfParam._dest_company_tel + "|";
                                PdfParam._dest_company_mobile = (string)dr["_dest_company_mobile"]; dat += PdfParam._dest_company_mobile + "|";

                                PdfParam._dest_note = (string)dr["_dest_note"]; dat += PdfParam._dest_note + "|";

                                PdfParam._dest_pict1_base64 = (string)dr["_dest_pict1_base64"]; dat += PdfParam._dest_pict1_base64 + "|";
                                PdfParam._dest_pict2_base64 = (string)dr["_dest_pict2_base64"]; dat += PdfParam._dest_pict2_base64 + "|";
                                // The last field is appended without the trailing '|' that follows
                                // every field before it.
                                PdfParam._dest_pict3_base64 = (string)dr["_dest_pict3_base64"]; dat += PdfParam._dest_pict3_base64;

                            }

                        }
                    }
                }

            }

            return dat;
        }

        /// <summary>
        /// Reads the rows of from_reg, copying each into PdfParam's _from_* fields and appending
        /// its values to one '|'-joined string. With the single row that FromAdd maintains, the
        /// result has 36 fields. They are: two entries of each of the five name arrays; home code,
        /// address, tel and mobile; company, belong and position; company code, address, tel and
        /// mobile; three notes; picture dir, full path and name; and nine QR values. Returns an
        /// empty string when the table is empty or the file is missing.
        /// </summary>
        public static string FromRead(long _from_reg_id)
        {
            string dat = "";

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";


            if (System.IO.File.Exists(db_path))
            {
                // SQLiteファイル存在する場合

                // データベース接続
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        cmd.CommandText = "SELECT * FROM from_reg";
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Only positions 0 and 1 of each sender name array are returned,
                                // two per name against three for recipients.
                                PdfParam._from_name1_ary = PdfParam.StrSplitStr((string)dr["_from_name1_ary"]); dat += PdfParam._from_name1_ary[0] + "|";
                                                                                                dat += PdfParam._from_name1_ary[1] + "|";
                                PdfParam._from_name2_ary = PdfParam.StrSplitStr((string)dr["_from_name2_ary"]); dat += PdfParam._from_name2_ary[0] + "|";
                                                                                                dat += PdfParam._from_name2_ary[1] + "|";
                                PdfParam._from_name3_ary = PdfParam.StrSplitStr((string)dr["_from_name3_ary"]); dat += PdfParam._from_name3_ary[0] + "|";
                                                                                                dat += PdfParam._from_name3_ary[1] + "|";
                                PdfParam._from_name4_ary = PdfParam.StrSplitStr((string)dr["_from_name4_ary"]); dat += PdfParam._from_name4_ary[0] + "|";
                                                                                                dat += PdfParam._from_name4_ary[1] + "|";
                                PdfParam._from_name5_ary = PdfParam.StrSplitStr((string)dr["_from_name5_ary"]); dat += PdfParam._from_name5_ary[0] + "|";
                                                                                                dat += PdfParam._from_name5_ary[1] + "|";
                                PdfParam._from_home_code = (string)dr["_from_home_code"]; dat += PdfParam._from_home_code + "|";
                                PdfParam._from_home_adr = (string)dr["_from_home_adr"]; dat += PdfParam._from_home_adr + "|";
                                PdfParam._from_home_tel = (string)dr["_from_home_tel"]; dat += PdfParam._from_home_tel + "|";
                                PdfParam._from_home_mobile = (string)dr["_from_home_mobile"]; dat += PdfParam._from_home_mobile + "|";

                                PdfParam._from_company = (string)dr["_from_company"]; dat += PdfParam._from_company + "|";
                                PdfParam._from_belong = (string)dr["_from_belong"]; dat += PdfParam._from_belong + "|";
                                PdfParam._from_position = (string)dr["_from_position"]; dat += PdfParam._from_position + "|";

                                PdfParam._from_company_code = (string)dr["_from_company_code"]; dat += PdfParam._from_company_code + "|";
                                PdfParam._from_company_adr = (string)dr["_from_company_adr"]; dat += PdfParam._from_company_adr + "|";
                                PdfParam._from_company_tel = (string)dr["_from_company_tel"]; dat += PdfParam._from_company_tel + "|";
                                PdfParam._from_company_mobile = (string)dr["_from_company_mobile"]; dat += PdfParam._from_company_mobile + "|";

                                PdfParam._from_note1 = (string)dr["_from_note1"]; dat += PdfParam._from_note1 + "|";
                                PdfParam._from_note2 = (string)dr["_from_note2"]; dat += PdfParam._from_note2 + "|";
                                PdfParam._from_note3 = (string)dr["_from_note3"]; dat += PdfParam._from_note3 + "|";

                                PdfParam._from_pict_file_dir = (string)dr["_from_pict_file_dir"]; dat += PdfParam._from_pict_file_dir + "|";
                                PdfParam._from_pict_file_full_path = (string)dr["_from_pict_file_full_path"]; dat += PdfParam._from_pict_file_full_path + "|";
                                PdfParam._from_pict_file_name = (string)dr["_from_pict_file_name"]; dat += PdfParam._from_pict_file_name + "|";

                                PdfParam._from_qrcode_txt = (string)dr["_from_qrcode_txt"]; dat += PdfParam._from_qrcode_txt + "|";
                                // Integer fields are appended through string concatenation, which
                                // writes them as plain digits.
                                PdfParam._from_qrcode_size = (int)(Int64)dr["_from_qrcode_size"]; dat += PdfParam._from_qrcode_size + "|";
                                PdfParam._from_qrcode_color = (string)dr["_from_qrcode_color"]; dat += PdfParam._from_qrcode_color + "|";
                                PdfParam._from_qrcode_back_color = (string)dr["_from_qrcode_back_color"]; dat += PdfParam._from_qrcode_back_color + "|";
                                PdfParam._from_qrcode_frame = (int)(Int64)dr["_from_qrcode_frame"]; dat += PdfParam._from_qrcode_frame + "|";
                                PdfParam._from_qrcode_emb_file_dir = (string)dr["_from_qrcode_emb_file_dir"]; dat += PdfParam._from_qrcode_emb_file_dir + "|";
                                PdfParam._from_qrcode_emb_file_full_path = (string)dr["_from_qrcode_emb_file_full_path"]; dat += PdfParam._from_qrcode_emb_file_full_path + "|";
                                PdfParam._from_qrcode_emb_file_name = (string)dr["_from_qrcode_emb_file_name"]; dat += PdfParam._from_qrcode_emb_file_name + "|";
                                // Last field, written without a trailing '|'.
                                PdfParam._from_qrcode_emb_size = (int)(Int64)dr["_from_qrcode_emb_size"]; dat += PdfParam._from_qrcode_emb_size;

                            }

                        }
                    }
                }

            }

            return dat;
        }

        /// <summary>
        /// Deletes one layout by id and returns the rows removed, 1 or 0 since _set_id is the
        /// primary key. The option list is then rebuilt so the deleted layout drops out of it;
        /// PdfParam's layout fields are not touched.
        /// </summary>
        public static int ConfigDelete(long del_id)
        {
            int cnt = 0;

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";

            if (System.IO.File.Exists(db_path))
            {
                // SQLiteファイル存在する場合

                // データベース接続
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {

                        // The remaining layouts keep their ids, leaving a gap. ConfigListUpDwn
                        // works on the ids as a sorted list and ConfigAdd only compares with the
                        // largest id, so neither needs consecutive ids.
                        cmd.CommandText = "DELETE FROM config WHERE _set_id=" + del_id;

                        // Returns 0 when no layout has that id; the list below is rebuilt either
                        // way.
                        cnt =  cmd.ExecuteNonQuery();

                    }
                }

                GetConfigList();
            }

            return cnt;
        }

        /// <summary>
        /// Deletes one recipient by id and returns 1 or 0. Unlike ConfigDelete it rebuilds nothing,
        /// and PdfParam's _dest_* fields and _dest_list_* arrays keep whatever they held.
        /// </summary>
        public static int DestDelete(long del_id)
        {
            int cnt = 0;

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";

            if (System.IO.File.Exists(db_path))
            {
                // SQLiteファイル存在する場合

                // データベース接続
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {

                        cmd.CommandText = "DELETE FROM dest_reg WHERE _dest_reg_id=" + del_id;

                        cnt =  cmd.ExecuteNonQuery();

                    }
                }

            }

            return cnt;
        }

        /// <summary>
        /// Deletes one sender row by id and returns 1 or 0. Once the table is empty, the next
        /// FromAdd inserts a new row instead of updating one.
        /// </summary>
        public static int FromDelete(long del_id)
        {
            int cnt = 0;

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";

            if (System.IO.File.Exists(db_path))
            {
                // SQLiteファイル存在する場合

                // データベース接続
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {

                        cmd.CommandText = "DELETE FROM from_reg WHERE _from_reg_id=" + del_id;

                        cnt =  cmd.ExecuteNonQuery();

                    }
                }

            }

            return cnt;
        }

        //********************************************
        //           テーブルへ追加
        //********************************************
        public static int ConfigAdd(string _set_name)
        {
            // Inserts PdfParam's current layout values as a new layout named _set_name and returns
            // the inserted row count, 1 on success and 0 when the file is missing. The new id is
            // the current Unix time in seconds, raised to one above the largest existing id when
            // it is not already larger, so new layouts sort last in the option list.
            int cnt = 0;

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";

            if (System.IO.File.Exists(db_path))
            {
                DateTimeOffset now = DateTimeOffset.Now;
                // Seconds since the Unix epoch, so saves made later normally get larger ids.
                long _set_id = now.ToUnixTimeSeconds();

                // コンフィグ書き込み
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        //
                        // 番地が、既存データと同じ "番"だけのときは、排他的に"番地"増加させる
                        //
                        // _set_id一覧いいあわせ
                        cmd.CommandText = "SELECT _set_id FROM config ORDER BY _set_id DESC";
                        // Descending order puts the largest id first, and the loop below reads
                        // only that row.
                        using (var dr = cmd.ExecuteReader())
                        {
                            try
                            {
                                while (dr.Read())
                                {
                                    Int64 _exit_set_id = Int64.Parse(dr["_set_id"].ToString());
                                    // When the clock value is not above the largest id, the new id
                                    // becomes that id plus one. Example: largest 1000 and clock
                                    // 1000, two saves within one second, give 1001. Largest 1005,
                                    // raised by moving a layout down, and clock 1002 give 1006.
                                    if (_set_id <= _exit_set_id)
                                    {
                                        // 既存のデータと同じ "番"だけの"番地"みぃつけた
                                        _set_id = _exit_set_id + 1;
                                    }
                                    // Only the first row is needed. An empty table skips the loop,
                                    // and the clock value stands.
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }

                        // The column list and the VALUES list are matched by position, so a column
                        // added to one must go at the same place in the other. Text and array
                        // values are bound through AddPrm, while numbers and flags are written
                        // into the SQL text with string.Format. Arrays are joined by ParamStrJoin,
                        // ParamIntJoin or ParamDblJoin, the counterparts of the StrSplit calls in
                        // ConfigRead.
                        cmd.CommandText = "INSERT INTO config ( " +
                          "_set_id" + ","
                        + "_set_name" + ","
                        + "_dsp_item_chk_ary" + ","
                        + "_srch_str_ary" + ","
                        + "_paper_size" + ","
                        + "_paper_orient" + ","
                        + "_paper_free_hori" + ","
                        + "_paper_free_verti" + ","
                        + "_adr_verti_hori" + ","
                        + "_note1" + ","
                        + "_note2" + ","
                        + "_note3" + ","
                        + "_note4" + ","
                        + "_note5" + ","
                        + "_note_font_ary" + ","
                        + "_note_size_ary" + ","
                        + "_note_x_ary" + ","
                        + "_note_y_ary" + ","
                        + "_note_alpha_ary" + ","
                        + "_note_color_ary" + ","
                        + "_note_verti_hori_ary" + ","
                        + "_note_char_space_ary" + ","
                        + "_dest_color" + ","
                        + "_dest_alpha" + ","
                        + "_dest_adr_home_or_company" + ","
                        + "_dest_adr_x" + ","
                        + "_dest_adr_y" + ","
                        + "_dest_adr_margin" + ","
                        + "_dest_adr_char_space" + ","
                        + "_dest_adr_font" + ","
                        + "_dest_adr_size" + ","
                        + "_dest_company_flag" + ","
                        + "_dest_company_x" + ","
                        + "_dest_company_y" + ","
                        + "_dest_company_char_space" + ","
                        + "_dest_company_font" + ","
                        + "_dest_company_size" + ","
                        + "_dest_belong_flag" + ","
                        + "_dest_belong_x" + ","
                        + "_dest_belong_y" + ","
                        + "_dest_belong_char_space" + ","
                        + "_dest_belong_font" + ","
                        + "_dest_belong_size" + ","
                        + "_dest_position_flag" + ","
                        + "_dest_position_x" + ","
                        + "_dest_position_y" + ","
                        + "_dest_position_char_space" + ","
                        + "_dest_position_font" + ","
                        + "_dest_position_size" + ","
                        + "_dest_name_flag_ary" + ","
                        + "_dest_name_a_x_ary" + ","
                        + "_dest_name_a_y_ary" + ","
                        + "_dest_name_a_char_space_ary" + ","
                        + "_dest_name_b_x_ary" + ","
                        + "_dest_name_b_y_ary" + ","
                        + "_dest_name_b_char_space_ary" + ","
                        + "_dest_name_c_x_ary" + ","
                        + "_dest_name_c_y_ary" + ","
                        + "_dest_name_c_char_space_ary" + ","
                        + "_dest_name_font_ary" + ","
                        + "_dest_name_size_ary" + ","
                        + "_dest_code_pos_x_ary" + ","
                        + "_dest_code_pos_y" + ","
                        + "_dest_code_font" + ","
                        + "_dest_code_size" + ","
                        + "_dest_code_rect_flag" + ","
                        + "_dest_code_rect_pos_x_ary" + ","
                        + "_dest_code_rect_pos_y" + ","
                        + "_dest_code_rect_w" + ","
                        + "_dest_code_rect_h" + ","
                        + "_dest_code_rect1_border_w" + ","
                        + "_dest_code_rect2_border_w" + ","
                        + "_dest_code_rect_color" + ","

                        + "_from_adr_front_or_back" + ","

                        + "_from_color" + ","
                        + "_from_alpha" + ","

                        + "_from_adr_home_or_company" + ","
                        + "_from_adr_x" + ","
                        + "_from_adr_y" + ","
                        + "_from_adr_margin" + ","
                        + "_from_adr_char_space" + ","
                        + "_from_adr_font" + ","
                        + "_from_adr_size" + ","

                        + "_from_company_flag" + ","
                        + "_from_company_x" + ","
                        + "_from_company_y" + ","
                        + "_from_company_char_space" + ","
                        + "_from_company_font" + ","
                        + "_from_company_size" + ","

                        + "_from_belong_flag" + ","
                        + "_from_belong_x" + ","
                        + "_from_belong_y" + ","
                        + "_from_belong_char_space" + ","
                        + "_from_belong_font" + ","
                        + "_from_belong_size" + ","

                        + "_from_position_flag" + ","
                        + "_from_position_x" + ","
                        + "_from_position_y" + ","
                        + "_from_position_char_space" + ","
                        + "_from_position_font" + ","
                        + "_from_position_size" + ","



                        + "_from_name_flag_ary" + ","


                        + "_from_name_a_x_ary" + ","
                        + "_from_name_a_y_ary" + ","
                        + "_from_name_a_char_space_ary" + ","


                        + "_from_name_b_x_ary" + ","
                        + "_from_name_b_y_ary" + ","
                        + "_from_name_b_char_space_ary" + ","


                        + "_from_name_font_ary" + ","
                        + "_from_name_size_ary" + ","

                        + "_from_tel_flag" + ","
                        + "_from_tel_x" + ","
                        + "_from_tel_y" + ","
                        + "_from_tel_char_space" + ","
                        + "_from_tel_font" + ","
                        + "_from_tel_size" + ","
                        + "_from_tel_alpha" + ","
                        + "_from_tel_color" + ","

                        + "_from_mobile_flag" + ","
                        + "_from_mobile_x" + ","
                        + "_from_mobile_y" + ","
                        + "_from_mobile_char_space" + ","
                        + "_from_mobile_font" + ","
                        + "_from_mobile_size" + ","
                        + "_from_mobile_alpha" + ","
                        + "_from_mobile_color" + ","

                        + "_from_note1_flag" + ","
                        + "_from_note1_x" + ","
                        + "_from_note1_y" + ","
                        + "_from_note1_char_space" + ","
                        + "_from_note1_font" + ","
                        + "_from_note1_size" + ","
                        + "_from_note1_alpha" + ","
                        + "_from_note1_color" + ","

                        + "_from_note2_flag" + ","
                        + "_from_note2_x" + ","
                        + "_from_note2_y" + ","
                        + "_from_note2_char_space" + ","
                        + "_from_note2_font" + ","
                        + "_from_note2_size" + ","
                        + "_from_note2_alpha" + ","
                        + "_from_note2_color" + ","

                        + "_from_note3_flag" + ","
                        + "_from_note3_x" + ","
                        + "_from_note3_y" + ","
                        + "_from_note3_char_space" + ","
                        + "_from_note3_font" + ","
                        + "_from_note3_size" + ","
                        + "_from_note3_alpha" + ","
                        + "_from_note3_color" + ","


                        + "_from_code_pos_x_ary" + ","
                        + "_from_code_pos_y" + ","
                        + "_from_code_font" + ","
                        + "_from_code_size" + ","
                        + "_from_code_rect_flag" + ","
                        + "_from_code_rect_pos_x_ary" + ","
                        + "_from_code_rect_pos_y" + ","
                        + "_from_code_rect_w" + ","
                        + "_from_code_rect_h" + ","
                        + "_from_code_rect1_border_w" + ","
                        + "_from_code_rect2_border_w" + ","
                        + "_from_code_rect_color" + ","

                        + "_from_pict_flag" + ","
                        + "_from_pict_x" + ","
                        + "_from_pict_y" + ","
                        + "_from_pict_zoom" + ","
                        + "_from_pict_rotate" + ","

                        + "_from_qrcode_flag" + ","
                        + "_from_qrcode_x" + ","
                        + "_from_qrcode_y" + ","

                        + "_string1" + ","
                        + "_string2" + ","
                        + "_string3" + ","
                        + "_string4" + ","
                        + "_string5" + ","
                        + "_string6" + ","
                        + "_string7" + ","
                        + "_string8" + ","
                        + "_string9" + ","
                        + "_string10" + ","
                        + "_string_font_ary" + ","
                        + "_string_size_ary" + ","
                        + "_string_x_ary" + ","
                        + "_string_y_ary" + ","
                        + "_string_alpha_ary" + ","
                        + "_string_color_ary" + ","
                        + "_string_verti_hori_ary" + ","
                        + "_string_rotation_ary" + ","

                        + "_pict_file_dir_ary" + ","
                        + "_pict_file_full_path_ary" + ","
                        + "_pict_file_name_ary" + ","
                        + "_pict_x_ary" + ","
                        + "_pict_y_ary" + ","
                        + "_pict_zoom_ary" + ","
                        + "_pict_rotation_ary "
                        + ") VALUES ( "
                        + string.Format(" {0} ,", _set_id)
                        + " " + AddPrm(cmd, _set_name) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._dsp_item_chk_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._srch_str_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam._paper_size) + " , "
                        + " " + AddPrm(cmd, PdfParam._paper_orient) + " , "
                        + string.Format(" {0} ,", PdfParam._paper_free_hori)
                        + string.Format(" {0} ,", PdfParam._paper_free_verti)
                        + string.Format(" {0} ,", PdfParam._adr_verti_hori)
                        + string.Format(" {0} ,", PdfParam._note1)
                        + string.Format(" {0} ,", PdfParam._note2)
                        + string.Format(" {0} ,", PdfParam._note3)
                        + " " + AddPrm(cmd, PdfParam._note4) + " , "
                        + " " + AddPrm(cmd, PdfParam._note5) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._note_font_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._note_size_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._note_x_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._note_y_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._note_alpha_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._note_color_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._note_verti_hori_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._note_char_space_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam._dest_color) + " , "
                        + string.Format(" {0} ,", PdfParam._dest_alpha)
                        + string.Format(" {0} ,", PdfParam._dest_adr_home_or_company)
                        + string.Format(" {0} ,", PdfParam._dest_adr_x)
                        + string.Format(" {0} ,", PdfParam._dest_adr_y)
                        + string.Format(" {0} ,", PdfParam._dest_adr_margin)
                        + string.Format(" {0} ,", PdfParam._dest_adr_char_space)
                        + " " + AddPrm(cmd, PdfParam._dest_adr_font) + " , "
                        + string.Format(" {0} ,", PdfParam._dest_adr_size)
                        + string.Format(" {0} ,", PdfParam._dest_company_flag)
                        + string.Format(" {0} ,", PdfParam._dest_company_x)
                        + string.Format(" {0} ,", PdfParam._dest_company_y)
                        + string.Format(" {0} ,", PdfParam._dest_company_char_space)
                        + " " + AddPrm(cmd, PdfParam._dest_company_font) + " , "
                        + string.Format(" {0} ,", PdfParam._dest_company_size)
                        + string.Format(" {0} ,", PdfParam._dest_belong_flag)
                        + string.Format(" {0} ,", PdfParam._dest_belong_x)
                        + string.Format(" {0} ,", PdfParam._dest_belong_y)
                        + string.Format(" {0} ,", PdfParam._dest_belong_char_space)
                        + " " + AddPrm(cmd, PdfParam._dest_belong_font) + " , "
                        + string.Format(" {0} ,", PdfParam._dest_belong_size)
                        + string.Format(" {0} ,", PdfParam._dest_position_flag)
                        + string.Format(" {0} ,", PdfParam._dest_position_x)
                        + string.Format(" {0} ,", PdfParam._dest_position_y)
                        + string.Format(" {0} ,", PdfParam._dest_position_char_space)
                        + " " + AddPrm(cmd, PdfParam._dest_position_font) + " , "
                        + string.Format(" {0} ,", PdfParam._dest_position_size)


                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._dest_name_flag_ary)) + " , "


                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_a_x_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_a_y_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_a_char_space_ary)) + " , "


                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_b_x_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_b_y_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_b_char_space_ary)) + " , "


                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_c_x_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_c_y_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_c_char_space_ary)) + " , "


                        + " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name_font_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._dest_name_size_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_code_pos_x_ary)) + " , "
                        + string.Format(" {0} ,", PdfParam._dest_code_pos_y)
                        + " " + AddPrm(cmd, PdfParam._dest_code_font) + " , "
                        + string.Format(" {0} ,", PdfParam._dest_code_size)
                        + string.Format(" {0} ,", PdfParam._dest_code_rect_flag)
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_code_rect_pos_x_ary)) + " , "
                        + string.Format(" {0} ,", PdfParam._dest_code_rect_pos_y)
                        + string.Format(" {0} ,", PdfParam._dest_code_rect_w)
                        + string.Format(" {0} ,", PdfParam._dest_code_rect_h)
                        + string.Format(" {0} ,", PdfParam._dest_code_rect1_border_w)
                        + string.Format(" {0} ,", PdfParam._dest_code_rect2_border_w)
                        + " " + AddPrm(cmd, PdfParam._dest_code_rect_color) + " , "

                        + string.Format(" {0} ,", PdfParam._from_adr_front_or_back)

                        + " " + AddPrm(cmd, PdfParam._from_color) + " , "
                        + string.Format(" {0} ,", PdfParam._from_alpha)

                        + string.Format(" {0} ,", PdfParam._from_adr_home_or_company)
                        + string.Format(" {0} ,", PdfParam._from_adr_x)
                        + string.Format(" {0} ,", PdfParam._from_adr_y)
                        + string.Format(" {0} ,", PdfParam._from_adr_margin)
                        + string.Format(" {0} ,", PdfParam._from_adr_char_space)
                        + " " + AddPrm(cmd, PdfParam._from_adr_font) + " , "
                        + string.Format(" {0} ,", PdfParam._from_adr_size)

                        + string.Format(" {0} ,", PdfParam._from_company_flag)
                        + string.Format(" {0} ,", PdfParam._from_company_x)
                        + string.Format(" {0} ,", PdfParam._from_company_y)
                        + string.Format(" {0} ,", PdfParam._from_company_char_space)
                        + " " + AddPrm(cmd, PdfParam._from_company_font) + " , "
                        + string.Format(" {0} ,", PdfParam._from_company_size)

                        + string.Format(" {0} ,", PdfParam._from_belong_flag)
                        + string.Format(" {0} ,", PdfParam._from_belong_x)
                        + string.Format(" {0} ,", PdfParam._from_belong_y)
                        + string.Format(" {0} ,", PdfParam._from_belong_char_space)
                        + " " + AddPrm(cmd, PdfParam._from_belong_font) + " , "
                        + string.Format(" {0} ,", PdfParam._from_belong_size)

                        + string.Format(" {0} ,", PdfParam._from_position_flag)
                        + string.Format(" {0} ,", PdfParam._from_position_x)
                        + string.Format(" {0} ,", PdfParam._from_position_y)
                        + string.Format(" {0} ,", PdfParam._from_position_char_space)
                        + " " + AddPrm(cmd, PdfParam._from_position_font) + " , "
                        + string.Format(" {0} ,", PdfParam._from_position_size)


                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._from_name_flag_ary)) + " , "


                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_a_x_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_a_y_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_a_char_space_ary)) + " , "


                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_b_x_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_b_y_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_b_char_space_ary)) + " , "


                        + " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name_font_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._from_name_size_ary)) + " , "

                        + string.Format(" {0} ,", PdfParam._from_tel_flag)
                        + string.Format(" {0} ,", PdfParam._from_tel_x)
                        + string.Format(" {0} ,", PdfParam._from_tel_y)
                        + string.Format(" {0} ,", PdfParam._from_tel_char_space)
                        + " " + AddPrm(cmd, PdfParam._from_tel_font) + " , "
                        + string.Format(" {0} ,", PdfParam._from_tel_size)
                        + string.Format(" {0} ,", PdfParam._from_tel_alpha)
                        + " " + AddPrm(cmd, PdfParam._from_tel_color) + " , "

                        + string.Format(" {0} ,", PdfParam._from_mobile_flag)
                        + string.Format(" {0} ,", PdfParam._from_mobile_x)
                        + string.Format(" {0} ,", PdfParam._from_mobile_y)
                        + string.Format(" {0} ,", PdfParam._from_mobile_char_space)
                        + " " + AddPrm(cmd, PdfParam._from_mobile_font) + " , "
                        + string.Format(" {0} ,", PdfParam._from_mobile_size)
                        + string.Format(" {0} ,", PdfParam._from_mobile_alpha)
                        + " " + AddPrm(cmd, PdfParam._from_mobile_color) + " , "

                        + string.Format(" {0} ,", PdfParam._from_note1_flag)
                        + string.Format(" {0} ,", PdfParam._from_note1_x)
                        + string.Format(" {0} ,", PdfParam._from_note1_y)
                        + string.Format(" {0} ,", PdfParam._from_note1_char_space)
                        + " " + AddPrm(cmd, PdfParam._from_note1_font) + " , "
                        + string.Format(" {0} ,", PdfParam._from_note1_size)
                        + string.Format(" {0} ,", PdfParam._from_note1_alpha)
                        + " " + AddPrm(cmd, PdfParam._from_note1_color) + " , "

                        + string.Format(" {0} ,", PdfParam._from_note2_flag)
                        + string.Format(" {0} ,", PdfParam._from_note2_x)
                        + string.Format(" {0} ,", PdfParam._from_note2_y)
                        + string.Format(" {0} ,", PdfParam._from_note2_char_space)
                        + " " + AddPrm(cmd, PdfParam._from_note2_font) + " , "
                        + string.Format(" {0} ,", PdfParam._from_note2_size)
                        + string.Format(" {0} ,", PdfParam._from_note2_alpha)
                        + " " + AddPrm(cmd, PdfParam._from_note2_color) + " , "

                        + string.Format(" {0} ,", PdfParam._from_note3_flag)
                        + string.Format(" {0} ,", PdfParam._from_note3_x)
                        + string.Format(" {0} ,", PdfParam._from_note3_y)
                        + string.Format(" {0} ,", PdfParam._from_note3_char_space)
                        + " " + AddPrm(cmd, PdfParam._from_note3_font) + " , "
                        + string.Format(" {0} ,", PdfParam._from_note3_size)
                        + string.Format(" {0} ,", PdfParam._from_note3_alpha)
                        + " " + AddPrm(cmd, PdfParam._from_note3_color) + " , "


                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_code_pos_x_ary)) + " , "
                        + string.Format(" {0} ,", PdfParam._from_code_pos_y)
                        + " " + AddPrm(cmd, PdfParam._from_code_font) + " , "
                        + string.Format(" {0} ,", PdfParam._from_code_size)
                        + string.Format(" {0} ,", PdfParam._from_code_rect_flag)
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_code_rect_pos_x_ary)) + " , "
                        + string.Format(" {0} ,", PdfParam._from_code_rect_pos_y)
                        + string.Format(" {0} ,", PdfParam._from_code_rect_w)
                        + string.Format(" {0} ,", PdfParam._from_code_rect_h)
                        + string.Format(" {0} ,", PdfParam._from_code_rect1_border_w)
                        + string.Format(" {0} ,", PdfParam._from_code_rect2_border_w)
                        + " " + AddPrm(cmd, PdfParam._from_code_rect_color) + " , "

                        + string.Format(" {0} ,", PdfParam._from_pict_flag)
                        + string.Format(" {0} ,", PdfParam._from_pict_x)
                        + string.Format(" {0} ,", PdfParam._from_pict_y)
                        + string.Format(" {0} ,", PdfParam._from_pict_zoom)
                        + string.Format(" {0} ,", PdfParam._from_pict_rotate)

                        + string.Format(" {0} ,", PdfParam._from_qrcode_flag)
                        + string.Format(" {0} ,", PdfParam._from_qrcode_x)
                        + string.Format(" {0} ,", PdfParam._from_qrcode_y)

                        + " " + AddPrm(cmd, PdfParam._string1) + " , "
                        + " " + AddPrm(cmd, PdfParam._string2) + " , "
                        + " " + AddPrm(cmd, PdfParam._string3) + " , "
                        + " " + AddPrm(cmd, PdfParam._string4) + " , "
                        + " " + AddPrm(cmd, PdfParam._string5) + " , "
                        + " " + AddPrm(cmd, PdfParam._string6) + " , "
                        + " " + AddPrm(cmd, PdfParam._string7) + " , "
                        + " " + AddPrm(cmd, PdfParam._string8) + " , "
                        + " " + AddPrm(cmd, PdfParam._string9) + " , "
                        + " " + AddPrm(cmd, PdfParam._string10) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._string_font_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._string_size_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._string_x_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._string_y_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._string_alpha_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._string_color_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._string_verti_hori_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._string_rotation_ary)) + " , "

                        + " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._pict_file_dir_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._pict_file_full_path_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._pict_file_name_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._pict_x_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._pict_y_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._pict_zoom_ary)) + " , "
                        + " " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._pict_rotation_ary)) + " "
                        + " )";

                        // Returns 1 when the row is inserted. An SQL error, for example a NOT NULL
                        // column left out of the list, throws instead of returning 0.
                        cnt = cmd.ExecuteNonQuery();

                    }
                }

                // Rebuilds the option list so it includes the new layout.
                GetConfigList();
                // Uses the local id, which may differ from the clock value if it was raised above
                // the largest existing id.
                PdfParam._set_id = _set_id; // 直近保存レイアウトに

            }

            return cnt;

        }

        /// <summary>
        /// Inserts PdfParam's current _dest_* values as a new recipient and returns its id, or 0
        /// when the file is missing. Ids follow the same rule as ConfigAdd: the current Unix time
        /// in seconds, raised to one above the largest existing id when not already larger.
        /// </summary>
        public static long DestAdd()
        {
            int cnt = 0;

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";

            if (System.IO.File.Exists(db_path))
            {
                DateTimeOffset now = DateTimeOffset.Now;
                long _dest_reg_id = now.ToUnixTimeSeconds();

                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        // _set_id一覧いいあわせ
                        cmd.CommandText = "SELECT _dest_reg_id FROM dest_reg ORDER BY _dest_reg_id DESC";
                        // The largest id comes first, and only that row is read before the loop
                        // breaks.
                        using (var dr = cmd.ExecuteReader())
                        {
                            try
                            {
                                while (dr.Read())
                                {
                                    // Example: largest id 2000 with clock 1990 gives 2001, so the
                                    // new recipient still gets the largest id.
                                    Int64 _exit_set_id = Int64.Parse(dr["_dest_reg_id"].ToString());
                                    if (_dest_reg_id <= _exit_set_id)
                                    {
                                        // 既存のデータと同じ "番"だけの"番地"みぃつけた
                                        _dest_reg_id = _exit_set_id + 1;
                                    }
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }


                        // Inserts all 23 non-id columns. The five name arrays are joined with
                        // ParamStrJoin to match the StrSplitStr used by both DestRead methods.
                        // Every other value is a string bound through AddPrm, so a null field is
                        // stored as empty text.
                        cmd.CommandText = "INSERT INTO dest_reg ( _dest_reg_id," +
                            " _dest_class1," +
                            " _dest_class2," +
                            " _dest_class3," +

                            " _dest_name1_ary," +
                            " _dest_name2_ary," +
                            " _dest_name3_ary," +
                            " _dest_name4_ary," +
                            " _dest_name5_ary," +

                            " _dest_home_code," +
                            " _dest_home_adr," +
                            " _dest_home_tel," +
                            " _dest_home_mobile," +

                            " _dest_company," +
                            " _dest_belong," +
                            " _dest_position," +

                            " _dest_company_code," +
                            " _dest_company_adr," +
                            " _dest_company_tel," +
                            " _dest_company_mobile," +

                            " _dest_note," +

                            " _dest_pict1_base64," +
                            " _dest_pict2_base64," +
                            " _dest_pict3_base64" +

                            " ) VALUES ( " +
                            string.Format(" {0} ,", _dest_reg_id) +
                            " " + AddPrm(cmd, PdfParam._dest_class1) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_class2) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_class3) + " , " +

                            " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name1_ary)) + " , " +
                            " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name2_ary)) + " , " +
                            " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name3_ary)) + " , " +
                            " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name4_ary)) + " , " +
                            " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name5_ary)) + " , " +

                            " " + AddPrm(cmd, PdfParam._dest_home_code) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_home_adr) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_home_tel) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_home_mobile) + " , " +

                            " " + AddPrm(cmd, PdfParam._dest_company) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_belong) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_position) + " , " +

                            " " + AddPrm(cmd, PdfParam._dest_company_code) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_company_adr) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_company_tel) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_company_mobile) + " , " +

                            " " + AddPrm(cmd, PdfParam._dest_note) + " , " +

                            " " + AddPrm(cmd, PdfParam._dest_pict1_base64) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_pict2_base64) + " , " +
                            " " + AddPrm(cmd, PdfParam._dest_pict3_base64) + " " +
                            " )";

                        // The method returns the id rather than this row count.
                        cnt = cmd.ExecuteNonQuery();

                    }
                }

                PdfParam._dest_reg_id = _dest_reg_id; // 直近保存対象 _dest_reg_id をグローバルで保持

                return _dest_reg_id;

            }

            // Reached only when the database file is missing.
            return 0;
        }

        /// <summary>
        /// Saves PdfParam's _from_* values as the sender record and returns its id. When from_reg
        /// has no row, it inserts one whose id is the current Unix time in seconds. Otherwise it
        /// overwrites the row with the largest id through FromUpdate and returns that id. Returns 0
        /// when the file is missing.
        /// </summary>
        public static long FromAdd()
        {
            int cnt = 0;
            // 0 also serves as "no row found" in the check below.
            long _from_reg_id = 0;

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";

            if (System.IO.File.Exists(db_path))
            {
                DateTimeOffset now = DateTimeOffset.Now;
                // Used as the id only for a first insert; replaced by the existing id when a row
                // is found.
                long ret_id = now.ToUnixTimeSeconds();

                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        // _set_id一覧いいあわせ
                        cmd.CommandText = "SELECT _from_reg_id FROM from_reg ORDER BY _from_reg_id DESC";
                        // The largest id comes first, and the loop stops after one row.
                        using (var dr = cmd.ExecuteReader())
                        {
                            try
                            {
                                while (dr.Read())
                                {
                                    // The largest id is kept as the row to overwrite; any other
                                    // rows are left alone.
                                    _from_reg_id = Int64.Parse(dr["_from_reg_id"].ToString());
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {

                            }
                        }

                        if (_from_reg_id == 0)
                        {
                            // レコード無し
                            cmd.CommandText = "INSERT INTO from_reg ( _from_reg_id," +
                            " _from_name1_ary," +
                            " _from_name2_ary," +
                            " _from_name3_ary," +
                            " _from_name4_ary," +
                            " _from_name5_ary," +

                            " _from_home_code," +
                            " _from_home_adr," +
                            " _from_home_tel," +
                            " _from_home_mobile," +

                            " _from_company," +
                            " _from_belong," +
                            " _from_position," +

                            " _from_company_code," +
                            " _from_company_adr," +
                            " _from_company_tel," +
                            " _from_company_mobile," +

                            " _from_note1," +
                            " _from_note2," +
                            " _from_note3," +

                            " _from_pict_file_dir," +
                            " _from_pict_file_full_path," +
                            " _from_pict_file_name," +

                            " _from_qrcode_txt," +
                            " _from_qrcode_size," +
                            " _from_qrcode_color," +
                            " _from_qrcode_back_color," +
                            " _from_qrcode_frame," +
                            " _from_qrcode_emb_file_dir," +
                            " _from_qrcode_emb_file_full_path," +
                            " _from_qrcode_emb_file_name," +
                            " _from_qrcode_emb_size" +

                            " ) VALUES ( " +
                            string.Format(" {0} ,", ret_id) +
                            " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name1_ary)) + " , " +
                            " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name2_ary)) + " , " +
                            " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name3_ary)) + " , " +
                            " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name4_ary)) + " , " +
                            " " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name5_ary)) + " , " +

                            " " + AddPrm(cmd, PdfParam._from_home_code) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_home_adr) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_home_tel) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_home_mobile) + " , " +

                            " " + AddPrm(cmd, PdfParam._from_company) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_belong) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_position) + " , " +

                            " " + AddPrm(cmd, PdfParam._from_company_code) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_company_adr) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_company_tel) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_company_mobile) + " , " +

                            " " + AddPrm(cmd, PdfParam._from_note1) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_note2) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_note3) + " , " +

                            " " + AddPrm(cmd, PdfParam._from_pict_file_dir) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_pict_file_full_path) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_pict_file_name) + " , " +

                            " " + AddPrm(cmd, PdfParam._from_qrcode_txt) + " , " +
                            string.Format(" {0} ,", PdfParam._from_qrcode_size) +
                            " " + AddPrm(cmd, PdfParam._from_qrcode_color) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_qrcode_back_color) + " , " +
                            string.Format(" {0} ,", PdfParam._from_qrcode_frame) +
                            " " + AddPrm(cmd, PdfParam._from_qrcode_emb_file_dir) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_qrcode_emb_file_full_path) + " , " +
                            " " + AddPrm(cmd, PdfParam._from_qrcode_emb_file_name) + " , " +
                            string.Format(" {0} ", PdfParam._from_qrcode_emb_size) +

                            " )";
                            // Inserts every from_reg column. The three QR integers are formatted
                            // into the SQL text, and all other values are bound through AddPrm.
                            cnt = cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            // FromUpdate opens its own connection to the same file while this one
                            // is still open; the reader above is already disposed. Its row count
                            // is not used here.
                            FromUpdate(_from_reg_id);
                            ret_id = _from_reg_id;
                        }

                    }
                }

                return ret_id;

            }

            return 0;
        }

        //********************************************
        //       テーブルを更新
        //********************************************
        public static int ConfigUpdate(long update_id, string update_name)
        {
            // Overwrites every column of layout update_id from PdfParam's current values and
            // renames it to update_name. Returns the rows changed: 1, or 0 when the id does not
            // exist, in which case nothing is inserted. The option list is then rebuilt to show a
            // changed name.
            int ret_status = 0;

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";


            if (System.IO.File.Exists(db_path))
            {

                // コンフィグ書き込み
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    // Writes the same values through the same Join calls as ConfigAdd's insert, as
                    // name = value pairs, so a column added to the table belongs in both
                    // statements.
                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        // SQLite は UPDATE SET FROM は使えない
                        cmd.CommandText = "UPDATE config SET _set_name = " + AddPrm(cmd, update_name)
                        + ", _dsp_item_chk_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._dsp_item_chk_ary))
                        + ", _srch_str_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._srch_str_ary))
                        + ", _paper_size = " + AddPrm(cmd, PdfParam._paper_size)
                        + ", _paper_orient = " + AddPrm(cmd, PdfParam._paper_orient)
                        + string.Format(", _paper_free_hori = {0}", PdfParam._paper_free_hori)
                        + string.Format(", _paper_free_verti = {0}", PdfParam._paper_free_verti)
                        + string.Format(", _adr_verti_hori = {0}", PdfParam._adr_verti_hori)
                        + string.Format(", _note1 = {0}", PdfParam._note1)
                        + string.Format(", _note2 = {0}", PdfParam._note2)
                        + string.Format(", _note3 = {0}", PdfParam._note3)
                        + ", _note4 = " + AddPrm(cmd, PdfParam._note4)
                        + ", _note5 = " + AddPrm(cmd, PdfParam._note5)
                        + ", _note_font_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._note_font_ary))
                        + ", _note_size_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._note_size_ary))
                        + ", _note_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._note_x_ary))
                        + ", _note_y_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._note_y_ary))
                        + ", _note_alpha_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._note_alpha_ary))
                        + ", _note_color_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._note_color_ary))
                        + ", _note_verti_hori_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._note_verti_hori_ary))
                        + ", _note_char_space_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._note_char_space_ary))
                        + ", _dest_color = " + AddPrm(cmd, PdfParam._dest_color)
                        + string.Format(", _dest_alpha = {0}", PdfParam._dest_alpha)
                        + string.Format(", _dest_adr_home_or_company = {0}", PdfParam._dest_adr_home_or_company)
                        + string.Format(", _dest_adr_x = {0}", PdfParam._dest_adr_x)
                        + string.Format(", _dest_adr_y = {0}", PdfParam._dest_adr_y)
                        + string.Format(", _dest_adr_margin = {0}", PdfParam._dest_adr_margin)
                        + string.Format(", _dest_adr_char_space = {0}", PdfParam._dest_adr_char_space)
                        + ", _dest_adr_font = " + AddPrm(cmd, PdfParam._dest_adr_font)
                        + string.Format(", _dest_adr_size = {0}", PdfParam._dest_adr_size)
                        + string.Format(", _dest_company_flag = {0}", PdfParam._dest_company_flag)
                        + string.Format(", _dest_company_x = {0}", PdfParam._dest_company_x)
                        + string.Format(", _dest_company_y = {0}", PdfParam._dest_company_y)
                        + string.Format(", _dest_company_char_space = {0}", PdfParam._dest_company_char_space)
                        + ", _dest_company_font = " + AddPrm(cmd, PdfParam._dest_company_font)
                        + string.Format(", _dest_company_size = {0}", PdfParam._dest_company_size)
                        + string.Format(", _dest_belong_flag = {0}", PdfParam._dest_belong_flag)
                        + string.Format(", _dest_belong_x = {0}", PdfParam._dest_belong_x)
                        + string.Format(", _dest_belong_y = {0}", PdfParam._dest_belong_y)
                        + string.Format(", _dest_belong_char_space = {0}", PdfParam._dest_belong_char_space)
                        + ", _dest_belong_font = " + AddPrm(cmd, PdfParam._dest_belong_font)
                        + string.Format(", _dest_belong_size = {0}", PdfParam._dest_belong_size)
                        + string.Format(", _dest_position_flag = {0}", PdfParam._dest_position_flag)
                        + string.Format(", _dest_position_x = {0}", PdfParam._dest_position_x)
                        + string.Format(", _dest_position_y = {0}", PdfParam._dest_position_y)
                        + string.Format(", _dest_position_char_space = {0}", PdfParam._dest_position_char_space)
                        + ", _dest_position_font = " + AddPrm(cmd, PdfParam._dest_position_font)
                        + string.Format(", _dest_position_size = {0}", PdfParam._dest_position_size)


                        + ", _dest_name_flag_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._dest_name_flag_ary))


                        + ", _dest_name_a_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_a_x_ary))
                        + ", _dest_name_a_y_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_a_y_ary))
                        + ", _dest_name_a_char_space_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_a_char_space_ary))


                        + ", _dest_name_b_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_b_x_ary))
                        + ", _dest_name_b_y_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_b_y_ary))
                        + ", _dest_name_b_char_space_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_b_char_space_ary))


                        + ", _dest_name_c_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_c_x_ary))
                        + ", _dest_name_c_y_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_c_y_ary))
                        + ", _dest_name_c_char_space_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_name_c_char_space_ary))


                        + ", _dest_name_font_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name_font_ary))
                        + ", _dest_name_size_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._dest_name_size_ary))
                        + ", _dest_code_pos_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_code_pos_x_ary))
                        + string.Format(", _dest_code_pos_y = {0}", PdfParam._dest_code_pos_y)
                        + ", _dest_code_font = " + AddPrm(cmd, PdfParam._dest_code_font)
                        + string.Format(", _dest_code_size = {0}", PdfParam._dest_code_size)
                        + string.Format(", _dest_code_rect_flag = {0}", PdfParam._dest_code_rect_flag)
                        + ", _dest_code_rect_pos_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._dest_code_rect_pos_x_ary))
                        + string.Format(", _dest_code_rect_pos_y = {0}", PdfParam._dest_code_rect_pos_y)
                        + string.Format(", _dest_code_rect_w = {0}", PdfParam._dest_code_rect_w)
                        + string.Format(", _dest_code_rect_h = {0}", PdfParam._dest_code_rect_h)
                        + string.Format(", _dest_code_rect1_border_w = {0}", PdfParam._dest_code_rect1_border_w)
                        + string.Format(", _dest_code_rect2_border_w = {0}", PdfParam._dest_code_rect2_border_w)
                        + ", _dest_code_rect_color = " + AddPrm(cmd, PdfParam._dest_code_rect_color)

                        + string.Format(", _from_adr_front_or_back = {0}", PdfParam._from_adr_front_or_back)

                        + ", _from_color = " + AddPrm(cmd, PdfParam._from_color)
                        + string.Format(", _from_alpha = {0}", PdfParam._from_alpha)

                        + string.Format(", _from_adr_home_or_company = {0}", PdfParam._from_adr_home_or_company)
                        + string.Format(", _from_adr_x = {0}", PdfParam._from_adr_x)
                        + string.Format(", _from_adr_y = {0}", PdfParam._from_adr_y)
                        + string.Format(", _from_adr_margin = {0}", PdfParam._from_adr_margin)
                        + string.Format(", _from_adr_char_space = {0}", PdfParam._from_adr_char_space)
                        + ", _from_adr_font = " + AddPrm(cmd, PdfParam._from_adr_font)
                        + string.Format(", _from_adr_size = {0}", PdfParam._from_adr_size)

                        + string.Format(", _from_company_flag = {0}", PdfParam._from_company_flag)
                        + string.Format(", _from_company_x = {0}", PdfParam._from_company_x)
                        + string.Format(", _from_company_y = {0}", PdfParam._from_company_y)
                        + string.Format(", _from_company_char_space = {0}", PdfParam._from_company_char_space)
                        + ", _from_company_font = " + AddPrm(cmd, PdfParam._from_company_font)
                        + string.Format(", _from_company_size = {0}", PdfParam._from_company_size)

                        + string.Format(", _from_belong_flag = {0}", PdfParam._from_belong_flag)
                        + string.Format(", _from_belong_x = {0}", PdfParam._from_belong_x)
                        + string.Format(", _from_belong_y = {0}", PdfParam._from_belong_y)
                        + string.Format(", _from_belong_char_space = {0}", PdfParam._from_belong_char_space)
                        + ", _from_belong_font = " + AddPrm(cmd, PdfParam._from_belong_font)
                        + string.Format(", _from_belong_size = {0}", PdfParam._from_belong_size)

                        + string.Format(", _from_position_flag = {0}", PdfParam._from_position_flag)
                        + string.Format(", _from_position_x = {0}", PdfParam._from_position_x)
                        + string.Format(", _from_position_y = {0}", PdfParam._from_position_y)
                        + string.Format(", _from_position_char_space = {0}", PdfParam._from_position_char_space)
                        + ", _from_position_font = " + AddPrm(cmd, PdfParam._from_position_font)
                        + string.Format(", _from_position_size = {0}", PdfParam._from_position_size)


                        + ", _from_name_flag_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._from_name_flag_ary))


                        + ", _from_name_a_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_a_x_ary))
                        + ", _from_name_a_y_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_a_y_ary))
                        + ", _from_name_a_char_space_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_a_char_space_ary))


                        + ", _from_name_b_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_b_x_ary))
                        + ", _from_name_b_y_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_b_y_ary))
                        + ", _from_name_b_char_space_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_name_b_char_space_ary))


                        + ", _from_name_font_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name_font_ary))
                        + ", _from_name_size_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._from_name_size_ary))

                        + string.Format(", _from_tel_flag = {0}", PdfParam._from_tel_flag)
                        + string.Format(", _from_tel_x = {0}", PdfParam._from_tel_x)
                        + string.Format(", _from_tel_y = {0}", PdfParam._from_tel_y)
                        + string.Format(", _from_tel_char_space = {0}", PdfParam._from_tel_char_space)
                        + ", _from_tel_font = " + AddPrm(cmd, PdfParam._from_tel_font)
                        + string.Format(", _from_tel_size = {0}", PdfParam._from_tel_size)
                        + string.Format(", _from_tel_alpha = {0}", PdfParam._from_tel_alpha)
                        + ", _from_tel_color = " + AddPrm(cmd, PdfParam._from_tel_color)

                        + string.Format(", _from_mobile_flag = {0}", PdfParam._from_mobile_flag)
                        + string.Format(", _from_mobile_x = {0}", PdfParam._from_mobile_x)
                        + string.Format(", _from_mobile_y = {0}", PdfParam._from_mobile_y)
                        + string.Format(", _from_mobile_char_space = {0}", PdfParam._from_mobile_char_space)
                        + ", _from_mobile_font = " + AddPrm(cmd, PdfParam._from_mobile_font)
                        + string.Format(", _from_mobile_size = {0}", PdfParam._from_mobile_size)
                        + string.Format(", _from_mobile_alpha = {0}", PdfParam._from_mobile_alpha)
                        + ", _from_mobile_color = " + AddPrm(cmd, PdfParam._from_mobile_color)

                        + string.Format(", _from_note1_flag = {0}", PdfParam._from_note1_flag)
                        + string.Format(", _from_note1_x = {0}", PdfParam._from_note1_x)
                        + string.Format(", _from_note1_y = {0}", PdfParam._from_note1_y)
                        + string.Format(", _from_note1_char_space = {0}", PdfParam._from_note1_char_space)
                        + ", _from_note1_font = " + AddPrm(cmd, PdfParam._from_note1_font)
                        + string.Format(", _from_note1_size = {0}", PdfParam._from_note1_size)
                        + string.Format(", _from_note1_alpha = {0}", PdfParam._from_note1_alpha)
                        + ", _from_note1_color = " + AddPrm(cmd, PdfParam._from_note1_color)

                        + string.Format(", _from_note2_flag = {0}", PdfParam._from_note2_flag)
                        + string.Format(", _from_note2_x = {0}", PdfParam._from_note2_x)
                        + string.Format(", _from_note2_y = {0}", PdfParam._from_note2_y)
                        + string.Format(", _from_note2_char_space = {0}", PdfParam._from_note2_char_space)
                        + ", _from_note2_font = " + AddPrm(cmd, PdfParam._from_note2_font)
                        + string.Format(", _from_note2_size = {0}", PdfParam._from_note2_size)
                        + string.Format(", _from_note2_alpha = {0}", PdfParam._from_note2_alpha)
                        + ", _from_note2_color = " + AddPrm(cmd, PdfParam._from_note2_color)

                        + string.Format(", _from_note3_flag = {0}", PdfParam._from_note3_flag)
                        + string.Format(", _from_note3_x = {0}", PdfParam._from_note3_x)
                        + string.Format(", _from_note3_y = {0}", PdfParam._from_note3_y)
                        + string.Format(", _from_note3_char_space = {0}", PdfParam._from_note3_char_space)
                        + ", _from_note3_font = " + AddPrm(cmd, PdfParam._from_note3_font)
                        + string.Format(", _from_note3_size = {0}", PdfParam._from_note3_size)
                        + string.Format(", _from_note3_alpha = {0}", PdfParam._from_note3_alpha)
                        + ", _from_note3_color = " + AddPrm(cmd, PdfParam._from_note3_color)


                        + ", _from_code_pos_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_code_pos_x_ary))
                        + string.Format(", _from_code_pos_y = {0}", PdfParam._from_code_pos_y)
                        + ", _from_code_font = " + AddPrm(cmd, PdfParam._from_code_font)
                        + string.Format(", _from_code_size = {0}", PdfParam._from_code_size)
                        + string.Format(", _from_code_rect_flag = {0}", PdfParam._from_code_rect_flag)
                        + ", _from_code_rect_pos_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._from_code_rect_pos_x_ary))
                        + string.Format(", _from_code_rect_pos_y = {0}", PdfParam._from_code_rect_pos_y)
                        + string.Format(", _from_code_rect_w = {0}", PdfParam._from_code_rect_w)
                        + string.Format(", _from_code_rect_h = {0}", PdfParam._from_code_rect_h)
                        + string.Format(", _from_code_rect1_border_w = {0}", PdfParam._from_code_rect1_border_w)
                        + string.Format(", _from_code_rect2_border_w = {0}", PdfParam._from_code_rect2_border_w)
                        + ", _from_code_rect_color = " + AddPrm(cmd, PdfParam._from_code_rect_color)

                        + string.Format(", _from_pict_flag = {0}", PdfParam._from_pict_flag)
                        + string.Format(", _from_pict_x = {0}", PdfParam._from_pict_x)
                        + string.Format(", _from_pict_y = {0}", PdfParam._from_pict_y)
                        + string.Format(", _from_pict_zoom = {0}", PdfParam._from_pict_zoom)
                        + string.Format(", _from_pict_rotate = {0}", PdfParam._from_pict_rotate)

                        + string.Format(", _from_qrcode_flag = {0}", PdfParam._from_qrcode_flag)
                        + string.Format(", _from_qrcode_x = {0}", PdfParam._from_qrcode_x)
                        + string.Format(", _from_qrcode_y = {0}", PdfParam._from_qrcode_y)

                        + ", _string1 = " + AddPrm(cmd, PdfParam._string1)
                        + ", _string2 = " + AddPrm(cmd, PdfParam._string2)
                        + ", _string3 = " + AddPrm(cmd, PdfParam._string3)
                        + ", _string4 = " + AddPrm(cmd, PdfParam._string4)
                        + ", _string5 = " + AddPrm(cmd, PdfParam._string5)
                        + ", _string6 = " + AddPrm(cmd, PdfParam._string6)
                        + ", _string7 = " + AddPrm(cmd, PdfParam._string7)
                        + ", _string8 = " + AddPrm(cmd, PdfParam._string8)
                        + ", _string9 = " + AddPrm(cmd, PdfParam._string9)
                        + ", _string10 = " + AddPrm(cmd, PdfParam._string10)
                        + ", _string_font_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._string_font_ary))
                        + ", _string_size_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._string_size_ary))
                        + ", _string_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._string_x_ary))
                        + ", _string_y_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._string_y_ary))
                        + ", _string_alpha_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._string_alpha_ary))
                        + ", _string_color_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._string_color_ary))
                        + ", _string_verti_hori_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._string_verti_hori_ary))
                        + ", _string_rotation_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._string_rotation_ary))

                        + ", _pict_file_dir_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._pict_file_dir_ary))
                        + ", _pict_file_full_path_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._pict_file_full_path_ary))
                        + ", _pict_file_name_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._pict_file_name_ary))
                        + ", _pict_x_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._pict_x_ary))
                        + ", _pict_y_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._pict_y_ary))
                        + ", _pict_zoom_ary = " + AddPrm(cmd, PdfParam.ParamIntJoin(PdfParam._pict_zoom_ary))
                        + ", _pict_rotation_ary = " + AddPrm(cmd, PdfParam.ParamDblJoin(PdfParam._pict_rotation_ary)) + " "
                        + string.Format("WHERE _set_id = {0}", update_id);

                        // Returns 0 without an error when update_id matches no layout, for example
                        // after ConfigListUpDwn has renumbered it.
                        ret_status = cmd.ExecuteNonQuery();
                    }
                }

                // Rebuilt even when no row changed.
                GetConfigList();

            }

            return ret_status;

        }


        /// <summary>
        /// Overwrites every column of recipient update_id from PdfParam's _dest_* fields and
        /// returns 1, or 0 when no row has that id; nothing is inserted for a missing id. Name
        /// arrays are joined with ParamStrJoin, the other values are bound as text through AddPrm,
        /// and the id enters the WHERE as digits.
        /// </summary>
        public static int DestUpdate(long update_id)
        {
            int ret_status = 0;

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";


            if (System.IO.File.Exists(db_path))
            {

                // 宛先書き込み
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        // SQLite は UPDATE SET FROM は使えない
                        cmd.CommandText = "UPDATE dest_reg SET " +
                            "_dest_class1 = " + AddPrm(cmd, PdfParam._dest_class1) +
                            ", _dest_class2 = " + AddPrm(cmd, PdfParam._dest_class2) +
                            ", _dest_class3 = " + AddPrm(cmd, PdfParam._dest_class3) +

                            ", _dest_name1_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name1_ary)) +
                            ", _dest_name2_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name2_ary)) +
                            ", _dest_name3_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name3_ary)) +
                            ", _dest_name4_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name4_ary)) +
                            ", _dest_name5_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._dest_name5_ary)) +

                            ", _dest_home_code = " + AddPrm(cmd, PdfParam._dest_home_code) +
                            ", _dest_home_adr = " + AddPrm(cmd, PdfParam._dest_home_adr) +
                            ", _dest_home_tel = " + AddPrm(cmd, PdfParam._dest_home_tel) +
                            ", _dest_home_mobile = " + AddPrm(cmd, PdfParam._dest_home_mobile) +

                            ", _dest_company = " + AddPrm(cmd, PdfParam._dest_company) +
                            ", _dest_belong = " + AddPrm(cmd, PdfParam._dest_belong) +
                            ", _dest_position = " + AddPrm(cmd, PdfParam._dest_position) +

                            ", _dest_company_code = " + AddPrm(cmd, PdfParam._dest_company_code) +
                            ", _dest_company_adr = " + AddPrm(cmd, PdfParam._dest_company_adr) +
                            ", _dest_company_tel = " + AddPrm(cmd, PdfParam._dest_company_tel) +
                            ", _dest_company_mobile = " + AddPrm(cmd, PdfParam._dest_company_mobile) +

                            ", _dest_note = " + AddPrm(cmd, PdfParam._dest_note) +

                            ", _dest_pict1_base64 = " + AddPrm(cmd, PdfParam._dest_pict1_base64) +
                            ", _dest_pict2_base64 = " + AddPrm(cmd, PdfParam._dest_pict2_base64) +
                            ", _dest_pict3_base64 = " + AddPrm(cmd, PdfParam._dest_pict3_base64) + " " +

                            string.Format("WHERE _dest_reg_id = {0}", update_id);

                        ret_status = cmd.ExecuteNonQuery();
                    }
                }

            }

            return ret_status;

        }
        /// <summary>
        /// Overwrites every column of sender row update_id from PdfParam's _from_* fields and
        /// returns the changed row count. FromAdd calls it when a row exists. The three QR integers
        /// are formatted into the SQL text, and all other values are bound through AddPrm.
        /// </summary>
        public static int FromUpdate(long update_id)
        {
            int ret_status = 0;

            // データベースファイル名：バージョン指定
            string db_path = "./db/" + "config" + DB_VER + ".db";


            if (System.IO.File.Exists(db_path))
            {

                // 差出人書き込み
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        // SQLite は UPDATE SET FROM は使えない
                        cmd.CommandText =
                        "UPDATE from_reg SET " +
                        "_from_name1_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name1_ary)) +
                        ", _from_name2_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name2_ary)) +
                        ", _from_name3_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name3_ary)) +
                        ", _from_name4_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name4_ary)) +
                        ", _from_name5_ary = " + AddPrm(cmd, PdfParam.ParamStrJoin(PdfParam._from_name5_ary)) +

                        ", _from_home_code = " + AddPrm(cmd, PdfParam._from_home_code) +
                        ", _from_home_adr = " + AddPrm(cmd, PdfParam._from_home_adr) +
                        ", _from_home_tel = " + AddPrm(cmd, PdfParam._from_home_tel) +
                        ", _from_home_mobile = " + AddPrm(cmd, PdfParam._from_home_mobile) +

                        ", _from_company = " + AddPrm(cmd, PdfParam._from_company) +
                        ", _from_belong = " + AddPrm(cmd, PdfParam._from_belong) +
                        ", _from_position = " + AddPrm(cmd, PdfParam._from_position) +

                        ", _from_company_code = " + AddPrm(cmd, PdfParam._from_company_code) +
                        ", _from_company_adr = " + AddPrm(cmd, PdfParam._from_company_adr) +
                        ", _from_company_tel = " + AddPrm(cmd, PdfParam._from_company_tel) +
                        ", _from_company_mobile = " + AddPrm(cmd, PdfParam._from_company_mobile) +

                        ", _from_note1 = " + AddPrm(cmd, PdfParam._from_note1) +
                        ", _from_note2 = " + AddPrm(cmd, PdfParam._from_note2) +
                        ", _from_note3 = " + AddPrm(cmd, PdfParam._from_note3) +

                        ", _from_pict_file_dir = " + AddPrm(cmd, PdfParam._from_pict_file_dir) +
                        ", _from_pict_file_full_path = " + AddPrm(cmd, PdfParam._from_pict_file_full_path) +
                        ", _from_pict_file_name = " + AddPrm(cmd, PdfParam._from_pict_file_name) +

                        ", _from_qrcode_txt = " + AddPrm(cmd, PdfParam._from_qrcode_txt) +
                        string.Format(", _from_qrcode_size = {0}", PdfParam._from_qrcode_size) +
                        ", _from_qrcode_color = " + AddPrm(cmd, PdfParam._from_qrcode_color) +
                        ", _from_qrcode_back_color = " + AddPrm(cmd, PdfParam._from_qrcode_back_color) +
                        string.Format(", _from_qrcode_frame = {0}", PdfParam._from_qrcode_frame) +
                        ", _from_qrcode_emb_file_dir = " + AddPrm(cmd, PdfParam._from_qrcode_emb_file_dir) +
                        ", _from_qrcode_emb_file_full_path = " + AddPrm(cmd, PdfParam._from_qrcode_emb_file_full_path) +
                        ", _from_qrcode_emb_file_name = " + AddPrm(cmd, PdfParam._from_qrcode_emb_file_name) +
                        string.Format(", _from_qrcode_emb_size = {0} ", PdfParam._from_qrcode_emb_size) +

                        string.Format("WHERE _from_reg_id = {0}", update_id);

                        ret_status = cmd.ExecuteNonQuery();
                    }
                }

            }

            return ret_status;

        }

        /// <summary>
        /// Looks up postal codes for a typed address in ./db/ken_all.db. Returns a full HTML page
        /// of matches, an HTML message fragment when the file is missing or the address is
        /// incomplete, or "NG" when nothing matches. The address must start with a prefecture
        /// ending in 都, 道, 府 or 県. The longest leading part of the rest, up to 30 characters, that
        /// begins some joined field8 and field9 text of that prefecture becomes the search key.
        /// </summary>
        public static string AdrToCode(string adr)
        {
            // Set only when the final query returns a row; otherwise the page built below is
            // replaced by "NG".
            bool want_return = false;
            string str = "NG"; 

            // データベースファイル名：バージョン指定
            string db_path = "./db/ken_all.db";

            if (!System.IO.File.Exists(db_path))
            {
                // Unlike PostCodeToAdr, which returns an empty string, a missing file here yields
                // a visible message.
                return "<br><br>&emsp;&emsp;<span style=\"color:royalblue\">郵便番号データベースがありません。</span>";
            }
            else
            {
                string tgt = adr.Trim();
                // Removes slashes and half-width spaces before the search; full-width spaces are
                // kept.
                tgt = tgt.Replace("/", "").Replace(" ", "");

                // Ends as the index of the earliest of 都, 道, 府 and 県 in the address, or -1 when
                // none appears. Each block below takes its index when th is still -1 or when its
                // index is smaller.
                int th = -1;
                int th_1 = tgt.IndexOf("都");
                int th_2 = tgt.IndexOf("道");
                int th_3 = tgt.IndexOf("府");
                int th_4 = tgt.IndexOf("県");
                if (th_1 >= 0)
                {
                    if (th >= 0)
                    {
                        if(th > th_1)
                        {
                            th = th_1;
                        }
                    }
                    else
                    {
                        th = th_1;
                    }
                }

                if (th_2 >= 0)
                {
                    if (th >= 0)
                    {
                        if (th > th_2)
                        {
                            th = th_2;
                        }
                    }
                    else
                    {
                        th = th_2;
                    }
                }

                if (th_3 >= 0)
                {
                    if (th >= 0)
                    {
                        if (th > th_3)
                        {
                            th = th_3;
                        }
                    }
                    else
                    {
                        th = th_3;
                    }
                }

                // Example: in 神奈川県横浜市 only 県 is found, at index 3, so th = 3 and the prefecture
                // becomes 神奈川県.
                if (th_4 >= 0)
                {
                    if (th >= 0)
                    {
                        if (th > th_4)
                        {
                            th = th_4;
                        }
                    }
                    else
                    {
                        th = th_4;
                    }
                }

                // 京都府 holds 都 before its own suffix 府, so it is taken whole.
                if (tgt.StartsWith("京都府"))
                {
                    th = 2;
                }

                // Without any suffix no prefecture can be cut off, so the lookup stops with a
                // message.
                if (th < 0)
                {
                    return "<br><br>&emsp;&emsp;<span style=\"color:royalblue\">都道府県から入力してください。</span>";
                }

                // The prefecture is everything up to and including that suffix character.
                // Example: in "東京都港区…" the first match is at index 2, so the prefecture is "東京都"
                // and the rest starts at index 3.
                string todofuken = tgt.Substring(0, (th + 1));

                // An address that is only a prefecture, such as 大阪府, leaves nothing to search and
                // returns a message.
                if ((tgt.Length - (th+1)) <= 0)
                {
                    return "<br><br>&emsp;&emsp;<span style=\"color:royalblue\">市町村も入力してください。</span>";
                }

                // データベース接続
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        string srch_str = "";
                        // Counting query: rows of the prefecture whose field8 text followed by
                        // field9 starts with the key. @srch is given the key plus %, so LIKE acts
                        // as a prefix match.
                        string srch_str_base = "SELECT COUNT(field3) FROM (SELECT * FROM KEN_ALL WHERE field7=@todofuken)" +  " WHERE ( field8 || field9 ) LIKE ";
                        // Both parameters are added once and reused; only @srch's value changes
                        // inside the loop.
                        cmd.Parameters.AddWithValue("@todofuken", todofuken);
                        // Keeps the parameter object, so its Value can change without adding
                        // another parameter.
                        SQLiteParameter srch_prm = cmd.Parameters.AddWithValue("@srch", "%");
                        // Tries key lengths from 30 down to 1 and stops at the first length with a
                        // match, so the longest matching prefix wins. Example: a rest of 港区芝公園1,
                        // six characters, is tried at length 6 first. If 港区芝公園 is the longest
                        // prefix that begins an entry, the loop stops at length 5.
                        for (int lng = 30; lng > 0; lng--)
                        {
                            if ((tgt.Length - todofuken.Length) >= lng)
                            {
                                // When no length matches, srch_str keeps the last key tried, the
                                // single first character of the rest, and the final query then
                                // returns no row.
                                srch_str = tgt.Substring((th+1), lng);
                                srch_prm.Value = srch_str + "%";
                                cmd.CommandText = srch_str_base + "@srch";
                                // COUNT comes back as a boxed Int64, which is unboxed before the
                                // comparison.
                                if ((Int64)cmd.ExecuteScalar() > 0)
                                {
                                    break;
                                }
                            }
                        }

                        string ver_str = "";
                        // Reads the label in row id 1 of Ver_Info for display on the page; if that
                        // row is missing, the label stays empty.
                        cmd.CommandText = "SELECT ver_info FROM Ver_Info WHERE id=1";
                        using (var dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                ver_str = (string)dr["ver_info"];
                            }
                        }

                        // Sets the value again from srch_str, which equals what the last loop pass
                        // left; the prefecture parameter is unchanged.
                        srch_prm.Value = srch_str + "%";
                        // Same filter as the counting query, now returning whole rows.
                        cmd.CommandText = "SELECT * FROM (SELECT * FROM KEN_ALL WHERE field7=@todofuken)" + " WHERE ( field8 || field9 ) LIKE @srch";
                        using (var dr = cmd.ExecuteReader())
                        {
                            // Builds a complete HTML document, title and body included, rather
                            // than a fragment; it is replaced by "NG" later when no row follows.
                            str = "<html><head><title>tegami 郵便番号検索</title></head><body style=\"padding:20px;\">";
                            // Shows the key actually used, the prefecture plus the matched prefix,
                            // encoded with Html.
                            str += "<span style=\"color:royalblue;\">「" + Html(todofuken + srch_str) + "」での検索結果を表示しています。</span><br><br>";
                            str += "<span style=\"font-size:small;\">（" + Html(ver_str) + "より）</span><br>";
                            str += "<table>";
                            str += "<tr><td style=\"color:orangered;\">郵便番号</td><td>都道府県</td><td>市町村区</td><td></td></tr>\r\n";
                            
                            while (dr.Read())
                            {
                                want_return = true;
                                // field3 holds the code as an integer, which carries no leading
                                // zeros.
                                int pct_no = (int)(Int64)dr["field3"];
                                // D7 pads to seven digits. Example: 123456 becomes 0123456.
                                string pct_zero = String.Format("{0:D7}", pct_no);
                                string todo = (string)dr["field7"];
                                string shimei = (string)dr["field8"];
                                string tiiki = (string)dr["field9"];
                                str += "<tr>";
                                // The code cell holds digits only and is not encoded; the three
                                // text fields go through Html.
                                str += "<td style=\"color:orangered;\">" + pct_zero + "</td><td>" + Html(todo) + "</td><td>" + Html(shimei) + "</td><td>" + Html(tiiki) + "</td>\r\n";
                                str += "</tr>";
                            }

                            // td sep grayborder
                            str += "</table>";
                            // The style block sits inside the body after the table and gives the
                            // table and every cell a 1px gray border.
                            str += "<style type=\"text/css\">";
                            str += "<!--";
                            str += "table{ border:solid 1px gray; border-collapse:collapse; }";
                            str += "table td{ border:solid 1px gray; padding:5px; }";
                            str += "-->";
                            str += "</style>";
                            str += "</body></html>";

                        }

                    }
                }
            }

            // Of the paths that reach this line, only one that read at least one row keeps the
            // page; a page with no rows becomes "NG".
            if(want_return == false) str = "NG";

            return str;

        }

        /// <summary>
        /// Turns a postal code into an address string, made of the prefecture, then field8, then
        /// field9, from ./db/ken_all.db. Returns an empty string when the file is missing.
        /// </summary>
        public static string PostCodeToAdr(string postcode)
        {
            // Stays "NG" when no row matches.
            string str = "NG";

            // データベースファイル名：バージョン指定
            string db_path = "./db/ken_all.db";

            if (!System.IO.File.Exists(db_path))
            {
                return "";
            }
            else
            {
                // Hyphens and half-width spaces are removed. Example: "012-3456" becomes
                // "0123456", which parses to 123456 and so matches the integer stored in field3
                // even without its leading zero.
                string pct = postcode.Trim().Replace("-", "").Replace(" ", "");
                long pct_no;
                // On a parse failure TryParse leaves 0, so the query runs for code 0 instead of
                // throwing.
                long.TryParse(pct, out pct_no);

                // データベース接続
                using (var SQLCon = new System.Data.SQLite.SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = db_path }.ToString()))
                {
                    SQLCon.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(SQLCon))
                    {
                        cmd.CommandText = "SELECT * FROM KEN_ALL WHERE field3=@postcode";
                        cmd.Parameters.AddWithValue("@postcode", pct_no);

                        using (var dr = cmd.ExecuteReader())
                        {
                            // When several rows share the code, each overwrites str, so the last
                            // row read is returned.
                            while (dr.Read())
                            {
                                string todo = (string)dr["field7"];
                                string shimei = (string)dr["field8"];
                                string tiiki = (string)dr["field9"];

                                // Area text containing 以下に掲載 is dropped, leaving only the
                                // prefecture and field8 in the result.
                                if (tiiki.IndexOf("以下に掲載") >= 0) tiiki = "";
                                str = todo + shimei + tiiki;
                            }

                        }
                    }
                }
            }
            return str;
        }

    }
}
