/*
 * Builds the browser-side JavaScript for the recipient-layout panel and returns it as one string.
 * It first copies the current PdfParam values into script variables, then emits three functions
 * that share those variables. dest_config_btn_clk toggles the panel: it writes the whole markup
 * into base_config_div and then calls dest_config_set to copy the variables into the new controls.
 * dest_chg and dest_x_y_btn_clk run on user input; each updates the matching variable and passes
 * the parameter name, the value and an array index to gen_cal. The markup ids, the variable names
 * and the names sent to gen_cal must stay in step.
 */
using System.Data.SQLite;

namespace tegami
{
    /// <summary>
    /// Static holder for one method. It keeps no fields, so the generated script starts from
    /// whatever PdfParam and Program hold at the moment IndexStr runs.
    /// </summary>
    class HtmlText3
    {
        /// <summary>
        /// Returns JavaScript source, not a full page: every fragment ends in CRLF and is meant to
        /// run inside a script element that the caller supplies. PdfParam values are joined in
        /// while this method runs, so the string is a snapshot. The browser only sees a later
        /// change to PdfParam if IndexStr is called again and the script is loaded again.
        /// </summary>
        static public string IndexStr()
        {
            // The text is built by more than a thousand appends in source order. That order is the
            // order of the emitted script. The functions read the variables declared first only
            // when they are called, which is after the whole script has run.
            string html_text = "";
            // Each scalar is pasted between single quotes without escaping, so the script variable
            // always holds a string such as '#ff0000'. A value containing a single quote, a
            // backslash or a line break would end the literal early, and the whole script would
            // fail to parse.
            html_text += "      var _dest_color = '" + PdfParam._dest_color + "';\r\n";
            // Arrives as a string such as '80'. dest_config_set copies it into the three-digit
            // alpha box, and dest_chg replaces it with that box's text when the box changes.
            html_text += "      var _dest_alpha = '" + PdfParam._dest_alpha + "';\r\n";
            // Lands as the string '0' or '1'. dest_config_set tests it with == 0, and loose
            // equality turns both '0' and an empty string into 0, so either one selects the home
            // radio. Any other text selects the company radio. After a user change, dest_chg
            // stores a number 0 or 1 instead of a string.
            html_text += "      var _dest_adr_home_or_company = '" + PdfParam._dest_adr_home_or_company + "';\r\n";
            // Position values are strings shown in boxes the markup disables, so the user can
            // change them only through the arrow buttons. Those buttons go through
            // dest_x_y_btn_clk, which writes the box's new text back here.
            html_text += "      var _dest_adr_x = '" + PdfParam._dest_adr_x + "';\r\n";
            html_text += "      var _dest_adr_y = '" + PdfParam._dest_adr_y + "';\r\n";
            // Feeds the box labelled 2行目開始位置 (second-line start). Like X and Y, it changes only
            // through its minus and plus buttons.
            html_text += "      var _dest_adr_margin = '" + PdfParam._dest_adr_margin + "';\r\n";
            // Character spacing follows the same path: a string copy here, a disabled display box
            // in the markup, and updates only from the minus/plus pair.
            html_text += "      var _dest_adr_char_space = '" + PdfParam._dest_adr_char_space + "';\r\n";
            // The font name keeps any hyphen here. dest_config_set turns its first hyphen into
            // three underscores before selecting it in the list, while dest_chg stores the picked
            // option value as it reads.
            html_text += "      var _dest_adr_font = '" + PdfParam._dest_adr_font + "';\r\n";
            // The size in points sits in an enabled text box, unlike the positions, and dest_chg
            // copies it when that box changes.
            html_text += "      var _dest_adr_size = '" + PdfParam._dest_adr_size + "';\r\n";
            // Company flag. If it is '0' or empty, dest_config_set clears the checkbox and
            // disables every element of class dest_company. Any other value ticks the box and
            // enables the group.
            html_text += "      var _dest_company_flag = '" + PdfParam._dest_company_flag + "';\r\n";
            html_text += "      var _dest_company_x = '" + PdfParam._dest_company_x + "';\r\n";
            html_text += "      var _dest_company_y = '" + PdfParam._dest_company_y + "';\r\n";
            html_text += "      var _dest_company_char_space = '" + PdfParam._dest_company_char_space + "';\r\n";
            html_text += "      var _dest_company_font = '" + PdfParam._dest_company_font + "';\r\n";
            html_text += "      var _dest_company_size = '" + PdfParam._dest_company_size + "';\r\n";
            // The same flag pattern for the department block (所属), tied to class dest_belong.
            html_text += "      var _dest_belong_flag = '" + PdfParam._dest_belong_flag + "';\r\n";
            html_text += "      var _dest_belong_x = '" + PdfParam._dest_belong_x + "';\r\n";
            html_text += "      var _dest_belong_y = '" + PdfParam._dest_belong_y + "';\r\n";
            html_text += "      var _dest_belong_char_space = '" + PdfParam._dest_belong_char_space + "';\r\n";
            html_text += "      var _dest_belong_font = '" + PdfParam._dest_belong_font + "';\r\n";
            html_text += "      var _dest_belong_size = '" + PdfParam._dest_belong_size + "';\r\n";
            // The same flag pattern for the title block (役職), tied to class dest_position.
            html_text += "      var _dest_position_flag = '" + PdfParam._dest_position_flag + "';\r\n";
            html_text += "      var _dest_position_x = '" + PdfParam._dest_position_x + "';\r\n";
            html_text += "      var _dest_position_y = '" + PdfParam._dest_position_y + "';\r\n";
            html_text += "      var _dest_position_char_space = '" + PdfParam._dest_position_char_space + "';\r\n";
            html_text += "      var _dest_position_font = '" + PdfParam._dest_position_font + "';\r\n";
            html_text += "      var _dest_position_size = '" + PdfParam._dest_position_size + "';\r\n";
            // Arrays are written unquoted between brackets, so ParamIntJoin must produce text that
            // is valid as array elements. dest_config_set reads indexes 0 to 4. A missing entry is
            // undefined, and undefined == 0 is false, so that slot's checkbox would show as
            // ticked.
            html_text += "      var _dest_name_flag_ary = [ " + PdfParam.ParamIntJoin( PdfParam._dest_name_flag_ary ) + " ];\r\n";
            // Surname-row X for each name slot. Element i fills dest_name_a_i_x_txt; for example,
            // element 2 goes to dest_name_a_2_x_txt in the block labelled 氏名(3).
            html_text += "      var _dest_name_a_x_ary = [ " + PdfParam.ParamDblJoin( PdfParam._dest_name_a_x_ary ) + " ];\r\n";
            // Surname-row Y for each slot. In the markup, only the surname row has a Y box.
            html_text += "      var _dest_name_a_y_ary = [ " + PdfParam.ParamDblJoin( PdfParam._dest_name_a_y_ary ) + " ];\r\n";
            // Spacing for the surname row uses the same index mapping: element i fills
            // dest_name_a_i_char_space_txt.
            html_text += "      var _dest_name_a_char_space_ary = [ " + PdfParam.ParamDblJoin( PdfParam._dest_name_a_char_space_ary ) + " ];\r\n";
            // Given-name start positions, one per slot, shown in the box labelled 開始位置 on each
            // block's 名 row.
            html_text += "      var _dest_name_b_x_ary = [ " + PdfParam.ParamDblJoin( PdfParam._dest_name_b_x_ary ) + " ];\r\n";
            html_text += "      var _dest_name_b_y_ary = [ " + PdfParam.ParamDblJoin( PdfParam._dest_name_b_y_ary ) + " ];\r\n";
            // Given-name spacing. Element i fills dest_name_b_i_char_space_txt in
            // dest_config_set's name loop.
            html_text += "      var _dest_name_b_char_space_ary = [ " + PdfParam.ParamDblJoin( PdfParam._dest_name_b_char_space_ary ) + " ];\r\n";
            // Honorific start positions, one per slot, shown on the 敬称 row of each name block.
            html_text += "      var _dest_name_c_x_ary = [ " + PdfParam.ParamDblJoin( PdfParam._dest_name_c_x_ary ) + " ];\r\n";
            html_text += "      var _dest_name_c_y_ary = [ " + PdfParam.ParamDblJoin( PdfParam._dest_name_c_y_ary ) + " ];\r\n";
            // Honorific spacing. Element i fills dest_name_c_i_char_space_txt.
            html_text += "      var _dest_name_c_char_space_ary = [ " + PdfParam.ParamDblJoin( PdfParam._dest_name_c_char_space_ary ) + " ];\r\n";
            // Font names come through ParamStrJoin. dest_config_set calls .replace on each
            // element, so all five must be script strings; otherwise that call throws and the
            // fields after it stay empty.
            html_text += "      var _dest_name_font_ary = [ " + PdfParam.ParamStrJoin( PdfParam._dest_name_font_ary ) + " ];\r\n";
            // Sizes come through ParamIntJoin, so they start as numbers. dest_chg later stores the
            // size box's text, so after edits an array can mix numbers and strings.
            html_text += "      var _dest_name_size_ary = [ " + PdfParam.ParamIntJoin( PdfParam._dest_name_size_ary ) + " ];\r\n";
            // Seven X positions, one per postal-code digit. Indexes 0 to 6 run left to right,
            // matching the columns labelled 1桁目 to 7桁目.
            html_text += "      var _dest_code_pos_x_ary = [ " + PdfParam.ParamDblJoin( PdfParam._dest_code_pos_x_ary ) + " ];\r\n";
            // One Y shared by all seven digits, so changing it moves the whole row of digits up or
            // down together.
            html_text += "      var _dest_code_pos_y = '" + PdfParam._dest_code_pos_y + "';\r\n";
            html_text += "      var _dest_code_font = '" + PdfParam._dest_code_font + "';\r\n";
            // Digit size in points, edited in an enabled box that is never disabled, because the
            // postal-code block has no checkbox.
            html_text += "      var _dest_code_size = '" + PdfParam._dest_code_size + "';\r\n";
            // Box flag. When it equals 0, dest_config_set disables every element of class
            // dest_code_rect, and that group includes the box colour picker.
            html_text += "      var _dest_code_rect_flag = '" + PdfParam._dest_code_rect_flag + "';\r\n";
            // Seven box X positions, separate from the digit X array, so a digit and its box can
            // be moved independently.
            html_text += "      var _dest_code_rect_pos_x_ary = [ " + PdfParam.ParamDblJoin( PdfParam._dest_code_rect_pos_x_ary ) + " ];\r\n";
            // One Y for all seven boxes, moved only with the down/up pair in the box table.
            html_text += "      var _dest_code_rect_pos_y = '" + PdfParam._dest_code_rect_pos_y + "';\r\n";
            // One width and one height shared by all seven boxes, each changed with its own
            // minus/plus pair.
            html_text += "      var _dest_code_rect_w = '" + PdfParam._dest_code_rect_w + "';\r\n";
            html_text += "      var _dest_code_rect_h = '" + PdfParam._dest_code_rect_h + "';\r\n";
            // Two line widths. The markup labels them as the line thickness of the left box (左枠)
            // and of the right box (右枠).
            html_text += "      var _dest_code_rect1_border_w = '" + PdfParam._dest_code_rect1_border_w + "';\r\n";
            html_text += "      var _dest_code_rect2_border_w = '" + PdfParam._dest_code_rect2_border_w + "';\r\n";
            // Goes into an input of type color. The browser accepts only #rrggbb there; on
            // assignment, any other text becomes #000000.
            html_text += "      var _dest_code_rect_color = '" + PdfParam._dest_code_rect_color + "';\r\n";

            // Open/close handler for the panel button. The icon is the only state: a src
            // containing open.png means the panel is closed, so it gets built; any other src means
            // it is open, so it is emptied.
            html_text += "      function dest_config_btn_clk() {\r\n";
            // All four config icons are fetched so that opening this panel can set the other three
            // back to open.png. Only this button then shows the close icon.
            html_text += "          var base_config_btn_img = document.getElementById( 'base_config_btn_img' );\r\n";
            html_text += "          var dest_config_btn_img = document.getElementById( 'dest_config_btn_img' );\r\n";
            html_text += "          var from_config_btn_img = document.getElementById( 'from_config_btn_img' );\r\n";
            html_text += "          var back_config_btn_img = document.getElementById( 'back_config_btn_img' );\r\n";
            // src returns the resolved absolute URL, so indexOf finds the file name at its end.
            // close.png does not contain the text open.png, so the two states can never match the
            // same test.
            html_text += "          if (dest_config_btn_img.src.indexOf('open.png') >= 0) {\r\n";
            // The icon is flipped first, so the next click on this button takes the else branch
            // and empties the panel.
            html_text += "              dest_config_btn_img.src = './img/close.png';\r\n";
            // The other icons are reset because base_config_div is about to hold this panel's
            // markup instead of theirs.
            html_text += "              base_config_btn_img.src = './img/open.png';\r\n";
            html_text += "              from_config_btn_img.src = './img/open.png';\r\n";
            html_text += "              back_config_btn_img.src = './img/open.png';\r\n";
            // The whole panel is collected in div_str and assigned once. The browser parses it in
            // one step, so every control exists by the time dest_config_set looks it up.
            html_text += "              var div_str = '<div style=\"padding:20px; font-size:small; line-height:0.5em;\">';\r\n";
            html_text += "                  div_str += '<span style=\"color:royalblue;\">宛先設定</span><br><br>';\r\n";
            // The box has a fixed height of 630px and overflow:auto, so the long list of sections
            // scrolls inside it instead of making the page taller.
            html_text += "                  div_str += '<div class =\"set_area_div\" style=\"width:100%; height:630px; padding:10px; overflow:auto;\">';\r\n";
            // The first section holds the text colour and the alpha percentage (文字色と透明度), which
            // apply to the recipient text as a whole.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">文字色と透明度</span>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // Quoting spans three levels. The C# text \\' becomes \' in the script source. Inside
            // the single-quoted script string that becomes a plain ', so the attribute ends up
            // reading onchange="dest_chg( 'dest_color_txt' );".
            html_text += "                          div_str += '色 <input type=\"color\" id=\"dest_color_txt\" onchange=\"dest_chg( \\'dest_color_txt\\' );\">';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // One of the few boxes the user types into. Each input event removes the first run of
            // non-digits, so typing '5x' leaves '5'. maxlength caps the text at three digits, 999
            // at most. dest_chg sees the value only on change, that is, after an edit when focus
            // leaves or Enter is pressed.
            html_text += "                          div_str += '透明度 <input type=\"text\" id=\"dest_alpha_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"dest_chg( \\'dest_alpha_txt\\' );\">%';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // The address section (住所) has no show/hide checkbox, so none of its controls carry a
            // group class and nothing here is ever toggled.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">住所</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // Both radios share the name dest_adr_home_or_company, so checking one clears the
            // other. Both pass that name rather than their own id, and dest_chg decides by whether
            // dest_adr_home is checked. The checked attribute here is only the default;
            // dest_config_set overrides it.
            html_text += "                      div_str += '<input type=\"radio\" id=\"dest_adr_home\" name=\"dest_adr_home_or_company\" checked onchange=\"dest_chg( \\'dest_adr_home_or_company\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"dest_adr_home\">自宅</label>';\r\n";
            html_text += "                      div_str += '&emsp;';\r\n";
            // The id is spelled dest_adr_campany here and in dest_config_set, and both must keep
            // that exact spelling for getElementById to find the element.
            html_text += "                      div_str += '<input type=\"radio\" id=\"dest_adr_campany\" name=\"dest_adr_home_or_company\" onchange=\"dest_chg( \\'dest_adr_home_or_company\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"dest_adr_campany\">会社</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // The X box is disabled and carries class disable rather than a group class, so no
            // checkbox ever enables it. Its text changes only when dest_x_y_btn_clk runs for
            // dest_adr_x_txt.
            html_text += "                          div_str += '位置 X <input class=\"disable\" type=\"text\" id=\"dest_adr_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // The Y box works like X, paired with the down and up arrows that pass D and U.
            html_text += "                          div_str += 'Y <input class=\"disable\" type=\"text\" id=\"dest_adr_y_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // An inline onclick runs inside a function whose first argument is the event, so
            // arguments[0] forwards the click event to dest_x_y_btn_clk and on to
            // x_y_btn_clk_sub1. These address buttons carry no class, so they are always
            // clickable.
            html_text += "                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_adr_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_adr_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            // Vertical moves pass D and U instead of L and R: the down arrow sends D and the up
            // arrow sends U, both for dest_adr_y_txt.
            html_text += "                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_adr_y_txt\\', \\'D\\', arguments[0]);\"><img src=\"./img/arrow_d.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_adr_y_txt\\', \\'U\\', arguments[0]);\"><img src=\"./img/arrow_u.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Character spacing for the address line, shown in a disabled box that only its
            // minus/plus buttons update.
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_adr_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // The minus and plus images reuse the L and R codes of the horizontal arrows, so
            // x_y_btn_clk_sub1 receives a spacing field exactly as it receives an X field.
            html_text += "                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_adr_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_adr_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // The select passes its own id to dest_chg, which compares ids literally. Renaming the
            // id here means renaming the matching dest_chg branch and the lookup in
            // dest_config_set as well.
            html_text += "                          div_str += 'フォント <select id=\"dest_adr_font_sel\" style=\"width:100px;\" onchange=\"dest_chg( \\'dest_adr_font_sel\\' );\">';\r\n";
            // FONT_LIST_OPTION_STR is joined in at C# time, inside a single-quoted script literal,
            // so it must contain no single quote, backslash or line break. The same list is
            // repeated in all nine font selects.
            html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
            html_text += "                          div_str += '</select>';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // The address size box has no group class because the address block cannot be hidden,
            // so it stays enabled in every state.
            html_text += "                          div_str += '<input type=\"text\" id=\"dest_adr_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"dest_chg( \\'dest_adr_size_txt\\' );\">pt';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            // Second-line start position for the address, changed only with the minus/plus pair
            // below and saved as _dest_adr_margin.
            html_text += "                          div_str += '2行目開始位置 <input class=\"disable\" type=\"text\" id=\"dest_adr_margin_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_adr_margin_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_adr_margin_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // The company section (会社名). From here on, each optional block adds a checkbox and
            // tags its buttons, font select and size box with a class named after the block.
            // dest_config_set and dest_chg use that class to switch the group on and off together.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">会社名</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // The checkbox itself carries no class, so disabling the dest_company group never
            // disables the one control that can enable it again.
            html_text += "                      div_str += '<input type=\"checkbox\" id=\"dest_company_chk\" onchange=\"dest_chg( \\'dest_company_chk\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"dest_company_chk\">表示する</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // Not in class dest_company: the position and spacing boxes stay disabled in every
            // state, and only their buttons follow the checkbox.
            html_text += "                          div_str += '位置 X <input class=\"disable\" type=\"text\" id=\"dest_company_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += 'Y <input class=\"disable\" type=\"text\" id=\"dest_company_y_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Tagged dest_company, so querySelectorAll('.dest_company') collects these buttons. A
            // disabled button receives no clicks, so the company position cannot move while the
            // company name is set to hidden.
            html_text += "                          div_str += '<button class=\"dest_company\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_company_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_company\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_company_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_company\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_company_y_txt\\', \\'D\\', arguments[0]);\"><img src=\"./img/arrow_d.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_company\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_company_y_txt\\', \\'U\\', arguments[0]);\"><img src=\"./img/arrow_u.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Company character spacing, read-only like the position boxes and changed only
            // through the two buttons below.
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_company_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_company\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_company_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_company\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_company_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // The font select is in the group too, so unticking the checkbox also blocks font
            // changes for the company line.
            html_text += "                          div_str += 'フォント <select class=\"dest_company\" id=\"dest_company_font_sel\" style=\"width:100px;\" onchange=\"dest_chg( \\'dest_company_font_sel\\' );\">';\r\n";
            html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
            html_text += "                          div_str += '</select>';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // When the group is disabled, this size box accepts no typing, so no change reaches
            // dest_chg.
            html_text += "                          div_str += '<input class=\"dest_company\" type=\"text\" id=\"dest_company_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"dest_chg( \\'dest_company_size_txt\\' );\">pt';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // The department block (所属) copies the company block, with dest_belong in every id,
            // class and variable name.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">所属</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // Its checkbox reaches the dest_belong_chk branch of dest_chg, which sets
            // _dest_belong_flag to 1 or 0 and toggles class dest_belong.
            html_text += "                      div_str += '<input type=\"checkbox\" id=\"dest_belong_chk\" onchange=\"dest_chg( \\'dest_belong_chk\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"dest_belong_chk\">表示する</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // The position boxes stay disabled whatever the checkbox says. dest_config_set fills
            // them from _dest_belong_x and _dest_belong_y.
            html_text += "                          div_str += '位置 X <input class=\"disable\" type=\"text\" id=\"dest_belong_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += 'Y <input class=\"disable\" type=\"text\" id=\"dest_belong_y_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Four arrows, all in class dest_belong: L and R move dest_belong_x_txt, and D and U
            // move dest_belong_y_txt.
            html_text += "                          div_str += '<button class=\"dest_belong\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_belong_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_belong\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_belong_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_belong\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_belong_y_txt\\', \\'D\\', arguments[0]);\"><img src=\"./img/arrow_d.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_belong\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_belong_y_txt\\', \\'U\\', arguments[0]);\"><img src=\"./img/arrow_u.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_belong_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Spacing buttons for the department line, in the group, so they go dead when the
            // department is hidden.
            html_text += "                          div_str += '<button class=\"dest_belong\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_belong_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_belong\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_belong_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Font select for the department line, read back through dest_chg's
            // dest_belong_font_sel branch.
            html_text += "                          div_str += 'フォント <select class=\"dest_belong\" id=\"dest_belong_font_sel\" style=\"width:100px;\" onchange=\"dest_chg( \\'dest_belong_font_sel\\' );\">';\r\n";
            html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
            html_text += "                          div_str += '</select>';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Department size box, in the group and typed into directly.
            html_text += "                          div_str += '<input class=\"dest_belong\" type=\"text\" id=\"dest_belong_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"dest_chg( \\'dest_belong_size_txt\\' );\">pt';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // The title block (役職), the same structure again, keyed on dest_position.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">役職</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // The checkbox drives _dest_position_flag through dest_chg and the enabled state of
            // every dest_position element.
            html_text += "                      div_str += '<input type=\"checkbox\" id=\"dest_position_chk\" onchange=\"dest_chg( \\'dest_position_chk\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"dest_position_chk\">表示する</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // Read-only position boxes for the title, filled from _dest_position_x and
            // _dest_position_y.
            html_text += "                          div_str += '位置 X <input class=\"disable\" type=\"text\" id=\"dest_position_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += 'Y <input class=\"disable\" type=\"text\" id=\"dest_position_y_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Arrows for the title, all in class dest_position, so they are disabled together with
            // the font select and the size box.
            html_text += "                          div_str += '<button class=\"dest_position\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_position_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_position\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_position_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_position\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_position_y_txt\\', \\'D\\', arguments[0]);\"><img src=\"./img/arrow_d.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_position\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_position_y_txt\\', \\'U\\', arguments[0]);\"><img src=\"./img/arrow_u.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_position_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Spacing buttons for the title. They call dest_x_y_btn_clk with
            // dest_position_char_space_txt, which writes _dest_position_char_space.
            html_text += "                          div_str += '<button class=\"dest_position\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_position_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_position\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_position_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Title font select, matched by id in dest_chg's dest_position_font_sel branch.
            html_text += "                          div_str += 'フォント <select class=\"dest_position\" id=\"dest_position_font_sel\" style=\"width:100px;\" onchange=\"dest_chg( \\'dest_position_font_sel\\' );\">';\r\n";
            html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
            html_text += "                          div_str += '</select>';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Title size box, saved to _dest_position_size when it changes.
            html_text += "                          div_str += '<input class=\"dest_position\" type=\"text\" id=\"dest_position_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"dest_chg( \\'dest_position_size_txt\\' );\">pt';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // The first name block. Labels count from 1, but every id, class and array index
            // counts from 0, so 氏名(1) is slot 0 and 氏名(5) is slot 4.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">氏名(1)</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // dest_name_0_chk controls class dest_name_0. dest_chg has a separate branch for each
            // slot, so a sixth block would need a new branch there and a higher loop bound in
            // dest_config_set.
            html_text += "                      div_str += '<input type=\"checkbox\" id=\"dest_name_0_chk\" onchange=\"dest_chg( \\'dest_name_0_chk\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"dest_name_0_chk\">表示する</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // The surname row (氏), the only row of a name block with both an X and a Y box.
            html_text += "                          div_str += '氏&emsp;';\r\n";
            // Filled from _dest_name_a_x_ary[0] by the first pass of dest_config_set's name loop.
            html_text += "                          div_str += '位置 X <input class=\"disable\" type=\"text\" id=\"dest_name_a_0_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += 'Y <input class=\"disable\" type=\"text\" id=\"dest_name_a_0_y_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Every button, the font select and the size box of this block share class
            // dest_name_0. The three rows have no classes of their own, so one checkbox switches
            // all of them together.
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_0_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_0_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_0_y_txt\\', \\'D\\', arguments[0]);\"><img src=\"./img/arrow_d.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_0_y_txt\\', \\'U\\', arguments[0]);\"><img src=\"./img/arrow_u.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Surname spacing for slot 0, updated through dest_x_y_btn_clk into
            // _dest_name_a_char_space_ary[0].
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_a_0_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_0_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_0_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            // The given-name row (名) has a start position and spacing but no Y box, so
            // dest_config_set fills only dest_name_b_0_x_txt and dest_name_b_0_char_space_txt
            // here.
            html_text += "                          div_str += '名&emsp;';\r\n";
            html_text += "                          div_str += '開始位置 <input class=\"disable\" type=\"text\" id=\"dest_name_b_0_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // The minus/plus pair sends L and R for dest_name_b_0_x_txt, and the result is stored
            // at _dest_name_b_x_ary[0].
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_0_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_0_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Given-name spacing for slot 0, with its own minus/plus pair just below.
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_b_0_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_0_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_0_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            // The honorific row (敬称) uses the same layout as the given-name row, with c in place
            // of b in every id.
            html_text += "                          div_str += '敬称&emsp;';\r\n";
            // Filled from _dest_name_c_x_ary[0]. Like every position box, it is disabled and
            // changes only through the buttons next to it.
            html_text += "                          div_str += '開始位置 <input class=\"disable\" type=\"text\" id=\"dest_name_c_0_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_0_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_0_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_c_0_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_0_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_0\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_0_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // One font select and one size box per name block, shared by all three rows, mapped to
            // _dest_name_font_ary[0] and _dest_name_size_ary[0].
            html_text += "                          div_str += 'フォント <select class=\"dest_name_0\" id=\"dest_name_0_font_sel\" style=\"width:100px;\" onchange=\"dest_chg( \\'dest_name_0_font_sel\\' );\">';\r\n";
            html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
            html_text += "                          div_str += '</select>';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // The size box reaches dest_chg as dest_name_0_size_txt, which calls gen_cal with
            // index 0.
            html_text += "                          div_str += '<input class=\"dest_name_0\" type=\"text\" id=\"dest_name_0_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"dest_chg( \\'dest_name_0_size_txt\\' );\">pt';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // The second name block: label 氏名(2), slot 1, and ids and classes ending in _1.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">氏名(2)</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // dest_name_1_chk switches class dest_name_1 and sets _dest_name_flag_ary[1].
            html_text += "                      div_str += '<input type=\"checkbox\" id=\"dest_name_1_chk\" onchange=\"dest_chg( \\'dest_name_1_chk\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"dest_name_1_chk\">表示する</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            html_text += "                          div_str += '氏&emsp;';\r\n";
            // Slot 1 surname X, filled from _dest_name_a_x_ary[1].
            html_text += "                          div_str += '位置 X <input class=\"disable\" type=\"text\" id=\"dest_name_a_1_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += 'Y <input class=\"disable\" type=\"text\" id=\"dest_name_a_1_y_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Buttons tagged dest_name_1. For example, the left arrow here becomes
            // _dest_name_a_x_ary[1] and gen_cal index 1.
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_1_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_1_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_1_y_txt\\', \\'D\\', arguments[0]);\"><img src=\"./img/arrow_d.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_1_y_txt\\', \\'U\\', arguments[0]);\"><img src=\"./img/arrow_u.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_a_1_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_1_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_1_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            html_text += "                          div_str += '名&emsp;';\r\n";
            // Slot 1 given-name start, filled from _dest_name_b_x_ary[1].
            html_text += "                          div_str += '開始位置 <input class=\"disable\" type=\"text\" id=\"dest_name_b_1_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_1_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_1_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_b_1_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_1_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_1_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            html_text += "                          div_str += '敬称&emsp;';\r\n";
            // Slot 1 honorific start, filled from _dest_name_c_x_ary[1].
            html_text += "                          div_str += '開始位置 <input class=\"disable\" type=\"text\" id=\"dest_name_c_1_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_1_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_1_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_c_1_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_1_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_1\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_1_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Slot 1 font select. Its value goes to _dest_name_font_ary[1] as the option reads.
            html_text += "                          div_str += 'フォント <select class=\"dest_name_1\" id=\"dest_name_1_font_sel\" style=\"width:100px;\" onchange=\"dest_chg( \\'dest_name_1_font_sel\\' );\">';\r\n";
            html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
            html_text += "                          div_str += '</select>';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Slot 1 size, stored at _dest_name_size_ary[1] and sent with index 1.
            html_text += "                          div_str += '<input class=\"dest_name_1\" type=\"text\" id=\"dest_name_1_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"dest_chg( \\'dest_name_1_size_txt\\' );\">pt';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // The third name block: label 氏名(3), slot 2.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">氏名(3)</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // dest_name_2_chk toggles class dest_name_2, and the flag lands at index 2 of
            // _dest_name_flag_ary.
            html_text += "                      div_str += '<input type=\"checkbox\" id=\"dest_name_2_chk\" onchange=\"dest_chg( \\'dest_name_2_chk\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"dest_name_2_chk\">表示する</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            html_text += "                          div_str += '氏&emsp;';\r\n";
            // Slot 2 surname X, filled from _dest_name_a_x_ary[2].
            html_text += "                          div_str += '位置 X <input class=\"disable\" type=\"text\" id=\"dest_name_a_2_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += 'Y <input class=\"disable\" type=\"text\" id=\"dest_name_a_2_y_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Arrow buttons for slot 2. Their ids carry _2_, which is what routes them to the
            // index-2 branches of dest_x_y_btn_clk.
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_2_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_2_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_2_y_txt\\', \\'D\\', arguments[0]);\"><img src=\"./img/arrow_d.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_2_y_txt\\', \\'U\\', arguments[0]);\"><img src=\"./img/arrow_u.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_a_2_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_2_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_2_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            html_text += "                          div_str += '名&emsp;';\r\n";
            // Slot 2 given-name start, filled from _dest_name_b_x_ary[2].
            html_text += "                          div_str += '開始位置 <input class=\"disable\" type=\"text\" id=\"dest_name_b_2_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_2_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_2_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_b_2_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_2_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_2_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            html_text += "                          div_str += '敬称&emsp;';\r\n";
            // Slot 2 honorific start, filled from _dest_name_c_x_ary[2].
            html_text += "                          div_str += '開始位置 <input class=\"disable\" type=\"text\" id=\"dest_name_c_2_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_2_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_2_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_c_2_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_2_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_2\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_2_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Slot 2 font select, handled by dest_chg's dest_name_2_font_sel branch.
            html_text += "                          div_str += 'フォント <select class=\"dest_name_2\" id=\"dest_name_2_font_sel\" style=\"width:100px;\" onchange=\"dest_chg( \\'dest_name_2_font_sel\\' );\">';\r\n";
            html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
            html_text += "                          div_str += '</select>';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Slot 2 size, stored at _dest_name_size_ary[2].
            html_text += "                          div_str += '<input class=\"dest_name_2\" type=\"text\" id=\"dest_name_2_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"dest_chg( \\'dest_name_2_size_txt\\' );\">pt';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // The fourth name block: label 氏名(4), slot 3.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">氏名(4)</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // dest_name_3_chk toggles class dest_name_3.
            html_text += "                      div_str += '<input type=\"checkbox\" id=\"dest_name_3_chk\" onchange=\"dest_chg( \\'dest_name_3_chk\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"dest_name_3_chk\">表示する</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            html_text += "                          div_str += '氏&emsp;';\r\n";
            // Slot 3 surname X, filled from _dest_name_a_x_ary[3].
            html_text += "                          div_str += '位置 X <input class=\"disable\" type=\"text\" id=\"dest_name_a_3_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += 'Y <input class=\"disable\" type=\"text\" id=\"dest_name_a_3_y_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Slot 3 arrows, in class dest_name_3 so the checkbox can disable them.
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_3_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_3_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_3_y_txt\\', \\'D\\', arguments[0]);\"><img src=\"./img/arrow_d.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_3_y_txt\\', \\'U\\', arguments[0]);\"><img src=\"./img/arrow_u.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_a_3_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_3_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_3_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            html_text += "                          div_str += '名&emsp;';\r\n";
            // Slot 3 given-name start, filled from _dest_name_b_x_ary[3].
            html_text += "                          div_str += '開始位置 <input class=\"disable\" type=\"text\" id=\"dest_name_b_3_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_3_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_3_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_b_3_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_3_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_3_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            html_text += "                          div_str += '敬称&emsp;';\r\n";
            // Slot 3 honorific start, filled from _dest_name_c_x_ary[3].
            html_text += "                          div_str += '開始位置 <input class=\"disable\" type=\"text\" id=\"dest_name_c_3_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_3_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_3_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_c_3_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_3_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_3\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_3_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Slot 3 font select, saved to _dest_name_font_ary[3].
            html_text += "                          div_str += 'フォント <select class=\"dest_name_3\" id=\"dest_name_3_font_sel\" style=\"width:100px;\" onchange=\"dest_chg( \\'dest_name_3_font_sel\\' );\">';\r\n";
            html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
            html_text += "                          div_str += '</select>';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Slot 3 size, sent to gen_cal with index 3.
            html_text += "                          div_str += '<input class=\"dest_name_3\" type=\"text\" id=\"dest_name_3_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"dest_chg( \\'dest_name_3_size_txt\\' );\">pt';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // The fifth and last name block: label 氏名(5), slot 4. dest_config_set's loop bound of
            // 5 stops at this slot.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">氏名(5)</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // dest_name_4_chk toggles class dest_name_4 and sets _dest_name_flag_ary[4].
            html_text += "                      div_str += '<input type=\"checkbox\" id=\"dest_name_4_chk\" onchange=\"dest_chg( \\'dest_name_4_chk\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"dest_name_4_chk\">表示する</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            html_text += "                          div_str += '氏&emsp;';\r\n";
            // Slot 4 surname X, filled from _dest_name_a_x_ary[4].
            html_text += "                          div_str += '位置 X <input class=\"disable\" type=\"text\" id=\"dest_name_a_4_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += 'Y <input class=\"disable\" type=\"text\" id=\"dest_name_a_4_y_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Slot 4 arrows, in class dest_name_4.
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_4_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_4_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_4_y_txt\\', \\'D\\', arguments[0]);\"><img src=\"./img/arrow_d.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_4_y_txt\\', \\'U\\', arguments[0]);\"><img src=\"./img/arrow_u.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_a_4_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_4_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_a_4_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            html_text += "                          div_str += '名&emsp;';\r\n";
            // Slot 4 given-name start, filled from _dest_name_b_x_ary[4].
            html_text += "                          div_str += '開始位置 <input class=\"disable\" type=\"text\" id=\"dest_name_b_4_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_4_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_4_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_b_4_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_4_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_b_4_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            html_text += "                          div_str += '敬称&emsp;';\r\n";
            // Slot 4 honorific start, filled from _dest_name_c_x_ary[4].
            html_text += "                          div_str += '開始位置 <input class=\"disable\" type=\"text\" id=\"dest_name_c_4_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_4_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_4_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            html_text += "                          div_str += '文字間隔 <input class=\"disable\" type=\"text\" id=\"dest_name_c_4_char_space_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_4_char_space_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_name_4\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_name_c_4_char_space_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Slot 4 font select, handled by the dest_name_4_font_sel branch.
            html_text += "                          div_str += 'フォント <select class=\"dest_name_4\" id=\"dest_name_4_font_sel\" style=\"width:100px;\" onchange=\"dest_chg( \\'dest_name_4_font_sel\\' );\">';\r\n";
            html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
            html_text += "                          div_str += '</select>';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Slot 4 size, stored at _dest_name_size_ary[4] and sent with index 4.
            html_text += "                          div_str += '<input class=\"dest_name_4\" type=\"text\" id=\"dest_name_4_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"dest_chg( \\'dest_name_4_size_txt\\' );\">pt';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // The postal-code section (郵便番号) has no checkbox and no group class, so its buttons,
            // font select and size box are always enabled.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">郵便番号</span>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // A two-row table. The first row labels the columns and the second holds the boxes, so
            // both rows must keep the same cell order for labels to sit above their boxes.
            html_text += "                          div_str += '<table>';\r\n";
            html_text += "                              div_str += '<tr>';\r\n";
            html_text += "                                  div_str += '<td>';\r\n";
            // 左から means "from the left", the reading order of the digit columns that follow.
            html_text += "                                      div_str += '左から';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&ensp;';\r\n";
            html_text += "                                      div_str += '1桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '2桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '3桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '4桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '5桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '6桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '7桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            // Two empty header cells sit above the Y label and Y box of the row below, giving both
            // rows ten cells.
            html_text += "                                  div_str += '<td>';\r\n";
            html_text += "                                      div_str += '';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>';\r\n";
            html_text += "                                      div_str += '';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                              div_str += '</tr>';\r\n";
            html_text += "                              div_str += '<tr>';\r\n";
            html_text += "                                  div_str += '<td>';\r\n";
            // Row label for the X boxes, in mm.
            html_text += "                                      div_str += '位置 X<br><br>(mm)';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&ensp;';\r\n";
            // The first digit cell starts with &ensp; while the later ones use &emsp;, so the gap
            // before the first column is narrower. Filled from _dest_code_pos_x_ary[0].
            html_text += "                                      div_str += ' <input class=\"disable\" type=\"text\" id=\"dest_code_pos_0_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&ensp;';\r\n";
            // No class, so these arrows are never disabled. Each digit has only L and R, because
            // all digits share one Y.
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_0_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_0_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Second digit X, filled from _dest_code_pos_x_ary[1].
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_pos_1_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_1_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_1_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Third digit X, element 2.
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_pos_2_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_2_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_2_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Fourth digit X, element 3.
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_pos_3_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_3_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_3_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Fifth digit X, element 4.
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_pos_4_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_4_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_4_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Sixth digit X, element 5.
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_pos_5_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_5_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_5_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Seventh digit X, element 6, the last index that dest_config_set's loop of 7 reaches.
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_pos_6_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_6_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_6_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>';\r\n";
            // The Y label sits in the ninth cell of the row, under the first empty header cell.
            html_text += "                                      div_str += '&emsp;&emsp;位置 Y<br><br>&emsp;&emsp;(mm)';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&ensp;';\r\n";
            // The single Y box for all digits, filled from _dest_code_pos_y.
            html_text += "                                      div_str += ' <input class=\"disable\" type=\"text\" id=\"dest_code_pos_y_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&ensp;';\r\n";
            // D and U for the shared digit Y, handled by dest_x_y_btn_clk's dest_code_pos_y_txt
            // branch.
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_y_txt\\', \\'D\\', arguments[0]);\"><img src=\"./img/arrow_d.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_pos_y_txt\\', \\'U\\', arguments[0]);\"><img src=\"./img/arrow_u.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                              div_str += '</tr>';\r\n";
            html_text += "                          div_str += '</table>';\r\n";
            html_text += "                          div_str += '<br>';\r\n";
            // Digit font select, without a group class, so it stays enabled in every state.
            html_text += "                          div_str += 'フォント <select id=\"dest_code_font_sel\" style=\"width:100px;\" onchange=\"dest_chg( \\'dest_code_font_sel\\' );\">';\r\n";
            html_text += "                              div_str += '" + Program.FONT_LIST_OPTION_STR + "';\r\n";
            html_text += "                          div_str += '</select>';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            // Digit size box, saved to _dest_code_size when it changes.
            html_text += "                          div_str += '<input type=\"text\" id=\"dest_code_size_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\" onchange=\"dest_chg( \\'dest_code_size_txt\\' );\">pt';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br>';\r\n";
            // The postal-code box section (郵便番号枠). It has its own checkbox, so its controls belong
            // to class dest_code_rect.
            html_text += "                      div_str += '<span style=\"color:royalblue;\">郵便番号枠</span>';\r\n";
            html_text += "                      div_str += '&emsp;&emsp;';\r\n";
            // Unticking this sets _dest_code_rect_flag to 0 and disables the group, but leaves the
            // checkbox itself usable.
            html_text += "                      div_str += '<input type=\"checkbox\" id=\"dest_code_rect_chk\" onchange=\"dest_chg( \\'dest_code_rect_chk\\' );\">';\r\n";
            html_text += "                      div_str += '<label for=\"dest_code_rect_chk\">表示する</label>';\r\n";
            html_text += "                      div_str += '<div style=\"margin-top:5px; padding:10px; border:thin inset silver; border-radius:5px;\">';\r\n";
            // The same ten-cell, two-row table as the digits, so box columns line up under the
            // digit columns on screen.
            html_text += "                          div_str += '<table>';\r\n";
            html_text += "                              div_str += '<tr>';\r\n";
            html_text += "                                  div_str += '<td>';\r\n";
            html_text += "                                      div_str += '左から';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&ensp;';\r\n";
            html_text += "                                      div_str += '1桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '2桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '3桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '4桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '5桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '6桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            html_text += "                                      div_str += '7桁目';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>';\r\n";
            html_text += "                                      div_str += '';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>';\r\n";
            html_text += "                                      div_str += '';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                              div_str += '</tr>';\r\n";
            html_text += "                              div_str += '<tr>';\r\n";
            html_text += "                                  div_str += '<td>';\r\n";
            html_text += "                                      div_str += '位置 X<br><br>(mm)';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&ensp;';\r\n";
            // First box X, filled from _dest_code_rect_pos_x_ary[0].
            html_text += "                                      div_str += ' <input class=\"disable\" type=\"text\" id=\"dest_code_rect_pos_0_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&ensp;';\r\n";
            // Box arrows carry class dest_code_rect, unlike the digit arrows, so they lock when
            // the boxes are hidden.
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_0_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_0_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Second box X, element 1.
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_rect_pos_1_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_1_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_1_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Third box X, element 2.
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_rect_pos_2_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_2_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_2_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Fourth box X, element 3.
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_rect_pos_3_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_3_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_3_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Fifth box X, element 4.
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_rect_pos_4_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_4_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_4_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Sixth box X, element 5.
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_rect_pos_5_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_5_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_5_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&emsp;';\r\n";
            // Seventh box X, element 6.
            html_text += "                                      div_str += '<input class=\"disable\" type=\"text\" id=\"dest_code_rect_pos_6_x_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&emsp;';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_6_x_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/arrow_l.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_6_x_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/arrow_r.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>';\r\n";
            html_text += "                                      div_str += '&emsp;&emsp;位置 Y<br><br>&emsp;&emsp;(mm)';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                                  div_str += '<td>&ensp;';\r\n";
            // The one Y for all seven boxes, filled from _dest_code_rect_pos_y.
            html_text += "                                      div_str += ' <input class=\"disable\" type=\"text\" id=\"dest_code_rect_pos_y_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">';\r\n";
            html_text += "                                      div_str += '<br>&ensp;';\r\n";
            // The D and U arrows for the box Y are in the group, so they also lock when the
            // checkbox is cleared.
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_y_txt\\', \\'D\\', arguments[0]);\"><img src=\"./img/arrow_d.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                      div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_pos_y_txt\\', \\'U\\', arguments[0]);\"><img src=\"./img/arrow_u.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                                  div_str += '</td>';\r\n";
            html_text += "                              div_str += '</tr>';\r\n";
            html_text += "                          div_str += '</table>';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            // Box width (枠の幅), shared by all seven boxes and changed with minus/plus.
            html_text += "                          div_str += '枠の幅 <input class=\"disable\" type=\"text\" id=\"dest_code_rect_w_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_w_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_w_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Box height (枠の高さ), also shared and changed the same way.
            html_text += "                          div_str += '枠の高さ <input class=\"disable\" type=\"text\" id=\"dest_code_rect_h_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_h_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect_h_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<br><br><br>';\r\n";
            // Line width for the box group labelled left (左枠). The value is saved to
            // _dest_code_rect1_border_w.
            html_text += "                          div_str += '左枠の線の太さ <input class=\"disable\" type=\"text\" id=\"dest_code_rect1_border_w_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect1_border_w_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect1_border_w_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // Line width for the box group labelled right (右枠). The value is saved to
            // _dest_code_rect2_border_w.
            html_text += "                          div_str += '右枠の線の太さ <input class=\"disable\" type=\"text\" id=\"dest_code_rect2_border_w_txt\" size=\"3\" maxlength=\"3\" style=\"text-align:center;\" disabled oninput=\"value = value.replace(/[^0-9]+/i,\\'\\');\">mm';\r\n";
            html_text += "                          div_str += '&emsp;';\r\n";
            html_text += "                          div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect2_border_w_txt\\', \\'L\\', arguments[0]);\"><img src=\"./img/minus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '<button class=\"dest_code_rect\" style=\"padding:0; border:none; background:transparent;\" onclick=\"dest_x_y_btn_clk(\\'dest_code_rect2_border_w_txt\\', \\'R\\', arguments[0]);\"><img src=\"./img/plus2.png\" style=\"display:block; vertical-align:middle;\" /></button> ';\r\n";
            html_text += "                          div_str += '&emsp;&emsp;';\r\n";
            // The colour picker is the only input in this section that carries class
            // dest_code_rect, so unticking the checkbox disables it together with the buttons.
            html_text += "                          div_str += '枠の色 <input class=\"dest_code_rect\" type=\"color\" id=\"dest_code_rect_color_txt\" onchange=\"dest_chg( \\'dest_code_rect_color_txt\\' );\">';\r\n";
            html_text += "                      div_str += '</div>';\r\n";
            html_text += "                      div_str += '<br><br><br>';\r\n";
            html_text += "                  div_str += '</div>';\r\n";
            html_text += "              div_str += '</div>';\r\n";
            // The markup must be assigned before dest_config_set runs. Otherwise getElementById
            // returns null and the first .value assignment throws. base_config_div is not declared
            // in this script, so it must already be reachable from the page's global scope.
            html_text += "              base_config_div.innerHTML = div_str;\r\n";
            // import_export_div is cleared whenever this panel opens or closes, and it must also
            // be globally reachable.
            html_text += "              import_export_div.innerHTML = '';\r\n";
            // Copies every script variable into the new controls and sets each group's enabled
            // state from its flag.
            html_text += "              dest_config_set();\r\n";
            html_text += "          } else {\r\n";
            // The close path: the icon goes back to open.png and both areas are emptied. The
            // variables keep their values, so reopening the panel shows the latest edits.
            html_text += "              dest_config_btn_img.src = './img/open.png';\r\n";
            html_text += "              base_config_div.innerHTML = '';\r\n";
            html_text += "              import_export_div.innerHTML = '';\r\n";
            html_text += "          }\r\n";
            html_text += "      } // -- dest_config_btn_clk\r\n";
            // Copies the variables into the panel's controls. It assumes dest_config_btn_clk has
            // just created all of them, since every lookup is used without a null check.
            html_text += "      function dest_config_set() {\r\n";
            html_text += "          var dest_color_txt = document.getElementById( 'dest_color_txt' );\r\n";
            // For a color input, any value that is not #rrggbb becomes #000000 when assigned, so
            // an unexpected stored colour shows as black instead of raising an error.
            html_text += "          dest_color_txt.value = _dest_color;\r\n";
            html_text += "          var dest_alpha_txt = document.getElementById( 'dest_alpha_txt' );\r\n";
            html_text += "          dest_alpha_txt.value = _dest_alpha;\r\n";
            // Loose comparison: '0', 0 and an empty string all count as home, and anything else as
            // company.
            html_text += "          if(_dest_adr_home_or_company == 0) {\r\n";
            html_text += "              var dest_adr_home = document.getElementById( 'dest_adr_home' );\r\n";
            html_text += "              dest_adr_home.checked = true;\r\n";
            html_text += "          } else {\r\n";
            html_text += "              var dest_adr_campany = document.getElementById( 'dest_adr_campany' );\r\n";
            html_text += "              dest_adr_campany.checked = true;\r\n";
            html_text += "          }\r\n";
            html_text += "          var dest_adr_x_txt = document.getElementById( 'dest_adr_x_txt' );\r\n";
            html_text += "          dest_adr_x_txt.value = _dest_adr_x;\r\n";
            html_text += "          var dest_adr_y_txt = document.getElementById( 'dest_adr_y_txt' );\r\n";
            html_text += "          dest_adr_y_txt.value = _dest_adr_y;\r\n";
            html_text += "          var dest_adr_margin_txt = document.getElementById( 'dest_adr_margin_txt' );\r\n";
            html_text += "          dest_adr_margin_txt.value = _dest_adr_margin;\r\n";
            html_text += "          var dest_adr_char_space_txt = document.getElementById( 'dest_adr_char_space_txt' );\r\n";
            html_text += "          dest_adr_char_space_txt.value = _dest_adr_char_space;\r\n";
            html_text += "          var dest_adr_font_sel = document.getElementById( 'dest_adr_font_sel' );\r\n";
            // The regex has no g flag, so only the first hyphen becomes three underscores. For
            // example, 'A-B-C' becomes 'A___B-C'. If no option has that value, the select ends up
            // with no selection.
            html_text += "          dest_adr_font_sel.value = _dest_adr_font.replace(/-/, '___');\r\n";
            html_text += "          var dest_adr_size_txt = document.getElementById( 'dest_adr_size_txt' );\r\n";
            html_text += "          dest_adr_size_txt.value = _dest_adr_size;\r\n";
            // var is function-scoped, so declaring chk and cls again later in this function reuses
            // the same two variables; each block overwrites them before use.
            html_text += "          var chk = document.getElementById( 'dest_company_chk' );\r\n";
            html_text += "          var cls = document.querySelectorAll( '.dest_company' );\r\n";
            // A flag of 0 clears the box and disables the group; any other value, including '1',
            // ticks it and enables the group.
            html_text += "          if(_dest_company_flag == 0) {\r\n";
            html_text += "              chk.checked = false;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "          } else {\r\n";
            html_text += "              chk.checked = true;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "          }\r\n";
            html_text += "          var dest_company_x_txt = document.getElementById( 'dest_company_x_txt' );\r\n";
            html_text += "          dest_company_x_txt.value = _dest_company_x;\r\n";
            html_text += "          var dest_company_y_txt = document.getElementById( 'dest_company_y_txt' );\r\n";
            html_text += "          dest_company_y_txt.value = _dest_company_y;\r\n";
            html_text += "          var dest_company_char_space_txt = document.getElementById( 'dest_company_char_space_txt' );\r\n";
            html_text += "          dest_company_char_space_txt.value = _dest_company_char_space;\r\n";
            html_text += "          var dest_company_font_sel = document.getElementById( 'dest_company_font_sel' );\r\n";
            html_text += "          dest_company_font_sel.value = _dest_company_font.replace(/-/, '___');\r\n";
            html_text += "          var dest_company_size_txt = document.getElementById( 'dest_company_size_txt' );\r\n";
            html_text += "          dest_company_size_txt.value = _dest_company_size;\r\n";
            // Department block: the same chk and cls variables, now pointed at dest_belong_chk and
            // class dest_belong.
            html_text += "          var chk = document.getElementById( 'dest_belong_chk' );\r\n";
            html_text += "          var cls = document.querySelectorAll( '.dest_belong' );\r\n";
            html_text += "          if(_dest_belong_flag == 0) {\r\n";
            html_text += "              chk.checked = false;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "          } else {\r\n";
            html_text += "              chk.checked = true;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "          }\r\n";
            html_text += "          var dest_belong_x_txt = document.getElementById( 'dest_belong_x_txt' );\r\n";
            html_text += "          dest_belong_x_txt.value = _dest_belong_x;\r\n";
            html_text += "          var dest_belong_y_txt = document.getElementById( 'dest_belong_y_txt' );\r\n";
            html_text += "          dest_belong_y_txt.value = _dest_belong_y;\r\n";
            html_text += "          var dest_belong_char_space_txt = document.getElementById( 'dest_belong_char_space_txt' );\r\n";
            html_text += "          dest_belong_char_space_txt.value = _dest_belong_char_space;\r\n";
            html_text += "          var dest_belong_font_sel = document.getElementById( 'dest_belong_font_sel' );\r\n";
            html_text += "          dest_belong_font_sel.value = _dest_belong_font.replace(/-/, '___');\r\n";
            html_text += "          var dest_belong_size_txt = document.getElementById( 'dest_belong_size_txt' );\r\n";
            html_text += "          dest_belong_size_txt.value = _dest_belong_size;\r\n";
            // Title block: the same pattern with dest_position_chk and class dest_position.
            html_text += "          var chk = document.getElementById( 'dest_position_chk' );\r\n";
            html_text += "          var cls = document.querySelectorAll( '.dest_position' );\r\n";
            html_text += "          if(_dest_position_flag == 0) {\r\n";
            html_text += "              chk.checked = false;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "          } else {\r\n";
            html_text += "              chk.checked = true;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "          }\r\n";
            html_text += "          var dest_position_x_txt = document.getElementById( 'dest_position_x_txt' );\r\n";
            html_text += "          dest_position_x_txt.value = _dest_position_x;\r\n";
            html_text += "          var dest_position_y_txt = document.getElementById( 'dest_position_y_txt' );\r\n";
            html_text += "          dest_position_y_txt.value = _dest_position_y;\r\n";
            html_text += "          var dest_position_char_space_txt = document.getElementById( 'dest_position_char_space_txt' );\r\n";
            html_text += "          dest_position_char_space_txt.value = _dest_position_char_space;\r\n";
            html_text += "          var dest_position_font_sel = document.getElementById( 'dest_position_font_sel' );\r\n";
            html_text += "          dest_position_font_sel.value = _dest_position_font.replace(/-/, '___');\r\n";
            html_text += "          var dest_position_size_txt = document.getElementById( 'dest_position_size_txt' );\r\n";
            html_text += "          dest_position_size_txt.value = _dest_position_size;\r\n";
            // One pass per name slot, 0 to 4. The bound must match both the five name blocks in
            // the markup and the length of every name array.
            html_text += "          for(var i = 0; i < 5; i++) {\r\n";
            html_text += "              var chk_id = 'dest_name_' + i + '_chk';\r\n";
            html_text += "              var chk = document.getElementById( chk_id );\r\n";
            html_text += "              var cls_id = '.dest_name_' + i;\r\n";
            html_text += "              var cls = document.querySelectorAll( cls_id );\r\n";
            // Undefined, '1' or 1 all fail == 0, so only an explicit 0, '0' or empty string hides
            // a slot.
            html_text += "              if(_dest_name_flag_ary[i] == 0) {\r\n";
            html_text += "                  chk.checked = false;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  chk.checked = true;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "              }\r\n";
            // target_id and target are reset at the top of each pass. Each lookup below builds an
            // id from the row letter, the slot and the field name.
            html_text += "              var target_id = '';\r\n";
            html_text += "              var target = '';\r\n";
            // For i = 3 this builds dest_name_a_3_x_txt, the surname X box of the block labelled
            // 氏名(4).
            html_text += "              target_id = 'dest_name_a_' + i + '_x_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _dest_name_a_x_ary[i];\r\n";
            html_text += "              target_id = 'dest_name_a_' + i + '_y_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _dest_name_a_y_ary[i];\r\n";
            html_text += "              target_id = 'dest_name_a_' + i + '_char_space_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _dest_name_a_char_space_ary[i];\r\n";
            // Given-name row: only X and spacing are filled, because the markup gives that row no
            // Y box.
            html_text += "              target_id = 'dest_name_b_' + i + '_x_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _dest_name_b_x_ary[i];\r\n";
            html_text += "              target_id = 'dest_name_b_' + i + '_char_space_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _dest_name_b_char_space_ary[i];\r\n";
            // Honorific row, filled the same way from the c arrays.
            html_text += "              target_id = 'dest_name_c_' + i + '_x_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _dest_name_c_x_ary[i];\r\n";
            html_text += "              target_id = 'dest_name_c_' + i + '_char_space_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _dest_name_c_char_space_ary[i];\r\n";
            html_text += "              target_id = 'dest_name_' + i + '_font_sel';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            // The first hyphen becomes three underscores, as for the other fonts. This throws if
            // the element is not a string.
            html_text += "              target.value = _dest_name_font_ary[i].replace(/-/, '___');\r\n";
            html_text += "              target_id = 'dest_name_' + i + '_size_txt';\r\n";
            html_text += "              target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _dest_name_size_ary[i];\r\n";
            html_text += "          }\r\n";
            // Seven digit boxes, 0 to 6. The bound must match both the table columns and the
            // length of _dest_code_pos_x_ary.
            html_text += "          for(var i = 0; i < 7; i++) {\r\n";
            html_text += "              var target_id = 'dest_code_pos_' + i + '_x_txt';\r\n";
            html_text += "              var target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _dest_code_pos_x_ary[i];\r\n";
            html_text += "          }\r\n";
            html_text += "          var dest_code_pos_y_txt = document.getElementById( 'dest_code_pos_y_txt' );\r\n";
            html_text += "          dest_code_pos_y_txt.value = _dest_code_pos_y;\r\n";
            html_text += "          var dest_code_font_sel = document.getElementById( 'dest_code_font_sel' );\r\n";
            html_text += "          dest_code_font_sel.value = _dest_code_font.replace(/-/, '___');\r\n";
            html_text += "          var dest_code_size_txt = document.getElementById( 'dest_code_size_txt' );\r\n";
            html_text += "          dest_code_size_txt.value = _dest_code_size;\r\n";
            // The box group's enabled state is set here, before its values are filled. The order
            // does not matter, because disabled inputs still accept values set from script.
            html_text += "          var chk = document.getElementById( 'dest_code_rect_chk' );\r\n";
            html_text += "          var cls = document.querySelectorAll( '.dest_code_rect' );\r\n";
            html_text += "          if(_dest_code_rect_flag == 0) {\r\n";
            html_text += "              chk.checked = false;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "          } else {\r\n";
            html_text += "              chk.checked = true;\r\n";
            html_text += "              cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "          }\r\n";
            // A second loop of 7 for the box X positions, matching the seven box columns.
            html_text += "          for(var i = 0; i < 7; i++) {\r\n";
            html_text += "              var target_id = 'dest_code_rect_pos_' + i + '_x_txt';\r\n";
            html_text += "              var target = document.getElementById( target_id );\r\n";
            html_text += "              target.value = _dest_code_rect_pos_x_ary[i];\r\n";
            html_text += "          }\r\n";
            html_text += "          var dest_code_rect_pos_y_txt = document.getElementById( 'dest_code_rect_pos_y_txt' );\r\n";
            html_text += "          dest_code_rect_pos_y_txt.value = _dest_code_rect_pos_y;\r\n";
            html_text += "          var dest_code_rect_w_txt = document.getElementById( 'dest_code_rect_w_txt' );\r\n";
            html_text += "          dest_code_rect_w_txt.value = _dest_code_rect_w;\r\n";
            html_text += "          var dest_code_rect_h_txt = document.getElementById( 'dest_code_rect_h_txt' );\r\n";
            html_text += "          dest_code_rect_h_txt.value = _dest_code_rect_h;\r\n";
            html_text += "          var dest_code_rect1_border_w_txt = document.getElementById( 'dest_code_rect1_border_w_txt' );\r\n";
            html_text += "          dest_code_rect1_border_w_txt.value = _dest_code_rect1_border_w;\r\n";
            html_text += "          var dest_code_rect2_border_w_txt = document.getElementById( 'dest_code_rect2_border_w_txt' );\r\n";
            html_text += "          dest_code_rect2_border_w_txt.value = _dest_code_rect2_border_w;\r\n";
            // The last assignment. Afterwards every control shows the current variables, and no
            // gen_cal call is made while filling.
            html_text += "          var dest_code_rect_color_txt = document.getElementById( 'dest_code_rect_color_txt' );\r\n";
            html_text += "          dest_code_rect_color_txt.value = _dest_code_rect_color;\r\n";
            html_text += "      } // -- dest_config_set\r\n";
            // Handles changes from checkboxes, radios, font selects, size boxes and colour
            // pickers. It finds the branch by id, updates the matching variable and passes the
            // variable's name, the new value and an array index to gen_cal. Scalars always send
            // index 0.
            html_text += "      function dest_chg( id ) {\r\n";
            // For the radio pair the id passed is a name, not an id, so target is null. That
            // branch never reads target.
            html_text += "          var target = document.getElementById( id );\r\n";
            // The colour comes from the picker as #rrggbb and is sent straight on.
            html_text += "          if(id == 'dest_color_txt') {\r\n";
            html_text += "              _dest_color = target.value;\r\n";
            html_text += "              gen_cal( '_dest_color', _dest_color, 0 );\r\n";
            // Alpha is stored as the box's text, for example '75', not as a number.
            html_text += "          } else if(id == 'dest_alpha_txt') {\r\n";
            html_text += "              _dest_alpha = target.value;\r\n";
            html_text += "              gen_cal( '_dest_alpha', _dest_alpha, 0 );\r\n";
            // The radio branch reads dest_adr_home directly, so the stored value is the number 0
            // when home is checked and 1 otherwise.
            html_text += "          } else if(id == 'dest_adr_home_or_company') {\r\n";
            html_text += "              var dest_adr_home = document.getElementById( 'dest_adr_home' );\r\n";
            html_text += "              if(dest_adr_home.checked == true) {\r\n";
            html_text += "                  _dest_adr_home_or_company = 0;\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _dest_adr_home_or_company = 1;\r\n";
            html_text += "              }\r\n";
            html_text += "              gen_cal( '_dest_adr_home_or_company', _dest_adr_home_or_company, 0 );\r\n";
            // The font is stored as the option value reads. Any '___' in that value is not turned
            // back into a hyphen here.
            html_text += "          } else if(id == 'dest_adr_font_sel') {\r\n";
            html_text += "              _dest_adr_font = target.value;\r\n";
            html_text += "              gen_cal( '_dest_adr_font', _dest_adr_font, 0 );\r\n";
            // The size is the digit-only text of the box. An emptied box sends an empty string.
            html_text += "          } else if(id == 'dest_adr_size_txt') {\r\n";
            html_text += "              _dest_adr_size = target.value;\r\n";
            html_text += "              gen_cal( '_dest_adr_size', _dest_adr_size, 0 );\r\n";
            // The checkbox stores a number 1 or 0 and switches the company group's enabled state
            // in the same step, so the panel matches the flag sent to gen_cal.
            html_text += "          } else if(id == 'dest_company_chk') {\r\n";
            html_text += "              var cls = document.querySelectorAll(\".dest_company\");\r\n";
            html_text += "              if(target.checked == true) {\r\n";
            html_text += "                  _dest_company_flag = 1;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _dest_company_flag = 0;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "              }\r\n";
            // A flag change sends only the flag; positions and fonts already held are not sent
            // again.
            html_text += "              gen_cal( '_dest_company_flag', _dest_company_flag, 0 );\r\n";
            html_text += "          } else if(id == 'dest_company_font_sel') {\r\n";
            html_text += "              _dest_company_font = target.value;\r\n";
            html_text += "              gen_cal( '_dest_company_font', _dest_company_font, 0 );\r\n";
            html_text += "          } else if(id == 'dest_company_size_txt') {\r\n";
            html_text += "              _dest_company_size = target.value;\r\n";
            html_text += "              gen_cal( '_dest_company_size', _dest_company_size, 0 );\r\n";
            // The department checkbox, handled exactly like the company branch, with class
            // dest_belong.
            html_text += "          } else if(id == 'dest_belong_chk') {\r\n";
            html_text += "              var cls = document.querySelectorAll(\".dest_belong\");\r\n";
            html_text += "              if(target.checked == true) {\r\n";
            html_text += "                  _dest_belong_flag = 1;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _dest_belong_flag = 0;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "              }\r\n";
            html_text += "              gen_cal( '_dest_belong_flag', _dest_belong_flag, 0 );\r\n";
            html_text += "          } else if(id == 'dest_belong_font_sel') {\r\n";
            html_text += "              _dest_belong_font = target.value;\r\n";
            html_text += "              gen_cal( '_dest_belong_font', _dest_belong_font, 0 );\r\n";
            html_text += "          } else if(id == 'dest_belong_size_txt') {\r\n";
            html_text += "              _dest_belong_size = target.value;\r\n";
            html_text += "              gen_cal( '_dest_belong_size', _dest_belong_size, 0 );\r\n";
            // The title checkbox, with class dest_position.
            html_text += "          } else if(id == 'dest_position_chk') {\r\n";
            html_text += "              var cls = document.querySelectorAll(\".dest_position\");\r\n";
            html_text += "              if(target.checked == true) {\r\n";
            html_text += "                  _dest_position_flag = 1;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _dest_position_flag = 0;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "              }\r\n";
            html_text += "              gen_cal( '_dest_position_flag', _dest_position_flag, 0 );\r\n";
            html_text += "          } else if(id == 'dest_position_font_sel') {\r\n";
            html_text += "              _dest_position_font = target.value;\r\n";
            html_text += "              gen_cal( '_dest_position_font', _dest_position_font, 0 );\r\n";
            html_text += "          } else if(id == 'dest_position_size_txt') {\r\n";
            html_text += "              _dest_position_size = target.value;\r\n";
            html_text += "              gen_cal( '_dest_position_size', _dest_position_size, 0 );\r\n";
            // Slot 0 name checkbox. Only element 0 of the flag array changes, and gen_cal receives
            // that element together with index 0 rather than the whole array.
            html_text += "          } else if(id == 'dest_name_0_chk') {\r\n";
            html_text += "              var cls = document.querySelectorAll(\".dest_name_0\");\r\n";
            html_text += "              if(target.checked == true) {\r\n";
            html_text += "                  _dest_name_flag_ary[0] = 1;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _dest_name_flag_ary[0] = 0;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "              }\r\n";
            // For example, unticking 氏名(1) sends ('_dest_name_flag_ary', 0, 0): the name, the new
            // value and the slot index.
            html_text += "              gen_cal( '_dest_name_flag_ary', _dest_name_flag_ary[0], 0 );\r\n";
            // The font for slot 0 goes in at index 0, and the same index goes to gen_cal.
            html_text += "          } else if(id == 'dest_name_0_font_sel') {\r\n";
            html_text += "              _dest_name_font_ary[0] = target.value;\r\n";
            html_text += "              gen_cal( '_dest_name_font_ary', _dest_name_font_ary[0], 0 );\r\n";
            html_text += "          } else if(id == 'dest_name_0_size_txt') {\r\n";
            html_text += "              _dest_name_size_ary[0] = target.value;\r\n";
            html_text += "              gen_cal( '_dest_name_size_ary', _dest_name_size_ary[0], 0 );\r\n";
            // Slot 1 checkbox. The index 1 appears in the array write, in the class name and in
            // the gen_cal call, and all three must agree.
            html_text += "          } else if(id == 'dest_name_1_chk') {\r\n";
            html_text += "              var cls = document.querySelectorAll(\".dest_name_1\");\r\n";
            html_text += "              if(target.checked == true) {\r\n";
            html_text += "                  _dest_name_flag_ary[1] = 1;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _dest_name_flag_ary[1] = 0;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "              }\r\n";
            // Sends index 1, so ticking 氏名(2) gives ('_dest_name_flag_ary', 1, 1).
            html_text += "              gen_cal( '_dest_name_flag_ary', _dest_name_flag_ary[1], 1 );\r\n";
            html_text += "          } else if(id == 'dest_name_1_font_sel') {\r\n";
            html_text += "              _dest_name_font_ary[1] = target.value;\r\n";
            html_text += "              gen_cal( '_dest_name_font_ary', _dest_name_font_ary[1], 1 );\r\n";
            html_text += "          } else if(id == 'dest_name_1_size_txt') {\r\n";
            html_text += "              _dest_name_size_ary[1] = target.value;\r\n";
            html_text += "              gen_cal( '_dest_name_size_ary', _dest_name_size_ary[1], 1 );\r\n";
            // Slot 2 checkbox, the same three-way agreement with index 2.
            html_text += "          } else if(id == 'dest_name_2_chk') {\r\n";
            html_text += "              var cls = document.querySelectorAll(\".dest_name_2\");\r\n";
            html_text += "              if(target.checked == true) {\r\n";
            html_text += "                  _dest_name_flag_ary[2] = 1;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _dest_name_flag_ary[2] = 0;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "              }\r\n";
            html_text += "              gen_cal( '_dest_name_flag_ary', _dest_name_flag_ary[2], 2 );\r\n";
            html_text += "          } else if(id == 'dest_name_2_font_sel') {\r\n";
            html_text += "              _dest_name_font_ary[2] = target.value;\r\n";
            html_text += "              gen_cal( '_dest_name_font_ary', _dest_name_font_ary[2], 2 );\r\n";
            html_text += "          } else if(id == 'dest_name_2_size_txt') {\r\n";
            html_text += "              _dest_name_size_ary[2] = target.value;\r\n";
            html_text += "              gen_cal( '_dest_name_size_ary', _dest_name_size_ary[2], 2 );\r\n";
            // Slot 3 checkbox, index 3.
            html_text += "          } else if(id == 'dest_name_3_chk') {\r\n";
            html_text += "              var cls = document.querySelectorAll(\".dest_name_3\");\r\n";
            html_text += "              if(target.checked == true) {\r\n";
            html_text += "                  _dest_name_flag_ary[3] = 1;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _dest_name_flag_ary[3] = 0;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "              }\r\n";
            html_text += "              gen_cal( '_dest_name_flag_ary', _dest_name_flag_ary[3], 3 );\r\n";
            html_text += "          } else if(id == 'dest_name_3_font_sel') {\r\n";
            html_text += "              _dest_name_font_ary[3] = target.value;\r\n";
            html_text += "              gen_cal( '_dest_name_font_ary', _dest_name_font_ary[3], 3 );\r\n";
            html_text += "          } else if(id == 'dest_name_3_size_txt') {\r\n";
            html_text += "              _dest_name_size_ary[3] = target.value;\r\n";
            html_text += "              gen_cal( '_dest_name_size_ary', _dest_name_size_ary[3], 3 );\r\n";
            // Slot 4 checkbox, index 4, the last name branch.
            html_text += "          } else if(id == 'dest_name_4_chk') {\r\n";
            html_text += "              var cls = document.querySelectorAll(\".dest_name_4\");\r\n";
            html_text += "              if(target.checked == true) {\r\n";
            html_text += "                  _dest_name_flag_ary[4] = 1;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _dest_name_flag_ary[4] = 0;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "              }\r\n";
            html_text += "              gen_cal( '_dest_name_flag_ary', _dest_name_flag_ary[4], 4 );\r\n";
            html_text += "          } else if(id == 'dest_name_4_font_sel') {\r\n";
            html_text += "              _dest_name_font_ary[4] = target.value;\r\n";
            html_text += "              gen_cal( '_dest_name_font_ary', _dest_name_font_ary[4], 4 );\r\n";
            html_text += "          } else if(id == 'dest_name_4_size_txt') {\r\n";
            html_text += "              _dest_name_size_ary[4] = target.value;\r\n";
            html_text += "              gen_cal( '_dest_name_size_ary', _dest_name_size_ary[4], 4 );\r\n";
            // Digit font. The postal-code block has no checkbox branch, because its controls are
            // never disabled.
            html_text += "          } else if(id == 'dest_code_font_sel') {\r\n";
            html_text += "              _dest_code_font = target.value;\r\n";
            html_text += "              gen_cal( '_dest_code_font', _dest_code_font, 0 );\r\n";
            html_text += "          } else if(id == 'dest_code_size_txt') {\r\n";
            html_text += "              _dest_code_size = target.value;\r\n";
            html_text += "              gen_cal( '_dest_code_size', _dest_code_size, 0 );\r\n";
            // Box checkbox. It stores 1 or 0 and switches class dest_code_rect, which includes the
            // colour picker.
            html_text += "          } else if(id == 'dest_code_rect_chk') {\r\n";
            html_text += "              var cls = document.querySelectorAll(\".dest_code_rect\");\r\n";
            html_text += "              if(target.checked == true) {\r\n";
            html_text += "                  _dest_code_rect_flag = 1;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = false; } );\r\n";
            html_text += "              } else {\r\n";
            html_text += "                  _dest_code_rect_flag = 0;\r\n";
            html_text += "                  cls.forEach(function(element) { element.disabled = true; } );\r\n";
            html_text += "              }\r\n";
            html_text += "              gen_cal( '_dest_code_rect_flag', _dest_code_rect_flag, 0 );\r\n";
            // Box colour, sent as #rrggbb. Unmatched ids fall through every branch and change
            // nothing.
            html_text += "          } else if(id == 'dest_code_rect_color_txt') {\r\n";
            html_text += "              _dest_code_rect_color = target.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect_color', _dest_code_rect_color, 0 );\r\n";
            html_text += "          }\r\n";
            html_text += "      } // -- dest_chg\r\n";
            // Handles every arrow and minus/plus button. txt_parts is the id of the disabled box
            // the button belongs to, LRDU is the direction code and event is the click event. It
            // moves the value, then copies the box's text into the matching variable and calls
            // gen_cal.
            html_text += "      function dest_x_y_btn_clk( txt_parts, LRDU, event ) {\r\n";
            html_text += "          var txt_parts_id = document.getElementById( txt_parts );\r\n";
            // The four fixed numeric arguments are the same for every field in this panel, so
            // changing them here affects positions, spacing, margins, box sizes and line widths
            // alike. The value is read from the box after this call returns.
            html_text += "          x_y_btn_clk_sub1( txt_parts_id, LRDU, 0.2, 5, 0, 300, event );\r\n";
            // The branches compare the id string literally. An id that matches none still goes
            // through x_y_btn_clk_sub1, but nothing is stored or sent.
            html_text += "          if( txt_parts == 'dest_adr_x_txt' ) {\r\n";
            // The box's text is stored as it stands, so the variable becomes a string even if it
            // started as a number.
            html_text += "              _dest_adr_x = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_adr_x', _dest_adr_x, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_adr_y_txt' ) {\r\n";
            html_text += "              _dest_adr_y = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_adr_y', _dest_adr_y, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_adr_margin_txt' ) {\r\n";
            html_text += "              _dest_adr_margin = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_adr_margin', _dest_adr_margin, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_adr_char_space_txt' ) {\r\n";
            html_text += "              _dest_adr_char_space = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_adr_char_space', _dest_adr_char_space, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_company_x_txt' ) {\r\n";
            html_text += "              _dest_company_x = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_company_x', _dest_company_x, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_company_y_txt' ) {\r\n";
            html_text += "              _dest_company_y = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_company_y', _dest_company_y, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_company_char_space_txt' ) {\r\n";
            html_text += "              _dest_company_char_space = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_company_char_space', _dest_company_char_space, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_belong_x_txt' ) {\r\n";
            html_text += "              _dest_belong_x = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_belong_x', _dest_belong_x, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_belong_y_txt' ) {\r\n";
            html_text += "              _dest_belong_y = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_belong_y', _dest_belong_y, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_belong_char_space_txt' ) {\r\n";
            html_text += "              _dest_belong_char_space = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_belong_char_space', _dest_belong_char_space, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_position_x_txt' ) {\r\n";
            html_text += "              _dest_position_x = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_position_x', _dest_position_x, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_position_y_txt' ) {\r\n";
            html_text += "              _dest_position_y = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_position_y', _dest_position_y, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_position_char_space_txt' ) {\r\n";
            html_text += "              _dest_position_char_space = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_position_char_space', _dest_position_char_space, 0 );\r\n";
            // Name-slot branches: the row letter and slot in the id pick the array and index. For
            // example, dest_name_a_0_x_txt writes _dest_name_a_x_ary[0] and sends index 0.
            html_text += "          } else if( txt_parts == 'dest_name_a_0_x_txt' ) {\r\n";
            html_text += "              _dest_name_a_x_ary[0] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_x_ary', _dest_name_a_x_ary[0], 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_a_0_y_txt' ) {\r\n";
            html_text += "              _dest_name_a_y_ary[0] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_y_ary', _dest_name_a_y_ary[0], 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_a_0_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_a_char_space_ary[0] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_char_space_ary', _dest_name_a_char_space_ary[0], 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_0_x_txt' ) {\r\n";
            html_text += "              _dest_name_b_x_ary[0] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_x_ary', _dest_name_b_x_ary[0], 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_0_y_txt' ) {\r\n";
            html_text += "              _dest_name_b_y_ary[0] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_y_ary', _dest_name_b_y_ary[0], 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_0_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_b_char_space_ary[0] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_char_space_ary', _dest_name_b_char_space_ary[0], 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_0_x_txt' ) {\r\n";
            html_text += "              _dest_name_c_x_ary[0] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_x_ary', _dest_name_c_x_ary[0], 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_0_y_txt' ) {\r\n";
            html_text += "              _dest_name_c_y_ary[0] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_y_ary', _dest_name_c_y_ary[0], 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_0_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_c_char_space_ary[0] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_char_space_ary', _dest_name_c_char_space_ary[0], 0 );\r\n";
            // Slot 1 branches. Every gen_cal here passes 1, matching the _1_ in the id.
            html_text += "          } else if( txt_parts == 'dest_name_a_1_x_txt' ) {\r\n";
            html_text += "              _dest_name_a_x_ary[1] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_x_ary', _dest_name_a_x_ary[1], 1 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_a_1_y_txt' ) {\r\n";
            html_text += "              _dest_name_a_y_ary[1] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_y_ary', _dest_name_a_y_ary[1], 1 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_a_1_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_a_char_space_ary[1] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_char_space_ary', _dest_name_a_char_space_ary[1], 1 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_1_x_txt' ) {\r\n";
            html_text += "              _dest_name_b_x_ary[1] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_x_ary', _dest_name_b_x_ary[1], 1 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_1_y_txt' ) {\r\n";
            html_text += "              _dest_name_b_y_ary[1] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_y_ary', _dest_name_b_y_ary[1], 1 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_1_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_b_char_space_ary[1] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_char_space_ary', _dest_name_b_char_space_ary[1], 1 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_1_x_txt' ) {\r\n";
            html_text += "              _dest_name_c_x_ary[1] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_x_ary', _dest_name_c_x_ary[1], 1 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_1_y_txt' ) {\r\n";
            html_text += "              _dest_name_c_y_ary[1] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_y_ary', _dest_name_c_y_ary[1], 1 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_1_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_c_char_space_ary[1] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_char_space_ary', _dest_name_c_char_space_ary[1], 1 );\r\n";
            // Slot 2 branches, index 2.
            html_text += "          } else if( txt_parts == 'dest_name_a_2_x_txt' ) {\r\n";
            html_text += "              _dest_name_a_x_ary[2] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_x_ary', _dest_name_a_x_ary[2], 2 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_a_2_y_txt' ) {\r\n";
            html_text += "              _dest_name_a_y_ary[2] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_y_ary', _dest_name_a_y_ary[2], 2 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_a_2_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_a_char_space_ary[2] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_char_space_ary', _dest_name_a_char_space_ary[2], 2 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_2_x_txt' ) {\r\n";
            html_text += "              _dest_name_b_x_ary[2] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_x_ary', _dest_name_b_x_ary[2], 2 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_2_y_txt' ) {\r\n";
            html_text += "              _dest_name_b_y_ary[2] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_y_ary', _dest_name_b_y_ary[2], 2 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_2_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_b_char_space_ary[2] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_char_space_ary', _dest_name_b_char_space_ary[2], 2 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_2_x_txt' ) {\r\n";
            html_text += "              _dest_name_c_x_ary[2] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_x_ary', _dest_name_c_x_ary[2], 2 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_2_y_txt' ) {\r\n";
            html_text += "              _dest_name_c_y_ary[2] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_y_ary', _dest_name_c_y_ary[2], 2 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_2_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_c_char_space_ary[2] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_char_space_ary', _dest_name_c_char_space_ary[2], 2 );\r\n";
            // Slot 3 branches, index 3.
            html_text += "          } else if( txt_parts == 'dest_name_a_3_x_txt' ) {\r\n";
            html_text += "              _dest_name_a_x_ary[3] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_x_ary', _dest_name_a_x_ary[3], 3 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_a_3_y_txt' ) {\r\n";
            html_text += "              _dest_name_a_y_ary[3] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_y_ary', _dest_name_a_y_ary[3], 3 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_a_3_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_a_char_space_ary[3] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_char_space_ary', _dest_name_a_char_space_ary[3], 3 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_3_x_txt' ) {\r\n";
            html_text += "              _dest_name_b_x_ary[3] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_x_ary', _dest_name_b_x_ary[3], 3 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_3_y_txt' ) {\r\n";
            html_text += "              _dest_name_b_y_ary[3] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_y_ary', _dest_name_b_y_ary[3], 3 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_3_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_b_char_space_ary[3] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_char_space_ary', _dest_name_b_char_space_ary[3], 3 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_3_x_txt' ) {\r\n";
            html_text += "              _dest_name_c_x_ary[3] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_x_ary', _dest_name_c_x_ary[3], 3 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_3_y_txt' ) {\r\n";
            html_text += "              _dest_name_c_y_ary[3] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_y_ary', _dest_name_c_y_ary[3], 3 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_3_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_c_char_space_ary[3] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_char_space_ary', _dest_name_c_char_space_ary[3], 3 );\r\n";
            // Slot 4 branches, index 4.
            html_text += "          } else if( txt_parts == 'dest_name_a_4_x_txt' ) {\r\n";
            html_text += "              _dest_name_a_x_ary[4] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_x_ary', _dest_name_a_x_ary[4], 4 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_a_4_y_txt' ) {\r\n";
            html_text += "              _dest_name_a_y_ary[4] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_y_ary', _dest_name_a_y_ary[4], 4 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_a_4_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_a_char_space_ary[4] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_a_char_space_ary', _dest_name_a_char_space_ary[4], 4 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_4_x_txt' ) {\r\n";
            html_text += "              _dest_name_b_x_ary[4] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_x_ary', _dest_name_b_x_ary[4], 4 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_4_y_txt' ) {\r\n";
            html_text += "              _dest_name_b_y_ary[4] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_y_ary', _dest_name_b_y_ary[4], 4 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_b_4_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_b_char_space_ary[4] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_b_char_space_ary', _dest_name_b_char_space_ary[4], 4 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_4_x_txt' ) {\r\n";
            html_text += "              _dest_name_c_x_ary[4] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_x_ary', _dest_name_c_x_ary[4], 4 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_4_y_txt' ) {\r\n";
            html_text += "              _dest_name_c_y_ary[4] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_y_ary', _dest_name_c_y_ary[4], 4 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_name_c_4_char_space_txt' ) {\r\n";
            html_text += "              _dest_name_c_char_space_ary[4] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_name_c_char_space_ary', _dest_name_c_char_space_ary[4], 4 );\r\n";
            // Digit X branches. The digit number in the id is the array index, so
            // dest_code_pos_5_x_txt writes element 5 and sends 5.
            html_text += "          } else if( txt_parts == 'dest_code_pos_0_x_txt' ) {\r\n";
            html_text += "              _dest_code_pos_x_ary[0] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_pos_x_ary', _dest_code_pos_x_ary[0], 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_pos_1_x_txt' ) {\r\n";
            html_text += "              _dest_code_pos_x_ary[1] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_pos_x_ary', _dest_code_pos_x_ary[1], 1 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_pos_2_x_txt' ) {\r\n";
            html_text += "              _dest_code_pos_x_ary[2] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_pos_x_ary', _dest_code_pos_x_ary[2], 2 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_pos_3_x_txt' ) {\r\n";
            html_text += "              _dest_code_pos_x_ary[3] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_pos_x_ary', _dest_code_pos_x_ary[3], 3 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_pos_4_x_txt' ) {\r\n";
            html_text += "              _dest_code_pos_x_ary[4] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_pos_x_ary', _dest_code_pos_x_ary[4], 4 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_pos_5_x_txt' ) {\r\n";
            html_text += "              _dest_code_pos_x_ary[5] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_pos_x_ary', _dest_code_pos_x_ary[5], 5 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_pos_6_x_txt' ) {\r\n";
            html_text += "              _dest_code_pos_x_ary[6] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_pos_x_ary', _dest_code_pos_x_ary[6], 6 );\r\n";
            // The shared digit Y is a scalar, so it goes with index 0.
            html_text += "          } else if( txt_parts == 'dest_code_pos_y_txt' ) {\r\n";
            html_text += "              _dest_code_pos_y = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_pos_y', _dest_code_pos_y, 0 );\r\n";
            // Box X branches, indexed the same way as the digits but into
            // _dest_code_rect_pos_x_ary.
            html_text += "          } else if( txt_parts == 'dest_code_rect_pos_0_x_txt' ) {\r\n";
            html_text += "              _dest_code_rect_pos_x_ary[0] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect_pos_x_ary', _dest_code_rect_pos_x_ary[0], 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_rect_pos_1_x_txt' ) {\r\n";
            html_text += "              _dest_code_rect_pos_x_ary[1] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect_pos_x_ary', _dest_code_rect_pos_x_ary[1], 1 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_rect_pos_2_x_txt' ) {\r\n";
            html_text += "              _dest_code_rect_pos_x_ary[2] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect_pos_x_ary', _dest_code_rect_pos_x_ary[2], 2 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_rect_pos_3_x_txt' ) {\r\n";
            html_text += "              _dest_code_rect_pos_x_ary[3] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect_pos_x_ary', _dest_code_rect_pos_x_ary[3], 3 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_rect_pos_4_x_txt' ) {\r\n";
            html_text += "              _dest_code_rect_pos_x_ary[4] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect_pos_x_ary', _dest_code_rect_pos_x_ary[4], 4 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_rect_pos_5_x_txt' ) {\r\n";
            html_text += "              _dest_code_rect_pos_x_ary[5] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect_pos_x_ary', _dest_code_rect_pos_x_ary[5], 5 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_rect_pos_6_x_txt' ) {\r\n";
            html_text += "              _dest_code_rect_pos_x_ary[6] = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect_pos_x_ary', _dest_code_rect_pos_x_ary[6], 6 );\r\n";
            // The shared box Y, a scalar with index 0.
            html_text += "          } else if( txt_parts == 'dest_code_rect_pos_y_txt' ) {\r\n";
            html_text += "              _dest_code_rect_pos_y = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect_pos_y', _dest_code_rect_pos_y, 0 );\r\n";
            // Box width and height are scalars and apply to all seven boxes at once.
            html_text += "          } else if( txt_parts == 'dest_code_rect_w_txt' ) {\r\n";
            html_text += "              _dest_code_rect_w = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect_w', _dest_code_rect_w, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_rect_h_txt' ) {\r\n";
            html_text += "              _dest_code_rect_h = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect_h', _dest_code_rect_h, 0 );\r\n";
            // The two line widths are separate scalars, each sent with index 0.
            html_text += "          } else if( txt_parts == 'dest_code_rect1_border_w_txt' ) {\r\n";
            html_text += "              _dest_code_rect1_border_w = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect1_border_w', _dest_code_rect1_border_w, 0 );\r\n";
            html_text += "          } else if( txt_parts == 'dest_code_rect2_border_w_txt' ) {\r\n";
            html_text += "              _dest_code_rect2_border_w = txt_parts_id.value;\r\n";
            html_text += "              gen_cal( '_dest_code_rect2_border_w', _dest_code_rect2_border_w, 0 );\r\n";
            html_text += "          }\r\n";
            html_text += "      } // -- dest_x_y_btn_clk\r\n";

            // The caller receives only the script text; the markup is created in the browser when
            // dest_config_btn_clk runs.
            return html_text;
        }
    }
}
