/*
 * Generates, as one C# string, the browser JavaScript behind the recipient form: global variables
 * seeded from PdfParam, the HTML of the form, and handlers that talk to the host through
 * XMLHttpRequest GETs and read pipe-separated replies. IndexStr writes each seeded text value
 * through JsStr so it can sit inside a single-quoted literal. In the page, records go to
 * reg_send.html (add, update, delete, load, search), picture folders and images come from
 * get_file_list.html and image_to_base64.html, and postcode and address lookups use
 * post_code_to_adr.html and adr_to_code.html, where a reply of NG means no match. Every handler
 * shares the _dest_* variables and _cur_edit_id.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace tegami
{
    /// <summary>
    /// Both members are static and the class keeps no fields, so the script's starting values are
    /// whatever PdfParam's static fields hold when IndexStr runs. Inside the script, the _dest_*
    /// variables keep the form's values even while the panel is closed. dest_reg_chg copies one
    /// input into its variable on each change event, dest_reg_set copies every variable back into
    /// the inputs, and dest_reg_clear_btn_clk blanks the variables and then calls dest_reg_set.
    /// _cur_edit_id is 0 when no saved row is chosen; otherwise row tbl_tr_&lt;id&gt; is tinted
    /// lemonchiffon and both 更新 buttons are enabled.
    /// </summary>
    class HtmlText6
    {
        /// <summary>
        /// Each single _dest_* value is spliced in as a single-quoted JS literal through JsStr. The
        /// five name arrays go in as PdfParam.ParamStrJoin returns them, and the script reads each
        /// as three slots: index 0 is 氏, 1 is 名, 2 is 敬称. The note's line endings are first reduced
        /// to \n, so "a\r\nb" arrives as the literal a\nb. In the script, add and update send 33
        /// '|'-joined fields: 30 inputs, each with '|' turned into ｜, then the three picture flags.
        /// Next, ?, =, &amp;, ", ' and , become full-width forms before encodeURIComponent. Add
        /// stores the returned id in _cur_edit_id, and update sends that id as inx.
        /// </summary>
        public static String IndexStr()
        {
            // C# \\' becomes JS \', which inside the single-quoted div_str yields a plain ' in the
            // HTML, so handlers reach the page as dest_reg_chg( 'dest_class1_txt' ).
            // dest_reg_btn_clk treats the panel as closed whenever its image src contains
            // open.png. Search sends 20 terms joined by '|', then '^', then 23 flags from
            // _dsp_item_chk_ary. Its reply, once newlines become <br>, splits on '|' into table
            // HTML, hit count and table width. Editing fills the form only when the reply splits
            // into exactly 33 parts: 30 texts and three picture data strings. Picture lists send
            // no = 300 + slot, so slot 2 sends 302.
            return
"" +
"      var _dest_class1 = '" + JsStr( PdfParam._dest_class1 ) + "';\r\n" +
"      var _dest_class2 = '" + JsStr( PdfParam._dest_class2 ) + "';\r\n" +
"      var _dest_class3 = '" + JsStr( PdfParam._dest_class3 ) + "';\r\n" +
"      var _dest_name1_ary = [ " + PdfParam.ParamStrJoin( PdfParam._dest_name1_ary ) + " ];\r\n" +
"      var _dest_name2_ary = [ " + PdfParam.ParamStrJoin( PdfParam._dest_name2_ary ) + " ];\r\n" +
"      var _dest_name3_ary = [ " + PdfParam.ParamStrJoin( PdfParam._dest_name3_ary ) + " ];\r\n" +
"      var _dest_name4_ary = [ " + PdfParam.ParamStrJoin( PdfParam._dest_name4_ary ) + " ];\r\n" +
"      var _dest_name5_ary = [ " + PdfParam.ParamStrJoin( PdfParam._dest_name5_ary ) + " ];\r\n" +
"      var _dest_home_code = '" + JsStr( PdfParam._dest_home_code ) + "';\r\n" +
"      var _dest_home_adr = '" + JsStr( PdfParam._dest_home_adr ) + "';\r\n" +
"      var _dest_home_tel = '" + JsStr( PdfParam._dest_home_tel ) + "';\r\n" +
"      var _dest_home_mobile = '" + JsStr( PdfParam._dest_home_mobile ) + "';\r\n" +
"      var _dest_company = '" + JsStr( PdfParam._dest_company ) + "';\r\n" +
"      var _dest_belong = '" + JsStr( PdfParam._dest_belong ) + "';\r\n" +
"      var _dest_position = '" + JsStr( PdfParam._dest_position ) + "';\r\n" +
"      var _dest_company_code = '" + JsStr( PdfParam._dest_company_code ) + "';\r\n" +
"      var _dest_company_adr = '" + JsStr( PdfParam._dest_company_adr ) + "';\r\n" +
"      var _dest_company_tel = '" + JsStr( PdfParam._dest_company_tel ) + "';\r\n" +
"      var _dest_company_mobile = '" + JsStr( PdfParam._dest_company_mobile ) + "';\r\n" +
"      var _dest_note = '" + JsStr( PdfParam._dest_note.Replace( "\r\n", "\n" ).Replace( "\r", "\n" ) ) + "';\r\n" +
"      var _dest_pict1_base64 = '" + JsStr( PdfParam._dest_pict1_base64 ) + "';\r\n" +
"      var _dest_pict2_base64 = '" + JsStr( PdfParam._dest_pict2_base64 ) + "';\r\n" +
"      var _dest_pict3_base64 = '" + JsStr( PdfParam._dest_pict3_base64 ) + "';\r\n" +
"      var _dest_pict1_base64_flag = 0;\r\n" +
"      var _dest_pict2_base64_flag = 0;\r\n" +
"      var _dest_pict3_base64_flag = 0;\r\n" +
"      var _dest_pict1_parent_dir = '';\r\n" +
"      var _dest_pict1_file_dir = '';\r\n" +
"      var _dest_pict1_file_full_path = '';\r\n" +
"      var _dest_pict1_file_name = '';\r\n" +
"      var _dest_pict2_parent_dir = '';\r\n" +
"      var _dest_pict2_file_dir = '';\r\n" +
"      var _dest_pict2_file_full_path = '';\r\n" +
"      var _dest_pict2_file_name = '';\r\n" +
"      var _dest_pict3_parent_dir = '';\r\n" +
"      var _dest_pict3_file_dir = '';\r\n" +
"      var _dest_pict3_file_full_path = '';\r\n" +
"      var _dest_pict3_file_name = '';\r\n" +
"      var _cur_edit_id = 0;\r\n" +
"      function dest_reg_btn_clk() {\r\n" +
"          var dest_reg_btn_img = document.getElementById( 'dest_reg_btn_img' );\r\n" +
"          var from_reg_btn_img = document.getElementById( 'from_reg_btn_img' );\r\n" +
"          if (dest_reg_btn_img.src.indexOf('open.png') >= 0) {\r\n" +
"              dest_reg_btn_img.src = './img/close.png';\r\n" +
"              from_reg_btn_img.src = './img/open.png';\r\n" +
"              var div_str = '<div style=\"padding:20px; font-size:small; line-height:0.5em;\">';\r\n" +
"                  div_str += '<span style=\"color:royalblue;\">宛先登録</span><br><br>';\r\n" +
"                  div_str += '<div class =\"set_area_div\" style=\"width:100%; height:480px; padding:10px; overflow:auto;\">';\r\n" +
"                      div_str += '<br>';\r\n" +
"                      div_str += '<button onclick=\"dest_reg_send_btn_clk();\">追加</button>';\r\n" +
"                      div_str += '&emsp;&emsp;&emsp;';\r\n" +
"                      div_str += '<button id=\"dest_reg_update_send_btn1\" disabled onclick=\"dest_reg_update_send_btn_clk();\">更新</button>';\r\n" +
"                      div_str += '&emsp;&emsp;&emsp;';\r\n" +
"                      div_str += '<button onclick=\"dest_reg_clear_btn_clk();\">クリア</button>';\r\n" +
"                      div_str += '<br><br><br><br><br>';\r\n" +
"                      div_str += '<span style=\"color:royalblue;\">分類</span>';\r\n" +
"                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n" +
"                          div_str += '分類1 <input type=\"text\" id=\"dest_class1_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_class1_txt\\' );\">';\r\n" +
"                          div_str += '&emsp;&emsp;';\r\n" +
"                          div_str += '分類2 <input type=\"text\" id=\"dest_class2_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_class2_txt\\' );\">';\r\n" +
"                          div_str += '&emsp;&emsp;';\r\n" +
"                          div_str += '分類3 <input type=\"text\" id=\"dest_class3_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_class3_txt\\' );\">';\r\n" +
"                      div_str += '</div>';\r\n" +
"                      div_str += '<br><br>';\r\n" +
"                      div_str += '<span style=\"color:royalblue;\">氏名と敬称</span>';\r\n" +
"                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n" +
"                          div_str += '氏名(1)&emsp;';\r\n" +
"                          div_str += '氏 <input type=\"text\" id=\"dest_name1_0_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name1_0_txt\\' );\">';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '名 <input type=\"text\" id=\"dest_name1_1_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name1_1_txt\\' );\">';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '敬称 <input type=\"text\" id=\"dest_name1_2_txt\" size=\"5\" maxlength=\"5\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name1_2_txt\\' );\">';\r\n" +
"                          div_str += '&emsp;&emsp;';\r\n" +
"                          div_str += '氏名(2)&emsp;';\r\n" +
"                          div_str += '氏 <input type=\"text\" id=\"dest_name2_0_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name2_0_txt\\' );\">';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '名 <input type=\"text\" id=\"dest_name2_1_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name2_1_txt\\' );\">';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '敬称 <input type=\"text\" id=\"dest_name2_2_txt\" size=\"5\" maxlength=\"5\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name2_2_txt\\' );\">';\r\n" +
"                          div_str += '<br><br>';\r\n" +
"                          div_str += '氏名(3)&emsp;';\r\n" +
"                          div_str += '氏 <input type=\"text\" id=\"dest_name3_0_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name3_0_txt\\' );\">';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '名 <input type=\"text\" id=\"dest_name3_1_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name3_1_txt\\' );\">';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '敬称 <input type=\"text\" id=\"dest_name3_2_txt\" size=\"5\" maxlength=\"5\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name3_2_txt\\' );\">';\r\n" +
"                          div_str += '&emsp;&emsp;';\r\n" +
"                          div_str += '氏名(4)&emsp;';\r\n" +
"                          div_str += '氏 <input type=\"text\" id=\"dest_name4_0_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name4_0_txt\\' );\">';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '名 <input type=\"text\" id=\"dest_name4_1_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name4_1_txt\\' );\">';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '敬称 <input type=\"text\" id=\"dest_name4_2_txt\" size=\"5\" maxlength=\"5\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name4_2_txt\\' );\">';\r\n" +
"                          div_str += '<br><br>';\r\n" +
"                          div_str += '氏名(5)&emsp;';\r\n" +
"                          div_str += '氏 <input type=\"text\" id=\"dest_name5_0_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name5_0_txt\\' );\">';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '名 <input type=\"text\" id=\"dest_name5_1_txt\" size=\"10\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name5_1_txt\\' );\">';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '敬称 <input type=\"text\" id=\"dest_name5_2_txt\" size=\"5\" maxlength=\"5\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_name5_2_txt\\' );\">';\r\n" +
"                      div_str += '</div>';\r\n" +
"                      div_str += '<br><br>';\r\n" +
"                      div_str += '<span style=\"color:royalblue;\">自宅</span>';\r\n" +
"                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n" +
"                          div_str += '郵便番号 <input type=\"text\" id=\"dest_home_code_txt\" size=\"8\" maxlength=\"8\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"dest_reg_chg( \\'dest_home_code_txt\\' );\">';\r\n" +
"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_home_code_to_adr();\"><img src=\"./img/home.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '住所 <input type=\"text\" id=\"dest_home_adr_txt\" size=\"30\" maxlength=\"100\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_home_adr_txt\\' );\">';\r\n" +
"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"adr_to_postcode(\\'dest_home_adr_txt\\');\"><img src=\"./img/postcode.png\" style=\"display:block; vertical-align:middle; width:20px;\" /></button> ';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '電話番号 <input type=\"text\" id=\"dest_home_tel_txt\" size=\"15\" maxlength=\"15\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"dest_reg_chg( \\'dest_home_tel_txt\\' );\">';\r\n" +
"                          div_str += '&emsp;&emsp;';\r\n" +
"                          div_str += '携帯番号 <input type=\"text\" id=\"dest_home_mobile_txt\" size=\"15\" maxlength=\"15\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"dest_reg_chg( \\'dest_home_mobile_txt\\' );\">';\r\n" +
"                      div_str += '</div>';\r\n" +
"                      div_str += '<br><br>';\r\n" +
"                      div_str += '<span style=\"color:royalblue;\">会社</span>';\r\n" +
"                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n" +
"                          div_str += '会社 <input type=\"text\" id=\"dest_company_txt\" size=\"30\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_company_txt\\' );\">';\r\n" +
"                          div_str += '&emsp;&emsp;';\r\n" +
"                          div_str += '所属 <input type=\"text\" id=\"dest_belong_txt\" size=\"20\" maxlength=\"20\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_belong_txt\\' );\">';\r\n" +
"                          div_str += '&emsp;&emsp;';\r\n" +
"                          div_str += '役職 <input type=\"text\" id=\"dest_position_txt\" size=\"10\" maxlength=\"10\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_position_txt\\' );\">';\r\n" +
"                          div_str += '<br><br>';\r\n" +
"                          div_str += '郵便番号 <input type=\"text\" id=\"dest_company_code_txt\" size=\"8\" maxlength=\"8\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"dest_reg_chg( \\'dest_company_code_txt\\' );\">';\r\n" +
"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_company_code_to_adr();\"><img src=\"./img/home.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '住所 <input type=\"text\" id=\"dest_company_adr_txt\" size=\"30\" maxlength=\"100\" style=\"text-align:center;\" onchange=\"dest_reg_chg( \\'dest_company_adr_txt\\' );\">';\r\n" +
"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"adr_to_postcode(\\'dest_company_adr_txt\\');\"><img src=\"./img/postcode.png\" style=\"display:block; vertical-align:middle; width:20px;\" /></button> ';\r\n" +
"                          div_str += '&ensp;';\r\n" +
"                          div_str += '電話番号 <input type=\"text\" id=\"dest_company_tel_txt\" size=\"15\" maxlength=\"15\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"dest_reg_chg( \\'dest_company_tel_txt\\' );\">';\r\n" +
"                          div_str += '&emsp;&emsp;';\r\n" +
"                          div_str += '携帯番号 <input type=\"text\" id=\"dest_company_mobile_txt\" size=\"15\" maxlength=\"15\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9\\-]+/i,\\'\\');\" onchange=\"dest_reg_chg( \\'dest_company_mobile_txt\\' );\">';\r\n" +
"                      div_str += '</div>';\r\n" +
"                      div_str += '<br><br>';\r\n" +
"                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n" +
"                          div_str += '<span style=\"vertical-align:top;\">備考 </span>';\r\n" +
"                          div_str += '<textarea id=\"dest_note_txt\" rows=\"2\" cols=\"40\" style=\"font-size:small;\" onchange=\"dest_reg_chg( \\'dest_note_txt\\' );\"></textarea>';\r\n" +
"                      div_str += '</div>';\r\n" +
"                      div_str += '<br><br>';\r\n" +
"                      div_str += '<span style=\"color:royalblue;\">写真</span>';\r\n" +
"                      div_str += '<div style=\"height:300px; margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px; overflow:auto;\">';\r\n" +
"                          div_str += '写真(1) ';\r\n" +
"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_pict_dir_parent_btn_clk(1);\"><img src=\"./img/return.png\" style=\"display:block; cursor:pointer; vertical-align:middle;\"></button> ';\r\n" +
"                          div_str += '<span id=\"dest_pict1_drv_spn\"></span>';\r\n" +
"                          div_str += '<span id=\"dest_pict1_file_dir_spn\"></span>';\r\n" +
"                          div_str += '<div id=\"dest_pict1_file_list_div\" style=\"margin-top:5px; padding:10px; width:300px; height:250px; border:thin solid silver; line-height:1.5em; overflow:scroll;\">';\r\n" +
"                          div_str += '</div>';\r\n" +
"                          div_str += '<div style=\"margin-top:-295px; margin-left:470px;\">';\r\n" +
"                              div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_pict_file_del_btn_clk(1);\"><img src=\"./img/del.png\" style=\"display:block; cursor:pointer; vertical-align:middle;\" /></button> ';\r\n" +
"                              div_str += '&ensp;';\r\n" +
"                              div_str += '<span id=\"dest_pict1_file_name_spn\"></span>';\r\n" +
"                          div_str += '</div>';\r\n" +
"                          div_str += '<div style=\"margin-top:5px; margin-left:470px; width:270px; height:270px; border:thin solid silver; line-height:1.5em; overflow:scroll;\">';\r\n" +
"                              div_str += '<img id=\"dest_pict1_file_area_img\" >';\r\n" +
"                          div_str += '</div>';\r\n" +
"                          div_str += '<div style=\"margin-top:10px; margin-left:0px;\">';\r\n" +
"                          div_str += '</div>';\r\n" +
"                          div_str += '写真(2) ';\r\n" +
"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_pict_dir_parent_btn_clk(2);\"><img src=\"./img/return.png\" style=\"display:block; cursor:pointer; vertical-align:middle;\"></button> ';\r\n" +
"                          div_str += '<span id=\"dest_pict2_drv_spn\"></span>';\r\n" +
"                          div_str += '<span id=\"dest_pict2_file_dir_spn\"></span>';\r\n" +
"                          div_str += '<div id=\"dest_pict2_file_list_div\" style=\"margin-top:5px; padding:10px; width:300px; height:250px; border:thin solid silver; line-height:1.5em; overflow:scroll;\">';\r\n" +
"                          div_str += '</div>';\r\n" +
"                          div_str += '<div style=\"margin-top:-295px; margin-left:470px;\">';\r\n" +
"                              div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_pict_file_del_btn_clk(2);\"><img src=\"./img/del.png\" style=\"display:block; cursor:pointer; vertical-align:middle;\" /></button> ';\r\n" +
"                              div_str += '&ensp;';\r\n" +
"                              div_str += '<span id=\"dest_pict2_file_name_spn\"></span>';\r\n" +
"                          div_str += '</div>';\r\n" +
"                          div_str += '<div style=\"margin-top:5px; margin-left:470px; width:270px; height:270px; border:thin solid silver; line-height:1.5em; overflow:scroll;\">';\r\n" +
"                              div_str += '<img id=\"dest_pict2_file_area_img\" >';\r\n" +
"                          div_str += '</div>';\r\n" +
"                          div_str += '<div style=\"margin-top:10px; margin-left:0px;\">';\r\n" +
"                          div_str += '</div>';\r\n" +
"                          div_str += '写真(3) ';\r\n" +
"                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_pict_dir_parent_btn_clk(3);\"><img src=\"./img/return.png\" style=\"display:block; cursor:pointer; vertical-align:middle;\"></button> ';\r\n" +
"                          div_str += '<span id=\"dest_pict3_drv_spn\"></span>';\r\n" +
"                          div_str += '<span id=\"dest_pict3_file_dir_spn\"></span>';\r\n" +
"                          div_str += '<div id=\"dest_pict3_file_list_div\" style=\"margin-top:5px; padding:10px; width:300px; height:250px; border:thin solid silver; line-height:1.5em; overflow:scroll;\">';\r\n" +
"                          div_str += '</div>';\r\n" +
"                          div_str += '<div style=\"margin-top:-295px; margin-left:470px;\">';\r\n" +
"                              div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_pict_file_del_btn_clk(3);\"><img src=\"./img/del.png\" style=\"display:block; cursor:pointer; vertical-align:middle;\" /></button> ';\r\n" +
"                              div_str += '&ensp;';\r\n" +
"                              div_str += '<span id=\"dest_pict3_file_name_spn\"></span>';\r\n" +
"                          div_str += '</div>';\r\n" +
"                          div_str += '<div style=\"margin-top:5px; margin-left:470px; width:270px; height:270px; border:thin solid silver; line-height:1.5em; overflow:scroll;\">';\r\n" +
"                              div_str += '<img id=\"dest_pict3_file_area_img\" >';\r\n" +
"                          div_str += '</div>';\r\n" +
"                          div_str += '<div style=\"margin-top:10px; margin-left:0px;\">';\r\n" +
"                          div_str += '</div>';\r\n" +
"                      div_str += '</div>';\r\n" +
"                      div_str += '<br><br><br>';\r\n" +
"                      div_str += '<button onclick=\"dest_reg_send_btn_clk();\">追加</button>';\r\n" +
"                      div_str += '&emsp;&emsp;&emsp;';\r\n" +
"                      div_str += '<button id=\"dest_reg_update_send_btn2\" disabled onclick=\"dest_reg_update_send_btn_clk();\">更新</button>';\r\n" +
"                      div_str += '&emsp;&emsp;&emsp;';\r\n" +
"                      div_str += '<button onclick=\"dest_reg_clear_btn_clk();\">クリア</button>';\r\n" +
"                      div_str += '<br><br><br>';\r\n" +
"                  div_str += '</div>';\r\n" +
"              div_str += '</div>';\r\n" +
"              reg_set_div.innerHTML = div_str;\r\n" +
"              dest_reg_set();\r\n" +
"          } else {\r\n" +
"              dest_reg_btn_img.src = './img/open.png';\r\n" +
"              reg_set_div.innerHTML = '';\r\n" +
"          }\r\n" +
"          if(_cur_edit_id != 0) {\r\n" +
"              var tbl_tr_id ='tbl_tr_' + _cur_edit_id\r\n" +
"              id = document.getElementById( tbl_tr_id );\r\n" +
"              if(id != null) id.style.backgroundColor = 'transparent';\r\n" +
"          }\r\n" +
"          _cur_edit_id = 0;\r\n" +
"      } // -- dest_reg_btn_clk\r\n" +
"      function dest_reg_set() {\r\n" + 
"          var dest_class1_txt = document.getElementById( 'dest_class1_txt' );\r\n" +
"          dest_class1_txt.value = _dest_class1;\r\n" +
"          var dest_class2_txt = document.getElementById( 'dest_class2_txt' );\r\n" +
"          dest_class2_txt.value = _dest_class2;\r\n" +
"          var dest_class3_txt = document.getElementById( 'dest_class3_txt' );\r\n" +
"          dest_class3_txt.value = _dest_class3;\r\n" +
"          var dest_name1_0_txt = document.getElementById( 'dest_name1_0_txt' );\r\n" +
"          dest_name1_0_txt.value = _dest_name1_ary[0];\r\n" +
"          var dest_name1_1_txt = document.getElementById( 'dest_name1_1_txt' );\r\n" +
"          dest_name1_1_txt.value = _dest_name1_ary[1];\r\n" +
"          var dest_name1_2_txt = document.getElementById( 'dest_name1_2_txt' );\r\n" +
"          dest_name1_2_txt.value = _dest_name1_ary[2];\r\n" +
"          var dest_name2_0_txt = document.getElementById( 'dest_name2_0_txt' );\r\n" +
"          dest_name2_0_txt.value = _dest_name2_ary[0];\r\n" +
"          var dest_name2_1_txt = document.getElementById( 'dest_name2_1_txt' );\r\n" +
"          dest_name2_1_txt.value = _dest_name2_ary[1];\r\n" +
"          var dest_name2_2_txt = document.getElementById( 'dest_name2_2_txt' );\r\n" +
"          dest_name2_2_txt.value = _dest_name2_ary[2];\r\n" +
"          var dest_name3_0_txt = document.getElementById( 'dest_name3_0_txt' );\r\n" +
"          dest_name3_0_txt.value = _dest_name3_ary[0];\r\n" +
"          var dest_name3_1_txt = document.getElementById( 'dest_name3_1_txt' );\r\n" +
"          dest_name3_1_txt.value = _dest_name3_ary[1];\r\n" +
"          var dest_name3_2_txt = document.getElementById( 'dest_name3_2_txt' );\r\n" +
"          dest_name3_2_txt.value = _dest_name3_ary[2];\r\n" +
"          var dest_name4_0_txt = document.getElementById( 'dest_name4_0_txt' );\r\n" +
"          dest_name4_0_txt.value = _dest_name4_ary[0];\r\n" +
"          var dest_name4_1_txt = document.getElementById( 'dest_name4_1_txt' );\r\n" +
"          dest_name4_1_txt.value = _dest_name4_ary[1];\r\n" +
"          var dest_name4_2_txt = document.getElementById( 'dest_name4_2_txt' );\r\n" +
"          dest_name4_2_txt.value = _dest_name4_ary[2];\r\n" +
"          var dest_name5_0_txt = document.getElementById( 'dest_name5_0_txt' );\r\n" +
"          dest_name5_0_txt.value = _dest_name5_ary[0];\r\n" +
"          var dest_name5_1_txt = document.getElementById( 'dest_name5_1_txt' );\r\n" +
"          dest_name5_1_txt.value = _dest_name5_ary[1];\r\n" +
"          var dest_name5_2_txt = document.getElementById( 'dest_name5_2_txt' );\r\n" +
"          dest_name5_2_txt.value = _dest_name5_ary[2];\r\n" +
"          var dest_home_code_txt = document.getElementById( 'dest_home_code_txt' );\r\n" +
"          dest_home_code_txt.value = _dest_home_code;\r\n" +
"          var dest_home_adr_txt = document.getElementById( 'dest_home_adr_txt' );\r\n" +
"          dest_home_adr_txt.value = _dest_home_adr;\r\n" +
"          var dest_home_tel_txt = document.getElementById( 'dest_home_tel_txt' );\r\n" +
"          dest_home_tel_txt.value = _dest_home_tel;\r\n" +
"          var dest_home_mobile_txt = document.getElementById( 'dest_home_mobile_txt' );\r\n" +
"          dest_home_mobile_txt.value = _dest_home_mobile;\r\n" +
"          var dest_company_txt = document.getElementById( 'dest_company_txt' );\r\n" +
"          dest_company_txt.value = _dest_company;\r\n" +
"          var dest_belong_txt = document.getElementById( 'dest_belong_txt' );\r\n" +
"          dest_belong_txt.value = _dest_belong;\r\n" +
"          var dest_position_txt = document.getElementById( 'dest_position_txt' );\r\n" +
"          dest_position_txt.value = _dest_position;\r\n" +
"          var dest_company_code_txt = document.getElementById( 'dest_company_code_txt' );\r\n" +
"          dest_company_code_txt.value = _dest_company_code;\r\n" +
"          var dest_company_adr_txt = document.getElementById( 'dest_company_adr_txt' );\r\n" +
"          dest_company_adr_txt.value = _dest_company_adr;\r\n" +
"          var dest_company_tel_txt = document.getElementById( 'dest_company_tel_txt' );\r\n" +
"          dest_company_tel_txt.value = _dest_company_tel;\r\n" +
"          var dest_company_mobile_txt = document.getElementById( 'dest_company_mobile_txt' );\r\n" +
"          dest_company_mobile_txt.value = _dest_company_mobile;\r\n" +
"          var dest_note_txt = document.getElementById( 'dest_note_txt' );\r\n" +
"          dest_note_txt.value = _dest_note;\r\n" +
"          if( _dest_pict1_base64 != '' ) {\r\n" +
"              dest_pict1_file_name_spn.textContent = _dest_pict1_file_name;\r\n" +
"              var pict_img = document.getElementById( 'dest_pict1_file_area_img' );\r\n" +
"              pict_img.src = _dest_pict1_base64;\r\n" +
"              _dest_pict1_base64_flag = 1;\r\n" +
"          }\r\n" +
"          dest_get_file_list( _dest_pict1_file_dir, 1 );\r\n" +
"          if( _dest_pict2_base64 != '' ) {\r\n" +
"              dest_pict2_file_name_spn.textContent = _dest_pict2_file_name;\r\n" +
"              var pict_img = document.getElementById( 'dest_pict2_file_area_img' );\r\n" +
"              pict_img.src = _dest_pict2_base64;\r\n" +
"              _dest_pict2_base64_flag = 1;\r\n" +
"          }\r\n" +
"          dest_get_file_list( _dest_pict2_file_dir, 2 );\r\n" +
"          if( _dest_pict3_base64 != '' ) {\r\n" +
"              dest_pict3_file_name_spn.textContent = _dest_pict3_file_name;\r\n" +
"              var pict_img = document.getElementById( 'dest_pict3_file_area_img' );\r\n" +
"              pict_img.src = _dest_pict3_base64;\r\n" +
"              _dest_pict3_base64_flag = 1;\r\n" +
"          }\r\n" +
"          dest_get_file_list( _dest_pict3_file_dir, 3 );\r\n" +
"      } // -- dest_reg_set\r\n" +
"      function dest_reg_chg( id ) {\r\n" +
"          var target = document.getElementById( id );\r\n" +
"          if(id == 'dest_class1_txt') {\r\n" +
"              _dest_class1 = target.value;\r\n" +
"          } else if(id == 'dest_class2_txt') {\r\n" +
"              _dest_class2 = target.value;\r\n" +
"          } else if(id == 'dest_class3_txt') {\r\n" +
"              _dest_class3 = target.value;\r\n" +
"          } else if(id == 'dest_name1_0_txt') {\r\n" +
"              _dest_name1_ary[0] = target.value;\r\n" +
"          } else if(id == 'dest_name1_1_txt') {\r\n" +
"              _dest_name1_ary[1] = target.value;\r\n" +
"          } else if(id == 'dest_name1_2_txt') {\r\n" +
"              _dest_name1_ary[2] = target.value;\r\n" +
"          } else if(id == 'dest_name2_0_txt') {\r\n" +
"              _dest_name2_ary[0] = target.value;\r\n" +
"          } else if(id == 'dest_name2_1_txt') {\r\n" +
"              _dest_name2_ary[1] = target.value;\r\n" +
"          } else if(id == 'dest_name2_2_txt') {\r\n" +
"              _dest_name2_ary[2] = target.value;\r\n" +
"          } else if(id == 'dest_name3_0_txt') {\r\n" +
"              _dest_name3_ary[0] = target.value;\r\n" +
"          } else if(id == 'dest_name3_1_txt') {\r\n" +
"              _dest_name3_ary[1] = target.value;\r\n" +
"          } else if(id == 'dest_name3_2_txt') {\r\n" +
"              _dest_name3_ary[2] = target.value;\r\n" +
"          } else if(id == 'dest_name4_0_txt') {\r\n" +
"              _dest_name4_ary[0] = target.value;\r\n" +
"          } else if(id == 'dest_name4_1_txt') {\r\n" +
"              _dest_name4_ary[1] = target.value;\r\n" +
"          } else if(id == 'dest_name4_2_txt') {\r\n" +
"              _dest_name4_ary[2] = target.value;\r\n" +
"          } else if(id == 'dest_name5_0_txt') {\r\n" +
"              _dest_name5_ary[0] = target.value;\r\n" +
"          } else if(id == 'dest_name5_1_txt') {\r\n" +
"              _dest_name5_ary[1] = target.value;\r\n" +
"          } else if(id == 'dest_name5_2_txt') {\r\n" +
"              _dest_name5_ary[2] = target.value;\r\n" +
"          } else if(id == 'dest_home_code_txt') {\r\n" +
"              _dest_home_code = target.value;\r\n" +
"          } else if(id == 'dest_home_adr_txt') {\r\n" +
"              _dest_home_adr = target.value;\r\n" +
"          } else if(id == 'dest_home_tel_txt') {\r\n" +
"              _dest_home_tel = target.value;\r\n" +
"          } else if(id == 'dest_home_mobile_txt') {\r\n" +
"              _dest_home_mobile = target.value;\r\n" +
"          } else if(id == 'dest_company_txt') {\r\n" +
"              _dest_company = target.value;\r\n" +
"          } else if(id == 'dest_belong_txt') {\r\n" +
"              _dest_belong = target.value;\r\n" +
"          } else if(id == 'dest_position_txt') {\r\n" +
"              _dest_position = target.value;\r\n" +
"          } else if(id == 'dest_company_code_txt') {\r\n" +
"              _dest_company_code = target.value;\r\n" +
"          } else if(id == 'dest_company_adr_txt') {\r\n" +
"              _dest_company_adr = target.value;\r\n" +
"          } else if(id == 'dest_company_tel_txt') {\r\n" +
"              _dest_company_tel = target.value;\r\n" +
"          } else if(id == 'dest_company_mobile_txt') {\r\n" +
"              _dest_company_mobile = target.value;\r\n" +
"          } else if(id == 'dest_note_txt') {\r\n" +
"              _dest_note = target.value;\r\n" +
"          }\r\n" +
"      } // -- dest_reg_chg\r\n" +
"      function dest_reg_send_btn_clk() {\r\n" +
"          var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"          main_loading_img.src =  './img/loading.gif';\r\n" +
"          var send_val = dest_reg_send_sub();\r\n" +
"          send_val = send_val.replace(/\\?/g, '？');\r\n" +
"          send_val = send_val.replace(/\\=/g, '＝');\r\n" +
"          send_val = send_val.replace(/\\&/g, '＆');\r\n" +
"          send_val = send_val.replace(/\"/g, '”');\r\n" +
"          send_val = send_val.replace(/'/g, '’');\r\n" +
"          send_val = send_val.replace(/,/g, '、');\r\n" +
"          var param = 'dest_reg';\r\n" +
"          var reg_send = new XMLHttpRequest();\r\n" +
"          reg_send.onreadystatechange = function() {\r\n" +
"              if ( reg_send.readyState == 4 ) {\r\n" +
"                  var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"                  main_loading_img.src =  '';\r\n" +
"                  if ( reg_send.status == 200 ) {\r\n" +
"                      var new_id = reg_send.responseText.trim();\r\n" +
"                      _cur_edit_id = Number(new_id);\r\n" +
"                      dest_list_srch_txt_chg();\r\n" +
"                  } else {\r\n" +
"                  }\r\n" +
"              } else {\r\n" +
"              }\r\n" +
"          }\r\n" +
"          reg_send.open( 'GET', 'reg_send.html' + " +
"          '?' + param + '=' + encodeURIComponent( send_val ) + " +
"          '', true );\r\n" +
"          reg_send.send(null);\r\n" +
"      } // -- dest_reg_send_btn_clk\r\n" +
"      function dest_reg_send_sub() {\r\n" +
"          var id = '';\r\n" +
"          var val = '';\r\n" +
"          var send_val = '';\r\n" +
"          id = document.getElementById( 'dest_class1_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_class2_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_class3_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name1_0_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name1_1_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name1_2_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name2_0_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name2_1_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name2_2_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name3_0_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name3_1_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name3_2_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name4_0_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name4_1_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name4_2_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name5_0_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name5_1_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_name5_2_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_home_code_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_home_adr_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_home_tel_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_home_mobile_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_company_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_belong_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_position_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_company_code_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_company_adr_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_company_tel_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_company_mobile_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          id = document.getElementById( 'dest_note_txt' );\r\n" +
"          val = id.value;\r\n" +
"          val = val.replace(/\\|/g, '｜');\r\n" +
"          send_val += val + '|';\r\n" +
"          send_val += _dest_pict1_base64_flag + '|';\r\n" +
"          send_val += _dest_pict2_base64_flag + '|';\r\n" +
"          send_val += _dest_pict3_base64_flag;\r\n" +
"          return send_val;\r\n" +
"      } // -- dest_reg_send_sub\r\n" +
"      function dest_reg_update_send_btn_clk() {\r\n" +
"          var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"          main_loading_img.src =  './img/loading.gif';\r\n" +
"          var send_val = dest_reg_send_sub();\r\n" +
"          send_val = send_val.replace(/\\?/g, '？');\r\n" +
"          send_val = send_val.replace(/\\=/g, '＝');\r\n" +
"          send_val = send_val.replace(/\\&/g, '＆');\r\n" +
"          send_val = send_val.replace(/\"/g, '”');\r\n" +
"          send_val = send_val.replace(/'/g, '’');\r\n" +
"          send_val = send_val.replace(/,/g, '、');\r\n" +
"          var param = 'dest_update';\r\n" +
"          var reg_send = new XMLHttpRequest();\r\n" +
"          reg_send.onreadystatechange = function() {\r\n" +
"              if ( reg_send.readyState == 4 ) {\r\n" +
"                  var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"                  main_loading_img.src =  '';\r\n" +
"                  if ( reg_send.status == 200 ) {\r\n" +
"                      dest_list_srch_txt_chg();\r\n" +
"                  } else {\r\n" +
"                  }\r\n" +
"              } else {\r\n" +
"              }\r\n" +
"          }\r\n" +
"          reg_send.open( 'GET', 'reg_send.html' + " +
"          '?' + param + '=' + encodeURIComponent( send_val ) + " +
"          '&' + 'inx' + '=' + encodeURIComponent( _cur_edit_id ) + " +
"          '', true );\r\n" +
"          reg_send.send(null);\r\n" +
"      } // -- dest_reg_update_send_btn_clk\r\n" +
"      function dest_reg_clear_btn_clk() {\r\n" +
"          _dest_class1 = '';\r\n" +
"          _dest_class2 = '';\r\n" +
"          _dest_class3 = '';\r\n" +
"          _dest_name1_ary[0] = '';\r\n" +
"          _dest_name1_ary[1] = '';\r\n" +
"          _dest_name1_ary[2] = '';\r\n" +
"          _dest_name2_ary[0] = '';\r\n" +
"          _dest_name2_ary[1] = '';\r\n" +
"          _dest_name2_ary[2] = '';\r\n" +
"          _dest_name3_ary[0] = '';\r\n" +
"          _dest_name3_ary[1] = '';\r\n" +
"          _dest_name3_ary[2] = '';\r\n" +
"          _dest_name4_ary[0] = '';\r\n" +
"          _dest_name4_ary[1] = '';\r\n" +
"          _dest_name4_ary[2] = '';\r\n" +
"          _dest_name5_ary[0] = '';\r\n" +
"          _dest_name5_ary[1] = '';\r\n" +
"          _dest_name5_ary[2] = '';\r\n" +
"          _dest_home_code = '';\r\n" +
"          _dest_home_adr = '';\r\n" +
"          _dest_home_tel = '';\r\n" +
"          _dest_home_mobile = '';\r\n" +
"          _dest_company = '';\r\n" +
"          _dest_belong = '';\r\n" +
"          _dest_position = '';\r\n" +
"          _dest_company_code = '';\r\n" +
"          _dest_company_adr = '';\r\n" +
"          _dest_company_tel = '';\r\n" +
"          _dest_company_mobile = '';\r\n" +
"          _dest_note = '';\r\n" +
"          dest_pict_file_del_btn_clk( 1 );\r\n" +
"          dest_pict_file_del_btn_clk( 2 );\r\n" +
"          dest_pict_file_del_btn_clk( 3 );\r\n" +
"          dest_reg_set();\r\n" +
"          var dest_reg_update_send_btn1 = document.getElementById( 'dest_reg_update_send_btn1' );\r\n" +
"          var dest_reg_update_send_btn2 = document.getElementById( 'dest_reg_update_send_btn2' );\r\n" +
"          dest_reg_update_send_btn1.disabled = true;\r\n" +
"          dest_reg_update_send_btn2.disabled = true;\r\n" +
"          if(_cur_edit_id != 0) {\r\n" +
"              var tbl_tr_id ='tbl_tr_' + _cur_edit_id\r\n" +
"              id = document.getElementById( tbl_tr_id );\r\n" +
"              if(id != null) id.style.backgroundColor = 'transparent';\r\n" +
"          }\r\n" +
"          _cur_edit_id = 0;\r\n" +
"      } // -- dest_reg_clear_btn_clk\r\n" +
"      function dest_list_srch_txt_chg() {\r\n" +
"          var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"          main_loading_img.src =  './img/loading.gif';\r\n" +
"          var dest_list_div = document.getElementById( 'dest_list_div' );\r\n" +
"          dest_list_div.style.width = (document.body.clientWidth - 20) + 'px';\r\n" +
"          var srch_txt = '';\r\n" +
"          for(var i = 1; i <= 20; i++) {\r\n" +
"              if( _srch_init_flag != 1 ) {\r\n" +
"                  var id_txt = 'dest_list_srch_txt_' + i;\r\n" +
"                  if( document.getElementById( id_txt ) != null ) {\r\n" +
"                      var id = document.getElementById( id_txt );\r\n" +
"                      var val = id.value;\r\n" +
"                      val = val.replace(/\\|/g, '｜');\r\n" +
"                      val = val.replace(/\\^/g, '＾');\r\n" +
"                      val = val.replace(/\\?/g, '？');\r\n" +
"                      val = val.replace(/\\=/g, '＝');\r\n" +
"                      val = val.replace(/\\&/g, '＆');\r\n" +
"                      val = val.replace(/\"/g, '”');\r\n" +
"                      val = val.replace(/'/g, '’');\r\n" +
"                      val = val.replace(/,/g, '、');\r\n" +
"                      srch_txt += val;\r\n" +
"                  }\r\n" +
"              } else {\r\n" +
"                  srch_txt += _srch_str_ary[i - 1];\r\n" +
"              }\r\n" +
"              if(i < 20) srch_txt += '|';\r\n" +
"          }\r\n" +
"          srch_txt += '^';\r\n" +
"          for(var i = 0; i <= 22; i++) {\r\n" +
"              srch_txt += _dsp_item_chk_ary[i];\r\n" +
"              if(i < 22) srch_txt += '|';\r\n" +
"          }\r\n" +
"          var param = 'dest_list_srch';\r\n" +
"          _srch_init_flag = 0;\r\n" +
"          var reg_send = new XMLHttpRequest();\r\n" +
"          reg_send.onreadystatechange = function() {\r\n" +
"              if ( reg_send.readyState == 4 ) {\r\n" +
"                  var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"                  main_loading_img.src =  '';\r\n" +
"                  if ( reg_send.status == 200 ) {\r\n" +
"                      var respo_str = reg_send.responseText.trim();\r\n" +
"                      respo_str = respo_str.replace(/\\r\\n/g, '<br>');\r\n" +
"                      respo_str = respo_str.replace(/\\r/g, '<br>');\r\n" +
"                      respo_str = respo_str.replace(/\\n/g, '<br>');\r\n" +
"                      var respo_str_ary = respo_str.split('|');\r\n" +
"                      dest_list_div.innerHTML = respo_str_ary[0];\r\n" +
"                      srch_hit_no.innerHTML = '表示件数: ' + respo_str_ary[1] + ' 件';\r\n" +
"                      var dest_tbl = document.getElementById( 'dest_tbl' );\r\n" +
"                      dest_tbl.style.width = respo_str_ary[2];\r\n" +
"                      if(_cur_edit_id != 0) {\r\n" +
"                          var tbl_tr_id ='tbl_tr_' + _cur_edit_id\r\n" +
"                          id = document.getElementById( tbl_tr_id );\r\n" +
"                          if(id != null) id.style.backgroundColor = 'lemonchiffon';\r\n" +
"                          if(document.getElementById( 'dest_reg_update_send_btn1' ) != null) {\r\n" +
"                              var dest_reg_update_send_btn1 = document.getElementById( 'dest_reg_update_send_btn1' );\r\n" +
"                              var dest_reg_update_send_btn2 = document.getElementById( 'dest_reg_update_send_btn2' );\r\n" +
"                              dest_reg_update_send_btn1.disabled = false;\r\n" +
"                              dest_reg_update_send_btn2.disabled = false;\r\n" +
"                          }\r\n" +
"                      } else {\r\n" +
"                          if(document.getElementById( 'dest_reg_update_send_btn1' ) != null) {\r\n" +
"                              var dest_reg_update_send_btn1 = document.getElementById( 'dest_reg_update_send_btn1' );\r\n" +
"                              var dest_reg_update_send_btn2 = document.getElementById( 'dest_reg_update_send_btn2' );\r\n" +
"                              dest_reg_update_send_btn1.disabled = true;\r\n" +
"                              dest_reg_update_send_btn2.disabled = true;\r\n" +
"                          }\r\n" +
"                      }\r\n" +
"                  } else {\r\n" +
"                  }\r\n" +
"              } else {\r\n" +
"              }\r\n" +
"          }\r\n" +
"          reg_send.open( 'GET', 'reg_send.html' + " +
"          '?' + param + '=' + encodeURIComponent( srch_txt ) + " +
"          '', true );\r\n" +
"          reg_send.send(null);\r\n" +
"      } // -- dest_list_srch_txt_chg\r\n" +
"      function dest_edit_btn_clk(edit_id) {\r\n" +
"          if (dest_reg_btn_img.src.indexOf('open.png') >= 0) {\r\n" +
"              dest_reg_btn_clk();\r\n" +
"          }\r\n" +
"          var dest_reg_update_send_btn1 = document.getElementById( 'dest_reg_update_send_btn1' );\r\n" +
"          var dest_reg_update_send_btn2 = document.getElementById( 'dest_reg_update_send_btn2' );\r\n" +
"          dest_reg_update_send_btn1.disabled = false;\r\n" +
"          dest_reg_update_send_btn2.disabled = false;\r\n" +
"          var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"          main_loading_img.src =  './img/loading.gif';\r\n" +
"          var param = 'dest_edit_btn_clk';\r\n" +
"          var reg_send = new XMLHttpRequest();\r\n" +
"          reg_send.onreadystatechange = function() {\r\n" +
"              if ( reg_send.readyState == 4 ) {\r\n" +
"                  var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"                  main_loading_img.src =  '';\r\n" +
"                  if ( reg_send.status == 200 ) {\r\n" +
"                      var respo_str = reg_send.responseText.trim();\r\n" +
"                      if(respo_str != '') {\r\n" +
"                          var respo_str_ary = respo_str.split('|');\r\n" +
"                          if(respo_str_ary.length == 33) {\r\n" +
"                              var id = '';\r\n" +
"                              id = document.getElementById( 'dest_class1_txt' );\r\n" +
"                              id.value = respo_str_ary[0];\r\n" +
"                              _dest_class1 = respo_str_ary[0];\r\n" +
"                              id = document.getElementById( 'dest_class2_txt' );\r\n" +
"                              id.value = respo_str_ary[1];\r\n" +
"                              _dest_class2 = respo_str_ary[1];\r\n" +
"                              id = document.getElementById( 'dest_class3_txt' );\r\n" +
"                              id.value = respo_str_ary[2];\r\n" +
"                              _dest_class3 = respo_str_ary[2];\r\n" +
"                              id = document.getElementById( 'dest_name1_0_txt' );\r\n" +
"                              id.value = respo_str_ary[3];\r\n" +
"                              _dest_name1_ary[0] = respo_str_ary[3];\r\n" +
"                              id = document.getElementById( 'dest_name1_1_txt' );\r\n" +
"                              id.value = respo_str_ary[4];\r\n" +
"                              _dest_name1_ary[1] = respo_str_ary[4];\r\n" +
"                              id = document.getElementById( 'dest_name1_2_txt' );\r\n" +
"                              id.value = respo_str_ary[5];\r\n" +
"                              _dest_name1_ary[2] = respo_str_ary[5];\r\n" +
"                              id = document.getElementById( 'dest_name2_0_txt' );\r\n" +
"                              id.value = respo_str_ary[6];\r\n" +
"                              _dest_name2_ary[0] = respo_str_ary[6];\r\n" +
"                              id = document.getElementById( 'dest_name2_1_txt' );\r\n" +
"                              id.value = respo_str_ary[7];\r\n" +
"                              _dest_name2_ary[1] = respo_str_ary[7];\r\n" +
"                              id = document.getElementById( 'dest_name2_2_txt' );\r\n" +
"                              id.value = respo_str_ary[8];\r\n" +
"                              _dest_name2_ary[2] = respo_str_ary[8];\r\n" +
"                              id = document.getElementById( 'dest_name3_0_txt' );\r\n" +
"                              id.value = respo_str_ary[9];\r\n" +
"                              _dest_name3_ary[0] = respo_str_ary[9];\r\n" +
"                              id = document.getElementById( 'dest_name3_1_txt' );\r\n" +
"                              id.value = respo_str_ary[10];\r\n" +
"                              _dest_name3_ary[1] = respo_str_ary[10];\r\n" +
"                              id = document.getElementById( 'dest_name3_2_txt' );\r\n" +
"                              id.value = respo_str_ary[11];\r\n" +
"                              _dest_name3_ary[2] = respo_str_ary[11];\r\n" +
"                              id = document.getElementById( 'dest_name4_0_txt' );\r\n" +
"                              id.value = respo_str_ary[12];\r\n" +
"                              _dest_name4_ary[0] = respo_str_ary[12];\r\n" +
"                              id = document.getElementById( 'dest_name4_1_txt' );\r\n" +
"                              id.value = respo_str_ary[13];\r\n" +
"                              _dest_name4_ary[1] = respo_str_ary[13];\r\n" +
"                              id = document.getElementById( 'dest_name4_2_txt' );\r\n" +
"                              id.value = respo_str_ary[14];\r\n" +
"                              _dest_name4_ary[2] = respo_str_ary[14];\r\n" +
"                              id = document.getElementById( 'dest_name5_0_txt' );\r\n" +
"                              id.value = respo_str_ary[15];\r\n" +
"                              _dest_name5_ary[0] = respo_str_ary[15];\r\n" +
"                              id = document.getElementById( 'dest_name5_1_txt' );\r\n" +
"                              id.value = respo_str_ary[16];\r\n" +
"                              _dest_name5_ary[1] = respo_str_ary[16];\r\n" +
"                              id = document.getElementById( 'dest_name5_2_txt' );\r\n" +
"                              id.value = respo_str_ary[17];\r\n" +
"                              _dest_name5_ary[2] = respo_str_ary[17];\r\n" +
"                              id = document.getElementById( 'dest_home_code_txt' );\r\n" +
"                              id.value = respo_str_ary[18];\r\n" +
"                              _dest_home_code = respo_str_ary[18];\r\n" +
"                              id = document.getElementById( 'dest_home_adr_txt' );\r\n" +
"                              id.value = respo_str_ary[19];\r\n" +
"                              _dest_home_adr = respo_str_ary[19];\r\n" +
"                              id = document.getElementById( 'dest_home_tel_txt' );\r\n" +
"                              id.value = respo_str_ary[20];\r\n" +
"                              _dest_home_tel = respo_str_ary[20];\r\n" +
"                              id = document.getElementById( 'dest_home_mobile_txt' );\r\n" +
"                              id.value = respo_str_ary[21];\r\n" +
"                              _dest_home_mobile = respo_str_ary[21];\r\n" +
"                              id = document.getElementById( 'dest_company_txt' );\r\n" +
"                              id.value = respo_str_ary[22];\r\n" +
"                              _dest_company = respo_str_ary[22];\r\n" +
"                              id = document.getElementById( 'dest_belong_txt' );\r\n" +
"                              id.value = respo_str_ary[23];\r\n" +
"                              _dest_belong = respo_str_ary[23];\r\n" +
"                              id = document.getElementById( 'dest_position_txt' );\r\n" +
"                              id.value = respo_str_ary[24];\r\n" +
"                              _dest_position = respo_str_ary[24];\r\n" +
"                              id = document.getElementById( 'dest_company_code_txt' );\r\n" +
"                              id.value = respo_str_ary[25];\r\n" +
"                              _dest_company_code = respo_str_ary[25];\r\n" +
"                              id = document.getElementById( 'dest_company_adr_txt' );\r\n" +
"                              id.value = respo_str_ary[26];\r\n" +
"                              _dest_company_adr = respo_str_ary[26];\r\n" +
"                              id = document.getElementById( 'dest_company_tel_txt' );\r\n" +
"                              id.value = respo_str_ary[27];\r\n" +
"                              _dest_company_tel = respo_str_ary[27];\r\n" +
"                              id = document.getElementById( 'dest_company_mobile_txt' );\r\n" +
"                              id.value = respo_str_ary[28];\r\n" +
"                              _dest_company_mobile = respo_str_ary[28];\r\n" +
"                              id = document.getElementById( 'dest_note_txt' );\r\n" +
"                              id.value = respo_str_ary[29];\r\n" +
"                              _dest_note = respo_str_ary[29];\r\n" +
"                              _dest_pict1_base64 = respo_str_ary[30];\r\n" +
"                              var pict1_img = document.getElementById( 'dest_pict1_file_area_img' );\r\n" +
"                              pict1_img.src = _dest_pict1_base64;\r\n" +
"                              dest_pict1_file_name_spn.innerHTML = '';\r\n" +
"                              if(_dest_pict1_base64 != '') _dest_pict1_base64_flag = 1;\r\n" +
"                              else _dest_pict1_base64_flag = 0;\r\n" +
"                              _dest_pict2_base64 = respo_str_ary[31];\r\n" +
"                              var pict2_img = document.getElementById( 'dest_pict2_file_area_img' );\r\n" +
"                              pict2_img.src = _dest_pict2_base64;\r\n" +
"                              dest_pict2_file_name_spn.innerHTML = '';\r\n" +
"                              if(_dest_pict2_base64 != '') _dest_pict2_base64_flag = 1;\r\n" +
"                              else _dest_pict2_base64_flag = 0;\r\n" +
"                              _dest_pict3_base64 = respo_str_ary[32];\r\n" +
"                              var pict3_img = document.getElementById( 'dest_pict3_file_area_img' );\r\n" +
"                              pict3_img.src = _dest_pict3_base64;\r\n" +
"                              dest_pict3_file_name_spn.innerHTML = '';\r\n" +
"                              if(_dest_pict3_base64 != '') _dest_pict3_base64_flag = 1;\r\n" +
"                              else _dest_pict3_base64_flag = 0;\r\n" +
"                              if(_cur_edit_id != 0) {\r\n" +
"                                  var tbl_tr_id ='tbl_tr_' + _cur_edit_id\r\n" +
"                                  id = document.getElementById( tbl_tr_id );\r\n" +
"                                  if(id != null) id.style.backgroundColor = 'transparent';\r\n" +
"                              }\r\n" +
"                              _cur_edit_id = edit_id;\r\n" +
"                              var tbl_tr_id ='tbl_tr_' + _cur_edit_id\r\n" +
"                              id = document.getElementById( tbl_tr_id );\r\n" +
"                              id.style.backgroundColor = 'lemonchiffon';\r\n" +
"                          }\r\n" +
"                      }\r\n" +
"                  } else {\r\n" +
"                  }\r\n" +
"              } else {\r\n" +
"              }\r\n" +
"          }\r\n" +
"          reg_send.open( 'GET', 'reg_send.html' + " +
"          '?' + param + '=' + encodeURIComponent( edit_id ) + " +
"          '', true );\r\n" +
"          reg_send.send(null);\r\n" +
"      } // -- dest_edit_btn_clk\r\n" +
"      function dest_del_btn_clk(del_id, name) {\r\n" +
"          var result = window.confirm( '「' + name + '」 の登録を削除しますか？' );\r\n" +
"          if(! result) return;\r\n" +
"          var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"          main_loading_img.src =  './img/loading.gif';\r\n" +
"          var param = 'dest_del_btn_clk';\r\n" +
"          var val = 'dummy';\r\n" +
"          var reg_send = new XMLHttpRequest();\r\n" +
"          reg_send.onreadystatechange = function() {\r\n" +
"              if ( reg_send.readyState == 4 ) {\r\n" +
"                  var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"                  main_loading_img.src =  '';\r\n" +
"                  if ( reg_send.status == 200 ) {\r\n" +
"                      _cur_edit_id = 0;\r\n" +
"                      dest_list_srch_txt_chg();\r\n" +
"                  } else {\r\n" +
"                  }\r\n" +
"              } else {\r\n" +
"              }\r\n" +
"          }\r\n" +
"          reg_send.open( 'GET', 'reg_send.html' + " +
"          '?' + param + '=' + encodeURIComponent( val ) + " +
"          '&' + 'inx' + '=' + encodeURIComponent( del_id ) + " +
"          '', true );\r\n" +
"          reg_send.send(null);\r\n" +
"      } // -- dest_del_btn_clk\r\n" +
"      function dest_get_file_list( path, no ) {\r\n" +
"          var req = new XMLHttpRequest();\r\n" +
"          req.onreadystatechange = function() {\r\n" +
"              if ( req.readyState == 4 ) {\r\n" +
"                  if ( req.status == 200 ) {\r\n" +
"                      var file_list_ary = req.responseText.split('|');\r\n" +
"                      var drv_spn = '';\r\n" +
"                      var dir_spn = '';\r\n" +
"                      var file_list_div = '';\r\n" +
"                      if( no == 1 ) {\r\n" +
"                          drv_spn = document.getElementById( 'dest_pict1_drv_spn' );\r\n" +
"                          dir_spn = document.getElementById( 'dest_pict1_file_dir_spn' );\r\n" +
"                          file_list_div = document.getElementById( 'dest_pict1_file_list_div' );\r\n" +
"                          _dest_pict1_parent_dir = file_list_ary[1];\r\n" +
"                          _dest_pict1_file_dir = file_list_ary[2];\r\n" +
"                      } else if( no == 2 ) {\r\n" +
"                          drv_spn = document.getElementById( 'dest_pict2_drv_spn' );\r\n" +
"                          dir_spn = document.getElementById( 'dest_pict2_file_dir_spn' );\r\n" +
"                          file_list_div = document.getElementById( 'dest_pict2_file_list_div' );\r\n" +
"                          _dest_pict2_parent_dir = file_list_ary[1];\r\n" +
"                          _dest_pict2_file_dir = file_list_ary[2];\r\n" +
"                      } else if( no == 3 ) {\r\n" +
"                          drv_spn = document.getElementById( 'dest_pict3_drv_spn' );\r\n" +
"                          dir_spn = document.getElementById( 'dest_pict3_file_dir_spn' );\r\n" +
"                          file_list_div = document.getElementById( 'dest_pict3_file_list_div' );\r\n" +
"                          _dest_pict3_parent_dir = file_list_ary[1];\r\n" +
"                          _dest_pict3_file_dir = file_list_ary[2];\r\n" +
"                      }\r\n" +
"                      drv_spn.innerHTML = file_list_ary[0];\r\n" +
"                      dir_spn.textContent = file_list_ary[2].replace(/\\//g, '\\\\');\r\n" +
"                      file_list_div.innerHTML = file_list_ary[3];\r\n" +
"                  }\r\n" +
"              } else {\r\n" +
"              }\r\n" +
"          }\r\n" +
"          var pict_no = parseInt(300) + parseInt(no);\r\n" +
"          req.open( 'GET', 'get_file_list.html' + " +
"          '?path=' + encodeURIComponent( path ) + " +
"          '&no=' + pict_no, true );\r\n" +
"          req.send(null);\r\n" +
"      } // -- dest_get_file_list()\r\n" +
"      function dest_pict_dir_parent_btn_clk( no ) {\r\n" +
"          if( no == 1 ) dest_get_file_list( _dest_pict1_parent_dir, no );\r\n" +
"          else if( no == 2 ) dest_get_file_list( _dest_pict2_parent_dir, no );\r\n" +
"          else if( no == 3 ) dest_get_file_list( _dest_pict3_parent_dir, no );\r\n" +
"      } // -- dest_pict_dir_parent_btn_clk()\r\n" +
"      function dest_pict_dsp( fPath, fn, image_w, gen_flag, no ) {\r\n" +
"          var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"          main_loading_img.src =  './img/loading.gif';\r\n" +
"          var reg_send = new XMLHttpRequest();\r\n" +
"          reg_send.onreadystatechange = function() {\r\n" +
"              if ( reg_send.readyState == 4 ) {\r\n" +
"                  var main_loading_img = document.getElementById( 'main_loading_img' );\r\n" +
"                  main_loading_img.src =  '';\r\n" +
"                  if ( reg_send.status == 200 ) {\r\n" +
"                      var respo_str = reg_send.responseText.trim();\r\n" +
"                      var respo_str_ary = respo_str.split('|');\r\n" +
"                      var img_id = 'dest_pict' + no + '_file_area_img';\r\n" +
"                      var pict_img = document.getElementById( img_id );\r\n" +
"                      pict_img.src = respo_str_ary[0];\r\n" +
"                      pict_img.style.width = respo_str_ary[1] + 'px';\r\n" +
"                      if( no == 1 ) {\r\n" +
"                          _dest_pict1_file_full_path = fPath;\r\n" +
"                          _dest_pict1_file_name = fn;\r\n" +
"                          _dest_pict1_base64 = respo_str_ary[0];\r\n" +
"                          dest_pict1_file_name_spn.textContent = fn;\r\n" +
"                          if(_dest_pict1_base64 != '') _dest_pict1_base64_flag = 1;\r\n" +
"                          else _dest_pict1_base64_flag = 0;\r\n" +
"                      } else if( no == 2 ) {\r\n" +
"                          _dest_pict2_file_full_path = fPath;\r\n" +
"                          _dest_pict2_file_name = fn;\r\n" +
"                          _dest_pict2_base64 = respo_str_ary[0];\r\n" +
"                          dest_pict2_file_name_spn.textContent = fn;\r\n" +
"                          if(_dest_pict2_base64 != '') _dest_pict2_base64_flag = 1;\r\n" +
"                          else _dest_pict2_base64_flag = 0;\r\n" +
"                      } else if( no == 3 ) {\r\n" +
"                          _dest_pict3_file_full_path = fPath;\r\n" +
"                          _dest_pict3_file_name = fn;\r\n" +
"                          _dest_pict3_base64 = respo_str_ary[0];\r\n" +
"                          dest_pict3_file_name_spn.textContent = fn;\r\n" +
"                          if(_dest_pict3_base64 != '') _dest_pict3_base64_flag = 1;\r\n" +
"                          else _dest_pict3_base64_flag = 0;\r\n" +
"                      }\r\n" +
"                  } else {\r\n" +
"                  }\r\n" +
"              } else {\r\n" +
"              }\r\n" +
"          }\r\n" +
"          var param = 'path';\r\n" +
"          reg_send.open( 'GET', 'image_to_base64.html' + " +
"          '?' + param + '=' + encodeURIComponent( fPath ) + " +
"          '&no=' + encodeURIComponent( no ) + " +
"          '', true );\r\n" +
"          reg_send.send(null);\r\n" +
"      } // -- dest_pict_dsp()\r\n" +
"      function dest_drv_sel_chg( no ) {\r\n" +
"          var dest_drv = 'dest_drv' + no + '_sel';\r\n" +
"          var drv_sel = document.getElementById( dest_drv );\r\n" +
"          var _dest_parent_dir = '';\r\n" +
"          if( no == 1 ) {\r\n" +
"              _dest_parent_dir = _dest_pict1_parent_dir;\r\n" +
"          } else if( no == 2 ) {\r\n" +
"              _dest_parent_dir = _dest_pict2_parent_dir;\r\n" +
"          } else if( no == 3 ) {\r\n" +
"              _dest_parent_dir = _dest_pict3_parent_dir;\r\n" +
"          }\r\n" +
"          if(drv_sel.value.toLowerCase().substring(0, 2) != _dest_parent_dir.toLowerCase().substring(0, 2)) {\r\n" +
"              dest_get_file_list( drv_sel.value, no );\r\n" +
"          }\r\n" +
"      } // -- dest_drv_sel_chg()\r\n" +
"      function dest_pict_file_del_btn_clk( no ) {\r\n" +
"          var name_spn = 'dest_pict' + no + '_file_name_spn';\r\n" +
"          var area_img = 'dest_pict' + no + '_file_area_img';\r\n" +
"          var pict_file = document.getElementById( name_spn );\r\n" +
"          var pict_img = document.getElementById( area_img );\r\n" +
"          pict_file.innerHTML = '';\r\n" +
"          pict_img.src = '';\r\n" +
"          if( no == 1 ) {\r\n" +
"              _dest_pict1_file_full_path = '';\r\n" +
"              _dest_pict1_file_name = '';\r\n" +
"              _dest_pict1_base64 = '';\r\n" +
"              _dest_pict1_base64_flag = 0;\r\n" +
"          } else if( no == 2 ) {\r\n" +
"              _dest_pict2_file_full_path = '';\r\n" +
"              _dest_pict2_file_name = '';\r\n" +
"              _dest_pict2_base64 = '';\r\n" +
"              _dest_pict2_base64_flag = 0;\r\n" +
"          } else if( no == 3 ) {\r\n" +
"              _dest_pict3_file_full_path = '';\r\n" +
"              _dest_pict3_file_name = '';\r\n" +
"              _dest_pict3_base64 = '';\r\n" +
"              _dest_pict3_base64_flag = 0;\r\n" +
"          }\r\n" +
"      } // -- dest_pict_file_del_btn_clk()\r\n" +
"      function list_image_open( image_data ) {\r\n" +
"          var image = new Image();\r\n" +
"          image.src = image_data;\r\n" +
"          var w = window.open('');\r\n" +
"          w.document.write(image.outerHTML);\r\n" +
"      } // -- list_image_open()\r\n" +
"      function adr_to_postcode( adr_txt ) {\r\n" +
"          var adr_txt_id = document.getElementById( adr_txt );\r\n" +
"          var adr_str = adr_txt_id.value;\r\n" +
"          if( adr_str == '' ) return;\r\n" +
"          var w = window.open('');\r\n" +
"          var reg_send = new XMLHttpRequest();\r\n" +
"          reg_send.onreadystatechange = function() {\r\n" +
"              if ( reg_send.readyState == 4 ) {\r\n" +
"                  if ( reg_send.status == 200 ) {\r\n" +
"                      var respo_str = reg_send.responseText.trim();\r\n" +
"                      if(respo_str != 'NG') {\r\n" +
"                          w.document.open();\r\n" +
"                          w.document.write(respo_str);\r\n" +
"                          w.document.close();\r\n" +
"                      } else {\r\n" +
"                          w.document.open();\r\n" +
"                          w.document.write('<br><br>&emsp;&emsp;<span style=\"color:royalblue\">住所から郵便番号を検索できませんでした。</span>');\r\n" +
"                          w.document.close();\r\n" +
"                      }\r\n" +
"                  }\r\n" +
"              }\r\n" +
"          }\r\n" +
"          reg_send.open( 'GET', 'adr_to_code.html' + " +
"          '?adr=' + encodeURIComponent( adr_str ) + " +
"          '', true );\r\n" +
"          reg_send.send(null);\r\n" +
"      } // -- adr_to_postcode()\r\n" +
"      function dest_home_code_to_adr() {\r\n" +
"          var dest_home_code_txt = document.getElementById( 'dest_home_code_txt' );\r\n" +
"          var post_code = dest_home_code_txt.value;\r\n" +
"          if(post_code == '') return;\r\n" +
"          var reg_send = new XMLHttpRequest();\r\n" +
"          reg_send.onreadystatechange = function() {\r\n" +
"              if ( reg_send.readyState == 4 ) {\r\n" +
"                  if ( reg_send.status == 200 ) {\r\n" +
"                      var respo_str = reg_send.responseText.trim();\r\n" +
"                      if(respo_str != 'NG') {\r\n" +
"                          var dest_home_adr_txt = document.getElementById( 'dest_home_adr_txt' );\r\n" +
"                          dest_home_adr_txt.value = respo_str;\r\n" +
"                          _dest_home_adr = respo_str;\r\n" +
"                      } else {\r\n" +
"                          window.alert('郵便番号に該当する住所がありません。');\r\n" +
"                      }\r\n" +
"                  }\r\n" +
"              }\r\n" +
"          }\r\n" +
"          reg_send.open( 'GET', 'post_code_to_adr.html' + " +
"          '?post=' + encodeURIComponent( post_code ) + " +
"          '', true );\r\n" +
"          reg_send.send(null);\r\n" +
"      } // -- dest_home_code_to_adr()\r\n" +
"      function dest_company_code_to_adr() {\r\n" +
"          var dest_company_code_txt = document.getElementById( 'dest_company_code_txt' );\r\n" +
"          var post_code = dest_company_code_txt.value;\r\n" +
"          if(post_code == '') return;\r\n" +
"          var reg_send = new XMLHttpRequest();\r\n" +
"          reg_send.onreadystatechange = function() {\r\n" +
"              if ( reg_send.readyState == 4 ) {\r\n" +
"                  if ( reg_send.status == 200 ) {\r\n" +
"                      var respo_str = reg_send.responseText.trim();\r\n" +
"                      if(respo_str != 'NG') {\r\n" +
"                          var dest_company_adr_txt = document.getElementById( 'dest_company_adr_txt' );\r\n" +
"                          dest_company_adr_txt.value = respo_str;\r\n" +
"                          _dest_company_adr = respo_str;\r\n" +
"                      } else {\r\n" +
"                          window.alert('郵便番号に該当する住所がありません。');\r\n" +
"                      }\r\n" +
"                  }\r\n" +
"              }\r\n" +
"          }\r\n" +
"          reg_send.open( 'GET', 'post_code_to_adr.html' + " +
"          '?post=' + encodeURIComponent( post_code ) + " +
"          '', true );\r\n" +
"          reg_send.send(null);\r\n" +
"      } // -- dest_company_code_to_adr()\r\n" +
"";
        }

        private static String JsStr( String s )
        {
            // Without this check, s.Length below would throw for a null PdfParam field; a null
            // value therefore gives the script an empty string, the same as empty input.
            if( s == null ) return "";
            // Capacity starts at the input length. Escapes make the output longer, since ' becomes
            // two characters and < becomes six, and the builder grows as needed.
            var sb = new System.Text.StringBuilder( s.Length );
            // Walks UTF-16 code units, so the default branch copies each half of a surrogate pair
            // untouched and characters outside the Basic Multilingual Plane survive intact.
            foreach( char c in s ) {
                // Only these ten code units are rewritten. Other control characters such as tab
                // are copied as they are, which a JavaScript string literal accepts.
                switch( c ) {
                    // Doubled so that a path like C:\new is not read by JavaScript as C: followed
                    // by a newline and ew.
                    case '\\': sb.Append( "\\\\" ); break;
                    // IndexStr places the value between single quotes, so an unescaped ' would end
                    // the literal early and leave the rest of the value as broken script.
                    case '\'': sb.Append( "\\'" ); break;
                    // JavaScript reads \" back as a plain double quote, so the value is unchanged.
                    // The escaped form would also stay valid if the literal were double-quoted.
                    case '"': sb.Append( "\\\"" ); break;
                    // A JavaScript string literal may not contain a raw carriage return. Writing
                    // the two characters \r keeps the literal on one line of the generated script.
                    case '\r': sb.Append( "\\r" ); break;
                    // The same applies to line feed. IndexStr has already collapsed the note's
                    // \r\n pairs to a single \n, so each note line break arrives here as one \n.
                    case '\n': sb.Append( "\\n" ); break;
                    case '<': sb.Append( "\\u003c" ); break;
                    case '>': sb.Append( "\\u003e" ); break;
                    case '&': sb.Append( "\\u0026" ); break;
                    // U+2028 LINE SEPARATOR counts as a line terminator inside string literals in
                    // JavaScript engines before ES2019, where a raw one would be a syntax error.
                    case '\u2028': sb.Append( "\\u2028" ); break;
                    // U+2029 PARAGRAPH SEPARATOR is handled the same way as U+2028, for the same
                    // reason.
                    case '\u2029': sb.Append( "\\u2029" ); break;
                    // Everything else is copied as it is, including the full-width and Japanese
                    // characters the form uses.
                    default: sb.Append( c ); break;
                }
            }
            // The result has no surrounding quotes; IndexStr adds them around each call.
            return sb.ToString();
        }
    }
}
