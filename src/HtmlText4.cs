/*
 * Builds the browser-side JavaScript for the sender (差出人) layout panel and returns it as one
 * string. The current PdfParam _from_* layout values are copied into script variables first.
 * from_config_btn_clk toggles the panel in base_config_div and calls from_config_set to fill the
 * controls; from_chg, from_x_y_btn_clk, from_pict_zoom_btn_clk and from_pict_rotate_btn_clk keep
 * the variables in step and send each change with gen_cal under the name tegamiGen accepts.
 */
namespace tegami
{
    /// <summary>
    /// Static holder for one method; keeps no fields. The sender's texts, picture file and QR
    /// code content belong to the sender registration panel (HtmlText7), not to this one.
    /// </summary>
    class HtmlText4
    {
        // An arrow or +/- button: clk is its onclick call, cls the class of the group that its flag
        // disables ("" for none).
        private static string Btn( string indent, string cls, string clk, string img )
        {
            // The onclick text sits inside a double-quoted HTML attribute, which itself sits
            // inside a single-quoted JavaScript string. Callers therefore write quotes as \\' in
            // C#. That becomes \' in the script source and a plain ' in the HTML. With cls
            // "from_pict" the button gets class="from_pict", which from_config_set and from_chg
            // use to disable or enable it. With "" no class attribute is written, so no flag ever
            // disables the button.
            return indent + "div_str += '<button " + ( cls == "" ? "" : "class=\"" + cls + "\" " ) + "style=\"padding:0; border:none; background:transparent;\" onclick=\"" + clk + "\"><img src=\"./img/" + img + "\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
        }

        // A value box that only its buttons change.
        private static string Txt( string indent, string label, string id, string unit )
        {
            // The box has the disabled attribute and only the class "disable". That class matches
            // none of the group classes the checkboxes switch, so the box stays disabled whatever
            // the flag is. Its value is written by from_config_set and read back after each button
            // click. The oninput handler's \\'\\' goes through the same two escaping steps as
            // Btn's onclick and ends up as an empty string literal in the HTML.
            return indent + "div_str += '" + label + "<input class=\"disable\" type=\"text\" id=\"" + id + "\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">" + unit + "';\r\n";
        }

        // 位置 X and Y of <field>_x_txt and <field>_y_txt, with the four arrows that move them.
        private static string Xy( string cls, string field )
        {
            // The spaces only align the emitted lines with the other div_str lines at this depth.
            // They have no effect on what the script does.
            string indent = "                          ";
            // The em space between the X and Y boxes and before the arrows is emitted as its own
            // div_str line.
            string emsp = indent + "div_str += '&emsp;';\r\n";
            // For field "from_adr" this yields the boxes from_adr_x_txt and from_adr_y_txt. L and
            // R step the X box, and D and U step the Y box. In an inline onclick handler
            // arguments[0] is the event object, which from_x_y_btn_clk passes on so the modifier
            // keys can be read. The field name plus _x_txt or _y_txt must match an id tested in
            // from_x_y_btn_clk's chain; otherwise a click changes the box but updates and sends
            // nothing.
            return Txt( indent, "位置 X ", field + "_x_txt", "mm" ) + emsp + Txt( indent, "Y ", field + "_y_txt", "mm" ) + emsp
                + Btn( indent, cls, "from_x_y_btn_clk(\\'" + field + "_x_txt\\', \\'L\\', arguments[0]);", "arrow_l.png" )
                + Btn( indent, cls, "from_x_y_btn_clk(\\'" + field + "_x_txt\\', \\'R\\', arguments[0]);", "arrow_r.png" )
                + Btn( indent, cls, "from_x_y_btn_clk(\\'" + field + "_y_txt\\', \\'D\\', arguments[0]);", "arrow_d.png" )
                + Btn( indent, cls, "from_x_y_btn_clk(\\'" + field + "_y_txt\\', \\'U\\', arguments[0]);", "arrow_u.png" );
        }

        // A value box in mm with the minus and plus buttons that step it.
        private static string Step( string cls, string label, string id )
        {
            // Uses the same indent as Xy, because Step blocks sit at the same depth inside the
            // framed item boxes.
            string indent = "                          ";
            // Minus and plus reuse the 'L' and 'R' codes of the X arrows, so x_y_btn_clk_sub1
            // steps this value the same way it steps a left or right arrow. The id is both the box
            // id and the handler argument, for example from_adr_margin_txt, so it must also appear
            // in from_x_y_btn_clk's chain.
            return Txt( indent, label, id, "mm" ) + indent + "div_str += '&emsp;';\r\n"
                + Btn( indent, cls, "from_x_y_btn_clk(\\'" + id + "\\', \\'L\\', arguments[0]);", "minus2.png" )
                + Btn( indent, cls, "from_x_y_btn_clk(\\'" + id + "\\', \\'R\\', arguments[0]);", "plus2.png" );
        }

