/*
 * Builds a PDF of postcards or envelopes in ./pdf/, with up to two pages per entry in the
 * destination list, from the static PdfParam settings. PdfGen drives the run. It picks the page
 * size, stores it in points in two static fields, and for each destination draws a front page
 * (fixed labels via NoteWrite, the addressee via DestCodeAdrCompEtc, and the sender via
 * FromCodeAdrCompEtc) and a back page with images and free texts. All label and address text is
 * laid out by MyDrawString, which draws vertical or horizontal text one character at a time and
 * returns a bounding box that callers use to place the next item. MmToPoint and StrToColor turn
 * millimetre settings and "#rrggbb" colours with a 0–100 alpha into PDFsharp units. For every
 * second entry, and when the list is empty, a small HTML message file is written next to the PDF.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using PdfSharp;
using PdfSharp.Pdf;

using PdfSharp.Drawing;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using QRCoder;

namespace tegami
{
    /// <summary>
    /// Every member is static, so the page-size fields are shared by all calls, and PdfGen must
    /// assign them before MyDrawString compares text against the page edge.
    /// </summary>
    class GeneratePdf
    {
        /// <summary>
        /// Page width in points for the current run, assigned by PdfGen from the paper size.
        /// MyDrawString reads it to fit text after a separator, and it is 0 until PdfGen has run.
        /// </summary>
        private static double page_width_pt = 0;
        /// <summary>
        /// Page height in points, set together with the width and used the same way.
        /// </summary>
        private static double page_height_pt = 0;


        /// <summary>
        /// Produces the whole document in one call and returns nothing. The only results are files
        /// in ./pdf/ and, when saving fails, a line in the server window. Each per-destination list
        /// read for an entry must have more entries than that entry's index.
        /// </summary>
        public static void PdfGen()
        {
            String temp_pdf_file_name = "";
            // Millisecond Unix time is the naming scheme for every file written here.
            DateTimeOffset dt = DateTimeOffset.Now;
            long unix_time = dt.ToUnixTimeMilliseconds();
            // A relative path, so it resolves against the process working directory.
            String path_pdf_folder = "./pdf/";

            // A zero flag stops the run before anything is created, including the folder.
            if (PdfParam._pdf_flag == 0)
            {
                return;
            }

            // The folder has to exist before the first progress HTML is written inside the loop.
            if (!Directory.Exists(path_pdf_folder))
            {
                Directory.CreateDirectory(path_pdf_folder);
            }

            // Page size in whole millimetres as width × height. 100 × 148 serves both "postcard"
            // and any unrecognised size name, because the final else repeats it.
            int page_x = 100;
            int page_y = 148;
            if(PdfParam._paper_size == "postcard")
            {
                page_x = 100;
                page_y = 148;

            }else if (PdfParam._paper_size == "standard")
            {
                page_x = 120;
                page_y = 235;

            }else if (PdfParam._paper_size == "B5")
            {
                page_x = 216;
                page_y = 277;

            }else if (PdfParam._paper_size == "A4")
            {
                page_x = 240;
                page_y = 332;

            }else if (PdfParam._paper_size == "free")
            {
                // The free size takes the user's own millimetre values. Orientation settings are
                // skipped for it below, so these numbers are used exactly as given.
                page_x = PdfParam._paper_free_hori;
                page_y = PdfParam._paper_free_verti;

            }else
            {
                page_x = 100;
                page_y = 148;

            }
            // For example, the default 100 × 148 mm becomes about 283.46 × 419.53 pt.
            page_width_pt = MmToPoint(page_x);
            page_height_pt = MmToPoint(page_y);

            // The using block disposes the document after the save below. Every page added in the
            // loop belongs to this single document.
            using (PdfDocument document = new PdfDocument())
            {
                document.Info.Title = "Created with PDFsharp";
                // One iteration per destination. loop_cnt is also the index into the
                // per-destination lists read by DestCodeAdrCompEtc.
                for (int loop_cnt = 0; loop_cnt < PdfParam._dest_list_class1.Length; loop_cnt++)
                {
                    // Progress is reported only on even indices, which are entries 1, 3, 5 and so
                    // on in one-based counting. Each report is a new HTML file, not an update of
                    // an existing one.
                    if ((loop_cnt % 2) == 0)
                    {
                        dt = DateTimeOffset.Now;
                        unix_time = dt.ToUnixTimeMilliseconds();
                        // A fresh timestamp per report gives each progress file its own name. Two
                        // reports in the same millisecond would share a name, and FileMode.Create
                        // would overwrite the first.
                        temp_pdf_file_name = path_pdf_folder + unix_time.ToString() + ".html";
                        // Any failure while building or writing the progress file lands in the
                        // empty catch, and page generation carries on.
                        try
                        {
                            String strhtml = "<html>";
                            strhtml += "<head><meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\"></head>";
                            strhtml += "<body style=\"padding:30px;\">";
                            strhtml += "<br><br>";
                            // The count is shown one-based, so loop_cnt 0 shows 1 and loop_cnt 2
                            // shows 3.
                            strhtml += "<div style=\"color:royalblue; font-size:large;\">" + (loop_cnt+1).ToString() + " 件目を作成中です。</div>";
                            strhtml += "</body>";
                            strhtml += "</html>";

                            // The text is encoded as UTF-16 and converted to UTF-8 so the bytes
                            // match the charset in the meta tag. Only these bytes are written,
                            // with no byte-order mark.
                            byte[] bytes_unicode = Encoding.Unicode.GetBytes(strhtml);
                            byte[] bytes_utf8 = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, bytes_unicode);
                            FileStream fsStream = new FileStream(temp_pdf_file_name, FileMode.Create, FileAccess.Write);
                            fsStream.Write(bytes_utf8, 0, bytes_utf8.Length);
                            fsStream.Dispose();
                        }
                        catch (Exception ex)
                        {
                        }
                    }

                    // Side selector. 0 adds only the front page, 1 only the back page, and 2 both,
                    // front first. Any other value adds no page for this destination.
                    if ((PdfParam._pdf_front_back == 0) || (PdfParam._pdf_front_back == 2))
                    {
                        // 表面（宛先面） Create an empty page
                        PdfPage pdf_page1 = document.AddPage();
                        // Both sides get the same size. Orientation is applied after it, and only
                        // for named sizes.
                        pdf_page1.Width = page_width_pt;
                        pdf_page1.Height = page_height_pt;
                        // With the "free" size the orientation setting is ignored. With a named
                        // size, any value other than "port" or "land" leaves the page's default
                        // orientation.
                        if (PdfParam._paper_size != "free")
                        {
                            if (PdfParam._paper_orient == "port")
                            {
                                pdf_page1.Orientation = PageOrientation.Portrait;   //縦長
                            }
                            else if (PdfParam._paper_orient == "land")
                            {
                                pdf_page1.Orientation = PageOrientation.Landscape;   //横長
                            }
                        }
                        // All front-side drawing goes through this one graphics context, which the
                        // using block closes when the page is finished.
                        using (XGraphics gfx = XGraphics.FromPdfPage(pdf_page1))
                        {
                            // Draw the text
                            NoteWrite(gfx, "", 0);
                            // Later calls paint over earlier ones. The fixed labels come first,
                            // then the addressee block, then the sender block when it belongs on
                            // the front.
                            DestCodeAdrCompEtc(gfx, loop_cnt);
                            // Sender placement: 0 draws the sender block here, 1 draws it on the
                            // back page, and any other value leaves it out.
                            if (PdfParam._from_adr_front_or_back == 0)
                            {
                                FromCodeAdrCompEtc(gfx, loop_cnt);
                            }
                            // When License.Check() returns false, three large translucent red
                            // "Sample" strings are painted over the finished page content.
                            if (License.Check() == false)
                            {
                                int sample_font_size = 80;
                                // The watermark positions are fixed millimetres from the top-left
                                // corner, (5, 30), (35, 80) and (5, 150), whatever the paper size.
                                double sample_x = MmToPoint(5);
                                double sample_y = MmToPoint(30);
                                // Alpha 30 becomes 255 × 30 / 100 = 76 in StrToColor, roughly 30 %
                                // opacity.
                                XColor col = StrToColor("#ff0000", 30);
                                // The default font at 80 pt, independent of any other font
                                // setting.
                                XFont sample_font = new XFont(PdfParam._default_font, sample_font_size, XFontStyle.Regular);
                                gfx.DrawString("Sample", sample_font, new XSolidBrush(col), sample_x, sample_y);

                                sample_x = MmToPoint(35);
                                sample_y = MmToPoint(80);
                                gfx.DrawString("Sample", sample_font, new XSolidBrush(col), sample_x, sample_y);

                                sample_x = MmToPoint(5);
                                sample_y = MmToPoint(150);
                                gfx.DrawString("Sample", sample_font, new XSolidBrush(col), sample_x, sample_y);
                            }
                        }
                    }

                    // Back page. Images are drawn before texts, so text lies on top of images.
                    if ((PdfParam._pdf_front_back == 1) || (PdfParam._pdf_front_back == 2))
                    {
                        //  裏面（文章面） Create an empty page
                        String honbun_izon_moji = ":;<>/?!#$%&()=\\-|@.：；＜＞／？！＃＄％＆（）＝￥ー－｜＠．";
                        // The set holds ASCII and full-width symbols, digits and Latin letters. In
                        // vertical text below, any character found in it is drawn turned by 90
                        // degrees instead of upright.
                        honbun_izon_moji += "0123456789０１２３４５６７８９";
                        honbun_izon_moji += "abcdefghijklmnopqrstuvwxyzａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ";
                        honbun_izon_moji += "ABCDEFGHIJKLMNOPQRSTUVWXYZＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺ";

                        // Page size and orientation follow the same rules as the front page.
                        PdfPage pdf_page2 = document.AddPage();
                        pdf_page2.Width = page_width_pt;
                        pdf_page2.Height = page_height_pt;
                        if (PdfParam._paper_size != "free")
                        {
                            if (PdfParam._paper_orient == "port")
                            {
                                pdf_page2.Orientation = PageOrientation.Portrait;   //縦長
                            }
                            else if (PdfParam._paper_orient == "land")
                            {
                                pdf_page2.Orientation = PageOrientation.Landscape;  //横長
                            }
                        }
                        // Transforms accumulate on this one context. Every rotation applied to a
                        // slot below must be reversed before the next slot.
                        using (XGraphics gfx2 = XGraphics.FromPdfPage(pdf_page2))
                        {
                            // Draw the text
                            // 画像描画
                            for (int i2 = 0; i2 < 10; i2++)
                            {
                                // Ten image slots are read, so the path, position, zoom and
                                // rotation arrays each need at least ten entries. An empty path
                                // skips the slot.
                                String pict_full_path = PdfParam._pict_file_full_path_ary[i2];
                                if (pict_full_path != "")
                                {
                                    // Path normalisation removes a leading "./", then turns a form
                                    // like "C__drv\dir\a.png" into "C:\dir\a.png". It keeps the
                                    // first character as the drive letter and drops the
                                    // six-character prefix. The check reads characters 1 to 5, so
                                    // the path must be at least six characters long at that point.
                                    if (pict_full_path.Substring(0, 2) == "./")
                                    {
                                        pict_full_path = pict_full_path.Remove(0, 2);
                                    }
                                    if (pict_full_path.Substring(1, 5) == "__drv")
                                    {
                                        string drive_letter = pict_full_path.Substring(0, 1);
                                        pict_full_path = pict_full_path.Remove(0, 6);
                                        pict_full_path = drive_letter + ":" + pict_full_path;
                                    }
                                    // A path that does not exist is skipped without any
                                    // placeholder.
                                    if (File.Exists(pict_full_path))
                                    {
                                        // The image object is disposed as soon as it has been
                                        // drawn.
                                        using (XImage img2 = XImage.FromFile(pict_full_path))
                                        {
                                            double pict_x = MmToPoint(PdfParam._pict_x_ary[i2]);
                                            double pict_y = MmToPoint(PdfParam._pict_y_ary[i2]);
                                            // Size is the image's natural size in points, scaled
                                            // by a zoom percentage and truncated to whole points.
                                            // For example, a 250.7 pt wide image at zoom 40 gives
                                            // 100 pt.
                                            double width = (int)(img2.PointWidth * PdfParam._pict_zoom_ary[i2] / 100);
                                            double height = (int)(img2.PointHeight * PdfParam._pict_zoom_ary[i2] / 100);
                                            XPoint point = new XPoint(pict_x, pict_y);
                                            // The rotation turns about the image's top-left corner
                                            // by the negative of the set angle. The matching call
                                            // after drawing reverses it, so the next slot starts
                                            // unrotated.
                                            gfx2.RotateAtTransform(0 - PdfParam._pict_rotation_ary[i2], point);
                                            gfx2.DrawImage(img2, pict_x, pict_y, width, height);
                                            gfx2.RotateAtTransform(PdfParam._pict_rotation_ary[i2], point);
                                        }
                                    }
                                }
                            }
                            // テキスト描画
                            for (int i2 = 0; i2 < 10; i2++)
                            {
                                String draw_str = "";
                                // The slot index picks one of ten separate text settings. Font,
                                // size, colour, position, rotation and direction come from arrays
                                // indexed the same way.
                                if (i2 == 0)
                                {
                                    draw_str = PdfParam._string1;
                                }
                                else if (i2 == 1)
                                {
                                    draw_str = PdfParam._string2;
                                }
                                else if (i2 == 2)
                                {
                                    draw_str = PdfParam._string3;
                                }
                                else if (i2 == 3)
                                {
                                    draw_str = PdfParam._string4;
                                }
                                else if (i2 == 4)
                                {
                                    draw_str = PdfParam._string5;
                                }
                                else if (i2 == 5)
                                {
                                    draw_str = PdfParam._string6;
                                }
                                else if (i2 == 6)
                                {
                                    draw_str = PdfParam._string7;
                                }
                                else if (i2 == 7)
                                {
                                    draw_str = PdfParam._string8;
                                }
                                else if (i2 == 8)
                                {
                                    draw_str = PdfParam._string9;
                                }
                                else if (i2 == 9)
                                {
                                    draw_str = PdfParam._string10;
                                }

                                // The default font is built first, so a font name that fails in
                                // the constructor below leaves this font in place. The exception
                                // is discarded.
                                XFont font2 = new XFont(PdfParam._default_font, PdfParam._string_size_ary[i2], XFontStyle.Regular);
                                try
                                {
                                    font2 = new XFont(PdfParam._string_font_ary[i2], PdfParam._string_size_ary[i2], XFontStyle.Regular);
                                }
                                catch (Exception ex2)
                                {
                                }
                                // Per-slot colour with a 0–100 alpha, converted by StrToColor.
                                XColor col2 = StrToColor(PdfParam._string_color_ary[i2], PdfParam._string_alpha_ary[i2]);
                                double ini_x2 = MmToPoint(PdfParam._string_x_ary[i2]);
                                double ini_y2 = MmToPoint(PdfParam._string_y_ary[i2]);
                                // Windows and bare carriage-return line ends both become \n before
                                // splitting. "a\r\nb" therefore gives two rows, not three.
                                draw_str = draw_str.Replace("\r\n", "\n");
                                draw_str = draw_str.Replace("\r", "\n");
                                // Each element is one row: a column in vertical writing, a line in
                                // horizontal writing.
                                String[] new_str_ary = draw_str.Split('\n');
                                XPoint point = new XPoint(ini_x2, ini_y2);
                                // The whole slot rotates about its start point. The reverse call
                                // after both branches restores the frame.
                                gfx2.RotateAtTransform(0 - PdfParam._string_rotation_ary[i2], point);
                                // 0 selects vertical writing, where rows become columns running
                                // from right to left. Any other value draws horizontal lines.
                                if (PdfParam._string_verti_hori_ary[i2] == 0)
                                {
                                    // last_ini_y2 is the running baseline down the current column.
                                    // It returns to the slot's start y at the end of each column.
                                    double last_ini_y2 = ini_y2;
                                    // In this branch y2 tracks the centre x of the current column,
                                    // x2 the left edge of the current upright glyph, and a2 the x
                                    // used as the baseline of turned glyphs.
                                    double x2 = ini_x2;
                                    double y2 = ini_x2;
                                    double a2 = ini_x2;
                                    // Each row is drawn as one column, and the column moves left
                                    // after the row is done.
                                    for (int row2 = 0; row2 < new_str_ary.Length; row2++)
                                    {
                                        double draw_str_width_max = 0;
                                        // Characters are measured and drawn one at a time, so no
                                        // pair kerning from the font applies.
                                        for (int char2 = 0; char2 < new_str_ary[row2].Length; char2++)
                                        {
                                            String draw_1char_str = new_str_ary[row2].Substring(char2, 1);
                                            double draw_str_width  = gfx2.MeasureString(draw_1char_str, font2).Width;
                                            double draw_str_height = gfx2.MeasureString(draw_1char_str, font2).Height;
                                            // On a column's first character the centre moves right
                                            // by half that glyph's width; a 10 pt wide glyph puts
                                            // the centre at start + 5. a2 is set a third of the
                                            // glyph's height to the left of that centre.
                                            if (char2 == 0)
                                            {
                                                y2 += draw_str_width / 2;
                                                a2 = y2 - draw_str_height / 3;
                                            }
                                            // The glyph's left edge is the column centre minus
                                            // half its own width, so narrow and wide characters
                                            // share one vertical axis.
                                            x2 = y2 - draw_str_width / 2;
                                            // Characters in the set are turned sideways; all
                                            // others are stacked upright.
                                            if(honbun_izon_moji.IndexOf(draw_1char_str) >= 0)
                                            {
                                                //横転させなければならない文字かどうか
                                                if (char2 != 0)
                                                {
                                                    // On every character except the first, the baseline
                                                    // moves down by this character's own width before it
                                                    // is drawn. A turned glyph spans its width along the
                                                    // column.
                                                    last_ini_y2 = last_ini_y2 + draw_str_width;
                                                }

                                                // A 90-degree rotation maps a drawing point (u, v)
                                                // to (-v, u) in the current frame. The call below
                                                // therefore puts the glyph at x = a2 and y =
                                                // last_ini_y2 minus its width, and the −90 call
                                                // restores the frame.
                                                gfx2.RotateTransform(90);
                                                gfx2.DrawString(draw_1char_str, font2, new XSolidBrush(col2), last_ini_y2 - draw_str_width, 0 - a2);
                                                gfx2.RotateTransform(-90);

                                                // For the column width, a turned glyph counts with
                                                // its height, which is its horizontal extent once
                                                // turned.
                                                draw_str_width = draw_str_height;
                                            }
                                            else
                                            {
                                                // Upright characters also advance before drawing,
                                                // here by their own height, and not on the first
                                                // character.
                                                if (char2 != 0)
                                                {
                                                    last_ini_y2 = last_ini_y2 + draw_str_height;
                                                }

                                                gfx2.DrawString(draw_1char_str, font2, new XSolidBrush(col2), x2, last_ini_y2);
                                            }
                                            // The widest glyph in the column decides how far the
                                            // next column moves left.
                                            if (draw_str_width_max < draw_str_width)
                                            {
                                                draw_str_width_max = draw_str_width;
                                            }
                                        }
                                        // The next column centre moves left by one and a half
                                        // times the widest glyph plus 2 pt. With a widest glyph of
                                        // 10 pt the centre moves 17 pt, and the next column's
                                        // first character then adds half its own width back.
                                        y2 = y2 - draw_str_width_max / 2 - draw_str_width_max - 2;
                                        last_ini_y2 = ini_y2;
                                    }
                                }
                                else
                                {
                                    // Horizontal rows keep the slot's x and step down by the
                                    // height of a fixed full-width reference character plus 2 pt.
                                    // Row spacing therefore does not depend on what each row
                                    // contains.
                                    double last_ini_x2 = ini_x2;
                                    double last_ini_y2 = ini_y2;
                                    for (int row2 = 0; row2 < new_str_ary.Length; row2++)
                                    {
                                        // Each row is drawn as a single string, so the font's own
                                        // spacing applies, unlike in the vertical branch.
                                        gfx2.DrawString(new_str_ary[row2], font2, new XSolidBrush(col2), last_ini_x2, last_ini_y2);
                                        double draw_str_height = gfx2.MeasureString("あ", font2).Height;
                                        last_ini_y2 = last_ini_y2 + draw_str_height + 2;
                                    }
                                }
                                // Undoing the slot rotation after either branch keeps the next
                                // slot and the sender block unrotated.
                                gfx2.RotateAtTransform(PdfParam._string_rotation_ary[i2], point);
                            }
                            // The sender block on the back page is drawn over the back texts and
                            // images.
                            if (PdfParam._from_adr_front_or_back == 1)
                            {
                                FromCodeAdrCompEtc(gfx2, loop_cnt);
                            }
                            // The same watermark as on the front page.
                            if (License.Check() == false)
                            {
                                int sample_font_size = 80;
                                double sample_x = MmToPoint(5);
                                double sample_y = MmToPoint(30);
                                XColor col = StrToColor("#ff0000", 30);
                                XFont sample_font = new XFont(PdfParam._default_font, sample_font_size, XFontStyle.Regular);
                                gfx2.DrawString("Sample", sample_font, new XSolidBrush(col), sample_x, sample_y);

                                sample_x = MmToPoint(35);
                                sample_y = MmToPoint(80);
                                gfx2.DrawString("Sample", sample_font, new XSolidBrush(col), sample_x, sample_y);

                                sample_x = MmToPoint(5);
                                sample_y = MmToPoint(150);
                                gfx2.DrawString("Sample", sample_font, new XSolidBrush(col), sample_x, sample_y);
                            }
                        }
                    }
                }

                // Save the document...
                dt = DateTimeOffset.Now;
                // A new timestamp is taken after the loop, so the PDF name follows the progress
                // files' names.
                unix_time = dt.ToUnixTimeMilliseconds();
                // An empty destination list means no page was added. No PDF is saved in that case,
                // and an HTML notice is written instead.
                if (PdfParam._dest_list_class1.Length != 0)
                {
                    temp_pdf_file_name = path_pdf_folder + unix_time.ToString() + ".pdf";
                    try
                    {
                        // Saves to the relative path in ./pdf/. Any exception other than a thread
                        // abort is reported by the handler below, and the run ends normally.
                        document.Save(temp_pdf_file_name);
                    }
                    catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                    {
                        // ./pdf/ may take no file at all, so the failure goes to the server
                        // window's message box.
                        Form1 form1 = AsynchronousSocketListener.form1;
                        // BeginInvoke hands the message to the window's UI thread and returns
                        // without waiting. When no window is registered, the null-conditional call
                        // skips the report.
                        form1?.BeginInvoke(new Action<string>(form1.textBox1_write), "PDFを保存できませんでした。" + ex.Message + "\r\n");
                    }
                }
                else
                {
                    // The notice uses the same folder and timestamp naming as the PDF, with the
                    // .html extension.
                    temp_pdf_file_name = path_pdf_folder + unix_time.ToString() + ".html";
                    try
                    {
                        String strhtml = "<html>";
                        strhtml += "<head><meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\"></head>";
                        strhtml += "<body style=\"padding:30px;\">";
                        strhtml += "<br><br>";
                        strhtml += "<div style=\"color:royalblue; font-size:large;\">登録（宛先）データがありません。</div>";
                        strhtml += "</body>";
                        strhtml += "</html>";

                        byte[] bytes_unicode = Encoding.Unicode.GetBytes(strhtml);
                        byte[] bytes_utf8 = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, bytes_unicode);
                        FileStream fsStream = new FileStream(temp_pdf_file_name, FileMode.Create, FileAccess.Write);
                        fsStream.Write(bytes_utf8, 0, bytes_utf8.Length);
                        fsStream.Dispose();
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Draws the addressee for entry loop_cnt: postal-code boxes, the seven code digits, the
        /// address, company fields in company mode, and up to five name rows of name, honorific and
        /// title. Text parts go through MyDrawString, and each name row uses the returned boxes to
        /// place its next part.
        /// </summary>
        private static void DestCodeAdrCompEtc(XGraphics xGraphics, int loop_cnt)
        {
            // 宛先住所部（郵便番号、住所、会社、肩書き、役職、宛名、敬称、肩書き１、肩書き２）

            // 郵便番号枠線を描画する
            if (PdfParam._dest_code_rect_flag == 1)
            {
                // Box colour is always opaque, since alpha 100 gives 255.
                XColor color = StrToColor(PdfParam._dest_code_rect_color, 100);
                // The first three boxes use border width setting 1 and the last four border width
                // setting 2, both in millimetres converted to points.
                XPen pen2 = new XPen(color, MmToPoint(PdfParam._dest_code_rect1_border_w));
                pen2.DashStyle = XDashStyle.Solid;
                // All seven boxes share y, width and height, and differ only by their x from the
                // array, which must hold at least seven entries.
                for (int i2 = 0; i2 < 3; i2++)
                {
                    xGraphics.DrawRectangle(pen2, MmToPoint(PdfParam._dest_code_rect_pos_x_ary[i2]), MmToPoint(PdfParam._dest_code_rect_pos_y), MmToPoint(PdfParam._dest_code_rect_w), MmToPoint(PdfParam._dest_code_rect_h));
                }

                // A connecting line runs from the right edge of the third box to the left edge of
                // the fourth at half box height. For example, boxes 8 mm high at y 12 mm put the
                // line at y 16 mm.
                double line_x1 = MmToPoint(PdfParam._dest_code_rect_pos_x_ary[2] + PdfParam._dest_code_rect_w);
                double line_y1 = MmToPoint(PdfParam._dest_code_rect_pos_y + PdfParam._dest_code_rect_h / 2);
                double line_x2 = MmToPoint(PdfParam._dest_code_rect_pos_x_ary[3]);
                double line_y2 = line_y1;
                xGraphics.DrawLine(pen2, line_x1, line_y1, line_x2, line_y2);

                pen2 = new XPen(color, MmToPoint(PdfParam._dest_code_rect2_border_w));
                pen2.DashStyle = XDashStyle.Solid;
                for (int i2 = 3; i2 < 7; i2++)
                {
                    // Boxes four to seven are drawn with the second pen after the connecting line.
                    xGraphics.DrawRectangle(pen2, MmToPoint(PdfParam._dest_code_rect_pos_x_ary[i2]), MmToPoint(PdfParam._dest_code_rect_pos_y), MmToPoint(PdfParam._dest_code_rect_w), MmToPoint(PdfParam._dest_code_rect_h));
                }
            }

            // 宛先住所部の描画を開始する
            XColor col = StrToColor(PdfParam._dest_color, PdfParam._dest_alpha);

            // 郵便番号描画
            XFont font = new XFont(PdfParam._default_font, PdfParam._dest_code_size, XFontStyle.Regular);
            // A font name that fails here leaves the default font in place.
            try
            {
                font = new XFont(PdfParam._dest_code_font, PdfParam._dest_code_size, XFontStyle.Regular);
            }
            catch (Exception ex)
            {
            }
            String str_code = "";
            // Home or company mode picks the code and address lists. 0 reads the home lists and
            // any other value the company lists, while the company-only fields below need exactly
            // 1.
            if (PdfParam._dest_adr_home_or_company == 0) {
                // Hyphens are removed before the length check, so "123-4567" becomes "1234567" and
                // is accepted. "12-345" becomes six characters and draws nothing.
                str_code = PdfParam._dest_list_home_code[loop_cnt].Replace("-","");
            } else {
                str_code = PdfParam._dest_list_company_code[loop_cnt].Replace("-", "");
            }
            // ７桁以外は除く
            if (str_code.Length == 7)
            {
                for (int i2 = 0; i2 < 7; i2++)
                {
                    // Digit i is placed at its own configured x on a shared baseline y,
                    // independent of the box positions above.
                    double ini_x2 = MmToPoint(PdfParam._dest_code_pos_x_ary[i2]);
                    double ini_y2 = MmToPoint(PdfParam._dest_code_pos_y);

                    // Each digit is drawn as a separate one-character string.
                    xGraphics.DrawString(str_code.Substring(i2, 1), font, new XSolidBrush(col),ini_x2, ini_y2);
                }
            }

            // 住所部描画
            String dest_adr_temp = "";
            if (PdfParam._dest_adr_home_or_company == 0) {
                dest_adr_temp = PdfParam._dest_list_home_adr[loop_cnt];
            } else {
                dest_adr_temp = PdfParam._dest_list_company_adr[loop_cnt];
            }
            // The address is the only addressee text with the "/" separator and a margin. Text
            // after the first "/" goes to a second column or line shifted by the margin, and
            // MyDrawString may reduce the margin or the font size to keep it on the page.
            double dest_adr_x = MmToPoint(PdfParam._dest_adr_x);
            double dest_adr_y = MmToPoint(PdfParam._dest_adr_y);
            // Character spacing is an extra gap in millimetres that MyDrawString adds after each
            // character.
            double dest_adr_char_space = MmToPoint(PdfParam._dest_adr_char_space);
            double dest_adr_margin = MmToPoint(PdfParam._dest_adr_margin);
            MyDrawString(xGraphics, dest_adr_temp, PdfParam._dest_adr_font, PdfParam._dest_adr_size, col,
                dest_adr_x, dest_adr_y, PdfParam._adr_verti_hori,
                dest_adr_char_space, "/", dest_adr_margin, false);

            // 会社描画
            if ((PdfParam._dest_adr_home_or_company == 1) && (PdfParam._dest_company_flag == 1))
            {
                // The company name passes rotate true, so in vertical writing its symbols, digits
                // and Latin letters turn sideways. The belong and position fields below pass false
                // and keep them upright, with hyphen substitutions.
                double dest_company_x = MmToPoint(PdfParam._dest_company_x);
                double dest_company_y = MmToPoint(PdfParam._dest_company_y);
                double dest_company_char_space = MmToPoint(PdfParam._dest_company_char_space);
                // 宛先-会社名描画
                MyDrawString(xGraphics, PdfParam._dest_list_company[loop_cnt], PdfParam._dest_company_font, PdfParam._dest_company_size, col,
                    dest_company_x, dest_company_y, PdfParam._adr_verti_hori,
                     dest_company_char_space, "", 0, true);
            }

            // 肩書き描画
            if ((PdfParam._dest_adr_home_or_company == 1) && (PdfParam._dest_belong_flag == 1))
            {
                double dest_belong_x = MmToPoint(PdfParam._dest_belong_x);
                double dest_belong_y = MmToPoint(PdfParam._dest_belong_y);
                double dest_belong_char_space = MmToPoint(PdfParam._dest_belong_char_space);
                MyDrawString(xGraphics, PdfParam._dest_list_belong[loop_cnt], PdfParam._dest_belong_font, PdfParam._dest_belong_size, col,
                    dest_belong_x, dest_belong_y, PdfParam._adr_verti_hori,
                    dest_belong_char_space, "", 0, false);
            }

            // 役職描画
            if ((PdfParam._dest_adr_home_or_company == 1) && (PdfParam._dest_position_flag == 1))
            {
                double dest_position_x = MmToPoint(PdfParam._dest_position_x);
                double dest_position_y = MmToPoint(PdfParam._dest_position_y);
                double dest_position_char_space = MmToPoint(PdfParam._dest_position_char_space);
                MyDrawString(xGraphics, PdfParam._dest_list_position[loop_cnt], PdfParam._dest_position_font, PdfParam._dest_position_size, col,
                    dest_position_x, dest_position_y, PdfParam._adr_verti_hori,
                    dest_position_char_space, "", 0, false);
            }

            // 宛名関連描画
            {
                //宛名複数行
                double dest_name_glx = 0;
                // Width and height of row 0's name. A later row whose name is empty still places
                // its honorific as if the name had row 0's size. Both stay 0 when row 0 is off.
                double dest_name_gly = 0;

                // Five name rows, each drawn only when its flag is 1. Layout settings are indexed
                // by row; name data are indexed by destination.
                for (int i2 = 0; i2 < 5; i2++)
                {
                    String name0_temp = "";
                    String name1_temp = "";
                    String name2_temp = "";
                    if (PdfParam._dest_name_flag_ary[i2] == 1)
                    {
                        if (i2 == 0)
                        {
                            name0_temp = PdfParam._dest_list_name1_0_ary[loop_cnt];
                            name1_temp = PdfParam._dest_list_name1_1_ary[loop_cnt];
                            name2_temp = PdfParam._dest_list_name1_2_ary[loop_cnt];
                        }
                        else if (i2 == 1)
                        {
                            name0_temp = PdfParam._dest_list_name2_0_ary[loop_cnt];
                            name1_temp = PdfParam._dest_list_name2_1_ary[loop_cnt];
                            name2_temp = PdfParam._dest_list_name2_2_ary[loop_cnt];
                        }
                        else if (i2 == 2)
                        {
                            name0_temp = PdfParam._dest_list_name3_0_ary[loop_cnt];
                            name1_temp = PdfParam._dest_list_name3_1_ary[loop_cnt];
                            name2_temp = PdfParam._dest_list_name3_2_ary[loop_cnt];
                        }
                        else if (i2 == 3)
                        {
                            name0_temp = PdfParam._dest_list_name4_0_ary[loop_cnt];
                            name1_temp = PdfParam._dest_list_name4_1_ary[loop_cnt];
                            name2_temp = PdfParam._dest_list_name4_2_ary[loop_cnt];
                        }
                        else if (i2 == 4)
                        {
                            name0_temp = PdfParam._dest_list_name5_0_ary[loop_cnt];
                            name1_temp = PdfParam._dest_list_name5_1_ary[loop_cnt];
                            name2_temp = PdfParam._dest_list_name5_2_ary[loop_cnt];

                        }

                        // 宛先-宛名描画
                        double ini_x1 = MmToPoint(PdfParam._dest_name_a_x_ary[i2]);
                        double ini_y1 = MmToPoint(PdfParam._dest_name_a_y_ary[i2]);
                        double dest_name__char_space1 = MmToPoint(PdfParam._dest_name_a_char_space_ary[i2]);
                        // The returned box is [left, top, width, height]. An empty name returns
                        // zero width and height.
                        double[] rect_ary = MyDrawString(xGraphics, name0_temp, PdfParam._dest_name_font_ary[i2], PdfParam._dest_name_size_ary[i2], col,
                            ini_x1, ini_y1, PdfParam._adr_verti_hori,
                            dest_name__char_space1, "", 0, true);
                        if (i2 == 0)
                        {
                            dest_name_glx = rect_ary[2];
                            dest_name_gly = rect_ary[3];
                        }

                        // 宛先-敬称描画
                        double ini_x2 = 0;
                        double ini_y2 = 0;
                        double dest_name__char_space2 = MmToPoint(PdfParam._dest_name_b_char_space_ary[i2]);
                        // In vertical writing the honorific goes below the name in the same
                        // column. In horizontal writing it goes to the right. In both cases the b
                        // offset adds the gap.
                        if (PdfParam._adr_verti_hori == 0)
                        {
                            ini_x2 = ini_x1;
                            if (rect_ary[3] != 0)
                            {
                                // Vertical example: a name starting at y 100 pt with a box height
                                // of 40 pt and a 2 mm offset puts the honorific at 100 + 40 + 5.67
                                // = 145.67 pt.
                                ini_y2 = ini_y1 + rect_ary[3] + MmToPoint(PdfParam._dest_name_b_x_ary[i2]);
                            }
                            else
                            {
                                // Falls back to row 0's height, so a blank name in a later row
                                // leaves the honorific where row 0's would sit relative to its
                                // start.
                                ini_y2 = ini_y1 + dest_name_gly + MmToPoint(PdfParam._dest_name_b_x_ary[i2]);
                            }
                        }
                        else
                        {
                            if (rect_ary[2] != 0)
                            {
                                ini_x2 = ini_x1 + rect_ary[2] + MmToPoint(PdfParam._dest_name_b_x_ary[i2]);
                            }
                            else
                            {
                                ini_x2 = ini_x1 + dest_name_glx + MmToPoint(PdfParam._dest_name_b_x_ary[i2]);
                            }
                            ini_y2 = ini_y1;
                        }
                        // The honorific's box replaces rect_ary, so the title below is placed
                        // after the honorific, not after the name.
                        rect_ary = MyDrawString(xGraphics, name1_temp, PdfParam._dest_name_font_ary[i2], PdfParam._dest_name_size_ary[i2], col,
                            ini_x2, ini_y2, PdfParam._adr_verti_hori,
                            dest_name__char_space2, "", 0, true);

                        // 宛先-肩書き描画
                        double ini_x3 = 0;
                        double ini_y3 = 0;
                        double dest_name__char_space3 = MmToPoint(PdfParam._dest_name_c_char_space_ary[i2]);
                        // Title placement follows the honorific's box with the c offset and has no
                        // row-0 fallback. With an empty honorific, the title sits at the
                        // honorific's start point plus the offset.
                        if (PdfParam._adr_verti_hori == 0)
                        {
                            ini_x3 = ini_x2;
                            ini_y3 = ini_y2 + rect_ary[3] + MmToPoint(PdfParam._dest_name_c_x_ary[i2]);
                        }
                        else
                        {
                            ini_x3 = ini_x2 + rect_ary[2] + MmToPoint(PdfParam._dest_name_c_x_ary[i2]);
                            ini_y3 = ini_y2;

                        }
                        MyDrawString(xGraphics, name2_temp, PdfParam._dest_name_font_ary[i2], PdfParam._dest_name_size_ary[i2], col,
                            ini_x3, ini_y3, PdfParam._adr_verti_hori,
                            dest_name__char_space3, "", 0, true);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the sender block on whichever page graphics it receives. Its data are single
        /// values, not lists per destination, so the block looks the same on every page. Besides
        /// the code, address, company fields and names, it adds phone, mobile, three memos, an
        /// image and a QR code.
        /// </summary>
        private static void FromCodeAdrCompEtc(XGraphics xGraphics, int loop_cnt)
        {
            // 差出人住所部（郵便番号、住所、会社、肩書き、氏名、Tel、携帯、画像、QRCode
            // 差出人郵便番号枠線を描画する
            if (PdfParam._from_code_rect_flag == 1)
            {
                // Same box layout as the addressee code, but drawn with dashed pens.
                XColor color = StrToColor(PdfParam._from_code_rect_color, 100);
                XPen pen2 = new XPen(color, MmToPoint(PdfParam._from_code_rect1_border_w));
                pen2.DashStyle = XDashStyle.Dash;
                for (int i2 = 0; i2 < 3; i2++)
                {
                    xGraphics.DrawRectangle(pen2, MmToPoint(PdfParam._from_code_rect_pos_x_ary[i2]), MmToPoint(PdfParam._from_code_rect_pos_y), MmToPoint(PdfParam._from_code_rect_w), MmToPoint(PdfParam._from_code_rect_h));
                }

                double line_x1 = MmToPoint(PdfParam._from_code_rect_pos_x_ary[2] + PdfParam._from_code_rect_w);
                double line_y1 = MmToPoint(PdfParam._from_code_rect_pos_y + PdfParam._from_code_rect_h / 2);
                double line_x2 = MmToPoint(PdfParam._from_code_rect_pos_x_ary[3]);
                double line_y2 = line_y1;
                xGraphics.DrawLine(pen2, line_x1, line_y1, line_x2, line_y2);

                pen2 = new XPen(color, MmToPoint(PdfParam._from_code_rect2_border_w));
                pen2.DashStyle = XDashStyle.Dash;
                for (int i2 = 3; i2 < 7; i2++)
                {
                    xGraphics.DrawRectangle(pen2, MmToPoint(PdfParam._from_code_rect_pos_x_ary[i2]), MmToPoint(PdfParam._from_code_rect_pos_y), MmToPoint(PdfParam._from_code_rect_w), MmToPoint(PdfParam._from_code_rect_h));
                }
            }

            // 差出人住所部描画を開始する
            XColor col = StrToColor(PdfParam._from_color, PdfParam._from_alpha);

            // 郵便番号描画
            XFont font = new XFont(PdfParam._default_font, PdfParam._from_code_size, XFontStyle.Regular);
            // A font name that fails here leaves the default font in place.
            try
            {
                font = new XFont(PdfParam._from_code_font, PdfParam._from_code_size, XFontStyle.Regular);
            }
            catch (Exception ex)
            {
            }
            String str_code = "";
            // 0 reads the home values and any other value the company values, for the code,
            // address, phone and mobile.
            if (PdfParam._from_adr_home_or_company == 0)
            {
                str_code = PdfParam._from_home_code.Replace("-", "");
            }
            else
            {
                str_code = PdfParam._from_company_code.Replace("-", "");
            }
            // ７桁以外は除く
            if (str_code.Length == 7)
            {
                // As with the addressee, only exactly seven characters after hyphen removal are
                // drawn.
                for (int i2 = 0; i2 < 7; i2++)
                {
                    double ini_x2 = MmToPoint(PdfParam._from_code_pos_x_ary[i2]);
                    double ini_y2 = MmToPoint(PdfParam._from_code_pos_y);

                    xGraphics.DrawString(str_code.Substring(i2, 1), font, new XSolidBrush(col), ini_x2, ini_y2);
                }
            }

            // 住所部描画
            String strTemp = "";
            if (PdfParam._from_adr_home_or_company == 0)
            {
                strTemp = PdfParam._from_home_adr;
            }
            else
            {
                strTemp = PdfParam._from_company_adr;
            }
            double from_adr_x = MmToPoint(PdfParam._from_adr_x);
            double from_adr_y = MmToPoint(PdfParam._from_adr_y);
            double from_adr_char_space = MmToPoint(PdfParam._from_adr_char_space);
            double from_adr_margin = MmToPoint(PdfParam._from_adr_margin);
            // Uses the "/" separator and margin fitting, the same as the addressee address.
            MyDrawString(xGraphics, strTemp, PdfParam._from_adr_font, PdfParam._from_adr_size, col,
                from_adr_x, from_adr_y, PdfParam._adr_verti_hori,
                from_adr_char_space, "/", from_adr_margin, false);

            // 会社描画
            if ((PdfParam._from_adr_home_or_company == 1) && (PdfParam._from_company_flag == 1))
            {
                double from_company_x = MmToPoint(PdfParam._from_company_x);
                double from_company_y = MmToPoint(PdfParam._from_company_y);
                double from_company_char_space = MmToPoint(PdfParam._from_company_char_space);
                MyDrawString(xGraphics, PdfParam._from_company, PdfParam._from_company_font, PdfParam._from_company_size, col,
                  from_company_x, from_company_y, PdfParam._adr_verti_hori,
                  from_company_char_space, "", 0, true);
            }

            // 肩書き描画
            if ((PdfParam._from_adr_home_or_company == 1) && (PdfParam._from_belong_flag == 1))
            {
                double from_belong_x = MmToPoint(PdfParam._from_belong_x);
                double from_belong_y = MmToPoint(PdfParam._from_belong_y);
                double from_belong_char_space = MmToPoint(PdfParam._from_belong_char_space);
                MyDrawString(xGraphics, PdfParam._from_belong, PdfParam._from_belong_font, PdfParam._from_belong_size, col,
                  from_belong_x, from_belong_y, PdfParam._adr_verti_hori,
                  from_belong_char_space, "", 0, false);
            }

            // 役職描画
            if ((PdfParam._from_adr_home_or_company == 1) && (PdfParam._from_position_flag == 1))
            {
                double from_position_x = MmToPoint(PdfParam._from_position_x);
                double from_position_y = MmToPoint(PdfParam._from_position_y);
                double from_position_char_space = MmToPoint(PdfParam._from_position_char_space);
                MyDrawString(xGraphics, PdfParam._from_position, PdfParam._from_position_font, PdfParam._from_position_size, col,
                  from_position_x, from_position_y, PdfParam._adr_verti_hori,
                  from_position_char_space, "", 0, false);
            }

            // Phone and mobile each have their own colour and alpha. The label prefix is part of
            // the drawn string, so with rotate true its Latin letters and colon turn sideways in
            // vertical writing.
            if (PdfParam._from_tel_flag == 1)
            {
                XColor col_tel = StrToColor(PdfParam._from_tel_color, PdfParam._from_tel_alpha);
                // Tel
                double from_tel_x = MmToPoint(PdfParam._from_tel_x);
                double from_tel_y = MmToPoint(PdfParam._from_tel_y);
                double from_tel_char_space = MmToPoint(PdfParam._from_tel_char_space);
                // The prefix is drawn even when the number is empty, because the string is then
                // still non-empty.
                String str_tmp = "Tel:";
                if (PdfParam._from_adr_home_or_company == 0)
                {
                    str_tmp += PdfParam._from_home_tel;
                }
                else
                {
                    str_tmp += PdfParam._from_company_tel;
                }
                MyDrawString(xGraphics, str_tmp, PdfParam._from_tel_font, PdfParam._from_tel_size, col_tel,
                  from_tel_x, from_tel_y, PdfParam._adr_verti_hori,
                  from_tel_char_space, "", 0, true);
            }

            if (PdfParam._from_mobile_flag == 1)
            {
                XColor col_mobile = StrToColor(PdfParam._from_mobile_color, PdfParam._from_mobile_alpha);
                // 携帯
                double from_mobile_x = MmToPoint(PdfParam._from_mobile_x);
                double from_mobile_y = MmToPoint(PdfParam._from_mobile_y);
                double from_mobile_char_space = MmToPoint(PdfParam._from_mobile_char_space);
                String str_tel = "携帯:";
                if (PdfParam._from_adr_home_or_company == 0)
                {
                    str_tel += PdfParam._from_home_mobile;
                }
                else
                {
                    str_tel += PdfParam._from_company_mobile;
                }
                MyDrawString(xGraphics, str_tel, PdfParam._from_mobile_font, PdfParam._from_mobile_size, col_mobile,
                  from_mobile_x, from_mobile_y, PdfParam._adr_verti_hori,
                  from_mobile_char_space, "", 0, true);
            }

            // Three optional memo texts, each with its own flag. MyDrawString skips an empty one.
            if (PdfParam._from_note1_flag == 1)
            {
                XColor col_note1 = StrToColor(PdfParam._from_note1_color, PdfParam._from_note1_alpha);
                // 差出人メモNo.1
                double from_note1_x = MmToPoint(PdfParam._from_note1_x);
                double from_note1_y = MmToPoint(PdfParam._from_note1_y);
                double from_note1_char_space = MmToPoint(PdfParam._from_note1_char_space);
                MyDrawString(xGraphics, PdfParam._from_note1, PdfParam._from_note1_font, PdfParam._from_note1_size, col_note1,
                  from_note1_x, from_note1_y, PdfParam._adr_verti_hori,
                  from_note1_char_space, "", 0, true);
            }

            if (PdfParam._from_note2_flag == 1)
            {
                XColor col_note2 = StrToColor(PdfParam._from_note2_color, PdfParam._from_note2_alpha);
                // 差出人メモNo.2
                double from_note2_x = MmToPoint(PdfParam._from_note2_x);
                double from_note2_y = MmToPoint(PdfParam._from_note2_y);
                double from_note2_char_space = MmToPoint(PdfParam._from_note2_char_space);
                MyDrawString(xGraphics, PdfParam._from_note2, PdfParam._from_note2_font, PdfParam._from_note2_size, col_note2,
                  from_note2_x, from_note2_y, PdfParam._adr_verti_hori,
                  from_note2_char_space, "", 0, true);
            }

            if (PdfParam._from_note3_flag == 1)
            {
                XColor col_note3 = StrToColor(PdfParam._from_note3_color, PdfParam._from_note3_alpha);
                // 差出人メモNo.3
                double from_note3_x = MmToPoint(PdfParam._from_note3_x);
                double from_note3_y = MmToPoint(PdfParam._from_note3_y);
                double from_note3_char_space = MmToPoint(PdfParam._from_note3_char_space);
                MyDrawString(xGraphics, PdfParam._from_note3, PdfParam._from_note3_font, PdfParam._from_note3_size, col_note3,
                  from_note3_x, from_note3_y, PdfParam._adr_verti_hori,
                  from_note3_char_space, "", 0, true);
            }


            // 宛名複数行
            double from_name_glx = 0;
            double from_name_gly = 0;

            // Sender name rows have two parts and use the same row-0 fallback as the addressee
            // names.
            for (int i2 = 0; i2 < 5; i2++)
            {
                String name0_temp = "";
                String name1_temp = "";
                if (PdfParam._from_name_flag_ary[i2] == 1)
                {
                    if (i2 == 0)
                    {
                        // Each row reads items 0 and 1 of its own array, which must have at least
                        // two elements.
                        name0_temp = PdfParam._from_name1_ary[0];
                        name1_temp = PdfParam._from_name1_ary[1];
                    }
                    else if (i2 == 1)
                    {
                        name0_temp = PdfParam._from_name2_ary[0];
                        name1_temp = PdfParam._from_name2_ary[1];
                    }
                    else if (i2 == 2)
                    {
                        name0_temp = PdfParam._from_name3_ary[0];
                        name1_temp = PdfParam._from_name3_ary[1];
                    }
                    else if (i2 == 3)
                    {
                        name0_temp = PdfParam._from_name4_ary[0];
                        name1_temp = PdfParam._from_name4_ary[1];
                    }
                    else if (i2 == 4)
                    {
                        name0_temp = PdfParam._from_name5_ary[0];
                        name1_temp = PdfParam._from_name5_ary[1];
                    }
                    // 差出人-氏名描画
                    double ini_x1 = MmToPoint(PdfParam._from_name_a_x_ary[i2]);
                    double ini_y1 = MmToPoint(PdfParam._from_name_a_y_ary[i2]);
                    double from_name_char_space1 = MmToPoint(PdfParam._from_name_a_char_space_ary[i2]);
                    // All sender name rows are drawn in the block colour col.
                    double[] rect_ary = MyDrawString(xGraphics, name0_temp, PdfParam._from_name_font_ary[i2], PdfParam._from_name_size_ary[i2], col,
                        ini_x1, ini_y1, PdfParam._adr_verti_hori,
                        from_name_char_space1, "", 0, true);
                    if (i2 == 0)
                    {
                        from_name_glx = rect_ary[2];
                        from_name_gly = rect_ary[3];
                    }

                    double ini_x2 = 0;
                    double ini_y2 = 0;
                    double from_name_char_space2 = MmToPoint(PdfParam._from_name_b_char_space_ary[i2]);
                    if (PdfParam._adr_verti_hori == 0)
                    {
                        ini_x2 = ini_x1;
                        if (rect_ary[3] != 0)
                        {
                            ini_y2 = ini_y1 + rect_ary[3] + MmToPoint(PdfParam._from_name_b_x_ary[i2]);
                        }
                        else
                        {
                            ini_y2 = ini_y1 + from_name_gly + MmToPoint(PdfParam._from_name_b_x_ary[i2]);
                        }
                    }
                    else
                    {
                        if (rect_ary[2] != 0)
                        {
                            ini_x2 = ini_x1 + rect_ary[2] + MmToPoint(PdfParam._from_name_b_x_ary[i2]);
                        }
                        else
                        {
                            ini_x2 = ini_x1 + from_name_glx + MmToPoint(PdfParam._from_name_b_x_ary[i2]);
                        }
                        ini_y2 = ini_y1;
                    }
                    rect_ary = MyDrawString(xGraphics, name1_temp, PdfParam._from_name_font_ary[i2], PdfParam._from_name_size_ary[i2], col,
                        ini_x2, ini_y2, PdfParam._adr_verti_hori,
                        from_name_char_space2, "", 0, true);

                }
            }

            // 差出人画像描画
            if (PdfParam._from_pict_flag == 1)
            {
                // The single sender image follows the same path rules, zoom truncation and
                // rotation handling as the back-page image slots.
                String pict_full_path = PdfParam._from_pict_file_full_path;
                if (pict_full_path != "")
                {
                    if (pict_full_path.Substring(0, 2) == "./")
                    {
                        pict_full_path = pict_full_path.Remove(0, 2);
                    }
                    if (pict_full_path.Substring(1, 5) == "__drv")
                    {
                        string drive_letter = pict_full_path.Substring(0, 1);
                        pict_full_path = pict_full_path.Remove(0, 6);
                        pict_full_path = drive_letter + ":" + pict_full_path;
                    }
                    if (File.Exists(pict_full_path))
                    {
                        using (XImage img1 = XImage.FromFile(pict_full_path))
                        {
                            double pict_x = MmToPoint(PdfParam._from_pict_x);
                            double pict_y = MmToPoint(PdfParam._from_pict_y);
                            double width = (int)(img1.PointWidth * PdfParam._from_pict_zoom / 100);
                            double height = (int)(img1.PointHeight * PdfParam._from_pict_zoom / 100);
                            XPoint point = new XPoint(pict_x, pict_y);
                            xGraphics.RotateAtTransform(0 - PdfParam._from_pict_rotate, point);
                            xGraphics.DrawImage(img1, pict_x, pict_y, width, height);
                            xGraphics.RotateAtTransform(PdfParam._from_pict_rotate, point);
                        }
                    }
                }
            }

            // QRCode
            if (PdfParam._from_qrcode_flag == 1)
            {
                // Every file in ./tmp/ is deleted before a QR code is made, even when the QR text
                // is empty. The folder must already exist, since GetFiles throws if it does not. A
                // file that cannot be deleted is left in place.
                String[] files = Directory.GetFiles("./tmp/");
                foreach (string file in files)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                    }
                }

                // An empty QR text draws nothing, after the folder has been cleared.
                if (PdfParam._from_qrcode_txt != "")
                {
                    // QRCode
                    String strTemp2 = PdfParam._from_qrcode_txt;
                    int temp_size = PdfParam._from_qrcode_size;
                    // Colours are read from characters 1 to 6, so the string needs one leading
                    // character such as "#". For example, "#1a2b3c" gives r 26, g 43 and b 60,
                    // always fully opaque.
                    int r = Convert.ToInt32(PdfParam._from_qrcode_color.Substring(1, 2), 16);
                    int g = Convert.ToInt32(PdfParam._from_qrcode_color.Substring(3, 2), 16);
                    int b = Convert.ToInt32(PdfParam._from_qrcode_color.Substring(5, 2), 16);
                    Color color_temp1 = Color.FromArgb(255, r, g, b);
                    r = Convert.ToInt32(PdfParam._from_qrcode_back_color.Substring(1, 2), 16);
                    g = Convert.ToInt32(PdfParam._from_qrcode_back_color.Substring(3, 2), 16);
                    b = Convert.ToInt32(PdfParam._from_qrcode_back_color.Substring(5, 2), 16);
                    Color color_temp2 = Color.FromArgb(255, r, g, b);
                    // This value is passed as the last argument of GetGraphic, which in QRCoder
                    // decides whether the quiet-zone border is drawn.
                    bool temp_bflame = false;
                    if (PdfParam._from_qrcode_frame == 1)
                    {
                        temp_bflame = true;
                    }
                    else
                    {
                        temp_bflame = false;
                    }

                    //埋め込みイメージ
                    String emb_full_path = PdfParam._from_qrcode_emb_file_full_path;
                    // The embedded image path gets the same "./" and drive-prefix normalisation as
                    // the other images.
                    if (emb_full_path != "")
                    {
                        if (emb_full_path.Substring(0, 2) == "./")
                        {
                            emb_full_path = emb_full_path.Remove(0, 2);
                        }
                        if (emb_full_path.Substring(1, 5) == "__drv")
                        {
                            string drive_letter = emb_full_path.Substring(0, 1);
                            emb_full_path = emb_full_path.Remove(0, 6);
                            emb_full_path = drive_letter + ":" + emb_full_path;
                        }
                    }
                    double ini_x = MmToPoint(PdfParam._from_qrcode_x);
                    double ini_y = MmToPoint(PdfParam._from_qrcode_y);
                    // The text is converted to Shift_JIS and back, so only characters that code
                    // page can hold come back unchanged. Others are mapped by the encoding's
                    // fallback before the QR data is built.
                    Encoding utf = Encoding.Unicode;
                    byte[] bytes = utf.GetBytes(strTemp2);
                    Encoding sjis = Encoding.GetEncoding("shift_jis");
                    byte[] bytes_sjis = Encoding.Convert(utf, sjis, bytes);
                    char[] chars_sjis = new char[sjis.GetCharCount(bytes_sjis, 0, bytes_sjis.Length)];
                    sjis.GetChars(bytes_sjis, 0, bytes_sjis.Length, chars_sjis, 0);
                    String dest_code_utf = new string(chars_sjis);
                    QRCodeGenerator _qrcode = new QRCodeGenerator();
                    // Uses error correction level Q with no forced UTF-8 and no BOM. The size
                    // setting is passed as the requested QR version, which has 17 + 4 × version
                    // modules per side, so version 3 gives 29.
                    QRCodeData _qrdata = _qrcode.CreateQrCode(dest_code_utf, QRCodeGenerator.ECCLevel.Q, false, false, QRCodeGenerator.EciMode.Default, temp_size);
                    QRCode _qr = new QRCode(_qrdata);
                    // A random suffix from 0 to 99 plus the millisecond time names the temporary
                    // PNG.
                    Random temp_rand = new Random();
                    int rand_int = temp_rand.Next(100);
                    DateTimeOffset dt = DateTimeOffset.Now;
                    long unix_time = dt.ToUnixTimeMilliseconds();

                    // With an embed image that exists, the icon is drawn into the code at the
                    // given size percentage with a 1-pixel border. Otherwise the plain code is
                    // drawn.
                    if ((emb_full_path != "") && (File.Exists(emb_full_path)))
                    {
                        Bitmap bmp = new Bitmap(emb_full_path);
                        int temp_emb_size = PdfParam._from_qrcode_emb_size;
                        using (bmp)
                        using (Bitmap bitmap = _qr.GetGraphic(1, color_temp1, color_temp2, bmp, temp_emb_size, 1, temp_bflame))
                        {
                            // The bitmap reaches the PDF through a temporary PNG loaded with
                            // XImage.FromFile. Any failure while saving or drawing is discarded
                            // and leaves no code on the page.
                            try
                            {
                                string file_temp_path1 = "./tmp/qrcode_" + unix_time.ToString() + "_" + rand_int.ToString() + ".png";
                                bitmap.Save(file_temp_path1, ImageFormat.Png);
                                int temp_width = bitmap.Width;
                                int temp_height = bitmap.Height;
                                using (XImage img1 = XImage.FromFile(file_temp_path1))
                                {
                                    // At one pixel per module, the pixel size is used directly as
                                    // points. A version 3 code with quiet zones (29 + 8 = 37
                                    // pixels) is drawn about 13 mm square.
                                    xGraphics.DrawImage(img1, ini_x, ini_y, temp_width, temp_height);
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                    else
                    {
                        // Without an icon, the size percentage and border are 0.
                        using (Bitmap bitmap = _qr.GetGraphic(1, color_temp1, color_temp2, null, 0, 0, temp_bflame))
                        {
                            try
                            {
                                string file_temp_path1 = "./tmp/qrcode_" + unix_time.ToString() + "_" + rand_int.ToString() + ".png";
                                bitmap.Save(file_temp_path1, ImageFormat.Png);
                                int temp_width = bitmap.Width;
                                int temp_height = bitmap.Height;
                                using (XImage img1 = XImage.FromFile(file_temp_path1))
                                {
                                    xGraphics.DrawImage(img1, ini_x, ini_y, temp_width, temp_height);
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws up to five fixed labels on the front page. Index i selects the position, font,
        /// size, colour, alpha and direction from the five-element _note_* arrays.
        /// </summary>
        private static void NoteWrite(XGraphics xGraphics, String separator, double margin)
        {
            int i = 0;
            double x = MmToPoint(PdfParam._note_x_ary[i]);
            double y = MmToPoint(PdfParam._note_y_ary[i]);
            double char_space = MmToPoint(PdfParam._note_char_space_ary[i]);
            XColor color = StrToColor(PdfParam._note_color_ary[i], PdfParam._note_alpha_ary[i]);
            // Setting 1 draws a Japanese label with rotate false. Setting 2 draws the Latin
            // "POSTCARD" with rotate true, so its letters turn sideways in vertical writing. Other
            // values draw nothing.
            if (PdfParam._note1 == 1)
            {
                MyDrawString(xGraphics, "郵便はがき", PdfParam._note_font_ary[i], PdfParam._note_size_ary[i], color,
                x, y, PdfParam._note_verti_hori_ary[i], char_space, "", margin, false);
            }
            else if (PdfParam._note1 == 2)
            {
                MyDrawString(xGraphics, "POSTCARD", PdfParam._note_font_ary[i], PdfParam._note_size_ary[i], color,
                x, y, PdfParam._note_verti_hori_ary[i], char_space, "", margin, true);
            }

            i = 1;
            x = MmToPoint(PdfParam._note_x_ary[i]);
            y = MmToPoint(PdfParam._note_y_ary[i]);
            char_space = MmToPoint(PdfParam._note_char_space_ary[i]);
            color = StrToColor(PdfParam._note_color_ary[i], PdfParam._note_alpha_ary[i]);
            if (PdfParam._note2 == 1)
            {
                // The returned box frames the text. The frame adds 2.5 pt on the left and right
                // and 5 pt at the bottom, with 5 pt corner radii and a 1 pt pen in the label
                // colour.
                double[] rect_ary = MyDrawString(xGraphics, "親展", PdfParam._note_font_ary[i], PdfParam._note_size_ary[i], color,
                x, y, PdfParam._note_verti_hori_ary[i], char_space, "", margin, false);
                var pen2 = new XPen(color, 1);
                xGraphics.DrawRoundedRectangle(pen2, rect_ary[0] - 2.5, rect_ary[1], rect_ary[2]+5, rect_ary[3]+5, 5, 5);
            }

            i = 2;
            x = MmToPoint(PdfParam._note_x_ary[i]);
            y = MmToPoint(PdfParam._note_y_ary[i]);
            char_space = MmToPoint(PdfParam._note_char_space_ary[i]);
            color = StrToColor(PdfParam._note_color_ary[i], PdfParam._note_alpha_ary[i]);
            if (PdfParam._note3 == 1)
            {
                MyDrawString(xGraphics, "AIR MAIL", PdfParam._note_font_ary[i], PdfParam._note_size_ary[i], color,
                x, y, PdfParam._note_verti_hori_ary[i], char_space, "", margin, true);
            }

            i = 3;
            x = MmToPoint(PdfParam._note_x_ary[i]);
            y = MmToPoint(PdfParam._note_y_ary[i]);
            char_space = MmToPoint(PdfParam._note_char_space_ary[i]);
            color = StrToColor(PdfParam._note_color_ary[i], PdfParam._note_alpha_ary[i]);
            // Free texts 4 and 5 have no separate on/off flag and are drawn whenever they are
            // non-empty.
            if (PdfParam._note4 != "")
            {
                MyDrawString(xGraphics, PdfParam._note4, PdfParam._note_font_ary[i], PdfParam._note_size_ary[i], color,
                x, y, PdfParam._note_verti_hori_ary[i], char_space, "", margin, true);
            }

            i = 4;
            x = MmToPoint(PdfParam._note_x_ary[i]);
            y = MmToPoint(PdfParam._note_y_ary[i]);
            char_space = MmToPoint(PdfParam._note_char_space_ary[i]);
            color = StrToColor(PdfParam._note_color_ary[i], PdfParam._note_alpha_ary[i]);
            if (PdfParam._note5 != "")
            {
                MyDrawString(xGraphics, PdfParam._note5, PdfParam._note_font_ary[i], PdfParam._note_size_ary[i], color,
                x, y, PdfParam._note_verti_hori_ary[i], char_space, "", margin, true);
            }
        }

        /// <summary>
        /// Draws a string that may span several lines, one character at a time, and returns its box
        /// as [left, top, width, height] in points. Rows come from line breaks. In vertical writing
        /// (verti_hori 0) each row is a column going left from ini_x; otherwise each row is a line
        /// below the previous one. When the separator occurs after the first character, the rest of
        /// the row goes to an extra column or line shifted by margin and fitted to the page.
        /// </summary>
        private static double[] MyDrawString(XGraphics xGraphics, String draw_str, 
            String font_name, double font_size, XColor color, double ini_x, double ini_y, int verti_hori, 
            double space, String separator, double margin, bool rotate)
        {
            // Starts as a zero-size box at the start point. Callers get exactly this for empty
            // input, and width and height stay 0 if drawing throws.
            double[] ret_ary = new double[4] { ini_x, ini_y, 0, 0 };

            //縦書きで、横転させる文字列
            String honbun_izon_moji = ":;<>/?!#$%&()=\\-|@.：；＜＞／？！＃＄％＆（）＝￥ー－｜＠．";
            // Same set of turned characters as the back-page text in PdfGen, checked one character
            // at a time with IndexOf.
            honbun_izon_moji += "0123456789０１２３４５６７８９";
            honbun_izon_moji += "abcdefghijklmnopqrstuvwxyzａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ";
            honbun_izon_moji += "ABCDEFGHIJKLMNOPQRSTUVWXYZＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺ";

            // An empty string returns before any font is created or any call is made on the
            // graphics.
            if (draw_str.Length < 1)
            {
                //描画しない場合
                return ret_ary;
            }

            // On a font name that fails, the default font is kept and font_name is switched to the
            // default as well. The shrink-to-fit loop below rebuilds fonts from that name.
            XFont font = new XFont(PdfParam._default_font, font_size, XFontStyle.Regular);
            try
            {
                font = new XFont(font_name, font_size, XFontStyle.Regular);
            }
            catch (Exception ex)
            {
                font_name = PdfParam._default_font;
            }
            // An exception while measuring or drawing ends the whole string. Characters already
            // drawn stay on the page, and the box keeps width and height 0.
            try
            {
                draw_str = draw_str.Replace("\r\n", "\n");
                draw_str = draw_str.Replace("\r", "\n");
                String[] new_str_ary = draw_str.Split('\n');
                // ini_x_main and ini_y_main collect the right edge and the lowest baseline
                // reached. The box's width and height are computed from them after all rows.
                double ini_x_main = ini_x;
                double ini_y_main = ini_y;
                for (int row = 0; row < new_str_ary.Length; row++)
                {
                    //分離時は２つに分離する
                    String draw_str_1 = new_str_ary[row];
                    String draw_str_2 = "";

                    // x, y, z and a are reset for each row. z is the running baseline, y the
                    // column centre, a the x used for turned glyphs, and x the left edge of the
                    // current glyph.
                    double x = ini_x;
                    double y = ini_x;
                    double z = ini_y;
                    double a = ini_x;
                    // In vertical writing, antei_x holds the first character's width, which
                    // offsets the turned glyphs of that column.
                    double antei_x = 0;

                    // IndexOf with an empty separator returns 0, so callers passing "" never
                    // split, and a separator in position 0 is drawn as text. With "/", "AAA/BB/C"
                    // gives "AAA" and "BBC", because later separators are removed.
                    int sep_cnt = draw_str_1.IndexOf(separator);
                    if (sep_cnt > 0)
                    {
                        draw_str_1 = new_str_ary[row].Substring(0, sep_cnt);
                        draw_str_2 = new_str_ary[row].Substring(sep_cnt + 1);
                        draw_str_2 = draw_str_2.Replace(separator, "");
                    }
                    else
                    {
                        draw_str_1 = new_str_ary[row];
                    }

                    // The left edge restarts at ini_x for each row. In vertical writing it then
                    // moves to the leftmost glyph.
                    ret_ary[0] = ini_x;
                    // The top of the box is the baseline minus the height of the row's first
                    // character, because DrawString places text on its baseline at the given y. An
                    // empty row between newlines has no first character and draws nothing.
                    if (draw_str_1.Length > 0)
                        ret_ary[1] = ini_y - xGraphics.MeasureString(draw_str_1.Substring(0, 1), font).Height;
                    for (int char1 = 0; char1 < draw_str_1.Length; char1++)
                    {
                        // verti_hori 0 means vertical writing; any other value means horizontal.
                        if (verti_hori == 0)
                        {
                            // 縦書きであれば
                            if (rotate == false)
                            {
                                // Each replacement swaps one character for one, so the length and
                                // the char1 indices stay valid. The replacements run on every
                                // character but change nothing after the first pass.
                                draw_str_1 = draw_str_1.Replace("-", "・");         //何故か PdfSharp バージョン 1.5 では、半角ハイフンを  横倒ししないと表示されない
                                draw_str_1 = draw_str_1.Replace("－", "｜");        //何故か PdfSharp バージョン 1.5 では、全角ハイフンを  縦倒ししないと表示されない
                                draw_str_1 = draw_str_1.Replace("ー", "｜");        //何故か PdfSharp バージョン 1.5 では、長音記号 を    縦倒ししないと表示されない
                            }

                            // Each single character is measured. Its own height, not a fixed line
                            // pitch, sets how far the next character moves down.
                            double draw_str_width = xGraphics.MeasureString(draw_str_1.Substring(char1, 1), font).Width;
                            double draw_str_height = xGraphics.MeasureString(draw_str_1.Substring(char1, 1), font).Height;

                            if (char1 == 0) 
                            {
                                // Column centre for this row: start x plus half the first glyph's
                                // width, moved left by one glyph width and 1.2 mm per earlier row.
                                // With a 10 pt glyph, row 1 is centred at ini_x + 5 − 10 − 3.40 =
                                // ini_x − 8.40 pt.
                                y = ini_x + draw_str_width / 2 - draw_str_width * row - MmToPoint(1.2) * row;
                                // Baseline x for turned glyphs, moved left by one glyph height and
                                // 1.2 mm per earlier row.
                                a = ini_x - draw_str_height * row - MmToPoint(1.2) * row;
                                antei_x = draw_str_width;
                            }
                            x = y - draw_str_width / 2;
                            // Records the baseline of the character about to be drawn. After the
                            // loop, the box bottom is the last character's baseline.
                            ini_y_main = z;
                            // Tracks the leftmost glyph edge and the rightmost edge across all
                            // rows for the returned box.
                            if (ret_ary[0] > x)
                            {
                                ret_ary[0] = x;
                            }
                            if (x + draw_str_width > ini_x_main)
                            {
                                ini_x_main = x + draw_str_width;
                            }

                            // Listed characters turn sideways only with rotate true. With rotate
                            // false they are drawn upright like any other character.
                            if (honbun_izon_moji.IndexOf(draw_str_1.Substring(char1, 1)) >= 0)
                            {
                                // 横転させなければならない文字

                                if (rotate == true)
                                {
                                    // PDF蓋世後回転して描画されるかどうか

                                    xGraphics.RotateTransform(90);
                                    // A 90-degree rotation maps (u, v) to (-v, u), so the glyph
                                    // lands at x = a and y = z − antei_x. Afterwards z advances by
                                    // the glyph's width, which is its extent down the column once
                                    // turned.
                                    xGraphics.DrawString(draw_str_1.Substring(char1, 1), font, new XSolidBrush(color), z - antei_x, 0 - a);
                                    xGraphics.RotateTransform(-90);

                                    z = z + draw_str_width + space;
                                }
                                else
                                {
                                    xGraphics.DrawString(draw_str_1.Substring(char1, 1), font, new XSolidBrush(color), x, z);

                                    // Upright glyphs advance by their height plus the extra
                                    // spacing.
                                    z = z + draw_str_height + space;
                                }
                            }
                            else
                            {
                                // 通常の文字
                                xGraphics.DrawString(draw_str_1.Substring(char1, 1), font, new XSolidBrush(color), x, z);

                                z = z + draw_str_height + space;
                            }
                        }
                        else 
                        {
                            // 横書きであれば

                            double draw_str_width = xGraphics.MeasureString(draw_str_1.Substring(char1, 1), font).Width;
                            double draw_str_height = xGraphics.MeasureString(draw_str_1.Substring(char1, 1), font).Height;

                            // In horizontal writing this holds the right edge of the most recently
                            // drawn character, so the returned width comes from the last row
                            // drawn.
                            ini_x_main = x + draw_str_width;
                            if (char1 == 0) 
                            {
                                // The baseline is moved down only once per row, on its first
                                // character, by one line height plus 1.2 mm for each earlier row.
                                // For example, row 2 lands 2 line heights plus 2 × 1.2 mm below
                                // ini_y.
                                z = z + draw_str_height * row + MmToPoint(1.2) * row;
                            }
                            // Each drawn character records the current line's baseline as the
                            // lowest point reached.
                            ini_y_main = z;
                            xGraphics.DrawString(draw_str_1.Substring(char1, 1), font, new XSolidBrush(color), x, z);
                            // The next character starts after this glyph's measured width plus the
                            // extra spacing.
                            x = x + draw_str_width + space;
                        }
                    }

                    // The part after the separator is placed on its own. Its length is estimated
                    // and checked against the page, the margin is reduced in 1 mm steps, then the
                    // font in 1 pt steps, and only then are its characters drawn.
                    if (draw_str_2 != "")
                    {
                        // セパレータ以降の文字列を書く位置に行く
                        double temp_width = 0;
                        // font_antei keeps the original font for spacing, even after font may have
                        // been replaced by a smaller one.
                        XFont font_antei = font;
                        // The page size comes from the static fields PdfGen sets. For a named size
                        // in landscape the two are swapped.
                        double page_height = page_height_pt;
                        double page_width = page_width_pt;
                        if ((PdfParam._paper_size != "free") && (PdfParam._paper_orient == "land"))
                        {
                            page_height = page_width_pt;
                            page_width = page_height_pt;
                        }
                        if (verti_hori == 0)
                        {
                            // 縦書きであれば

                            if (rotate == false)
                            {
                                draw_str_2 = draw_str_2.Replace("-", "・");         //何故か PdfSharp バージョン 1.5 では、半角ハイフンを  横倒ししないと表示されない
                                draw_str_2 = draw_str_2.Replace("－", "｜");        //何故か PdfSharp バージョン 1.5 では、全角ハイフンを  縦倒ししないと表示されない
                                draw_str_2 = draw_str_2.Replace("ー", "｜");        //何故か PdfSharp バージョン 1.5 では、長音記号 を    縦倒ししないと表示されない
                                draw_str_2 = draw_str_2.Replace("（", "・");        //何故か 全角括弧も    横倒ししないと表示されない
                                // Closing brackets are removed outright, so unlike the hyphen
                                // swaps these change the length. They run before the length
                                // estimate below.
                                draw_str_2 = draw_str_2.Replace("）", "");          
                                draw_str_2 = draw_str_2.Replace("(", "・");         //何故か 半角括弧も    横倒ししないと表示されない
                                draw_str_2 = draw_str_2.Replace(")", "");          
                            }

                            // Estimated column length: the heights plus spacing of every character
                            // except the last, plus a 12 mm allowance. For five 10 pt glyphs with
                            // no spacing, that is 40 pt + 34.02 pt = 74.02 pt.
                            for (int char2 = 0; char2 < draw_str_2.Length - 1; char2++)
                            {
                                double draw_str_height = xGraphics.MeasureString(draw_str_2.Substring(char2, 1), font).Height;
                                temp_width = temp_width + draw_str_height + space;
                            }
                            temp_width = temp_width + MmToPoint(12);
                            // The second part starts margin below ini_y. If it would reach the
                            // page bottom, the margin shrinks first.
                            z = ini_y + margin;
                            if (z + temp_width >= page_height)
                            {
                                //右書きで、右にマージンを取っている、左書きで、上からマージンを取っていて描画位置によっては確実に溢れる
                                for (double peta_temp = margin - MmToPoint(1); peta_temp > MmToPoint(3); peta_temp = peta_temp - MmToPoint(1))
                                {
                                    // Margin candidates go down from margin − 1 mm in 1 mm steps
                                    // while above 3 mm; a 10 mm margin tries 9, 8 and so on down
                                    // to about 4 mm. The loop stops at the first that fits, and
                                    // otherwise keeps the last one tried.
                                    margin = peta_temp;
                                    z = ini_y + margin;
                                    if (z + temp_width < page_height)
                                    {
                                        break;
                                    }
                                }
                                // When no margin fits, the font shrinks 1 pt per step from its
                                // current size while the size stays above 6. A 10 pt font tries
                                // 10, 9, 8 and 7, and the last size tried stays in use even if the
                                // text still overflows.
                                if (z + temp_width >= page_height)
                                {
                                    //ギリギリ溢れる場合は１文字サイズを小さくしてみることで処理
                                    for (; font_size > 6; font_size--)
                                    {
                                        // Uses font_name, which was already switched to the
                                        // default if the requested font failed.
                                        font = new XFont(font_name, font_size, XFontStyle.Regular);
                                        temp_width = 0;
                                        for (int char2 = 0; char2 < draw_str_2.Length - 1; char2++)
                                        {
                                            double draw_str_height = xGraphics.MeasureString(draw_str_2.Substring(char2, 1), font).Height;
                                            temp_width = temp_width + draw_str_height + space;
                                        }
                                        temp_width = temp_width + MmToPoint(12);
                                        if (z + temp_width < page_height)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // 横書きであれば

                            temp_width = xGraphics.MeasureString(draw_str_2, font).Width + space * (draw_str_2.Length - 1) + MmToPoint(7);
                            x = ini_x + margin;
                            if (x + temp_width >= page_width)
                            {
                                //右書きで、右にマージンを取っている、左書きで、上からマージンを取っていて描画位置によっては確実に溢れる
                                for (double peta_temp = margin - MmToPoint(1); peta_temp > MmToPoint(3); peta_temp = peta_temp - MmToPoint(1))
                                {
                                    // Same margin reduction as the vertical case, measured against
                                    // the page width.
                                    margin = peta_temp;
                                    x = ini_x + margin;
                                    if (x + temp_width < page_width)
                                    {
                                        break;
                                    }
                                }
                                if (x + temp_width >= page_width)
                                {
                                    //ギリギリ溢れる場合は１文字サイズを小さくしてみることで処理
                                    for (; font_size > 6; font_size--)
                                    {
                                        font = new XFont(font_name, font_size, XFontStyle.Regular);
                                        temp_width = xGraphics.MeasureString(draw_str_2, font).Width + space * (draw_str_2.Length - 1) + MmToPoint(7);
                                        if (x + temp_width < page_width)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // Drawing uses the font and margin chosen above. z (vertical) or x
                        // (horizontal) already holds the start position from the fitting step.
                        for (int char2 = 0; char2 < draw_str_2.Length; char2++)
                        {
                            // セパレータ以降の文字の描画

                            if (verti_hori == 0)
                            {
                                // 縦書きであれば

                                double draw_str_width = xGraphics.MeasureString(draw_str_2.Substring(char2, 1), font).Width;
                                double draw_str_height = xGraphics.MeasureString(draw_str_2.Substring(char2, 1), font).Height;

                                if (char2 == 0)
                                {
                                    // On the first character, the second part's column centre
                                    // moves left of the first part's column. The shift is half a
                                    // reference glyph in the original font, 1.2 mm, half a
                                    // reference glyph in the current font, and a further step for
                                    // each earlier row.
                                    y = y - xGraphics.MeasureString("あ", font_antei).Width / 2 - MmToPoint(1.2) -xGraphics.MeasureString("あ", font).Width / 2 - xGraphics.MeasureString("あ", font_antei).Width * row - MmToPoint(1.2) * row;
                                    draw_str_width = xGraphics.MeasureString(draw_str_2.Substring(char2, 1), font).Width;
                                    draw_str_height = xGraphics.MeasureString(draw_str_2.Substring(char2, 1), font).Height;
                                    // The turned-glyph baseline for this column sits one glyph
                                    // height plus 1.2 mm left of the first part's, plus the
                                    // per-row step.
                                    a = ini_x - draw_str_height - MmToPoint(1.2) - draw_str_height * row - MmToPoint(1.2) * row;
                                    antei_x = draw_str_width;
                                }
                                x = y - draw_str_width / 2;
                                // Keeps the lowest baseline reached by either part for the
                                // returned height.
                                if (ini_y_main < z)
                                {
                                    ini_y_main = z;
                                }
                                if (ret_ary[0] > x)
                                {
                                    ret_ary[0] = x;
                                }

                                if (honbun_izon_moji.IndexOf(draw_str_2.Substring(char2, 1)) >= 0)
                                {
                                    if (rotate == true)
                                    {
                                        xGraphics.RotateTransform(90);
                                        xGraphics.DrawString(draw_str_2.Substring(char2, 1), font, new XSolidBrush(color), z - antei_x, 0 - a);
                                        xGraphics.RotateTransform(-90);

                                        z = z + draw_str_width + space;
                                    }
                                    else
                                    {
                                        xGraphics.DrawString(draw_str_2.Substring(char2, 1), font, new XSolidBrush(color), x, z);

                                        z = z + draw_str_height + space;
                                    }
                                }
                                else
                                {
                                    xGraphics.DrawString(draw_str_2.Substring(char2, 1), font, new XSolidBrush(color), x, z);

                                    z = z + draw_str_height + space;
                                }
                            }
                            else
                            {
                                // 横書きであれば

                                double draw_str_width = xGraphics.MeasureString(draw_str_2.Substring(char2, 1), font).Width;
                                double draw_str_height = xGraphics.MeasureString(draw_str_2.Substring(char2, 1), font).Height;

                                // The right edge grows only when this part reaches further right
                                // than anything drawn before.
                                if (ini_x_main < x + draw_str_width)
                                {
                                    ini_x_main = x + draw_str_width;
                                }

                                if (char2 == 0)
                                {
                                    // Horizontal second line: one reference-glyph height in the
                                    // current font plus 1.2 mm below ini_y, plus one original-font
                                    // line and 1.2 mm per earlier row. It starts at x = ini_x +
                                    // margin.
                                    ini_y_main = ini_y + xGraphics.MeasureString("あ", font).Height + MmToPoint(1.2) + xGraphics.MeasureString("あ", font_antei).Height * row + MmToPoint(1.2) * row;
                                   
                                }
                                z = ini_y_main;
                                xGraphics.DrawString(draw_str_2.Substring(char2, 1), font, new XSolidBrush(color), x, z);

                                x = x + draw_str_width + space;
                            }
                        }
                    }
                }
                // The box top is the first glyph's top and the bottom is the lowest baseline, so
                // descenders below the baseline lie outside the returned height.
                ret_ary[2] = ini_x_main - ret_ary[0];
                ret_ary[3] = ini_y_main - ret_ary[1];
            }
            catch (Exception ex)
            {
            }
            return ret_ary;
        }

        /// <summary>
        /// mm->pt変換
        /// </summary>
        /// <param name="mm">mm</param>
        /// <returns>pt</returns>
        private static double MmToPoint(double mm)
        {
            // 72 points per inch over 25.4 mm per inch, so 1 mm ≈ 2.8346 pt and 25.4 mm gives
            // exactly 72 pt.
            return mm / (25.4 / 72);
        }

        /// <summary>
        /// 色変換
        /// </summary>
        private static XColor StrToColor(String col_str, int alpha)
        {
            // Accepts "rrggbb" with or without "#", and every "#" is removed. Fewer than six
            // characters makes Substring throw and non-hex text makes the parse throw; neither is
            // caught here.
            col_str = col_str.Replace("#", "");
            int nR = Convert.ToInt16(col_str.Substring(0, 2), 16);
            int nG = Convert.ToInt16(col_str.Substring(2, 2), 16);
            int nB = Convert.ToInt16(col_str.Substring(4, 2), 16);
            // Alpha is a percentage clamped to 0–100 and scaled with integer division: 100 gives
            // 255, 50 gives 127 and 30 gives 76.
            if(alpha > 100)
            {
                alpha = 100;
            }
            if(alpha < 0)
            {
                alpha = 0;
            }
            // Alpha comes first in FromArgb, and only alpha is scaled; the colour channels are
            // used as parsed.
            return XColor.FromArgb(255*alpha/100, nR, nG, nB);
        }
    }
}
