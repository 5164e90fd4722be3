/*
 * Builds, as one string, the JavaScript for the sender registration panel: record values from
 * PdfParam are written in as script globals, and the script's functions draw the form, fill it
 * from a stored record and send it back. Opening the panel injects the form HTML and then reads
 * the record numbered _from_reg_id from reg_send.html. Saving packs 36 pipe-separated fields,
 * sends them with _cur_edit_id, keeps the returned id and reads again. Picture and QR embedded
 * image folders are browsed through get_file_list.html, and postal codes go to
 * post_code_to_adr.html. JsStr escapes every C# string placed inside a single-quoted script
 * literal.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using ZXing;

namespace tegami
{
	/// <summary>
	/// Keeps no fields of its own; the panel's state lives in the emitted script's _from_* globals.
	/// The QR control handlers copy each new value into a global, but from_reg_send_sub reads the
	/// controls directly, so saving always sends what is on screen. Each delete button clears its
	/// preview image, file name, path and stored width but keeps the folder, so the list stays and
	/// the next save sends an empty path and name. from_drv_sel_chg reloads only when the first two
	/// letters differ, case ignored: D:\ against c:\photos compares d: with c: and reloads. A
	/// postal answer of NG raises an alert; any other text fills the address box and its global.
	/// </summary>
	class HtmlText7 {
		/// <summary>
		/// Each call rebuilds the script from PdfParam's current values. String values go through
		/// JsStr and are wrapped in single quotes. The QR size, frame and embedded size are written
		/// bare with ToString, so they arrive as script numbers, and each name pair is placed
		/// between brackets around ParamStrJoin's text. Notes first turn CRLF and lone CR into LF,
		/// so a note holding CR LF between a and b is emitted as 'a\nb' with one escaped line feed.
		/// Both preview widths start at 250, the parent folders start empty, and _from_reg_id
		/// starts at 0, so the first read asks for record 0.
		/// </summary>
		static public string IndexStr() {
			// from_reg_btn_clk opens the panel when its button image is open.png: it swaps the
			// images, writes the form into reg_set_div and only then calls from_reg_set, because
			// from_reg_read looks the inputs up by id and would find none before the HTML exists.
			// Otherwise it empties reg_set_div. Either way, a nonzero _cur_edit_id has the
			// background of its row tbl_tr_<id> cleared, if listed, and is reset to 0. Handler arguments pass
			// through two layers of quoting: C# \\' becomes \' in the script literal and a plain '
			// in the HTML attribute, giving from_reg_chg( 'from_name1_0_txt' ).
			string html_text = "";
			// Saving runs from_reg_send_sub, which joins 36 fields with '|'. Indexes 0-9 hold the
			// five name pairs, 10-13 home, 14-20 company and 21-23 notes. 24-26 hold the picture
			// folder, path and name, 27-31 the QR text, size, colours and frame, 32-34 the
			// embedded image folder, path and name, and 35 its size, with no trailing bar. Typed
			// values have '|' turned into fullwidth ｜, so a split still yields 36 parts. Then ? =
			// & " ' and , become fullwidth forms before encodeURIComponent, and the GET also
			// carries inx=_cur_edit_id. A 200 answer becomes _from_reg_id and is read back.
			html_text += "" // --
+"      var _from_name1_ary = [ " + PdfParam.ParamStrJoin( PdfParam._from_name1_ary ) + " ];" + "\r\n" // --
+"      var _from_name2_ary = [ " + PdfParam.ParamStrJoin( PdfParam._from_name2_ary ) + " ];" + "\r\n" // --
+"      var _from_name3_ary = [ " + PdfParam.ParamStrJoin( PdfParam._from_name3_ary ) + " ];" + "\r\n" // --
+"      var _from_name4_ary = [ " + PdfParam.ParamStrJoin( PdfParam._from_name4_ary ) + " ];" + "\r\n" // --
+"      var _from_name5_ary = [ " + PdfParam.ParamStrJoin( PdfParam._from_name5_ary ) + " ];" + "\r\n" // --
+"      var _from_home_code = '" + JsStr( PdfParam._from_home_code ) + "';\r\n" // --
+"      var _from_home_adr = '" + JsStr( PdfParam._from_home_adr ) + "';\r\n" // --
+"      var _from_home_tel = '" + JsStr( PdfParam._from_home_tel ) + "';\r\n" // --
+"      var _from_home_mobile = '" + JsStr( PdfParam._from_home_mobile ) + "';\r\n" // --
+"      var _from_company = '" + JsStr( PdfParam._from_company ) + "';\r\n" // --
+"      var _from_belong = '" + JsStr( PdfParam._from_belong ) + "';\r\n" // --
+"      var _from_position = '" + JsStr( PdfParam._from_position ) + "';\r\n" // --
+"      var _from_company_code = '" + JsStr( PdfParam._from_company_code ) + "';\r\n" // --
+"      var _from_company_adr = '" + JsStr( PdfParam._from_company_adr ) + "';\r\n" // --
+"      var _from_company_tel = '" + JsStr( PdfParam._from_company_tel ) + "';\r\n" // --
+"      var _from_company_mobile = '" + JsStr( PdfParam._from_company_mobile ) + "';\r\n" // --
+"      var _from_note1 = '" + JsStr( PdfParam._from_note1.Replace( "\r\n","\n" ).Replace( "\r","\n" ) ) + "';\r\n" // --
+"      var _from_note2 = '" + JsStr( PdfParam._from_note2.Replace( "\r\n","\n" ).Replace( "\r","\n" ) ) + "';\r\n" // --
+"      var _from_note3 = '" + JsStr( PdfParam._from_note3.Replace( "\r\n","\n" ).Replace( "\r","\n" ) ) + "';\r\n" // --
+"      var _from_parent_dir = '';\r\n" // --
+"      var _from_pict_file_dir = '" + JsStr( PdfParam._from_pict_file_dir ) + "';\r\n" // --
+"      var _from_pict_file_full_path = '" + JsStr( PdfParam._from_pict_file_full_path ) + "';\r\n" // --
+"      var _from_pict_file_name = '" + JsStr( PdfParam._from_pict_file_name ) + "';\r\n" // --
+"      var _from_pict_file_width = 250;\r\n" // --
+"      var _from_qrcode_parent_dir = '';\r\n" // --
+"      var _from_qrcode_txt = '" + JsStr( PdfParam._from_qrcode_txt ) + "';\r\n" // --
+"      var _from_qrcode_size = " + PdfParam._from_qrcode_size.ToString() + ";\r\n" // --
+"      var _from_qrcode_color = '" + JsStr( PdfParam._from_qrcode_color ) + "';\r\n" // --
+"      var _from_qrcode_back_color = '" + JsStr( PdfParam._from_qrcode_back_color ) + "';\r\n" // --
+"      var _from_qrcode_frame = " + PdfParam._from_qrcode_frame.ToString() + ";\r\n" // --
+"      var _from_qrcode_emb_file_dir = '" + JsStr( PdfParam._from_qrcode_emb_file_dir ) + "';\r\n" // --
+"      var _from_qrcode_emb_file_full_path = '" + JsStr( PdfParam._from_qrcode_emb_file_full_path ) + "';\r\n" // --
+"      var _from_qrcode_emb_file_name = '" + JsStr( PdfParam._from_qrcode_emb_file_name ) + "';\r\n" // --
+"      var _from_qrcode_emb_size = " + PdfParam._from_qrcode_emb_size.ToString() + ";\r\n" // --
+"      var _from_qrcode_emb_file_width = 250;\r\n" // --
+"      var _from_reg_id = 0;\r\n" // --
+"      function from_reg_btn_clk() {\r\n" // --
+"          var from_reg_btn_img = document.getElementById( 'from_reg_btn_img' );\r\n" // --
+"          var from_reg_btn_img = document.getElementById( 'from_reg_btn_img' );\r\n" // --
+"          if (from_reg_btn_img.src.indexOf('open.png') >= 0) {\r\n" // --
+"              from_reg_btn_img.src = './img/close.png';\r\n" // --
+"              dest_reg_btn_img.src = './img/open.png';\r\n" // --
+"              var div_str = '<div style=\"padding:20px; font-size:small; line-height:0.5em;\">';\r\n" // --
+"                  div_str += '<span style=\"color:royalblue;\">差出人登録</span><br><br>';\r\n" // --
+"                  div_str += '<div class =\"set_area_div\" style=\"width:100%; height:480px; padding:10px; overflow:auto;\">';\r\n" // --
+"                      div_str += '<br>';\r\n" // --
+"                      div_str += '<button onclick=\"from_reg_send_btn_clk();\">登録/更新</button>';\r\n" // --
+"                      div_str += '<br><br><br><br>';\r\n" // --
+"                      div_str += '<span style=\"color:royalblue;\">氏名</span>';\r\n" // --
+"                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n" // --
+"                          div_str += '氏名(1)&emsp;';\r\n" // --
+"                          div_str += '氏 <input type=\"text\" id=\"from_name1_0_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_name1_0_txt\\' );\">';\r\n" // --
+"                          div_str += '&ensp;';\r\n" // --
+"                          div_str += '名 <input type=\"text\" id=\"from_name1_1_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_name1_1_txt\\' );\">';\r\n" // --
+"                          div_str += '&emsp;&emsp;';\r\n" // --
+"                          div_str += '氏名(2)&emsp;';\r\n" // --
+"                          div_str += '氏 <input type=\"text\" id=\"from_name2_0_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_name2_0_txt\\' );\">';\r\n" // --
+"                          div_str += '&ensp;';\r\n" // --
+"                          div_str += '名 <input type=\"text\" id=\"from_name2_1_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_name2_1_txt\\' );\">';\r\n" // --
+"                          div_str += '<br><br>';\r\n" // --
+"                          div_str += '氏名(3)&emsp;';\r\n" // --
+"                          div_str += '氏 <input type=\"text\" id=\"from_name3_0_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_name3_0_txt\\' );\">';\r\n" // --
+"                          div_str += '&ensp;';\r\n" // --
+"                          div_str += '名 <input type=\"text\" id=\"from_name3_1_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_name3_1_txt\\' );\">';\r\n" // --
+"                          div_str += '&emsp;&emsp;';\r\n" // --
+"                          div_str += '氏名(4)&emsp;';\r\n" // --
+"                          div_str += '氏 <input type=\"text\" id=\"from_name4_0_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_name4_0_txt\\' );\">';\r\n" // --
+"                          div_str += '&ensp;';\r\n" // --
+"                          div_str += '名 <input type=\"text\" id=\"from_name4_1_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_name4_1_txt\\' );\">';\r\n" // --
+"                          div_str += '<br><br>';\r\n" // --
+"                          div_str += '氏名(5)&emsp;';\r\n" // --
+"                          div_str += '氏 <input type=\"text\" id=\"from_name5_0_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_name5_0_txt\\' );\">';\r\n" // --
+"                          div_str += '&ensp;';\r\n" // --
+"                          div_str += '名 <input type=\"text\" id=\"from_name5_1_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_name5_1_txt\\' );\">';\r\n" // --
+"                      div_str += '</div>';\r\n" // --
+"                      div_str += '<br><br>';\r\n" // --
+"                      div_str += '<span style=\"color:royalblue;\">自宅</span>';\r\n" // --
+"                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n" // --
+"                          div_str += '郵便番号 <input type=\"text\" id=\"from_home_code_txt\" size=\"8\" maxlength=\"8\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"from_reg_chg( \\'from_home_code_txt\\' );\">';\r\n" // --
+"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"from_home_code_to_adr();\"><img src=\"./img/home.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n" // --
+"                          div_str += '&ensp;';\r\n" // --
+"                          div_str += '住所 <input type=\"text\" id=\"from_home_adr_txt\" size=\"30\" maxlength=\"100\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_home_adr_txt\\' );\">';\r\n" // --
+"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"adr_to_postcode(\\'from_home_adr_txt\\');\"><img src=\"./img/postcode.png\" style=\"display:block; vertical-align:middle; width:20px;\" /></button> ';\r\n" // --
+"                          div_str += '&ensp;';\r\n" // --
+"                          div_str += '電話番号 <input type=\"text\" id=\"from_home_tel_txt\" size=\"15\" maxlength=\"15\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"from_reg_chg( \\'from_home_tel_txt\\' );\">';\r\n" // --
+"                          div_str += '&emsp;&emsp;';\r\n" // --
+"                          div_str += '携帯番号 <input type=\"text\" id=\"from_home_mobile_txt\" size=\"15\" maxlength=\"15\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"from_reg_chg( \\'from_home_mobile_txt\\' );\">';\r\n" // --
+"                      div_str += '</div>';\r\n" // --
+"                      div_str += '<br><br>';\r\n" // --
+"                      div_str += '<span style=\"color:royalblue;\">会社</span>';\r\n" // --
+"                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n" // --
+"                          div_str += '会社 <input type=\"text\" id=\"from_company_txt\" size=\"30\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_company_txt\\' );\">';\r\n" // --
+"                          div_str += '&emsp;&emsp;';\r\n" // --
+"                          div_str += '所属 <input type=\"text\" id=\"from_belong_txt\" size=\"20\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_belong_txt\\' );\">';\r\n" // --
+"                          div_str += '&emsp;&emsp;';\r\n" // --
+"                          div_str += '役職 <input type=\"text\" id=\"from_position_txt\" size=\"10\" maxlength=\"10\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_position_txt\\' );\">';\r\n" // --
+"                          div_str += '<br><br>';\r\n" // --
+"                          div_str += '郵便番号 <input type=\"text\" id=\"from_company_code_txt\" size=\"8\" maxlength=\"8\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"from_reg_chg( \\'from_company_code_txt\\' );\">';\r\n" // --
+"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"from_company_code_to_adr();\"><img src=\"./img/home.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n" // --
+"                          div_str += '&ensp;';\r\n" // --
+"                          div_str += '住所 <input type=\"text\" id=\"from_company_adr_txt\" size=\"30\" maxlength=\"100\" style=\"text-align:center;\" onchange=\"from_reg_chg( \\'from_company_adr_txt\\' );\">';\r\n" // --
+"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"adr_to_postcode(\\'from_company_adr_txt\\');\"><img src=\"./img/postcode.png\" style=\"display:block; vertical-align:middle; width:20px;\" /></button> ';\r\n" // --
+"                          div_str += '&ensp;';\r\n" // --
+"                          div_str += '電話番号 <input type=\"text\" id=\"from_company_tel_txt\" size=\"15\" maxlength=\"15\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"from_reg_chg( \\'from_company_tel_txt\\' );\">';\r\n" // --
+"                          div_str += '&emsp;&emsp;';\r\n" // --
+"                          div_str += '携帯番号 <input type=\"text\" id=\"from_company_mobile_txt\" size=\"15\" maxlength=\"15\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"from_reg_chg( \\'from_company_mobile_txt\\' );\">';\r\n" // --
+"                      div_str += '</div>';\r\n" // --
+"                      div_str += '<br><br>';\r\n" // --
+"                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n" // --
+"                          div_str += '<span style=\"vertical-align:top;\">備考1 </span>';\r\n" // --
+"                          div_str += '<textarea id=\"from_note1_txt\" rows=\"2\" cols=\"40\" style=\"font-size:small;\" onchange=\"from_reg_chg( \\'from_note1_txt\\' );\"></textarea>';\r\n" // --
+"                          div_str += '&emsp;&emsp;';\r\n" // --
+"                          div_str += '<span style=\"vertical-align:top;\">備考2 </span>';\r\n" // --
+"                          div_str += '<textarea id=\"from_note2_txt\" rows=\"2\" cols=\"40\" style=\"font-size:small;\" onchange=\"from_reg_chg( \\'from_note2_txt\\' );\"></textarea>';\r\n" // --
+"                          div_str += '<br><br><br>';\r\n" // --
+"                          div_str += '<span style=\"vertical-align:top;\">備考3 </span>';\r\n" // --
+"                          div_str += '<textarea id=\"from_note3_txt\" rows=\"2\" cols=\"40\" style=\"font-size:small;\" onchange=\"from_reg_chg( \\'from_note3_txt\\' );\"></textarea>';\r\n" // --
+"                      div_str += '</div>';\r\n" // --
+"                      div_str += '<br><br>';\r\n" // --
+"                      div_str += '<span style=\"color:royalblue;\">画像</span>';\r\n" // --
+"                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n" // --
+"                          div_str += '画像 ';\r\n" // --
+"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"from_pict_dir_parent_btn_clk();\"><img src=\"./img/return.png\" style=\"display:block; cursor:pointer; vertical-align:middle;\"></button> ';\r\n" // --
+"                          div_str += '<span id=\"from_pict_drv_spn\"></span>';\r\n" // --
+"                          div_str += '<span id=\"from_pict_file_dir_spn\"></span>';\r\n" // --
+"                          div_str += '<div id=\"from_pict_file_list_div\" style=\"margin-top:5px; padding:10px; width:300px; height:250px; border:thin solid silver; line-height:1.5em; overflow:scroll;\">';\r\n" // --
+"                          div_str += '</div>';\r\n" // --
+"                          div_str += '<div style=\"margin-top:-295px; margin-left:470px;\">';\r\n" // --
+"                              div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"from_pict_file_del_btn_clk();\"><img src=\"./img/del.png\" style=\"display:block; cursor:pointer; vertical-align:middle;\" /></button> ';\r\n" // --
+"                              div_str += '&ensp;';\r\n" // --
+"                              div_str += '<span id=\"from_pict_file_name_spn\"></span>';\r\n" // --
+"                          div_str += '</div>';\r\n" // --
+"                          div_str += '<div style=\"margin-top:5px; margin-left:470px; width:270px; height:270px; border:thin solid silver; line-height:1.5em; overflow:scroll;\">';\r\n" // --
+"                              div_str += '<img id=\"from_pict_file_area_img\" >';\r\n" // --
+"                          div_str += '</div>';\r\n" // --
+"                          div_str += '<div style=\"margin-top:10px; margin-left:0px;\">';\r\n" // --
+"                          div_str += '</div>';\r\n" // --
+"                      div_str += '</div>';\r\n" // --
+"                      div_str += '<br><br>';\r\n" // --
+"                      div_str += '<span style=\"color:royalblue;\">QRコード</span>';\r\n" // --
+"                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n" // --
+"                          div_str += 'テキスト<br><br>';\r\n" // --
+"                          div_str += '<textarea id=\"from_qrcode_txt\" rows=\"2\" cols=\"40\" style=\"font-size:small;\" onchange=\"from_qrcode_txt_chg();\"></textarea>';\r\n" // --
+"                          div_str += '<br><br>';\r\n" // --
+"                          div_str += 'コードサイズ <select id=\"from_qrcode_size_sel\" onchange=\"from_qrcode_size_sel_chg();\">';\r\n" // --
+"                              div_str += '<option value=\"1\">1</option>';\r\n" // --
+"                              div_str += '<option value=\"2\">2</option>';\r\n" // --
+"                              div_str += '<option value=\"3\">3</option>';\r\n" // --
+"                              div_str += '<option value=\"4\">4</option>';\r\n" // --
+"                              div_str += '<option value=\"5\">5</option>';\r\n" // --
+"                              div_str += '<option value=\"6\">6</option>';\r\n" // --
+"                              div_str += '<option value=\"7\">7</option>';\r\n" // --
+"                              div_str += '<option value=\"8\">8</option>';\r\n" // --
+"                              div_str += '<option value=\"9\">9</option>';\r\n" // --
+"                              div_str += '<option value=\"10\">10</option>';\r\n" // --
+"                          div_str += '</select>';\r\n" // --
+"                          div_str += '&emsp;&emsp;';\r\n" // --
+"                          div_str += 'コードの色<input type=\"color\" id=\"from_qrcode_color_txt\" onchange=\"from_qrcode_color_txt_chg();\">';\r\n" // --
+"                          div_str += '&emsp;&emsp;';\r\n" // --
+"                          div_str += 'コードの背景色<input type=\"color\" id=\"from_qrcode_back_color_txt\" onchange=\"from_qrcode_back_color_txt_chg();\">';\r\n" // --
+"                          div_str += '&emsp;&emsp;';\r\n" // --
+"                          div_str += '枠 <select id=\"from_qrcode_frame_sel\" onchange=\"from_qrcode_frame_sel_chg();\">';\r\n" // --
+"                              div_str += '<option value=\"1\">あり</option>';\r\n" // --
+"                              div_str += '<option value=\"0\">なし</option>';\r\n" // --
+"                          div_str += '</select>';\r\n" // --
+"                          div_str += '<br><br>';\r\n" // --
+"                          div_str += '組み込み画像の選択' + ' ';\r\n" // --
+"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"from_qrcode_emb_dir_parent_btn_clk();\"><img src=\"./img/return.png\" style=\"display:block; cursor:pointer; vertical-align:middle;\"></button> ';\r\n" // --
+"                          div_str += '<span id=\"from_qrcode_emb_drv_spn\"></span>';\r\n" // --
+"                          div_str += '<span id=\"from_qrcode_emb_file_dir_spn\"></span>';\r\n" // --
+"                          div_str += '<div id=\"from_qrcode_emb_file_list_div\" style=\"margin-top:5px; padding:10px; width:300px; height:250px; border:thin solid silver; line-height:1.5em; overflow:scroll;\">';\r\n" // --
+"                          div_str += '</div>';\r\n" // --
+"                          div_str += '<div style=\"margin-top:-295px; margin-left:470px;\">';\r\n" // --
+"                              div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"from_qrcode_emb_file_del_btn_clk();\"><img src=\"./img/del.png\" style=\"display:block; cursor:pointer; vertical-align:middle;\" /></button> ';\r\n" // --
+"                              div_str += '&ensp;';\r\n" // --
+"                              div_str += '<span id=\"from_qrcode_emb_file_name_spn\"></span>';\r\n" // --
+"                          div_str += '</div>';\r\n" // --
+"                          div_str += '<div style=\"margin-top:5px; margin-left:470px; width:270px; height:270px; border:thin solid silver; line-height:1.5em; overflow:scroll;\">';\r\n" // --
+"                              div_str += '<img id=\"from_qrcode_emb_file_area_img\" >';\r\n" // --
+"                          div_str += '</div>';\r\n" // --
+"                          div_str += '<div style=\"margin-top:-240px; margin-left:330px;\">';\r\n" // --
+"                              div_str += 'サイズ <select id=\"from_qrcode_emb_size_sel\" onchange=\"from_qrcode_emb_size_sel_chg()\">';\r\n" // --
+"                                  div_str += '<option value=\"10\">10</option>';\r\n" // --
+"                                  div_str += '<option value=\"15\">15</option>';\r\n" // --
+"                                  div_str += '<option value=\"20\">20</option>';\r\n" // --
+"                                  div_str += '<option value=\"25\">25</option>';\r\n" // --
+"                                  div_str += '<option value=\"30\">30</option>';\r\n" // --
+"                              div_str += '</select>%';\r\n" // --
+"                          div_str += '</div>';\r\n" // --
+"                          div_str += '<div style=\"margin-top:230px; margin-left:0px;\">';\r\n" // --
+"                          div_str += '</div>';\r\n" // --
+"                      div_str += '</div>';\r\n" // --
+"                      div_str += '<br><br><br>';\r\n" // --
+"                      div_str += '<button onclick=\"from_reg_send_btn_clk();\">登録/更新</button>';\r\n" // --
+"                      div_str += '<br><br><br><br><br><br>';\r\n" // --
+"                  div_str += '</div>';\r\n" // --
+"              div_str += '</div>';\r\n" // --
+"              reg_set_div.innerHTML = div_str;\r\n" // --
+"              from_reg_set();\r\n" // --
+"          } else {\r\n" // --
+"              from_reg_btn_img.src = './img/open.png';\r\n" // --
+"              reg_set_div.innerHTML = '';\r\n" // --
+"          }\r\n" // --
+"          if(_cur_edit_id != 0) {\r\n" // --
+"              var tbl_tr_id ='tbl_tr_' + _cur_edit_id\r\n" // --
+"              id = document.getElementById( tbl_tr_id );\r\n" // --
+"              if(id != null) id.style.backgroundColor = 'transparent';\r\n" // --
+"          }\r\n" // --
+"          _cur_edit_id = 0;\r\n" // --
+"      } // -- from_reg_btn_clk\r\n" // --
+"      function from_reg_set() {\r\n" // --
+"          from_reg_read();\r\n" // --
+"      } // -- from_reg_set\r\n" // --
+"      function from_reg_chg( id ) {\r\n" // --
+"      } // -- from_reg_chg\r\n" // --
+"      function from_reg_send_btn_clk() {\r\n" // --
+"          var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" // --
+"          main_loading_img.src =  './img/loading.gif';\r\n" // --
+"          var send_val = from_reg_send_sub();\r\n" // --
+"          send_val = send_val.replace(/\\?/g, '？');\r\n" // --
+"          send_val = send_val.replace(/\\=/g, '＝');\r\n" // --
+"          send_val = send_val.replace(/\\&/g, '＆');\r\n" // --
+"          send_val = send_val.replace(/\"/g, '”');\r\n" // --
+"          send_val = send_val.replace(/'/g, '’');\r\n" // --
+"          send_val = send_val.replace(/,/g, '、');\r\n" // --
+"          var param = 'from_reg';\r\n" // --
+"          var reg_send = new XMLHttpRequest();\r\n" // --
+"          reg_send.onreadystatechange = function() {\r\n" // --
+"              if ( reg_send.readyState == 4 ) {\r\n" // --
+"                  var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" // --
+"                  main_loading_img.src =  '';\r\n" // --
+"                  if ( reg_send.status == 200 ) {\r\n" // --
+"                      var new_id = reg_send.responseText.trim();\r\n" // --
+"                      _from_reg_id = Number(new_id);\r\n" // --
+"                      from_reg_read();\r\n" // --
+"                  } else {\r\n" // --
+"                  }\r\n" // --
+"              } else {\r\n" // --
+"              }\r\n" // --
+"          }\r\n" // --
+"          reg_send.open( 'GET', 'reg_send.html' + " // --
+"          '?' + param + '=' + encodeURIComponent( send_val ) + " // --
+"          '&' + 'inx' + '=' + encodeURIComponent( _cur_edit_id ) + " // --
+"          '', true );\r\n" // --
+"          reg_send.send(null);\r\n" // --
+"      } // -- from_reg_send_btn_clk\r\n" // --
+"      function from_reg_send_sub() {\r\n" // --
+"          var id = '';\r\n" // --
+"          var val = '';\r\n" // --
+"          var send_val = '';\r\n" // --
+"          id = document.getElementById( 'from_name1_0_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_name1_1_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_name2_0_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_name2_1_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_name3_0_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_name3_1_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_name4_0_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_name4_1_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_name5_0_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_name5_1_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_home_code_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_home_adr_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_home_tel_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_home_mobile_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_company_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_belong_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_position_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_company_code_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_company_adr_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_company_tel_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_company_mobile_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_note1_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_note2_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_note3_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          send_val += _from_pict_file_dir + '|';\r\n" // --
+"          send_val += _from_pict_file_full_path + '|';\r\n" // --
+"          send_val += _from_pict_file_name + '|';\r\n" // --
+"          id = document.getElementById( 'from_qrcode_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_qrcode_size_sel' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_qrcode_color_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_qrcode_back_color_txt' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          id = document.getElementById( 'from_qrcode_frame_sel' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val + '|';\r\n" // --
+"          send_val += _from_qrcode_emb_file_dir + '|';\r\n" // --
+"          send_val += _from_qrcode_emb_file_full_path + '|';\r\n" // --
+"          send_val += _from_qrcode_emb_file_name + '|';\r\n" // --
+"          id = document.getElementById( 'from_qrcode_emb_size_sel' );\r\n" // --
+"          val = id.value;\r\n" // --
+"          val = val.replace(/\\|/g, '｜');\r\n" // --
+"          send_val += val;\r\n" // --
+"          return send_val;\r\n" // --
+"      } // -- from_reg_send_sub\r\n" // --
+"      function from_reg_read() {\r\n" // --
+"          var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" // --
+"          main_loading_img.src =  './img/loading.gif';\r\n" // --
+"          var param = 'from_reg_read';\r\n" // --
+"          var reg_send = new XMLHttpRequest();\r\n" // --
+"          reg_send.onreadystatechange = function() {\r\n" // --
+"              if ( reg_send.readyState == 4 ) {\r\n" // --
+"                  var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" // --
+"                  main_loading_img.src =  '';\r\n" // --
+"                  if ( reg_send.status == 200 ) {\r\n" // --
+"                      var respo_str = reg_send.responseText.trim();\r\n" // --
+"                      if(respo_str != '') {\r\n" // --
+"                          var respo_str_ary = respo_str.split('|');\r\n" // --
+"                          if(respo_str_ary.length == 36) {\r\n" // --
+"                              var id = '';\r\n" // --
+"                              id = document.getElementById( 'from_name1_0_txt' );\r\n" // --
+"                              id.value = respo_str_ary[0];\r\n" // --
+"                              _from_name1_ary[0] = respo_str_ary[0];\r\n" // --
+"                              id = document.getElementById( 'from_name1_1_txt' );\r\n" // --
+"                              id.value = respo_str_ary[1];\r\n" // --
+"                              _from_name1_ary[1] = respo_str_ary[1];\r\n" // --
+"                              id = document.getElementById( 'from_name2_0_txt' );\r\n" // --
+"                              id.value = respo_str_ary[2];\r\n" // --
+"                              _from_name2_ary[0] = respo_str_ary[2];\r\n" // --
+"                              id = document.getElementById( 'from_name2_1_txt' );\r\n" // --
+"                              id.value = respo_str_ary[3];\r\n" // --
+"                              _from_name2_ary[1] = respo_str_ary[3];\r\n" // --
+"                              id = document.getElementById( 'from_name3_0_txt' );\r\n" // --
+"                              id.value = respo_str_ary[4];\r\n" // --
+"                              _from_name3_ary[0] = respo_str_ary[4];\r\n" // --
+"                              id = document.getElementById( 'from_name3_1_txt' );\r\n" // --
+"                              id.value = respo_str_ary[5];\r\n" // --
+"                              _from_name3_ary[1] = respo_str_ary[5];\r\n" // --
+"                              id = document.getElementById( 'from_name4_0_txt' );\r\n" // --
+"                              id.value = respo_str_ary[6];\r\n" // --
+"                              _from_name4_ary[0] = respo_str_ary[6];\r\n" // --
+"                              id = document.getElementById( 'from_name4_1_txt' );\r\n" // --
+"                              id.value = respo_str_ary[7];\r\n" // --
+"                              _from_name4_ary[1] = respo_str_ary[7];\r\n" // --
+"                              id = document.getElementById( 'from_name5_0_txt' );\r\n" // --
+"                              id.value = respo_str_ary[8];\r\n" // --
+"                              _from_name5_ary[0] = respo_str_ary[8];\r\n" // --
+"                              id = document.getElementById( 'from_name5_1_txt' );\r\n" // --
+"                              id.value = respo_str_ary[9];\r\n" // --
+"                              _from_name5_ary[1] = respo_str_ary[9];\r\n" // --
+"                              id = document.getElementById( 'from_home_code_txt' );\r\n" // --
+"                              id.value = respo_str_ary[10];\r\n" // --
+"                              _from_home_code = respo_str_ary[10];\r\n" // --
+"                              id = document.getElementById( 'from_home_adr_txt' );\r\n" // --
+"                              id.value = respo_str_ary[11];\r\n" // --
+"                              _from_home_adr = respo_str_ary[11];\r\n" // --
+"                              id = document.getElementById( 'from_home_tel_txt' );\r\n" // --
+"                              id.value = respo_str_ary[12];\r\n" // --
+"                              _from_home_tel = respo_str_ary[12];\r\n" // --
+"                              id = document.getElementById( 'from_home_mobile_txt' );\r\n" // --
+"                              id.value = respo_str_ary[13];\r\n" // --
+"                              _from_home_mobile = respo_str_ary[13];\r\n" // --
+"                              id = document.getElementById( 'from_company_txt' );\r\n" // --
+"                              id.value = respo_str_ary[14];\r\n" // --
+"                              _from_company = respo_str_ary[14];\r\n" // --
+"                              id = document.getElementById( 'from_belong_txt' );\r\n" // --
+"                              id.value = respo_str_ary[15];\r\n" // --
+"                              _from_belong = respo_str_ary[15];\r\n" // --
+"                              id = document.getElementById( 'from_position_txt' );\r\n" // --
+"                              id.value = respo_str_ary[16];\r\n" // --
+"                              _from_position = respo_str_ary[16];\r\n" // --
+"                              id = document.getElementById( 'from_company_code_txt' );\r\n" // --
+"                              id.value = respo_str_ary[17];\r\n" // --
+"                              _from_company_code = respo_str_ary[17];\r\n" // --
+"                              id = document.getElementById( 'from_company_adr_txt' );\r\n" // --
+"                              id.value = respo_str_ary[18];\r\n" // --
+"                              _from_company_adr = respo_str_ary[18];\r\n" // --
+"                              id = document.getElementById( 'from_company_tel_txt' );\r\n" // --
+"                              id.value = respo_str_ary[19];\r\n" // --
+"                              _from_company_tel = respo_str_ary[19];\r\n" // --
+"                              id = document.getElementById( 'from_company_mobile_txt' );\r\n" // --
+"                              id.value = respo_str_ary[20];\r\n" // --
+"                              _from_company_mobile = respo_str_ary[20];\r\n" // --
+"                              id = document.getElementById( 'from_note1_txt' );\r\n" // --
+"                              id.value = respo_str_ary[21];\r\n" // --
+"                              _from_note1 = respo_str_ary[21];\r\n" // --
+"                              id = document.getElementById( 'from_note2_txt' );\r\n" // --
+"                              id.value = respo_str_ary[22];\r\n" // --
+"                              _from_note2 = respo_str_ary[22];\r\n" // --
+"                              id = document.getElementById( 'from_note3_txt' );\r\n" // --
+"                              id.value = respo_str_ary[23];\r\n" // --
+"                              _from_note3 = respo_str_ary[23];\r\n" // --
+"                              _from_pict_file_dir = respo_str_ary[24];\r\n" // --
+"                              _from_pict_file_full_path = respo_str_ary[25];\r\n" // --
+"                              _from_pict_file_name = respo_str_ary[26];\r\n" // --
+"                              id = document.getElementById( 'from_qrcode_txt' );\r\n" // --
+"                              id.value = respo_str_ary[27];\r\n" // --
+"                              _from_qrcode_txt = respo_str_ary[27];\r\n" // --
+"                              id = document.getElementById( 'from_qrcode_size_sel' );\r\n" // --
+"                              id.value = respo_str_ary[28];\r\n" // --
+"                              _from_qrcode_size = respo_str_ary[28];\r\n" // --
+"                              id = document.getElementById( 'from_qrcode_color_txt' );\r\n" // --
+"                              id.value = respo_str_ary[29];\r\n" // --
+"                              _from_qrcode_color = respo_str_ary[29];\r\n" // --
+"                              id = document.getElementById( 'from_qrcode_back_color_txt' );\r\n" // --
+"                              id.value = respo_str_ary[30];\r\n" // --
+"                              _from_qrcode_back_color = respo_str_ary[30];\r\n" // --
+"                              id = document.getElementById( 'from_qrcode_frame_sel' );\r\n" // --
+"                              id.value = respo_str_ary[31];\r\n" // --
+"                              _from_qrcode_frame = respo_str_ary[31];\r\n" // --
+"                              _from_qrcode_emb_file_dir = respo_str_ary[32];\r\n" // --
+"                              _from_qrcode_emb_file_full_path = respo_str_ary[33];\r\n" // --
+"                              _from_qrcode_emb_file_name = respo_str_ary[34];\r\n" // --
+"                              id = document.getElementById( 'from_qrcode_emb_size_sel' );\r\n" // --
+"                              id.value = respo_str_ary[35];\r\n" // --
+"                              _from_qrcode_emb_size = respo_str_ary[35];\r\n" // --
+"                              if( _from_pict_file_full_path != '' ) {\r\n" // --
+"                                  var fPath = _from_pict_file_full_path;\r\n" // --
+"                                  var fn = _from_pict_file_name;\r\n" // --
+"                                  var image_w = _from_pict_file_width;\r\n" // --
+"                                  from_pict_dsp( fPath, fn, 0, false );\r\n" // --
+"                              }\r\n" // --
+"                              from_get_file_list(_from_pict_file_dir);\r\n" // --
+"                              if( _from_qrcode_emb_file_full_path != '' ) {\r\n" // --
+"                                  var fPath = _from_qrcode_emb_file_full_path;\r\n" // --
+"                                  var fn = _from_qrcode_emb_file_name;\r\n" // --
+"                                  var image_w = _from_qrcode_emb_file_width;\r\n" // --
+"                                  qr_pict_dsp( fPath, fn, 0, false );\r\n" // --
+"                              }\r\n" // --
+"                              qr_get_file_list(_from_qrcode_emb_file_dir);\r\n" // --
+"                          }\r\n" // --
+"                      }\r\n" // --
+"                  } else {\r\n" // --
+"                  }\r\n" // --
+"              } else {\r\n" // --
+"              }\r\n" // --
+"          }\r\n" // --
+"          reg_send.open( 'GET', 'reg_send.html' + " // --
+"          '?' + param + '=' + encodeURIComponent( _from_reg_id ) + " // --
+"          '', true );\r\n" // --
+"          reg_send.send(null);\r\n" // --
+"      } // -- from_reg_read\r\n" // --
+"      function from_get_file_list( path ) {\r\n" // --
+"          var req = new XMLHttpRequest();\r\n" // --
+"          req.onreadystatechange = function() {\r\n" // --
+"              if ( req.readyState == 4 ) {\r\n" // --
+"                  if ( req.status == 200 ) {\r\n" // --
+"                      var file_list_ary = req.responseText.split('|');\r\n" // --
+"                      var spn_div = document.getElementById( 'from_pict_drv_spn' );\r\n" // --
+"                      spn_div.innerHTML = file_list_ary[0];\r\n" // --
+"                      _from_parent_dir = file_list_ary[1];\r\n" // --
+"                      spn_div = document.getElementById( 'from_pict_file_dir_spn' );\r\n" // --
+"                      spn_div.innerHTML = file_list_ary[2].replace(/\\//g, '\\\\');\r\n" // --
+"                      spn_div = document.getElementById( 'from_pict_file_list_div' );\r\n" // --
+"                      spn_div.innerHTML = file_list_ary[3];\r\n" // --
+"                      _from_pict_file_dir = file_list_ary[2];\r\n" // --
+"                  }\r\n" // --
+"              } else {\r\n" // --
+"              }\r\n" // --
+"          }\r\n" // --
+"          req.open( 'GET', 'get_file_list.html' + " // --
+"          '?path=' + encodeURIComponent( path ) + " // --
+"          '&no=' + 100, true );\r\n" // --
+"          req.send(null);\r\n" // --
+"      } // -- from_get_file_list()\r\n" // --
+"      function from_pict_dir_parent_btn_clk() {\r\n" // --
+"          from_get_file_list( _from_parent_dir );\r\n" // --
+"      } // -- from_pict_dir_parent_btn_clk()\r\n" // --
+"      function from_pict_dsp( fPath, fn, image_w, gen_flag ) {\r\n" // --
+"          var pict_img = document.getElementById( 'from_pict_file_area_img' );\r\n" // --
+"          pict_img.src = fPath;\r\n" // --
+"          if(image_w != 0) {\r\n" // --
+"              pict_img.style.width = image_w + 'px';\r\n" // --
+"              _from_pict_file_width = image_w;\r\n" // --
+"          }\r\n" // --
+"          _from_pict_file_full_path = fPath;\r\n" // --
+"          _from_pict_file_name = fn;\r\n" // --
+"          if( gen_flag ) {\r\n" // --
+"              gen_cal( '_from_pict_file_full_path', _from_pict_file_full_path, 0 );\r\n" // --
+"          }\r\n" // --
+"          from_pict_file_name_spn.innerHTML = fn;\r\n" // --
+"      } // -- from_pict_dsp()\r\n" // --
+"      function from_drv_sel_chg() {\r\n" // --
+"          var drv_sel = document.getElementById( 'from_drv_sel' );\r\n" // --
+"          if(drv_sel.value.toLowerCase().substring(0, 2) != _from_parent_dir.toLowerCase().substring(0, 2)) {\r\n" // --
+"              from_get_file_list( drv_sel.value );\r\n" // --
+"          }\r\n" // --
+"      } // -- from_drv_sel_chg()\r\n" // --
+"      function from_pict_file_del_btn_clk() {\r\n" // --
+"          var pict_file = document.getElementById( 'from_pict_file_name_spn' );\r\n" // --
+"          var pict_img = document.getElementById( 'from_pict_file_area_img' );\r\n" // --
+"          pict_file.innerHTML = '';\r\n" // --
+"          pict_img.src = '';\r\n" // --
+"          _from_pict_file_full_path = '';\r\n" // --
+"          _from_pict_file_name = '';\r\n" // --
+"          _from_pict_file_width = 0;\r\n" // --
+"      } // -- from_pict_file_del_btn_clk()\r\n" // --
+"      function qr_get_file_list( path ) {\r\n" // --
+"          var req = new XMLHttpRequest();\r\n" // --
+"          req.onreadystatechange = function() {\r\n" // --
+"              if ( req.readyState == 4 ) {\r\n" // --
+"                  if ( req.status == 200 ) {\r\n" // --
+"                      var file_list_ary = req.responseText.split('|');\r\n" // --
+"                      var spn_div = document.getElementById( 'from_qrcode_emb_drv_spn' );\r\n" // --
+"                      spn_div.innerHTML = file_list_ary[0];\r\n" // --
+"                      _from_qrcode_parent_dir = file_list_ary[1];\r\n" // --
+"                      spn_div = document.getElementById( 'from_qrcode_emb_file_dir_spn' );\r\n" // --
+"                      spn_div.innerHTML = file_list_ary[2].replace(/\\//g, '\\\\');\r\n" // --
+"                      spn_div = document.getElementById( 'from_qrcode_emb_file_list_div' );\r\n" // --
+"                      spn_div.innerHTML = file_list_ary[3];\r\n" // --
+"                      _from_qrcode_emb_file_dir = file_list_ary[2];\r\n" // --
+"                  }\r\n" // --
+"              } else {\r\n" // --
+"              }\r\n" // --
+"          }\r\n" // --
+"          req.open( 'GET', 'get_file_list.html' + " // --
+"          '?path=' + encodeURIComponent( path ) + " // --
+"          '&no=' + 200, true );\r\n" // --
+"          req.send(null);\r\n" // --
+"      } // -- qr_get_file_list()\r\n" // --
+"      function from_qrcode_emb_dir_parent_btn_clk() {\r\n" // --
+"          qr_get_file_list( _from_qrcode_parent_dir );\r\n" // --
+"      } // -- from_qrcode_emb_dir_parent_btn_clk()\r\n" // --
+"      function qr_pict_dsp( fPath, fn, image_w, gen_flag ) {\r\n" // --
+"          var pict_img = document.getElementById( 'from_qrcode_emb_file_area_img' );\r\n" // --
+"          pict_img.src = fPath;\r\n" // --
+"          if(image_w != 0) {\r\n" // --
+"              pict_img.style.width = image_w + 'px';\r\n" // --
+"              _from_qrcode_emb_file_width = image_w;\r\n" // --
+"          }\r\n" // --
+"          _from_qrcode_emb_file_full_path = fPath;\r\n" // --
+"          _from_qrcode_emb_file_name = fn;\r\n" // --
+"          if( gen_flag ) {\r\n" // --
+"              gen_cal( '_from_qrcode_emb_file_full_path', _from_qrcode_emb_file_full_path, 0 );\r\n" // --
+"          }\r\n" // --
+"          from_qrcode_emb_file_name_spn.innerHTML = fn;\r\n" // --
+"      } // -- qr_pict_dsp()\r\n" // --
+"      function qr_drv_sel_chg() {\r\n" // --
+"          var drv_sel = document.getElementById( 'qr_drv_sel' );\r\n" // --
+"          if(drv_sel.value.toLowerCase().substring(0, 2) != _from_qrcode_parent_dir.toLowerCase().substring(0, 2)) {\r\n" // --
+"              qr_get_file_list( drv_sel.value );\r\n" // --
+"          }\r\n" // --
+"      } // -- qr_drv_sel_chg()\r\n" // --
+"      function from_qrcode_emb_file_del_btn_clk() {\r\n" // --
+"          var pict_file = document.getElementById( 'from_qrcode_emb_file_name_spn' );\r\n" // --
+"          var pict_img = document.getElementById( 'from_qrcode_emb_file_area_img' );\r\n" // --
+"          pict_file.innerHTML = '';\r\n" // --
+"          pict_img.src = '';\r\n" // --
+"          _from_qrcode_emb_file_full_path = '';\r\n" // --
+"          _from_qrcode_emb_file_name = '';\r\n" // --
+"          _from_qrcode_emb_file_width = 0;\r\n" // --
+"      } // -- from_qrcode_emb_file_del_btn_clk()\r\n" // --
+"      function from_qrcode_txt_chg() {\r\n" // --
+"          var qrcode_txt = document.getElementById( 'from_qrcode_txt' );\r\n" // --
+"          _from_qrcode_txt = qrcode_txt.value;\r\n" // --
+"      } // -- from_qrcode_txt_chg\r\n" // --
+"      function from_qrcode_size_sel_chg() {\r\n" // --
+"          var qrcode_size_sel = document.getElementById( 'from_qrcode_size_sel' );\r\n" // --
+"          _from_qrcode_size = qrcode_size_sel.value;\r\n" // --
+"      } // -- from_qrcode_size_sel_chg\r\n" // --
+"      function from_qrcode_color_txt_chg() {\r\n" // --
+"          var qrcode_color_txt = document.getElementById( 'from_qrcode_color_txt' );\r\n" // --
+"          _from_qrcode_color = qrcode_color_txt.value;\r\n" // --
+"      } // -- from_qrcode_color_txt_chg\r\n" // --
+"      function from_qrcode_back_color_txt_chg() {\r\n" // --
+"          var qrcode_back_color_txt = document.getElementById( 'from_qrcode_back_color_txt' );\r\n" // --
+"          _from_qrcode_back_color = qrcode_back_color_txt.value;\r\n" // --
+"      } // -- from_qrcode_back_color_txt_chg\r\n" // --
+"      function from_qrcode_frame_sel_chg() {\r\n" // --
+"          var qrcode_frame_sel = document.getElementById( 'from_qrcode_frame_sel' );\r\n" // --
+"          _from_qrcode_frame = qrcode_frame_sel.value;\r\n" // --
+"      } // -- from_qrcode_frame_sel_chg\r\n" // --
+"      function from_qrcode_emb_size_sel_chg() {\r\n" // --
+"          var qrcode_emb_size_sel = document.getElementById( 'from_qrcode_emb_size_sel' );\r\n" // --
+"          _from_qrcode_emb_size = qrcode_emb_size_sel.value;\r\n" // --
+"      } // -- from_qrcode_emb_size_sel_chg\r\n" // --
+"      function from_home_code_to_adr() {\r\n" // --
+"          var from_home_code_txt = document.getElementById( 'from_home_code_txt' );\r\n" // --
+"          var post_code = from_home_code_txt.value;\r\n" // --
+"          if(post_code == '') return;\r\n" // --
+"          var reg_send = new XMLHttpRequest();\r\n" // --
+"          reg_send.onreadystatechange = function() {\r\n" // --
+"              if ( reg_send.readyState == 4 ) {\r\n" // --
+"                  if ( reg_send.status == 200 ) {\r\n" // --
+"                      var respo_str = reg_send.responseText.trim();\r\n" // --
+"                      if(respo_str != 'NG') {\r\n" // --
+"                          var from_home_adr_txt = document.getElementById( 'from_home_adr_txt' );\r\n" // --
+"                          from_home_adr_txt.value = respo_str;\r\n" // --
+"                          _from_home_adr = respo_str;\r\n" // --
+"                      } else {\r\n" // --
+"                          window.alert('郵便番号に該当する住所がありません。');\r\n" // --
+"                      }\r\n" // --
+"                  }\r\n" // --
+"              }\r\n" // --
+"          }\r\n" // --
+"          reg_send.open( 'GET', 'post_code_to_adr.html' + " // --
+"          '?post=' + encodeURIComponent( post_code ) + " // --
+"          '', true );\r\n" // --
+"          reg_send.send(null);\r\n" // --
+"      } // -- from_home_code_to_adr()\r\n" // --
+"      function from_company_code_to_adr() {\r\n" // --
+"          var from_company_code_txt = document.getElementById( 'from_company_code_txt' );\r\n" // --
+"          var post_code = from_company_code_txt.value;\r\n" // --
+"          if(post_code == '') return;\r\n" // --
+"          var reg_send = new XMLHttpRequest();\r\n" // --
+"          reg_send.onreadystatechange = function() {\r\n" // --
+"              if ( reg_send.readyState == 4 ) {\r\n" // --
+"                  if ( reg_send.status == 200 ) {\r\n" // --
+"                      var respo_str = reg_send.responseText.trim();\r\n" // --
+"                      if(respo_str != 'NG') {\r\n" // --
+"                          var from_company_adr_txt = document.getElementById( 'from_company_adr_txt' );\r\n" // --
+"                          from_company_adr_txt.value = respo_str;\r\n" // --
+"                          _from_company_adr = respo_str;\r\n" // --
+"                      } else {\r\n" // --
+"                          window.alert('郵便番号に該当する住所がありません。');\r\n" // --
+"                      }\r\n" // --
+"                  }\r\n" // --
+"              }\r\n" // --
+"          }\r\n" // --
+"          reg_send.open( 'GET', 'post_code_to_adr.html' + " // --
+"          '?post=' + encodeURIComponent( post_code ) + " // --
+"          '', true );\r\n" // --
+"          reg_send.send(null);\r\n" // --
+"      } // -- from_company_code_to_adr()\r\n";
			// from_reg_read shows loading.gif, asks reg_send.html with from_reg_read=_from_reg_id
			// and clears the gif when the request completes, whatever the status. It changes
			// nothing unless a 200 answer splits into exactly 36 parts. It then fills the controls
			// and globals, shows a stored picture through from_pict_dsp with width 0 and gen_flag
			// false, which keeps the preview width and skips gen_cal, and lists the picture
			// folder; the QR image follows the same steps. A get_file_list.html answer holds drive
			// HTML, parent folder, current folder and list HTML; the folder is shown with / turned
			// into \ but stored as received.
			return( html_text );
		}
		/// <summary>
		/// Turns a C# string into text that can sit between single quotes in the emitted script and
		/// read back as the same string. The switch handles each character once and writes its
		/// escape straight to the builder, so an escape produced for one character is never escaped
		/// a second time. For example, the four characters a, backslash, quote, b come out as
		/// a\\\'b. The script then reads this back as exactly those four characters.
		/// </summary>
		private static string JsStr( string s ) {
			// A null value gives an empty string, so the global is emitted as '' rather than
			// failing on s.Length below.
			if ( s == null ) return "";
			// The capacity is only a starting size taken from the input length; every escape makes
			// the output longer, and the builder grows as needed.
			var sb = new System.Text.StringBuilder( s.Length );
			// Walks UTF-16 code units, so a character outside the basic plane arrives as two
			// surrogate halves, both above ' ', and each half is copied unchanged by the default
			// branch.
			foreach ( char c in s ) {
				// Each case appends its own escape and breaks, so the order of the cases does not
				// matter, and '\n' and '\r' never reach the four-digit form in the default branch.
				switch ( c ) {
					// A lone backslash would start an escape in the script: C:\temp would be read
					// as C:, a tab and emp, so it is doubled to keep the path intact.
					case '\\': sb.Append( "\\\\" ); break;
					// A bare single quote would end the literal the value sits in; writing \'
					// keeps it inside, so it's becomes it\'s and reads back as it's.
					case '\'': sb.Append( "\\'" ); break;
					// Double quotes could stand inside single quotes as they are, but escaping
					// them leaves the text valid inside a double-quoted literal as well; \" reads
					// back as ".
					case '"': sb.Append( "\\\"" ); break;
					// A raw line feed cannot stand inside a script string literal. \n keeps the
					// literal on one line and reads back as the same line feed, which is why the
					// notes are reduced to LF before they reach here.
					case '\n': sb.Append( "\\n" ); break;
					// Carriage returns get the same treatment. After the notes' normalisation,
					// only the other fields can still bring one here.
					case '\r': sb.Append( "\\r" ); break;
					case '<': sb.Append( "\\u003c" ); break;
					case '>': sb.Append( "\\u003e" ); break;
					case '&': sb.Append( "\\u0026" ); break;
					// U+2028 and U+2029 count as line terminators inside string literals for older
					// script engines, so they are written as escapes to keep the literal on one
					// line.
					case '\u2028': sb.Append( "\\u2028" ); break;
					// The paragraph separator is escaped for the same reason as the line separator
					// above.
					case '\u2029': sb.Append( "\\u2029" ); break;
					// Everything not listed is copied as it is, except the control characters
					// below space that the cases above have not already handled.
					default:
						if ( c < ' ' ) sb.AppendFormat( "\\u{0:x4}", (int)c );
						else sb.Append( c );
						// Ends the default branch after the one character has been copied or
						// escaped, like the breaks on the listed cases.
						break;
				}
			}
			// The result carries no surrounding quotes; each caller in IndexStr adds the single
			// quotes around it.
			return sb.ToString();
		}
	}
}