        /// <summary>
        /// Returns JavaScript source only, each line ending in CRLF, to be pasted inside the
        /// page's script element. Repeated blocks (company/belong/position, the five names,
        /// tel/mobile/notes and the seven postcode digits) are written out by C# loops.
        /// </summary>
        static public string IndexStr()
        {
            // Text items with flag, position, spacing, font and size; from "tel" on they also have colour and alpha.
            string[] item_ary = { "company", "belong", "position", "tel", "mobile", "note1", "note2", "note3" };
            // Runs parallel to item_ary: the label at index k heads the block for item_ary[k].
            // Both arrays must keep the same order and length.
            string[] item_label_ary = { "会社名", "所属", "役職", "電話番号", "携帯番号", "備考1", "備考2", "備考3" };
            // This is the index of "tel" in item_ary. Items at this index and after get colour and
            // alpha controls, and the five name blocks are written just before the item at this
            // index. The panel order is therefore company, belong, position, names 1 to 5, tel,
            // mobile, note1 to note3.
            int sub_start = 3;

            // Each appended piece is one complete JavaScript line ending in CRLF. The nested
            // indentation inside the strings only makes the generated source readable.
            string html_text = "";
            // Scalar settings are put inside single quotes, so in the script they are strings.
            // Later tests such as == 0 rely on loose equality turning '0' into 0. The zoom and
            // rotate handlers use parseInt wherever + would otherwise join strings.
            html_text += "      var _from_adr_front_or_back = '" + PdfParam._from_adr_front_or_back + "';\r\n";
            html_text += "      var _from_color = '" + PdfParam._from_color + "';\r\n";
            html_text += "      var _from_alpha = '" + PdfParam._from_alpha + "';\r\n";
            // 0 selects the home radio and any other value selects the company radio, in
            // from_config_set.
            html_text += "      var _from_adr_home_or_company = '" + PdfParam._from_adr_home_or_company + "';\r\n";
            html_text += "      var _from_adr_x = '" + PdfParam._from_adr_x + "';\r\n";
            html_text += "      var _from_adr_y = '" + PdfParam._from_adr_y + "';\r\n";
            // Read through the 2行目開始位置 box (from_adr_margin_txt) and sent from from_x_y_btn_clk's
            // adr_margin branch.
            html_text += "      var _from_adr_margin = '" + PdfParam._from_adr_margin + "';\r\n";
            html_text += "      var _from_adr_char_space = '" + PdfParam._from_adr_char_space + "';\r\n";
            html_text += "      var _from_adr_font = '" + PdfParam._from_adr_font + "';\r\n";
            html_text += "      var _from_adr_size = '" + PdfParam._from_adr_size + "';\r\n";
            // Each text item has a flag plus x, y, char_space, font and size, and from_config_set
            // reads them by building the names from item_ary. A new item needs all six variables
            // here, or the generated references fail at run time.
            html_text += "      var _from_company_flag = '" + PdfParam._from_company_flag + "';\r\n";
            html_text += "      var _from_company_x = '" + PdfParam._from_company_x + "';\r\n";
            html_text += "      var _from_company_y = '" + PdfParam._from_company_y + "';\r\n";
            html_text += "      var _from_company_char_space = '" + PdfParam._from_company_char_space + "';\r\n";
            html_text += "      var _from_company_font = '" + PdfParam._from_company_font + "';\r\n";
            html_text += "      var _from_company_size = '" + PdfParam._from_company_size + "';\r\n";
            html_text += "      var _from_belong_flag = '" + PdfParam._from_belong_flag + "';\r\n";
            html_text += "      var _from_belong_x = '" + PdfParam._from_belong_x + "';\r\n";
            html_text += "      var _from_belong_y = '" + PdfParam._from_belong_y + "';\r\n";
            html_text += "      var _from_belong_char_space = '" + PdfParam._from_belong_char_space + "';\r\n";
            html_text += "      var _from_belong_font = '" + PdfParam._from_belong_font + "';\r\n";
            html_text += "      var _from_belong_size = '" + PdfParam._from_belong_size + "';\r\n";
            html_text += "      var _from_position_flag = '" + PdfParam._from_position_flag + "';\r\n";
            html_text += "      var _from_position_x = '" + PdfParam._from_position_x + "';\r\n";
            html_text += "      var _from_position_y = '" + PdfParam._from_position_y + "';\r\n";
            html_text += "      var _from_position_char_space = '" + PdfParam._from_position_char_space + "';\r\n";
            html_text += "      var _from_position_font = '" + PdfParam._from_position_font + "';\r\n";
            html_text += "      var _from_position_size = '" + PdfParam._from_position_size + "';\r\n";
            // The arrays are written as bare array literals without quotes around the join output.
            // Index i is name block i, 0 to 4, in the panel, and from_config_set reads entries 0
            // to 4 of each.
            html_text += "      var _from_name_flag_ary = [ " + PdfParam.ParamIntJoin( PdfParam._from_name_flag_ary ) + " ];\r\n";
            html_text += "      var _from_name_a_x_ary = [ " + PdfParam.ParamDblJoin( PdfParam._from_name_a_x_ary ) + " ];\r\n";
            html_text += "      var _from_name_a_y_ary = [ " + PdfParam.ParamDblJoin( PdfParam._from_name_a_y_ary ) + " ];\r\n";
            html_text += "      var _from_name_a_char_space_ary = [ " + PdfParam.ParamDblJoin( PdfParam._from_name_a_char_space_ary ) + " ];\r\n";
            html_text += "      var _from_name_b_x_ary = [ " + PdfParam.ParamDblJoin( PdfParam._from_name_b_x_ary ) + " ];\r\n";
            html_text += "      var _from_name_b_y_ary = [ " + PdfParam.ParamDblJoin( PdfParam._from_name_b_y_ary ) + " ];\r\n";
            html_text += "      var _from_name_b_char_space_ary = [ " + PdfParam.ParamDblJoin( PdfParam._from_name_b_char_space_ary ) + " ];\r\n";
            // The font names go through the same single '-' to '___' replacement in
            // from_config_set as the scalar font settings.
            html_text += "      var _from_name_font_ary = [ " + PdfParam.ParamStrJoin( PdfParam._from_name_font_ary ) + " ];\r\n";
            html_text += "      var _from_name_size_ary = [ " + PdfParam.ParamIntJoin( PdfParam._from_name_size_ary ) + " ];\r\n";
            // From tel on each item also carries _alpha and _color, which match the colour and
            // alpha controls written for k >= sub_start.
            html_text += "      var _from_tel_flag = '" + PdfParam._from_tel_flag + "';\r\n";
            html_text += "      var _from_tel_x = '" + PdfParam._from_tel_x + "';\r\n";
            html_text += "      var _from_tel_y = '" + PdfParam._from_tel_y + "';\r\n";
            html_text += "      var _from_tel_char_space = '" + PdfParam._from_tel_char_space + "';\r\n";
            html_text += "      var _from_tel_font = '" + PdfParam._from_tel_font + "';\r\n";
            html_text += "      var _from_tel_size = '" + PdfParam._from_tel_size + "';\r\n";
            html_text += "      var _from_tel_alpha = '" + PdfParam._from_tel_alpha + "';\r\n";
            html_text += "      var _from_tel_color = '" + PdfParam._from_tel_color + "';\r\n";
            html_text += "      var _from_mobile_flag = '" + PdfParam._from_mobile_flag + "';\r\n";
            html_text += "      var _from_mobile_x = '" + PdfParam._from_mobile_x + "';\r\n";
            html_text += "      var _from_mobile_y = '" + PdfParam._from_mobile_y + "';\r\n";
            html_text += "      var _from_mobile_char_space = '" + PdfParam._from_mobile_char_space + "';\r\n";
            html_text += "      var _from_mobile_font = '" + PdfParam._from_mobile_font + "';\r\n";
            html_text += "      var _from_mobile_size = '" + PdfParam._from_mobile_size + "';\r\n";
            html_text += "      var _from_mobile_alpha = '" + PdfParam._from_mobile_alpha + "';\r\n";
            html_text += "      var _from_mobile_color = '" + PdfParam._from_mobile_color + "';\r\n";
            html_text += "      var _from_note1_flag = '" + PdfParam._from_note1_flag + "';\r\n";
            html_text += "      var _from_note1_x = '" + PdfParam._from_note1_x + "';\r\n";
            html_text += "      var _from_note1_y = '" + PdfParam._from_note1_y + "';\r\n";
            html_text += "      var _from_note1_char_space = '" + PdfParam._from_note1_char_space + "';\r\n";
            html_text += "      var _from_note1_font = '" + PdfParam._from_note1_font + "';\r\n";
            html_text += "      var _from_note1_size = '" + PdfParam._from_note1_size + "';\r\n";
            html_text += "      var _from_note1_alpha = '" + PdfParam._from_note1_alpha + "';\r\n";
            html_text += "      var _from_note1_color = '" + PdfParam._from_note1_color + "';\r\n";
            html_text += "      var _from_note2_flag = '" + PdfParam._from_note2_flag + "';\r\n";
            html_text += "      var _from_note2_x = '" + PdfParam._from_note2_x + "';\r\n";
            html_text += "      var _from_note2_y = '" + PdfParam._from_note2_y + "';\r\n";
            html_text += "      var _from_note2_char_space = '" + PdfParam._from_note2_char_space + "';\r\n";
            html_text += "      var _from_note2_font = '" + PdfParam._from_note2_font + "';\r\n";
            html_text += "      var _from_note2_size = '" + PdfParam._from_note2_size + "';\r\n";
            html_text += "      var _from_note2_alpha = '" + PdfParam._from_note2_alpha + "';\r\n";
            html_text += "      var _from_note2_color = '" + PdfParam._from_note2_color + "';\r\n";
            html_text += "      var _from_note3_flag = '" + PdfParam._from_note3_flag + "';\r\n";
            html_text += "      var _from_note3_x = '" + PdfParam._from_note3_x + "';\r\n";
            html_text += "      var _from_note3_y = '" + PdfParam._from_note3_y + "';\r\n";
            html_text += "      var _from_note3_char_space = '" + PdfParam._from_note3_char_space + "';\r\n";
            html_text += "      var _from_note3_font = '" + PdfParam._from_note3_font + "';\r\n";
            html_text += "      var _from_note3_size = '" + PdfParam._from_note3_size + "';\r\n";
            html_text += "      var _from_note3_alpha = '" + PdfParam._from_note3_alpha + "';\r\n";
            html_text += "      var _from_note3_color = '" + PdfParam._from_note3_color + "';\r\n";
            // There are seven X positions, one per postcode digit, read by index 0 to 6 in
            // from_config_set and written by index in from_x_y_btn_clk. All digits share the
            // single Y value on the next line.
            html_text += "      var _from_code_pos_x_ary = [ " + PdfParam.ParamDblJoin( PdfParam._from_code_pos_x_ary ) + " ];\r\n";
            html_text += "      var _from_code_pos_y = '" + PdfParam._from_code_pos_y + "';\r\n";
            html_text += "      var _from_code_font = '" + PdfParam._from_code_font + "';\r\n";
            html_text += "      var _from_code_size = '" + PdfParam._from_code_size + "';\r\n";
            // Flag for the box row: 0 unchecks from_code_rect_chk and disables every control of
            // class from_code_rect.
            html_text += "      var _from_code_rect_flag = '" + PdfParam._from_code_rect_flag + "';\r\n";
            // The box row mirrors the digit row: seven X positions and one shared Y, plus width,
            // height, two border widths and a colour.
            html_text += "      var _from_code_rect_pos_x_ary = [ " + PdfParam.ParamDblJoin( PdfParam._from_code_rect_pos_x_ary ) + " ];\r\n";
            html_text += "      var _from_code_rect_pos_y = '" + PdfParam._from_code_rect_pos_y + "';\r\n";
            html_text += "      var _from_code_rect_w = '" + PdfParam._from_code_rect_w + "';\r\n";
            html_text += "      var _from_code_rect_h = '" + PdfParam._from_code_rect_h + "';\r\n";
            html_text += "      var _from_code_rect1_border_w = '" + PdfParam._from_code_rect1_border_w + "';\r\n";
            html_text += "      var _from_code_rect2_border_w = '" + PdfParam._from_code_rect2_border_w + "';\r\n";
            html_text += "      var _from_code_rect_color = '" + PdfParam._from_code_rect_color + "';\r\n";
            // The picture's flag controls class from_pict, which covers its arrows and its zoom
            // and rotate buttons.
            html_text += "      var _from_pict_flag = '" + PdfParam._from_pict_flag + "';\r\n";
            html_text += "      var _from_pict_x = '" + PdfParam._from_pict_x + "';\r\n";
            html_text += "      var _from_pict_y = '" + PdfParam._from_pict_y + "';\r\n";
            // Changed only by from_pict_zoom_btn_clk, which keeps it between 5 and 200.
            html_text += "      var _from_pict_zoom = '" + PdfParam._from_pict_zoom + "';\r\n";
            // Changed only by from_pict_rotate_btn_clk, which resets it to 0 once it reaches 360
            // or -360.
            html_text += "      var _from_pict_rotate = '" + PdfParam._from_pict_rotate + "';\r\n";
            html_text += "      var _from_qrcode_flag = '" + PdfParam._from_qrcode_flag + "';\r\n";
            html_text += "      var _from_qrcode_x = '" + PdfParam._from_qrcode_x + "';\r\n";
            html_text += "      var _from_qrcode_y = '" + PdfParam._from_qrcode_y + "';\r\n";

            // Toggles the sender panel by the image the button shows. 'open.png' in the src counts
            // as closed, so the panel is built and the image switched to close.png. Any other src
            // empties the panel.
            html_text += "      function from_config_btn_clk() {\r\n";
            html_text += "          var base_config_btn_img = document.getElementById( 'base_config_btn_img' );\r\n";
            html_text += "          var dest_config_btn_img = document.getElementById( 'dest_config_btn_img' );\r\n";
            html_text += "          var from_config_btn_img = document.getElementById( 'from_config_btn_img' );\r\n";
            html_text += "          var back_config_btn_img = document.getElementById( 'back_config_btn_img' );\r\n";
            html_text += "          if (from_config_btn_img.src.indexOf('open.png') >= 0) {\r\n";
            html_text += "              from_config_btn_img.src = './img/close.png';\r\n";
            // The other panels render into the same base_config_div, so opening this one replaces
            // their content. Their buttons are reset to open.png so that they show as closed.
            html_text += "              base_config_btn_img.src = './img/open.png';\r\n";
            html_text += "              dest_config_btn_img.src = './img/open.png';\r\n";
            html_text += "              back_config_btn_img.src = './img/open.png';\r\n";
            // div_str collects the whole panel as one HTML string. It is assigned to innerHTML in
            // a single step at the end, so no half-built markup is ever parsed.
            html_text += "              var div_str = '<div style=\"padding:20px; font-size:small; line-height:0.5em;\">';\r\n";
            html_text += "                  div_str += '<span style=\"color:royalblue;\">差出人設定</span><br><br>';\r\n";
            // The fixed 630px height with overflow:auto makes the controls scroll inside this box
            // instead of lengthening the page.
            html_text += "                  div_str += '<div class =\"set_area_div\" style=\"width:100%; height:630px; padding:10px; overflow:auto;\">';\r\n";
            // front or back
            html_text += "                      div_str += '<span style=\"color:royalblue;\">印刷面</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // Both radios pass the group name, not an element id, to from_chg. getElementById
            // therefore returns null for target there, but that branch reads
            // from_adr_front.checked and never uses target. The checked attribute only sets the
            // state until from_config_set applies _from_adr_front_or_back.
            html_text += "                      div_str += '<input type=\"radio\" id=\"from_adr_front\" name=\"from_adr_front_or_back\" checked onchange=\"from_chg( \\'from_adr_front_or_back\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"from_adr_front\">表面</label>';\r\n";
            html_text += "                      div_str += '&emsp;';\r\n";
            html_text += "                      div_str += '<input type=\"radio\" id=\"from_adr_back\" name=\"from_adr_front_or_back\" onchange=\"from_chg( \\'from_adr_front_or_back\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"from_adr_back\">裏面</label>';\r\n";
            html_text += "                      div_str += '<br><br><br>';\r\n";
            // colour and alpha
            html_text += "                      div_str += '<span style=\"color:royalblue;\">文字色と透明度</span>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // The id from_color_txt appears in val_ary as "color_txt", so from_chg stores the
            // picked colour in _from_color.
            html_text += "                          div_str += '色 <input type=\"color\" id=\"from_color_txt\" onchange=\"from_chg( \\'from_color_txt\\' );\">';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Unlike the position boxes, alpha is typed directly and sent on change. The % after
            // the box is only the displayed unit.
            html_text += "                          div_str += '透明度 <input type=\"text\" id=\"from_alpha_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"from_chg( \\'from_alpha_txt\\' );\">%';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // address
            html_text += "                      div_str += '<span style=\"color:royalblue;\">住所</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // Same pattern as the front/back radios: in from_chg the home radio maps to 0 and the
            // company radio to 1.
            html_text += "                      div_str += '<input type=\"radio\" id=\"from_adr_home\" name=\"from_adr_home_or_company\" checked onchange=\"from_chg( \\'from_adr_home_or_company\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"from_adr_home\">自宅</label>';\r\n";
            html_text += "                      div_str += '&emsp;';\r\n";
            html_text += "                      div_str += '<input type=\"radio\" id=\"from_adr_company\" name=\"from_adr_home_or_company\" onchange=\"from_chg( \\'from_adr_home_or_company\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"from_adr_company\">会社</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // The class is empty because the address has no show checkbox, so its arrows never get
            // disabled.
            html_text += Xy( "", "from_adr" );
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // The box is from_adr_char_space_txt, which maps to _from_adr_char_space through
            // pos_ary.
            html_text += Step( "", "文字間隔 ", "from_adr_char_space_txt" );
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += 'フォント <select id=\"from_adr_font_sel\" style=\"width:100px;\" onchange=\"from_chg( \\'from_adr_font_sel\\' );\">';\r\n";
            // Program.FONT_LIST_OPTION_STR is pasted inside a single-quoted JavaScript string. It
            // must therefore hold no unescaped single quote or line break, or the generated script
            // breaks. Every font select in the panel repeats this same option list.
            html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
            html_text += "                          div_str += '</select>';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // The size is typed and sent through the val_ary entry "adr_size_txt", which means
            // _from_adr_size.
            html_text += "                          div_str += '<input type=\"text\" id=\"from_adr_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"from_chg( \\'from_adr_size_txt\\' );\">pt';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            // The start box of the second line uses Step, so the minus/plus codes L and R reach
            // the adr_margin branch of from_x_y_btn_clk.
            html_text += Step( "", "2行目開始位置 ", "from_adr_margin_txt" );
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // Writes one framed block per item_ary entry. When k equals sub_start, all five name
            // blocks are written first, inside this same iteration, so they land between position
            // and tel.
            for (int k = 0; k < item_ary.Length; k++)
            {
                string nm = item_ary[k];
                // The check runs once, at k == 3, so the name blocks are emitted exactly once.
                if (k == sub_start)
                {
                    // the five names sit between position and tel
                    for (int i = 0; i < 5; i++)
                    {
                        // Labels count from 1, while ids and array indexes count from 0: 氏名(1)
                        // uses from_name_0_* and entry 0 of each _from_name_*_ary.
                        html_text += "                      div_str += '<span style=\"color:royalblue;\">氏名(" + (i + 1) + ")</span>';\r\n";
                        html_text += "                      div_str += '&emsp;&emsp;';\r\n";
                        // The checkbox has no group class. It therefore stays enabled while its
                        // flag is 0 and can switch the group back on.
                        html_text += "                      div_str += '<input type=\"checkbox\" id=\"from_name_" + i + "_chk\" onchange=\"from_chg( \\'from_name_" + i + "_chk\\' );\">';\r\n";
                        html_text += "                      div_str += '<label for=\"from_name_" + i + "_chk\">表示する</label>';\r\n";
                        html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
                        html_text += "                          div_str += '氏&emsp;';\r\n";
                        // With class from_name_i and field from_name_a_i, the boxes for i = 2 are
                        // from_name_a_2_x_txt and from_name_a_2_y_txt. Their arrows have class
                        // from_name_2 and are disabled with the rest of that group.
                        html_text += Xy( "from_name_" + i, "from_name_a_" + i );
                        html_text += "                          div_str += '&emsp;&emsp;';\r\n";
                        // The family-name spacing box from_name_a_<i>_char_space_txt maps to
                        // _from_name_a_char_space_ary[i].
                        html_text += Step( "from_name_" + i, "文字間隔 ", "from_name_a_" + i + "_char_space_txt" );
                        html_text += "                          div_str += '<br><br><br>';\r\n";
                        html_text += "                          div_str += '名&emsp;';\r\n";
                        // The given-name part has only a start X and a spacing. Its ids are
                        // from_name_b_<i>_x_txt and from_name_b_<i>_char_space_txt, which
                        // from_x_y_btn_clk maps to entry i of _from_name_b_x_ary and
                        // _from_name_b_char_space_ary.
                        html_text += Step( "from_name_" + i, "開始位置 ", "from_name_b_" + i + "_x_txt" );
                        html_text += "                          div_str += '&emsp;&emsp;';\r\n";
                        html_text += Step( "from_name_" + i, "文字間隔 ", "from_name_b_" + i + "_char_space_txt" );
                        html_text += "                          div_str += '&emsp;&emsp;';\r\n";
                        // Each name has one font select and one size box, handled by the per-name
                        // branches of from_chg rather than by val_ary. The class from_name_i puts
                        // them in the group the checkbox disables.
                        html_text += "                          div_str += 'フォント <select class=\"from_name_" + i + "\" id=\"from_name_" + i + "_font_sel\" style=\"width:100px;\" onchange=\"from_chg( \\'from_name_" + i + "_font_sel\\' );\">';\r\n";
                        html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
                        html_text += "                          div_str += '</select>';\r\n";
                        html_text += "                          div_str += '&emsp;';\r\n";
                        // The size input is not a Txt box, so it is editable whenever its group is
                        // enabled.
                        html_text += "                          div_str += '<input class=\"from_name_" + i + "\" type=\"text\" id=\"from_name_" + i + "_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"from_chg( \\'from_name_" + i + "_size_txt\\' );\">pt';\r\n";
                        html_text += "                          div_str += '&emsp;';\r\n";
                        html_text += "                      div_str += '</div>';\r\n";
                        html_text += "                      div_str += '<br><br>';\r\n";
                    }
                }
                // Runs for every k, after the name blocks when k == sub_start.
                html_text += "                      div_str += '<span style=\"color:royalblue;\">" + item_label_ary[k] + "</span>';\r\n";
                html_text += "                      div_str += '&emsp;&emsp;';\r\n";
                // The checkbox id is from_<nm>_chk, which the flag_ary branch in from_chg tests.
                // It carries no class, so it is never disabled.
                html_text += "                      div_str += '<input type=\"checkbox\" id=\"from_" + nm + "_chk\" onchange=\"from_chg( \\'from_" + nm + "_chk\\' );\">';\r\n";
                html_text += "                      div_str += '<label for=\"from_" + nm + "_chk\">表示する</label>';\r\n";
                html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
                // Passing the same string as class and field ties the arrows to the checkbox. For
                // "tel" the boxes are from_tel_x_txt and from_tel_y_txt, and the arrows get class
                // from_tel, the class that from_tel_chk switches.
                html_text += Xy( "from_" + nm, "from_" + nm );
                html_text += "                          div_str += '&emsp;&emsp;';\r\n";
                html_text += Step( "from_" + nm, "文字間隔 ", "from_" + nm + "_char_space_txt" );
                html_text += "                          div_str += '&emsp;&emsp;';\r\n";
                // The ids from_<nm>_font_sel and from_<nm>_size_txt match val_ary entries such as
                // "tel_font_sel", which from_chg turns into _from_tel_font.
                html_text += "                          div_str += 'フォント <select class=\"from_" + nm + "\" id=\"from_" + nm + "_font_sel\" style=\"width:100px;\" onchange=\"from_chg( \\'from_" + nm + "_font_sel\\' );\">';\r\n";
                html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
                html_text += "                          div_str += '</select>';\r\n";
                html_text += "                          div_str += '&emsp;';\r\n";
                html_text += "                          div_str += '<input class=\"from_" + nm + "\" type=\"text\" id=\"from_" + nm + "_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"from_chg( \\'from_" + nm + "_size_txt\\' );\">pt';\r\n";
                html_text += "                          div_str += '&emsp;';\r\n";
                // Only tel, mobile and note1 to note3 get colour and alpha. Their ids, such as
                // from_tel_color_txt, are listed in val_ary.
                if (k >= sub_start)
                {
                    html_text += "                          div_str += '<br><br><br>';\r\n";
                    // These sit on a new line under the font and size, still inside the item's
                    // framed block.
                    html_text += "                          div_str += '色 <input class=\"from_" + nm + "\" type=\"color\" id=\"from_" + nm + "_color_txt\" onchange=\"from_chg( \\'from_" + nm + "_color_txt\\' );\">';\r\n";
                    html_text += "                          div_str += '&emsp;';\r\n";
                    html_text += "                          div_str += '透明度 <input class=\"from_" + nm + "\" type=\"text\" id=\"from_" + nm + "_alpha_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"from_chg( \\'from_" + nm + "_alpha_txt\\' );\">%';\r\n";
                }
                // Closes the item's framed block opened above. Every iteration opens and closes
                // exactly one.
                html_text += "                      div_str += '</div>';\r\n";
                html_text += "                      div_str += '<br><br>';\r\n";
            }
            // postcode digits and boxes
            string[] code_ary = { "code", "code_rect" };
            // Two passes build nearly identical tables: pass 0 for the digit positions and pass 1
            // for the boxes around them. The digits have no show checkbox, so pass 0 uses an empty
            // class and its arrows stay enabled. Pass 1 uses from_code_rect, so the box checkbox
            // switches its arrows.
            for (int c = 0; c < code_ary.Length; c++)
            {
                string cd = code_ary[c];
                string cls_str = (c == 0) ? "" : "from_code_rect";
                if (c == 0)
                {
                    html_text += "                      div_str += '<span style=\"color:royalblue;\">郵便番号</span>';\r\n";
                }
                else
                {
                    // Only the box pass has a show checkbox. Its id from_code_rect_chk is covered
                    // by the "code_rect" entry of flag_ary in from_chg.
                    html_text += "                      div_str += '<span style=\"color:royalblue;\">郵便番号枠</span>';\r\n";
                    html_text += "                      div_str += '&emsp;&emsp;';\r\n";
                    html_text += "                      div_str += '<input type=\"checkbox\" id=\"from_code_rect_chk\" onchange=\"from_chg( \\'from_code_rect_chk\\' );\">';\r\n";
                    html_text += "                      div_str += '<label for=\"from_code_rect_chk\">表示する</label>';\r\n";
                }
                // Opens the framed block. In pass 0 it is closed in the c == 0 branch below. In
                // pass 1 it stays open, so the size, border and colour controls emitted after the
                // loop land inside it.
                html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
                html_text += "                          div_str += '<table>';\r\n";
                html_text += "                              div_str += '<tr>';\r\n";
                html_text += "                                  div_str += '<td>';\r\n";
                html_text += "                                      div_str += '左から';\r\n";
                html_text += "                                  div_str += '</td>';\r\n";
                // The header row has a caption cell, seven digit headings and then two empty cells
                // above the Y label and Y box columns of the next row.
                for (int i = 0; i < 7; i++)
                {
                    // The first digit column gets the narrower &ensp; indent and the rest &emsp;.
                    // The next row makes the same choice, so the columns line up.
                    html_text += "                                  div_str += '<td>" + ((i == 0) ? "&ensp;" : "&emsp;") + "';\r\n";
                    html_text += "                                      div_str += '" + (i + 1) + "桁目';\r\n";
                    html_text += "                                  div_str += '</td>';\r\n";
                }
                html_text += "                                  div_str += '<td>';\r\n";
                html_text += "                                      div_str += '';\r\n";
                html_text += "                                  div_str += '</td>';\r\n";
                html_text += "                                  div_str += '<td>';\r\n";
                html_text += "                                      div_str += '';\r\n";
                html_text += "                                  div_str += '</td>';\r\n";
                html_text += "                              div_str += '</tr>';\r\n";
                html_text += "                              div_str += '<tr>';\r\n";
                html_text += "                                  div_str += '<td>';\r\n";
                // The second row holds the X label cell, seven digit columns, the Y label and the
                // single Y box.
                html_text += "                                      div_str += '位置 X<br><br>(mm)';\r\n";
                html_text += "                                  div_str += '</td>';\r\n";
                for (int i = 0; i < 7; i++)
                {
                    // sp is used twice per cell, before the box and before its arrows, so the box
                    // and arrows share one indent.
                    string sp = (i == 0) ? "&ensp;" : "&emsp;";
                    html_text += "                                  div_str += '<td>" + sp + "';\r\n";
                    // Empty label and unit. The ids run from from_code_pos_0_x_txt to
                    // from_code_pos_6_x_txt in pass 0 and from from_code_rect_pos_0_x_txt in pass
                    // 1, which are the ids the code_ary loop in from_x_y_btn_clk tests.
                    html_text += Txt( "                                      ", "", "from_" + cd + "_pos_" + i + "_x_txt", "" );
                    html_text += "                                      div_str += '<br>" + sp + "';\r\n";
                    // Each digit has only left and right arrows, because all seven share one
                    // vertical position.
                    html_text += Btn( "                                      ", cls_str, "from_x_y_btn_clk(\\'from_" + cd + "_pos_" + i + "_x_txt\\', \\'L\\', arguments[0]);", "arrow_l.png" );
                    html_text += Btn( "                                      ", cls_str, "from_x_y_btn_clk(\\'from_" + cd + "_pos_" + i + "_x_txt\\', \\'R\\', arguments[0]);", "arrow_r.png" );
                    html_text += "                                  div_str += '</td>';\r\n";
                }
                html_text += "                                  div_str += '<td>';\r\n";
                html_text += "                                      div_str += '&emsp;&emsp;位置 Y<br><br>&emsp;&emsp;(mm)';\r\n";
                html_text += "                                  div_str += '</td>';\r\n";
                html_text += "                                  div_str += '<td>&ensp;';\r\n";
                // There is one Y box per pass, from_code_pos_y_txt or from_code_rect_pos_y_txt.
                // They map through the pos_ary entries code_pos_y and code_rect_pos_y.
                html_text += Txt( "                                      ", "", "from_" + cd + "_pos_y_txt", "" );
                html_text += "                                      div_str += '<br>&ensp;';\r\n";
                html_text += Btn( "                                      ", cls_str, "from_x_y_btn_clk(\\'from_" + cd + "_pos_y_txt\\', \\'D\\', arguments[0]);", "arrow_d.png" );
                html_text += Btn( "                                      ", cls_str, "from_x_y_btn_clk(\\'from_" + cd + "_pos_y_txt\\', \\'U\\', arguments[0]);", "arrow_u.png" );
                html_text += "                                  div_str += '</td>';\r\n";
                html_text += "                              div_str += '</tr>';\r\n";
                html_text += "                          div_str += '</table>';\r\n";
                // Font and size apply to the digits only. The box pass emits no font or size
                // controls.
                if (c == 0)
                {
                    html_text += "                          div_str += '<br>';\r\n";
                    html_text += "                          div_str += 'フォント <select id=\"from_code_font_sel\" style=\"width:100px;\" onchange=\"from_chg( \\'from_code_font_sel\\' );\">';\r\n";
                    html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
                    html_text += "                          div_str += '</select>';\r\n";
                    html_text += "                          div_str += '&emsp;';\r\n";
                    html_text += "                          div_str += '<input type=\"text\" id=\"from_code_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"from_chg( \\'from_code_size_txt\\' );\">pt';\r\n";
                    html_text += "                          div_str += '&emsp;';\r\n";
                    // Closes pass 0's framed block. Pass 1's block closes only after the box
                    // controls that follow the loop.
                    html_text += "                      div_str += '</div>';\r\n";
                    html_text += "                      div_str += '<br><br>';\r\n";
                }
            }
            // Still inside the framed block opened in the loop's last pass. All these controls use
            // class from_code_rect, so the box checkbox disables them together with the box
            // arrows.
            html_text += "                          div_str += '<br><br><br>';\r\n";
            // Width and height boxes map to _from_code_rect_w and _from_code_rect_h through
            // pos_ary.
            html_text += Step( "from_code_rect", "枠の幅 ", "from_code_rect_w_txt" );
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += Step( "from_code_rect", "枠の高さ ", "from_code_rect_h_txt" );
            html_text += "                          div_str += '<br><br><br>';\r\n";
            // The left and right border widths are separate settings, from_code_rect1_border_w_txt
            // and from_code_rect2_border_w_txt.
            html_text += Step( "from_code_rect", "左枠の線の太さ ", "from_code_rect1_border_w_txt" );
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += Step( "from_code_rect", "右枠の線の太さ ", "from_code_rect2_border_w_txt" );
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // The box colour is a val_ary entry, code_rect_color_txt → _from_code_rect_color, and
            // not a pos_ary one, because it is sent on change and not from a button.
            html_text += "                          div_str += '枠の色 <input class=\"from_code_rect\" type=\"color\" id=\"from_code_rect_color_txt\" onchange=\"from_chg( \\'from_code_rect_color_txt\\' );\">';\r\n";
            // Closes pass 1's framed block opened inside the loop.
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // picture
            html_text += "                      div_str += '<span style=\"color:royalblue;\">写真</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            html_text += "                      div_str += '<input type=\"checkbox\" id=\"from_pict_chk\" onchange=\"from_chg( \\'from_pict_chk\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"from_pict_chk\">表示する</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // The picture's arrows use class from_pict. That class also covers the zoom and rotate
            // buttons below, so from_pict_chk disables all of them.
            html_text += Xy( "from_pict", "from_pict" );
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Zoom and rotation reuse Txt as read-only displays. They have their own handlers with
            // their own steps and limits, not from_x_y_btn_clk.
            html_text += Txt( "                          ", "倍率 ", "from_pict_zoom_txt", "%" );
            html_text += "                          div_str += '&emsp;';\r\n";
            // 'M' lowers and 'P' raises _from_pict_zoom. arguments[0] passes the click event on
            // for the modifier-key check.
            html_text += Btn( "                          ", "from_pict", "from_pict_zoom_btn_clk(\\'M\\', arguments[0]);", "minus2.png" );
            html_text += Btn( "                          ", "from_pict", "from_pict_zoom_btn_clk(\\'P\\', arguments[0]);", "plus2.png" );
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += Txt( "                          ", "回転 ", "from_pict_rotate_txt", "度" );
            html_text += "                          div_str += '&emsp;';\r\n";
            // In from_pict_rotate_btn_clk 'L' adds degrees and 'R' subtracts them, so the left
            // button makes the value larger.
            html_text += Btn( "                          ", "from_pict", "from_pict_rotate_btn_clk(\\'L\\', arguments[0]);", "img_rot_l.png" );
            html_text += Btn( "                          ", "from_pict", "from_pict_rotate_btn_clk(\\'R\\', arguments[0]);", "img_rot_r.png" );
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // QR code
            html_text += "                      div_str += '<span style=\"color:royalblue;\">QRコード</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            html_text += "                      div_str += '<input type=\"checkbox\" id=\"from_qrcode_chk\" onchange=\"from_chg( \\'from_qrcode_chk\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"from_qrcode_chk\">表示する</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // The QR code has only X and Y. Class from_qrcode ties its arrows to from_qrcode_chk.
            html_text += Xy( "from_qrcode", "from_qrcode" );
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br><br>';\r\n";
            // Closes the scrolling set_area_div and then the outer padded div opened at the start
            // of the panel.
            html_text += "                  div_str += '</div>';\r\n";
            html_text += "              div_str += '</div>';\r\n";
            // The controls exist only after this assignment, so from_config_set must run after it.
            // Called earlier, it would find no elements.
            html_text += "              base_config_div.innerHTML = div_str;\r\n";
            // Clears any import/export content another panel left behind.
            html_text += "              import_export_div.innerHTML = '';\r\n";
            // The script variables are page-level and from_chg keeps them current. Reopening the
            // panel therefore shows the latest edits, not the values in the markup.
            html_text += "              from_config_set();\r\n";
            html_text += "          } else {\r\n";
            html_text += "              from_config_btn_img.src = './img/open.png';\r\n";
            // Closing leaves the other panels' button images as they are.
            html_text += "              base_config_div.innerHTML = '';\r\n";
            html_text += "              import_export_div.innerHTML = '';\r\n";
            html_text += "          }\r\n";
            html_text += "      } // -- from_config_btn_clk\r\n";

            // Copies the script variables into the freshly built controls and sets each group's
            // enabled state from its flag. It uses the getElementById results without checks, so
            // it assumes the panel markup is present.
            html_text += "      function from_config_set() {\r\n";
            // The value may be the string '0' or the number 0, and loose == matches both. Any
            // other value selects the back radio.
            html_text += "          if(_from_adr_front_or_back == 0) {\r\n";
            html_text += "              var from_adr_front = document.getElementById( 'from_adr_front' );\r\n";
            html_text += "              from_adr_front.checked = true;\r\n";
            html_text += "          } else {\r\n";
            html_text += "              var from_adr_back = document.getElementById( 'from_adr_back' );\r\n";
            html_text += "              from_adr_back.checked = true;\r\n";
            html_text += "          }\r\n";
            html_text += "          var from_color_txt = document.getElementById( 'from_color_txt' );\r\n";
            html_text += "          from_color_txt.value = _from_color;\r\n";
            html_text += "          var from_alpha_txt = document.getElementById( 'from_alpha_txt' );\r\n";
            html_text += "          from_alpha_txt.value = _from_alpha;\r\n";
            // Same test as for front/back: only 0 selects home.
            html_text += "          if(_from_adr_home_or_company == 0) {\r\n";
            html_text += "              var from_adr_home = document.getElementById( 'from_adr_home' );\r\n";
            html_text += "              from_adr_home.checked = true;\r\n";
            html_text += "          } else {\r\n";
            html_text += "              var from_adr_company = document.getElementById( 'from_adr_company' );\r\n";
            html_text += "              from_adr_company.checked = true;\r\n";
            html_text += "          }\r\n";
            html_text += "          var from_adr_x_txt = document.getElementById( 'from_adr_x_txt' );\r\n";
            html_text += "          from_adr_x_txt.value = _from_adr_x;\r\n";
            html_text += "          var from_adr_y_txt = document.getElementById( 'from_adr_y_txt' );\r\n";
            html_text += "          from_adr_y_txt.value = _from_adr_y;\r\n";
            html_text += "          var from_adr_margin_txt = document.getElementById( 'from_adr_margin_txt' );\r\n";
            html_text += "          from_adr_margin_txt.value = _from_adr_margin;\r\n";
            html_text += "          var from_adr_char_space_txt = document.getElementById( 'from_adr_char_space_txt' );\r\n";
            html_text += "          from_adr_char_space_txt.value = _from_adr_char_space;\r\n";
            html_text += "          var from_adr_font_sel = document.getElementById( 'from_adr_font_sel' );\r\n";
            // Without the g flag only the first '-' in the name becomes '___', so the select shows
            // the option whose value has '___' in that place. A name with no '-' is used as it is.
            html_text += "          from_adr_font_sel.value = _from_adr_font.replace(/-/, '___');\r\n";
            html_text += "          var from_adr_size_txt = document.getElementById( 'from_adr_size_txt' );\r\n";
            html_text += "          from_adr_size_txt.value = _from_adr_size;\r\n";
            // Emits one straight-line block per item. Repeating var chk and var cls is legal
            // because var is function-scoped, and each block reassigns both before using them.
            for (int k = 0; k < item_ary.Length; k++)
            {
                string nm = item_ary[k];
                html_text += "          var chk = document.getElementById( 'from_" + nm + "_chk' );\r\n";
                html_text += "          var cls = document.querySelectorAll( '.from_" + nm + "' );\r\n";
                // Flag 0 unchecks the box and disables every element of the item's class: its
                // arrows, font and size, and from tel on, its colour and alpha. Any other value
                // checks the box and enables them.
                html_text += "          if(_from_" + nm + "_flag == 0) {\r\n";
                html_text += "              chk.checked = false;\r\n";
                html_text += "              cls.forEach(function(element) { element.disabled = true; } );\r\n";
                html_text += "          } else {\r\n";
                html_text += "              chk.checked = true;\r\n";
                html_text += "              cls.forEach(function(element) { element.disabled = false; } );\r\n";
                html_text += "          }\r\n";
                // Each item gets its own local names, such as from_tel_x_txt, built from nm, so
                // the blocks don't collide.
                html_text += "          var from_" + nm + "_x_txt = document.getElementById( 'from_" + nm + "_x_txt' );\r\n";
                html_text += "          from_" + nm + "_x_txt.value = _from_" + nm + "_x;\r\n";
                html_text += "          var from_" + nm + "_y_txt = document.getElementById( 'from_" + nm + "_y_txt' );\r\n";
                html_text += "          from_" + nm + "_y_txt.value = _from_" + nm + "_y;\r\n";
                html_text += "          var from_" + nm + "_char_space_txt = document.getElementById( 'from_" + nm + "_char_space_txt' );\r\n";
                html_text += "          from_" + nm + "_char_space_txt.value = _from_" + nm + "_char_space;\r\n";
                html_text += "          var from_" + nm + "_font_sel = document.getElementById( 'from_" + nm + "_font_sel' );\r\n";
                html_text += "          from_" + nm + "_font_sel.value = _from_" + nm + "_font.replace(/-/, '___');\r\n";
                html_text += "          var from_" + nm + "_size_txt = document.getElementById( 'from_" + nm + "_size_txt' );\r\n";
                html_text += "          from_" + nm + "_size_txt.value = _from_" + nm + "_size;\r\n";
                // Matches the markup loop: colour and alpha boxes exist only for k >= sub_start,
                // and reading them for earlier items would hit null.
                if (k >= sub_start)
                {
                    html_text += "          var from_" + nm + "_color_txt = document.getElementById( 'from_" + nm + "_color_txt' );\r\n";
                    html_text += "          from_" + nm + "_color_txt.value = _from_" + nm + "_color;\r\n";
                    html_text += "          var from_" + nm + "_alpha_txt = document.getElementById( 'from_" + nm + "_alpha_txt' );\r\n";
                    html_text += "          from_" + nm + "_alpha_txt.value = _from_" + nm + "_alpha;\r\n";
                }
            }
            // Unlike the item blocks, the names are filled by a loop inside the generated script,
            // reading entry i of each name array. Every array must therefore have at least five
            // entries.
            html_text += "          for(var i = 0; i < 5; i++) {\r\n";
            html_text += "              var chk_id = 'from_name_' + i + '_chk';\r\n";
            html_text += "              var chk = document.getElementById( chk_id );\r\n";
            html_text += "              var cls_id = '.from_name_' + i;\r\n";
            html_text += "              var cls = document.querySelectorAll( cls_id );\r\n";
            html_text += "              if(_from_name_flag_ary[i] == 0) {\r\n";
            html_text += "                  chk.checked = false;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  chk.checked = true;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "              }\r\n";
            // target_id and target are reused for each of the seven controls of name i.
            html_text += "              var target_id = '';\r\n";
            html_text += "              var target = '';\r\n";
            html_text += "              target_id = 'from_name_a_' + i + '_x_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _from_name_a_x_ary[i];\r\n";
            html_text += "              target_id = 'from_name_a_' + i + '_y_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _from_name_a_y_ary[i];\r\n";
            html_text += "              target_id = 'from_name_a_' + i + '_char_space_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _from_name_a_char_space_ary[i];\r\n";
            html_text += "              target_id = 'from_name_b_' + i + '_x_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _from_name_b_x_ary[i];\r\n";
            html_text += "              target_id = 'from_name_b_' + i + '_char_space_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _from_name_b_char_space_ary[i];\r\n";
            html_text += "              target_id = 'from_name_' + i + '_font_sel';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            // Same single '-' to '___' replacement as the other font selects.
            html_text += "              target.value = _from_name_font_ary[i].replace(/-/, '___');\r\n";
            html_text += "              target_id = 'from_name_' + i + '_size_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _from_name_size_ary[i];\r\n";
            html_text += "          }\r\n";
            // Reads entries 0 to 6 of _from_code_pos_x_ary, one per digit box.
            html_text += "          for(var i = 0; i < 7; i++) {\r\n";
            html_text += "              var target_id = 'from_code_pos_' + i + '_x_txt';\r\n";
            html_text += "              var target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _from_code_pos_x_ary[i];\r\n";
            html_text += "          }\r\n";
            html_text += "          var from_code_pos_y_txt = document.getElementById( 'from_code_pos_y_txt' );\r\n";
            html_text += "          from_code_pos_y_txt.value = _from_code_pos_y;\r\n";
            html_text += "          var from_code_font_sel = document.getElementById( 'from_code_font_sel' );\r\n";
            html_text += "          from_code_font_sel.value = _from_code_font.replace(/-/, '___');\r\n";
            html_text += "          var from_code_size_txt = document.getElementById( 'from_code_size_txt' );\r\n";
            html_text += "          from_code_size_txt.value = _from_code_size;\r\n";
            // The box flag switches class from_code_rect, which covers the box arrows, size,
            // border and colour controls but none of the digit controls.
            html_text += "          var chk = document.getElementById( 'from_code_rect_chk' );\r\n";
            html_text += "          var cls = document.querySelectorAll( '.from_code_rect' );\r\n";
            html_text += "          if(_from_code_rect_flag == 0) {\r\n";
            html_text += "              chk.checked = false;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "          } else {\r\n";
            html_text += "              chk.checked = true;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "          }\r\n";
            // Box positions are filled even when the flag is 0. The flag only disables controls
            // and clears nothing.
            html_text += "          for(var i = 0; i < 7; i++) {\r\n";
            html_text += "              var target_id = 'from_code_rect_pos_' + i + '_x_txt';\r\n";
            html_text += "              var target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _from_code_rect_pos_x_ary[i];\r\n";
            html_text += "          }\r\n";
            html_text += "          var from_code_rect_pos_y_txt = document.getElementById( 'from_code_rect_pos_y_txt' );\r\n";
            html_text += "          from_code_rect_pos_y_txt.value = _from_code_rect_pos_y;\r\n";
            html_text += "          var from_code_rect_w_txt = document.getElementById( 'from_code_rect_w_txt' );\r\n";
            html_text += "          from_code_rect_w_txt.value = _from_code_rect_w;\r\n";
            html_text += "          var from_code_rect_h_txt = document.getElementById( 'from_code_rect_h_txt' );\r\n";
            html_text += "          from_code_rect_h_txt.value = _from_code_rect_h;\r\n";
            html_text += "          var from_code_rect1_border_w_txt = document.getElementById( 'from_code_rect1_border_w_txt' );\r\n";
            html_text += "          from_code_rect1_border_w_txt.value = _from_code_rect1_border_w;\r\n";
            html_text += "          var from_code_rect2_border_w_txt = document.getElementById( 'from_code_rect2_border_w_txt' );\r\n";
            html_text += "          from_code_rect2_border_w_txt.value = _from_code_rect2_border_w;\r\n";
            html_text += "          var from_code_rect_color_txt = document.getElementById( 'from_code_rect_color_txt' );\r\n";
            html_text += "          from_code_rect_color_txt.value = _from_code_rect_color;\r\n";
            // Same flag pattern as the text items, for class from_pict.
            html_text += "          var chk = document.getElementById( 'from_pict_chk' );\r\n";
            html_text += "          var cls = document.querySelectorAll( '.from_pict' );\r\n";
            html_text += "          if(_from_pict_flag == 0) {\r\n";
            html_text += "              chk.checked = false;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "          } else {\r\n";
            html_text += "              chk.checked = true;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "          }\r\n";
            html_text += "          var from_pict_x_txt = document.getElementById( 'from_pict_x_txt' );\r\n";
            html_text += "          from_pict_x_txt.value = _from_pict_x;\r\n";
            html_text += "          var from_pict_y_txt = document.getElementById( 'from_pict_y_txt' );\r\n";
            html_text += "          from_pict_y_txt.value = _from_pict_y;\r\n";
            html_text += "          var from_pict_zoom_txt = document.getElementById( 'from_pict_zoom_txt' );\r\n";
            html_text += "          from_pict_zoom_txt.value = _from_pict_zoom;\r\n";
            html_text += "          var from_pict_rotate_txt = document.getElementById( 'from_pict_rotate_txt' );\r\n";
            html_text += "          from_pict_rotate_txt.value = _from_pict_rotate;\r\n";
            // Same flag pattern again, for class from_qrcode.
            html_text += "          var chk = document.getElementById( 'from_qrcode_chk' );\r\n";
            html_text += "          var cls = document.querySelectorAll( '.from_qrcode' );\r\n";
            html_text += "          if(_from_qrcode_flag == 0) {\r\n";
            html_text += "              chk.checked = false;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "          } else {\r\n";
            html_text += "              chk.checked = true;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "          }\r\n";
            html_text += "          var from_qrcode_x_txt = document.getElementById( 'from_qrcode_x_txt' );\r\n";
            html_text += "          from_qrcode_x_txt.value = _from_qrcode_x;\r\n";
            html_text += "          var from_qrcode_y_txt = document.getElementById( 'from_qrcode_y_txt' );\r\n";
            html_text += "          from_qrcode_y_txt.value = _from_qrcode_y;\r\n";
            html_text += "      } // -- from_config_set\r\n";

            // Change handler: flag checkboxes (with their group class), radios, fonts, sizes, colours, alphas.
            string[] flag_ary = { "company", "belong", "position", "tel", "mobile", "note1", "note2", "note3", "code_rect", "pict", "qrcode" };
            // Dispatches on the id a control passes. The if/else-if chain is built in pieces:
            // every later branch starts with '} else if' to close the one before, and the brace
            // emitted after the loops closes the last. Each branch updates the matching script
            // variable and sends it with gen_cal(name, value, index). index is the array entry for
            // name arrays and 0 otherwise.
            html_text += "      function from_chg( id ) {\r\n";
            // For the two radio group names this finds no element and target is null, but those
            // branches never read it.
            html_text += "          var target = document.getElementById( id );\r\n";
            html_text += "          if(id == 'from_adr_front_or_back') {\r\n";
            html_text += "              var from_adr_front = document.getElementById( 'from_adr_front' );\r\n";
            html_text += "              if(from_adr_front.checked == true) {\r\n";
            // Only the front radio's checked state decides: checked gives 0 and anything else
            // gives 1.
            html_text += "                  _from_adr_front_or_back = 0;\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _from_adr_front_or_back = 1;\r\n";
            html_text += "              }\r\n";
            html_text += "              gen_cal( '_from_adr_front_or_back', _from_adr_front_or_back, 0 );\r\n";
            html_text += "          } else if(id == 'from_adr_home_or_company') {\r\n";
            html_text += "              var from_adr_home = document.getElementById( 'from_adr_home' );\r\n";
            html_text += "              if(from_adr_home.checked == true) {\r\n";
            html_text += "                  _from_adr_home_or_company = 0;\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _from_adr_home_or_company = 1;\r\n";
            html_text += "              }\r\n";
            html_text += "              gen_cal( '_from_adr_home_or_company', _from_adr_home_or_company, 0 );\r\n";
            // One branch per show checkbox. For "pict" the branch tests id from_pict_chk, uses
            // class .from_pict and sets _from_pict_flag. The flag is stored as the number 1 or 0,
            // not as a string.
            for (int k = 0; k < flag_ary.Length; k++)
            {
                string nm = flag_ary[k];
                html_text += "          } else if(id == 'from_" + nm + "_chk') {\r\n";
                html_text += "              var cls = document.querySelectorAll(\".from_" + nm + "\");\r\n";
                html_text += "              if(target.checked == true) {\r\n";
                html_text += "                  _from_" + nm + "_flag = 1;\r\n";
                html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
                html_text += "              } else {\r\n";
                html_text += "                  _from_" + nm + "_flag = 0;\r\n";
                html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
                html_text += "              }\r\n";
                html_text += "              gen_cal( '_from_" + nm + "_flag', _from_" + nm + "_flag, 0 );\r\n";
            }
            // Three branches per name, each updating entry i of its array and passing i as
            // gen_cal's third argument.
            for (int i = 0; i < 5; i++)
            {
                html_text += "          } else if(id == 'from_name_" + i + "_chk') {\r\n";
                html_text += "              var cls = document.querySelectorAll(\".from_name_" + i + "\");\r\n";
                html_text += "              if(target.checked == true) {\r\n";
                html_text += "                  _from_name_flag_ary[" + i + "] = 1;\r\n";
                html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
                html_text += "              } else {\r\n";
                html_text += "                  _from_name_flag_ary[" + i + "] = 0;\r\n";
                html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
                html_text += "              }\r\n";
                html_text += "              gen_cal( '_from_name_flag_ary', _from_name_flag_ary[" + i + "], " + i + " );\r\n";
                html_text += "          } else if(id == 'from_name_" + i + "_font_sel') {\r\n";
                // The select's value is stored and sent as it stands.
                html_text += "              _from_name_font_ary[" + i + "] = target.value;\r\n";
                html_text += "              gen_cal( '_from_name_font_ary', _from_name_font_ary[" + i + "], " + i + " );\r\n";
                html_text += "          } else if(id == 'from_name_" + i + "_size_txt') {\r\n";
                // The typed size is kept as the string the box holds.
                html_text += "              _from_name_size_ary[" + i + "] = target.value;\r\n";
                html_text += "              gen_cal( '_from_name_size_ary', _from_name_size_ary[" + i + "], " + i + " );\r\n";
            }
            // plain value controls: element id from_<name>_txt/_sel holds _from_<name>
            string[] val_ary = { "color_txt", "alpha_txt", "adr_font_sel", "adr_size_txt",
                                 "company_font_sel", "company_size_txt", "belong_font_sel", "belong_size_txt", "position_font_sel", "position_size_txt",
                                 "tel_font_sel", "tel_size_txt", "tel_color_txt", "tel_alpha_txt",
                                 "mobile_font_sel", "mobile_size_txt", "mobile_color_txt", "mobile_alpha_txt",
                                 "note1_font_sel", "note1_size_txt", "note1_color_txt", "note1_alpha_txt",
                                 "note2_font_sel", "note2_size_txt", "note2_color_txt", "note2_alpha_txt",
                                 "note3_font_sel", "note3_size_txt", "note3_color_txt", "note3_alpha_txt",
                                 "code_font_sel", "code_size_txt", "code_rect_color_txt" };
            // One branch per plain control. The variable name is the id without its "from_" prefix
            // and its final _txt or _sel.
            for (int k = 0; k < val_ary.Length; k++)
            {
                // For "code_rect_color_txt", LastIndexOf('_') is 15 and Substring(0, 15) is
                // "code_rect_color", giving _from_code_rect_color. "alpha_txt" gives _from_alpha.
                // Because only the last underscore is cut, ids with underscores inside the name
                // keep them.
                string var_nm = "_from_" + val_ary[k].Substring(0, val_ary[k].LastIndexOf('_'));
                html_text += "          } else if(id == 'from_" + val_ary[k] + "') {\r\n";
                // target.value is always a string here, so sizes and alphas are also kept and sent
                // as text.
                html_text += "              " + var_nm + " = target.value;\r\n";
                html_text += "              gen_cal( '" + var_nm + "', " + var_nm + ", 0 );\r\n";
            }
            html_text += "          }\r\n";
            html_text += "      } // -- from_chg\r\n";

            // Arrow and minus/plus handler: the same step (0.2, 5) and limits (0 to 300) as dest_x_y_btn_clk.
            string[] pos_ary = { "adr_x", "adr_y", "adr_margin", "adr_char_space",
                                 "company_x", "company_y", "company_char_space", "belong_x", "belong_y", "belong_char_space", "position_x", "position_y", "position_char_space",
                                 "tel_x", "tel_y", "tel_char_space", "mobile_x", "mobile_y", "mobile_char_space",
                                 "note1_x", "note1_y", "note1_char_space", "note2_x", "note2_y", "note2_char_space", "note3_x", "note3_y", "note3_char_space",
                                 "code_pos_y", "code_rect_pos_y", "code_rect_w", "code_rect_h", "code_rect1_border_w", "code_rect2_border_w",
                                 "pict_x", "pict_y", "qrcode_x", "qrcode_y" };
            // Called by every arrow and minus/plus button with the box id, a direction code and
            // the click event. x_y_btn_clk_sub1 is called first on the box element. The chain then
            // copies the box's value into the variable that matches the id and sends it. An id
            // missing from the chain still reaches x_y_btn_clk_sub1, but no variable is updated or
            // sent.
            html_text += "      function from_x_y_btn_clk( txt_parts, LRDU, event ) {\r\n";
            html_text += "          var txt_parts_id = document.getElementById( txt_parts );\r\n";
            html_text += "          x_y_btn_clk_sub1( txt_parts_id, LRDU, 0.2, 5, 0, 300, event );\r\n";
            // The first entry opens the chain with if and later ones use '} else if'. For "adr_x"
            // the branch tests 'from_adr_x_txt', sets _from_adr_x and sends it with index 0.
            for (int k = 0; k < pos_ary.Length; k++)
            {
                html_text += "          " + ((k == 0) ? "if" : "} else if") + "( txt_parts == 'from_" + pos_ary[k] + "_txt' ) {\r\n";
                // The value is read from the box after x_y_btn_clk_sub1 has been called and is
                // kept as the string the box holds.
                html_text += "              _from_" + pos_ary[k] + " = txt_parts_id.value;\r\n";
                html_text += "              gen_cal( '_from_" + pos_ary[k] + "', _from_" + pos_ary[k] + ", 0 );\r\n";
            }
            // These are the name fields that have arrow or minus/plus controls. The first letter
            // picks the part, a or b, and the rest names the property.
            string[] name_pos_ary = { "a_x", "a_y", "a_char_space", "b_x", "b_char_space" };
            for (int i = 0; i < 5; i++)
            {
                for (int k = 0; k < name_pos_ary.Length; k++)
                {
                    // The id is built by putting the index after the part letter. For
                    // "a_char_space" with i = 3, ab is "a" and the rest is "_char_space", so the
                    // id is from_name_a_3_char_space_txt and the entry is
                    // _from_name_a_char_space_ary[3].
                    string ab = name_pos_ary[k].Substring(0, 1);
                    string ary_nm = "_from_name_" + name_pos_ary[k] + "_ary";
                    html_text += "          } else if( txt_parts == 'from_name_" + ab + "_" + i + name_pos_ary[k].Substring(1) + "_txt' ) {\r\n";
                    html_text += "              " + ary_nm + "[" + i + "] = txt_parts_id.value;\r\n";
                    html_text += "              gen_cal( '" + ary_nm + "', " + ary_nm + "[" + i + "], " + i + " );\r\n";
                }
            }
            // Fourteen branches, seven per row. For example, i = 4 in pass 1 tests
            // from_code_rect_pos_4_x_txt and updates _from_code_rect_pos_x_ary[4].
            for (int c = 0; c < code_ary.Length; c++)
            {
                for (int i = 0; i < 7; i++)
                {
                    string ary_nm = "_from_" + code_ary[c] + "_pos_x_ary";
                    html_text += "          } else if( txt_parts == 'from_" + code_ary[c] + "_pos_" + i + "_x_txt' ) {\r\n";
                    html_text += "              " + ary_nm + "[" + i + "] = txt_parts_id.value;\r\n";
                    html_text += "              gen_cal( '" + ary_nm + "', " + ary_nm + "[" + i + "], " + i + " );\r\n";
                }
            }
            // Closes the last else-if branch. An unmatched id falls through and sends nothing.
            html_text += "          }\r\n";
            html_text += "      } // -- from_x_y_btn_clk\r\n";

            // Picture zoom and rotation: the same steps and limits as pict_zoom_btn_clk and rotate_btn_clk (HtmlText5).
            html_text += "      function from_pict_zoom_btn_clk( PM, event ) {\r\n";
            html_text += "          var key_event = event || window.event;\r\n";
            html_text += "          if( PM == 'M') {\r\n";
            html_text += "              _from_pict_zoom -= parseInt(1);\r\n";
            html_text += "              if( key_event.ctrlKey || key_event.shiftKey || key_event.altKey ) _from_pict_zoom -= parseInt(4);\r\n";
            html_text += "              if( _from_pict_zoom < 5 ) _from_pict_zoom = 5;\r\n";
            html_text += "          } else if( PM == 'P') {\r\n";
            html_text += "              _from_pict_zoom = parseInt(_from_pict_zoom) + parseInt(1);\r\n";
            html_text += "              if( key_event.ctrlKey || key_event.shiftKey || key_event.altKey ) _from_pict_zoom = parseInt(_from_pict_zoom) + parseInt(4);\r\n";
            html_text += "              if( _from_pict_zoom > 200 ) _from_pict_zoom = 200;\r\n";
            html_text += "          }\r\n";
            // The box is updated after clamping, so it shows the value that is sent.
            html_text += "          var from_pict_zoom_txt = document.getElementById( 'from_pict_zoom_txt' );\r\n";
            html_text += "          from_pict_zoom_txt.value = _from_pict_zoom;\r\n";
            html_text += "          gen_cal( '_from_pict_zoom', _from_pict_zoom, 0 );\r\n";
            html_text += "      } // -- from_pict_zoom_btn_clk\r\n";
            // Left adds 5, or 10 with Ctrl, Shift or Alt, and right subtracts the same. Reaching a
            // full turn resets to 0 instead of wrapping: 355 plus 10 gives 365, which becomes 0,
            // not 5, and -355 minus 5 gives -360, which becomes 0. Left and right turns of the
            // same angle therefore keep opposite signs, for example 90 and -90.
            html_text += "      function from_pict_rotate_btn_clk( LR, event ) {\r\n";
            html_text += "          var key_event = event || window.event;\r\n";
            html_text += "          if( LR == 'L') {\r\n";
            // parseInt is needed here for the same reason as in the zoom plus branch: + on the
            // quoted initial value would append digits.
            html_text += "              _from_pict_rotate = parseInt(_from_pict_rotate) + parseInt(5);\r\n";
            html_text += "              if( key_event.ctrlKey || key_event.shiftKey || key_event.altKey ) _from_pict_rotate = parseInt(_from_pict_rotate) + parseInt(5);\r\n";
            html_text += "              if( _from_pict_rotate >= 360 ) _from_pict_rotate = 0;\r\n";
            html_text += "          } else if( LR == 'R') {\r\n";
            html_text += "              _from_pict_rotate -= parseInt(5);\r\n";
            html_text += "              if( key_event.ctrlKey || key_event.shiftKey || key_event.altKey ) _from_pict_rotate -= parseInt(5);\r\n";
            html_text += "              if( _from_pict_rotate <= -360 ) _from_pict_rotate = 0;\r\n";
            html_text += "          }\r\n";
            // Shows the reset or stepped value before it is sent.
            html_text += "          var from_pict_rotate_txt = document.getElementById( 'from_pict_rotate_txt' );\r\n";
            html_text += "          from_pict_rotate_txt.value = _from_pict_rotate;\r\n";
            html_text += "          gen_cal( '_from_pict_rotate', _from_pict_rotate, 0 );\r\n";
            html_text += "      } // -- from_pict_rotate_btn_clk\r\n";

            // base_config_div, import_export_div, gen_cal and x_y_btn_clk_sub1 are referenced but
            // not defined in this string, so the page that embeds it must provide them.
            return html_text;
        }
    }
}
