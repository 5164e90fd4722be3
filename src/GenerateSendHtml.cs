/*
 * Builds the HTTP replies of a small local web server. GenHtml picks a handler from the request's
 * path name, and each handler returns one string holding the status line, the headers and the
 * body, with a Content-Length that counts the body's UTF-8 bytes. GenBinary is the exception: it
 * leaves file bytes in the connection state and returns only the header. Apart from the PDF worker
 * thread, the handlers keep no state of their own; they read and write the static fields of
 * PdfParam, so a value set by one request is seen by later requests, by Export and by the PDF
 * worker that tegamiGen and DestFromReg restart. Import and Export copy those fields to and from
 * key:value text files, and calls into DBProc handle the setting sets, sender and destination
 * records.
 */
using System;
using System.IO;
using System.Collections.Generic;

using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Imaging;

namespace tegami
{
    /// <summary>
    /// Static request handlers. The class is never instantiated, so requests from every connection
    /// share the same PdfParam values and the same PDF worker slot. Each public method is meant to
    /// be reached from GenHtml by a path name, except GenIndex and GenBinary, which take no path
    /// name from it.
    /// </summary>
    class GenerateSendHtml
    {
        /// <summary>
        /// Holds the PDF worker, which runs GeneratePdf.PdfGen. tegamiGen and DestFromReg abort
        /// this thread if it is still alive and then store a new one here. The field is the only
        /// reference this class keeps to the thread, so once it is replaced the earlier thread can
        /// no longer be reached from here.
        /// </summary>
        static System.Threading.Thread pdfThread;

        /// <summary>
        /// Frames the page text from HtmlText.IndexStr as a 200 text/html reply. The string that is
        /// returned is the whole reply, headers included. Its Content-Length matches the bytes on
        /// the wire only if the caller sends the string UTF-8 encoded.
        /// </summary>
        public static string GenIndex()
        {
            string headerStr = String.Empty;
            string htmlBodyStr = String.Empty;

            string strTmp = String.Empty;

            strTmp = HtmlText.IndexStr();

            // The length comes from converting the UTF-16 text to UTF-8 and counting the result,
            // not from the string's Length. For example, "aé" is 2 chars but 3 UTF-8 bytes, so the
            // header says 3; if it said 2, a client would cut off the last byte. The header lines
            // themselves are not counted.
            byte[] utf16String = Encoding.Unicode.GetBytes(strTmp);
            byte[] utf8String = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, utf16String);

            // Every reply built in this file uses status 200, error pages included, so a client
            // can only tell success from failure by reading the body.
            string sendStr = "HTTP/1.1 200 OK" + "\r\n";
            sendStr += "Content-Length: " + utf8String.Length + "\r\n";
            sendStr += "Content-Type: text/html" + "\r\n";
            // The empty line ends the header block. Content-Length counts from the first byte
            // after it.
            sendStr += "\r\n";
            sendStr += strTmp;

            return sendStr;
        }

        /// <summary>
        /// Uses the same framing as GenIndex, with HelpHtml.HtmlStr as the body. GenHtml calls it
        /// for the "help" path.
        /// </summary>
        public static string GenHelpHtml()
        {
            string headerStr = String.Empty;
            string htmlBodyStr = String.Empty;

            string strTmp = String.Empty;

            strTmp = HelpHtml.HtmlStr();

            byte[] utf16String = Encoding.Unicode.GetBytes(strTmp);
            byte[] utf8String = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, utf16String);

            string sendStr = "HTTP/1.1 200 OK" + "\r\n";
            sendStr += "Content-Length: " + utf8String.Length + "\r\n";
            sendStr += "Content-Type: text/html" + "\r\n";
            sendStr += "\r\n";
            sendStr += strTmp;

            return sendStr;
        }

        /// <summary>
        /// Routes a request by its path name, which has no extension. Eleven names go to their own
        /// handlers, "Readme" is read from ./Readme.html, and any other name gets a small "File not
        /// found!" page, still with status 200. ext and flag reach only tegamiGen and DestFromReg.
        /// receiveContent and state reach only tegamiPictUp. arg is the raw query text, and each
        /// handler decodes it itself.
        /// </summary>
        public static string GenHtml(string pathFn, string ext, string flag, string arg, string receiveContent, StateObject state)
        {
            string backStr = String.Empty;
            string headerStr = String.Empty;
            string htmlBodyStr = String.Empty;

            // Names are matched exactly and case-sensitively. For example, "Tegami_gen" matches
            // none of them and falls through to the not-found page.
            if (pathFn == "tegami_gen")
            {
                // tegami_gen changes one layout setting, or works on the stored setting sets, and
                // may restart the PDF worker. Its reply comes back already framed.
                backStr = tegamiGen(pathFn, ext, flag, arg);
            }
            else if (pathFn == "reg_send")
            {
                // reg_send covers sender and destination records and the destination list table.
                // The action is chosen by the name of the query pair.
                backStr = DestFromReg(pathFn, ext, flag, arg);
            }
            else if (pathFn == "tegami_pict_up")
            {
                // Only the upload handler needs the raw request. It searches receiveContent for
                // the multipart markers and copies the part bytes out of state.rcvBuff.
                backStr = tegamiPictUp(receiveContent, state);
            }
            else if (pathFn == "get_file_list")
            {
                // Returns the subfolders, picture files and drives of one folder for the page's
                // file browser. The reply comes back framed.
                backStr = GetFileList(arg);
            }
            else if(pathFn == "image_to_base64")
            {
                // Loads a picture, keeps it as a data URI in a destination picture slot, and
                // replies with that URI and a display width.
                backStr = ImageToBase64(arg);
            }
            else if (pathFn == "import_fsearch")
            {
                backStr = Import_fsearch(arg);
            }
            else if (pathFn == "import")
            {
                // import and export carry a file name whose '.' is written as "___". Both turn it
                // back before opening the file.
                backStr = Import(arg);
            }
            else if (pathFn == "export")
            {
                backStr = Export(arg);
            }
            else if (pathFn == "adr_to_code")
            {
                backStr = AdrToCode(arg);
            }
            else if (pathFn == "post_code_to_adr")
            {
                backStr = PostCodeToAdr(arg);
            }
            else if (pathFn == "help")
            {
                // Help is framed inside GenHelpHtml, so the fallback framing below leaves it
                // unchanged.
                backStr = GenHelpHtml();
            }
            else
            {
                // Readme is read from the working directory. When the file is missing or reading
                // fails, backStr stays empty, and the framing block below then sends a 200 with
                // Content-Length 0.
                if(pathFn == "Readme")
                {
                    string fn = "./Readme.html";
                    if (File.Exists(fn))
                    {
                        try
                        {
                            // The file is decoded as UTF-8 and measured again below, so the header
                            // counts the bytes of the decoded text rather than the file size. A
                            // byte order mark at the start of the file is consumed by the reader
                            // and is not counted.
                            StreamReader reader = new StreamReader(fn, System.Text.Encoding.UTF8);
                            htmlBodyStr = reader.ReadToEnd();
                            reader.Close();

                            byte[] utf16String = Encoding.Unicode.GetBytes(htmlBodyStr);
                            byte[] utf8String = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, utf16String);

                            backStr = "HTTP/1.1 200 OK" + "\r\n";
                            backStr += "Content-Length: " + utf8String.Length + "\r\n";
                            backStr += "Content-Type: text/html" + "\r\n";
                            backStr += "\r\n";
                            backStr += htmlBodyStr;
                        }
                        catch (System.Exception) { }
                    }
                }
                else
                {
                    // Any other path name gets this fixed page with status 200. That includes
                    // names of files that do exist, because this method never opens files other
                    // than the readme.
                    htmlBodyStr = "<!doctype html>\r\n";
                    htmlBodyStr += "<head>\r\n";
                    htmlBodyStr += "<title>tegami</title>\r\n";
                    htmlBodyStr += "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\" />\r\n";
                    htmlBodyStr += "</head>\r\n";
                    htmlBodyStr += "<body>\r\n";
                    htmlBodyStr += "File not found!\r\n";
                    htmlBodyStr += "</body>\r\n";
                    htmlBodyStr += "</html>\r\n";
                    htmlBodyStr += "\r\n";

                    byte[] utf16String = Encoding.Unicode.GetBytes(htmlBodyStr);
                    byte[] utf8String = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, utf16String);

                    backStr = "HTTP/1.1 200 OK" + "\r\n";
                    backStr += "Content-Length: " + utf8String.Length + "\r\n";
                    backStr += "Content-Type: text/html" + "\r\n";
                    backStr += "\r\n";
                    backStr += htmlBodyStr;
                }
            }

            // post_code_to_adr, adr_to_code, import, export, import_fsearch return only a body:
            // a browser refuses a reply without a status line, so the header goes on here.
            if (!backStr.StartsWith("HTTP/"))
            {
                // For example, the bare "OK" from Import becomes a 200 reply with Content-Length:
                // 2. An empty body, such as Import_fsearch returns when no file matches, gets
                // Content-Length: 0. GetByteCount gives the same UTF-8 count as the Convert calls
                // used elsewhere in this file.
                backStr = "HTTP/1.1 200 OK" + "\r\n" + "Content-Length: " + Encoding.UTF8.GetByteCount(backStr) + "\r\n" + "Content-Type: text/html" + "\r\n" + "\r\n" + backStr;
            }

            return backStr;
        }

        /// <summary>
        /// Saves the file from a multipart/form-data upload into ./tmp under the name given in its
        /// part header. It replies with "complete!," followed by the saved path, or by "---" when
        /// no file name was found. The bodies of all parts that are read are joined into one file.
        /// They are cut from state.rcvBuff at the character positions found in receiveContent, so
        /// the two buffers must line up character for byte.
        /// </summary>
        public static string tegamiPictUp(string receiveContent , StateObject state)
        {
            string headerStr = String.Empty;
            string htmlBodyStr = String.Empty;

            // ./tmp is created the first time it is needed; CreateDirectory is reached only while
            // the folder is missing.
            string fullPath = "./tmp/";
            if (!Directory.Exists(fullPath))
            {
                Directory.CreateDirectory(fullPath);
            }

            // Takes the boundary from the Content-Type header. Group 3 is the run of dashes and
            // then word characters after boundary=, and it ends at the first other character,
            // which must be present, such as the CR of the line ending. For example,
            // "boundary=----abc123\r\n" gives "----abc123". The match ignores case in the header
            // name.
            var rgxFrom = new Regex(@"Content-Type:(\s+)multipart/form-data;(\s+)boundary=(-+\w+)[^\w]", RegexOptions.IgnoreCase);
            var mth = rgxFrom.Match(receiveContent);
            string fn = "";
            // inData collects the part bodies in order. fn keeps the last file name seen.
            byte[] inData = new byte[0];

            if (mth.Success)
            {
                // Each delimiter line in the body is "--" followed by the boundary, so for
                // "----abc123" the search string is "------abc123".
                string bound_val = mth.Groups[3].Value.Trim();
                bound_val = "--" + bound_val;
                // A CRLF CRLF pair marks the end of a header block. The loop walks from one such
                // blank line to the next.
                string tagStr = "\r\n\r\n";

                // The first blank line ends the HTTP headers. If posHeader is 0 or -1, the loop
                // never runs, so a request without a blank line, or one starting with a blank
                // line, saves nothing and replies with "---".
                int posHeader = receiveContent.IndexOf(tagStr);
                while (posHeader > 0)
                {
                    int startPos = receiveContent.IndexOf(bound_val, posHeader);
                    int boundCPos = -1;
                    // A part header is parsed only when its delimiter begins right after the blank
                    // line, that is, at posHeader + 4. The part header then runs from the
                    // delimiter to the next blank line.
                    if (startPos == posHeader + (tagStr.Length))
                    {
                        // boundCPos is the blank line that closes the part header. If there is
                        // none, the request ends here and only the parts already copied are saved.
                        boundCPos = receiveContent.IndexOf(tagStr, startPos);
                        if (boundCPos < 0)
                        {
                            break;
                        }

                        // The part header is lowercased before the tag searches, so the tags match
                        // in any case. The saved file name is lowercased too: filename="Photo.PNG"
                        // is stored as photo.png.
                        string strTmp = receiveContent.Substring(startPos, boundCPos - startPos).ToLower();
                        string nameTag = "name=";
                        string filenameTag = "filename=";
                        // A result greater than 0 is enough because the text starts with the
                        // delimiter, so no tag can be found at index 0.
                        if (strTmp.IndexOf(nameTag) > 0)
                        {
                            int targetPos = strTmp.IndexOf(nameTag) + nameTag.Length;
                            int endPos = strTmp.IndexOf(";", targetPos);

                            string fn_request = strTmp.Substring(targetPos, endPos - targetPos).Trim(new char[] { ' ', '\"', '\'' });
                        }
                        if (strTmp.IndexOf(filenameTag) > 0)
                        {
                            // The file name runs from filename= to the end of that header line,
                            // and spaces and both kinds of quote are trimmed from its ends. For
                            // example, filename="a b.png" gives a b.png. A later part with a file
                            // name replaces the name from an earlier part.
                            int targetPos = strTmp.IndexOf(filenameTag) + filenameTag.Length;
                            int endPos = strTmp.IndexOf("\r\n", targetPos);

                            fn = strTmp.Substring(targetPos, endPos - targetPos).Trim(new char[] { ' ', '\"', '\'' });
                        }
                    }

                    // The part body starts right after the blank line that closes the part header.
                    int dataPos = boundCPos + tagStr.Length;

                    // The body ends at the next delimiter. If no delimiter follows, the loop
                    // stops, and only the bodies already copied go into the file.
                    int endBoundPos = receiveContent.IndexOf(bound_val, dataPos);
                    if (endBoundPos < 0)
                    {
                        break;
                    }

                    // The CRLF in front of each delimiter belongs to the delimiter, so 2 is
                    // subtracted. For example, a body starting at 200 with the next delimiter at
                    // 1202 gives 1000 bytes.
                    int size = endBoundPos - dataPos - 2;
                    // The buffer grows by copying the old bytes into a new array of old length
                    // plus size, and the new part is then written after them. Every part that is
                    // read is appended after the ones before it.
                    byte[] tmpData = new byte[inData.Length];
                    inData.CopyTo(tmpData, 0);

                    inData = new byte[tmpData.Length + size];
                    tmpData.CopyTo(inData, 0);

                    for (int i = 0; i < size; i++)
                    {
                        // Bytes are taken from rcvBuff at the same index the string search found.
                        // This lines up only while receiveContent has exactly one character for
                        // each received byte.
                        inData[tmpData.Length + i] = state.rcvBuff[dataPos + i];
                    }

                    // The search for the next blank line starts at the delimiter just found, which
                    // is where the next part header begins.
                    posHeader = receiveContent.IndexOf(tagStr, endBoundPos);
                }
            }

            // GetFileName keeps only the last path segment. A sent name such as ../x.png is
            // therefore written as x.png inside ./tmp.
            fn = Path.GetFileName(fn);
            string g_pictfn = "./tmp/" + fn;

            if (fn != "")
            {
                // FileMode.Create replaces an existing file with the same name. An upload whose
                // part header named a file but whose body was never reached writes an empty file.
                FileStream upFile = new FileStream(g_pictfn, FileMode.Create, FileAccess.Write);
                upFile.Write(inData, 0, inData.Length);
                upFile.Dispose();
            }
            else
            {
                // With no file name, nothing is written, and the reply carries "---" where the
                // path would be.
                g_pictfn = "---";
            }

            // The reply body is "complete!," plus the path and a CRLF. For example,
            // complete!,./tmp/a.png with its CRLF is 23 bytes.
            headerStr = "complete!," + g_pictfn;
            headerStr += "\r\n";

            byte[] utf16String = Encoding.Unicode.GetBytes(headerStr);
            byte[] utf8String = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, utf16String);

            string sendStr = "HTTP/1.1 200 OK" + "\r\n";
            sendStr += "Content-Length: " + utf8String.Length + "\r\n";
            sendStr += "Content-Type: text/html" + "\r\n";
            sendStr += "\r\n";
            sendStr += headerStr;

            return sendStr;
        }

        /// <summary>
        /// Applies one layout setting from the query and, unless told not to, restarts the PDF
        /// worker. The query is URL-decoded, "___" is turned into "-", and the text is split into
        /// name=value pairs. inx picks an array slot, gen_flag=false stops generation, and the last
        /// other pair is the one acted on. That pair is either a setting-set command or one of the
        /// PdfParam field names matched in the long else-if chain; a parse failure there is
        /// swallowed and the field keeps its old value. The reply is the result word, the setting
        /// option list and the setting id, joined with commas.
        /// </summary>
        public static string tegamiGen(string fn, string ext, string flag, string arg)
        {
            string backStr = String.Empty;
            string headerStr = String.Empty;
            string htmlBodyStr = String.Empty;

            // A request without the '?' marker gets an error page, also with status 200, and no
            // setting is changed.
            if (flag != "?")
            {
                htmlBodyStr = "<!doctype html>\r\n";
                htmlBodyStr += "<head>\r\n";
                htmlBodyStr += "<title>tegami</title>\r\n";
                htmlBodyStr += "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\" />\r\n";
                htmlBodyStr += "</head>\r\n";
                htmlBodyStr += "<body>\r\n";
                htmlBodyStr += "Error!\r\n";
                htmlBodyStr += "</body>\r\n";
                htmlBodyStr += "</html>\r\n";
                htmlBodyStr += "\r\n";

                byte[] utf16String = Encoding.Unicode.GetBytes(htmlBodyStr);
                byte[] utf8String = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, utf16String);

                return "HTTP/1.1 200 OK" + "\r\n" + "Content-Length: " + utf8String.Length + "\r\n" + "Content-Type: text/html" + "\r\n" + "\r\n" + htmlBodyStr;    // ヘッダとボディの間に空行が必須
            }

            // Decoding happens before the split on '&' and '='. An encoded %26 or %3D inside a
            // value is therefore split on like a real separator.
            arg = System.Net.WebUtility.UrlDecode(arg);
            // The replacement runs over the whole decoded query, names and values alike. A value
            // sent as "a___b" arrives as "a-b".
            arg = arg.Replace("___", "-");
            // Each pair is split on '=', and only items[0] and items[1] are read. A value
            // containing '=' is cut there, so "x=a=b" gives "a", and every pair needs at least one
            // '='.
            string[] paramAll = arg.Split('&');
            string param_str = "";
            string param_val = "";
            string inx = "";
            string gen_flag = "";
            foreach (string x in paramAll)
            {
                string[] items = x.Split('=');
                if (items[0] == "inx")
                    inx = items[1];
                else if (items[0] == "gen_flag")
                    gen_flag = items[1];
                else
                {
                    // A later pair with any other name replaces an earlier one, so one request
                    // acts on one field. For example, "_dest_adr_x=12.5&inx=0&gen_flag=false" sets
                    // param_str to _dest_adr_x and param_val to 12.5, and skips generation.
                    param_str = items[0];
                    param_val = items[1];
                }
            }

            // Generation is on unless gen_flag is exactly "false", or unless one of the
            // setting-set commands turns it off. result starts as "pdf". It becomes the command
            // word, or an empty string when a database call does not return 1. Field names that
            // match nothing in the chain change nothing, but they still trigger generation.
            bool pdf_gen_flag = true;
            string result = "pdf";
            if(gen_flag == "false")
                pdf_gen_flag = false;

            // setting_read makes the id current, loads that setting set through DBProc.ConfigRead,
            // and leaves generation on, so a PDF is started after the load. A non-numeric id skips
            // the read, turns generation off and leaves result as "pdf".
            if (param_str == "setting_read")
            {
                try
                {
                    // _set_id is assigned before ConfigRead, so the reply carries the new id even
                    // when the read then throws.
                    PdfParam._set_id = Int64.Parse(param_val);
                    DBProc.ConfigRead(PdfParam._set_id);
                    result = "setting_read";
                }
                catch (System.Exception) { pdf_gen_flag = false; }
            }
            else if(param_str == "setting_delete")
            {
                // setting_delete clears the current id before deleting, so the reply carries id 0
                // whether or not the delete works. result becomes "setting_delete" only when
                // ConfigDelete returns 1.
                try
                {
                    PdfParam._set_id = 0;
                    if (DBProc.ConfigDelete(Int64.Parse(param_val)) == 1)
                        result = "setting_delete";
                    else
                        result = "";

                    pdf_gen_flag = false;
                }
                catch (System.Exception) { pdf_gen_flag = false; }
            }
            else if (param_str == "setting_add")
            {
                // Commas are removed because setting values travel in comma-separated form:
                // setting_update splits its value on ',' and the reply joins its fields with ','.
                // A name that is empty after removing them adds nothing, and because pdf_gen_flag
                // is not cleared in that case, generation then runs.
                param_val = param_val.Replace(",", "");
                if (param_val != "")
                {
                    if (DBProc.ConfigAdd(param_val) == 1)
                        result = "setting_add";
                    else
                        result = "";

                    pdf_gen_flag = false;
                }
                else
                {
                    result = "";
                }
            }
            else if (param_str == "setting_update")
            {
                try
                {
                    // The value has the form "id,option"; for example, "7,abc" updates setting set
                    // 7 with abc. Only the first two comma fields are read. A missing option or a
                    // non-numeric id ends in the catch with generation off and result still "pdf".
                    string[] wk_items = param_val.Split(',');
                    long id_ = Int64.Parse(wk_items[0]);
                    string option_ = wk_items[1];

                    if (DBProc.ConfigUpdate(id_, option_) == 1)
                        result = "setting_update";
                    else
                        result = "";

                    pdf_gen_flag = false;
                }
                catch (System.Exception) { pdf_gen_flag = false; }
            }
            else if (param_str == "setting_up_dwn")
            {
                try
                {
                    // setting_up_dwn takes "id,direction" in the same form and passes both to
                    // ConfigListUpDwn. result becomes the command word only when that call returns
                    // 1.
                    string[] wk_items = param_val.Split(',');
                    long move_id_ = Int64.Parse(wk_items[0]);
                    string move_var_ = wk_items[1];

                    if (DBProc.ConfigListUpDwn(move_id_, move_var_) == 1)
                        result = "setting_up_dwn";
                    else
                        result = "";

                    pdf_gen_flag = false;
                }
                catch (System.Exception) { pdf_gen_flag = false; }
            }

            else if (param_str == "_pdf_flag") { try { PdfParam._pdf_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_pdf_front_back") { try { PdfParam._pdf_front_back = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_paper_size") { PdfParam._paper_size = param_val; }
            else if (param_str == "_paper_orient") { PdfParam._paper_orient = param_val; }
            else if (param_str == "_paper_free_hori") { try { PdfParam._paper_free_hori = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_paper_free_verti") { try { PdfParam._paper_free_verti = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_adr_verti_hori") { try { PdfParam._adr_verti_hori = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_note1") { try { PdfParam._note1 = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_note2") { try { PdfParam._note2 = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_note3") { try { PdfParam._note3 = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_note4") { PdfParam._note4 = param_val; }
            else if (param_str == "_note5") { PdfParam._note5 = param_val; }
            else if (param_str == "_note_font_ary") { try { PdfParam._note_font_ary[short.Parse(inx)] = param_val; } catch (System.Exception) { } }
            else if (param_str == "_note_size_ary") { try { PdfParam._note_size_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_note_x_ary") { try { PdfParam._note_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_note_y_ary") { try { PdfParam._note_y_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_note_alpha_ary") { try { PdfParam._note_alpha_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_note_color_ary") { try { PdfParam._note_color_ary[short.Parse(inx)] = param_val; } catch (System.Exception) { } }
            else if (param_str == "_note_verti_hori_ary") { try { PdfParam._note_verti_hori_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_note_char_space_ary") { try { PdfParam._note_char_space_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_color") { PdfParam._dest_color = param_val; }
            else if (param_str == "_dest_alpha") { try { PdfParam._dest_alpha = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_adr_home_or_company") { try { PdfParam._dest_adr_home_or_company = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_adr_x") { try { PdfParam._dest_adr_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_adr_y") { try { PdfParam._dest_adr_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_adr_margin") { try { PdfParam._dest_adr_margin = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_adr_char_space") { try { PdfParam._dest_adr_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_adr_font") { PdfParam._dest_adr_font = param_val; }
            else if (param_str == "_dest_adr_size") { try { PdfParam._dest_adr_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_company_flag") { try { PdfParam._dest_company_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_company_x") { try { PdfParam._dest_company_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_company_y") { try { PdfParam._dest_company_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_company_char_space") { try { PdfParam._dest_company_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_company_font") { PdfParam._dest_company_font = param_val; }
            else if (param_str == "_dest_company_size") { try { PdfParam._dest_company_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_belong_flag") { try { PdfParam._dest_belong_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_belong_x") { try { PdfParam._dest_belong_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_belong_y") { try { PdfParam._dest_belong_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_belong_char_space") { try { PdfParam._dest_belong_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_belong_font") { PdfParam._dest_belong_font = param_val; }
            else if (param_str == "_dest_belong_size") { try { PdfParam._dest_belong_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_position_flag") { try { PdfParam._dest_position_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_position_x") { try { PdfParam._dest_position_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_position_y") { try { PdfParam._dest_position_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_position_char_space") { try { PdfParam._dest_position_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_position_font") { PdfParam._dest_position_font = param_val; }
            else if (param_str == "_dest_position_size") { try { PdfParam._dest_position_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_name_flag_ary") { try { PdfParam._dest_name_flag_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_name_a_x_ary") { try { PdfParam._dest_name_a_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_name_a_y_ary") { try { PdfParam._dest_name_a_y_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_name_a_char_space_ary") { try { PdfParam._dest_name_a_char_space_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_name_b_x_ary") { try { PdfParam._dest_name_b_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_name_b_y_ary") { try { PdfParam._dest_name_b_y_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_name_b_char_space_ary") { try { PdfParam._dest_name_b_char_space_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_name_c_x_ary") { try { PdfParam._dest_name_c_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_name_c_y_ary") { try { PdfParam._dest_name_c_y_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_name_c_char_space_ary") { try { PdfParam._dest_name_c_char_space_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_name_font_ary") { try { PdfParam._dest_name_font_ary[short.Parse(inx)] = param_val; } catch (System.Exception) { } }
            else if (param_str == "_dest_name_size_ary") { try { PdfParam._dest_name_size_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_code_pos_x_ary") { try { PdfParam._dest_code_pos_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_code_pos_y") { try { PdfParam._dest_code_pos_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_code_font") { PdfParam._dest_code_font = param_val; }
            else if (param_str == "_dest_code_size") { try { PdfParam._dest_code_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_code_rect_flag") { try { PdfParam._dest_code_rect_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_code_rect_pos_x_ary") { try { PdfParam._dest_code_rect_pos_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_code_rect_pos_y") { try { PdfParam._dest_code_rect_pos_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_code_rect_w") { try { PdfParam._dest_code_rect_w = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_code_rect_h") { try { PdfParam._dest_code_rect_h = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_code_rect1_border_w") { try { PdfParam._dest_code_rect1_border_w = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_code_rect2_border_w") { try { PdfParam._dest_code_rect2_border_w = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_dest_code_rect_color") { PdfParam._dest_code_rect_color = param_val; }
            else if (param_str == "_from_adr_front_or_back") { try { PdfParam._from_adr_front_or_back = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_color") { PdfParam._from_color = param_val; }
            else if (param_str == "_from_alpha") { try { PdfParam._from_alpha = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_adr_home_or_company") { try { PdfParam._from_adr_home_or_company = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_adr_x") { try { PdfParam._from_adr_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_adr_y") { try { PdfParam._from_adr_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_adr_margin") { try { PdfParam._from_adr_margin = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_adr_char_space") { try { PdfParam._from_adr_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_adr_font") { PdfParam._from_adr_font = param_val; }
            else if (param_str == "_from_adr_size") { try { PdfParam._from_adr_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_company_flag") { try { PdfParam._from_company_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_company_x") { try { PdfParam._from_company_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_company_y") { try { PdfParam._from_company_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_company_char_space") { try { PdfParam._from_company_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_company_font") { PdfParam._from_company_font = param_val; }
            else if (param_str == "_from_company_size") { try { PdfParam._from_company_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_belong_flag") { try { PdfParam._from_belong_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_belong_x") { try { PdfParam._from_belong_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_belong_y") { try { PdfParam._from_belong_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_belong_char_space") { try { PdfParam._from_belong_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_belong_font") { PdfParam._from_belong_font = param_val; }
            else if (param_str == "_from_belong_size") { try { PdfParam._from_belong_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_position_flag") { try { PdfParam._from_position_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_position_x") { try { PdfParam._from_position_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_position_y") { try { PdfParam._from_position_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_position_char_space") { try { PdfParam._from_position_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_position_font") { PdfParam._from_position_font = param_val; }
            else if (param_str == "_from_position_size") { try { PdfParam._from_position_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_name_flag_ary") { try { PdfParam._from_name_flag_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_name_a_x_ary") { try { PdfParam._from_name_a_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_name_a_y_ary") { try { PdfParam._from_name_a_y_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_name_a_char_space_ary") { try { PdfParam._from_name_a_char_space_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_name_b_x_ary") { try { PdfParam._from_name_b_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_name_b_y_ary") { try { PdfParam._from_name_b_y_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_name_b_char_space_ary") { try { PdfParam._from_name_b_char_space_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_name_font_ary") { try { PdfParam._from_name_font_ary[short.Parse(inx)] = param_val; } catch (System.Exception) { } }
            else if (param_str == "_from_name_size_ary") { try { PdfParam._from_name_size_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_tel_flag") { try { PdfParam._from_tel_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_tel_x") { try { PdfParam._from_tel_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_tel_y") { try { PdfParam._from_tel_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_tel_char_space") { try { PdfParam._from_tel_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_tel_font") { PdfParam._from_tel_font = param_val; }
            else if (param_str == "_from_tel_size") { try { PdfParam._from_tel_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_tel_alpha") { try { PdfParam._from_tel_alpha = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_tel_color") { PdfParam._from_tel_color = param_val; }
            else if (param_str == "_from_mobile_flag") { try { PdfParam._from_mobile_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_mobile_x") { try { PdfParam._from_mobile_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_mobile_y") { try { PdfParam._from_mobile_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_mobile_char_space") { try { PdfParam._from_mobile_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_mobile_font") { PdfParam._from_mobile_font = param_val; }
            else if (param_str == "_from_mobile_size") { try { PdfParam._from_mobile_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_mobile_alpha") { try { PdfParam._from_mobile_alpha = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_mobile_color") { PdfParam._from_mobile_color = param_val; }
            else if (param_str == "_from_note1_flag") { try { PdfParam._from_note1_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note1_x") { try { PdfParam._from_note1_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note1_y") { try { PdfParam._from_note1_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note1_char_space") { try { PdfParam._from_note1_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note1_font") { PdfParam._from_note1_font = param_val; }
            else if (param_str == "_from_note1_size") { try { PdfParam._from_note1_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note1_alpha") { try { PdfParam._from_note1_alpha = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note1_color") { PdfParam._from_note1_color = param_val; }
            else if (param_str == "_from_note2_flag") { try { PdfParam._from_note2_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note2_x") { try { PdfParam._from_note2_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note2_y") { try { PdfParam._from_note2_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note2_char_space") { try { PdfParam._from_note2_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note2_font") { PdfParam._from_note2_font = param_val; }
            else if (param_str == "_from_note2_size") { try { PdfParam._from_note2_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note2_alpha") { try { PdfParam._from_note2_alpha = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note2_color") { PdfParam._from_note2_color = param_val; }
            else if (param_str == "_from_note3_flag") { try { PdfParam._from_note3_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note3_x") { try { PdfParam._from_note3_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note3_y") { try { PdfParam._from_note3_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note3_char_space") { try { PdfParam._from_note3_char_space = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note3_font") { PdfParam._from_note3_font = param_val; }
            else if (param_str == "_from_note3_size") { try { PdfParam._from_note3_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note3_alpha") { try { PdfParam._from_note3_alpha = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_note3_color") { PdfParam._from_note3_color = param_val; }
            else if (param_str == "_from_code_pos_x_ary") { try { PdfParam._from_code_pos_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_code_pos_y") { try { PdfParam._from_code_pos_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_code_font") { PdfParam._from_code_font = param_val; }
            else if (param_str == "_from_code_size") { try { PdfParam._from_code_size = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_code_rect_flag") { try { PdfParam._from_code_rect_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_code_rect_pos_x_ary") { try { PdfParam._from_code_rect_pos_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_code_rect_pos_y") { try { PdfParam._from_code_rect_pos_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_code_rect_w") { try { PdfParam._from_code_rect_w = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_code_rect_h") { try { PdfParam._from_code_rect_h = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_code_rect1_border_w") { try { PdfParam._from_code_rect1_border_w = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_code_rect2_border_w") { try { PdfParam._from_code_rect2_border_w = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_code_rect_color") { PdfParam._from_code_rect_color = param_val; }


            else if (param_str == "_from_pict_flag") { try { PdfParam._from_pict_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_pict_x") { try { PdfParam._from_pict_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_pict_y") { try { PdfParam._from_pict_y = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_pict_zoom") { try { PdfParam._from_pict_zoom = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_pict_rotate") { try { PdfParam._from_pict_rotate = short.Parse(param_val); } catch (System.Exception) { } }
            
            else if (param_str == "_from_qrcode_flag") { try { PdfParam._from_qrcode_flag = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_qrcode_x") { try { PdfParam._from_qrcode_x = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_from_qrcode_y") { try { PdfParam._from_qrcode_y = double.Parse(param_val); } catch (System.Exception) { } }
            
            else if (param_str == "_pict_file_full_path_ary") {
                // Stores the path as sent, minus a leading "./", and derives this slot's directory
                // and file name from it. For example, "./D__drv/pics/a.png" stores
                // D__drv/pics/a.png as the full path. The decoded form D:/pics/a.png then gives
                // the directory D__drv/pics and the name a.png. This branch has no try of its own,
                // unlike the neighbouring ones.
                PdfParam._pict_file_full_path_ary[short.Parse(inx)] = param_val;
                // An empty path puts the empty string into all three slots for this index, so
                // values from an earlier picture are cleared.
                if (param_val != "")
                {
                    if (param_val.Substring(0, 2) == "./")
                    {
                        param_val = param_val.Remove(0, 2);
                        PdfParam._pict_file_full_path_ary[short.Parse(inx)] = param_val;
                    }

                    // A path of the form X__drv... names drive X:. The six characters made of the
                    // letter and "__drv" are replaced by "X:". Substring(1, 5) needs at least six
                    // characters, so a shorter path does not get this far without throwing.
                    if (param_val.Substring(1, 5) == "__drv")
                    {
                        string drive_letter = param_val.Substring(0, 1);
                        param_val = param_val.Remove(0, 6);
                        param_val = drive_letter + ":" + param_val;
                    }
                    // The directory is stored with '/' separators, and the drive colon is written
                    // back as "__drv". This is the same form that GetFileList puts into its
                    // picture buttons.
                    string path_dir = System.IO.Path.GetDirectoryName(param_val).Replace("\\", "/");
                    path_dir = path_dir.Replace(":", "__drv");
                    PdfParam._pict_file_dir_ary[short.Parse(inx)] = path_dir;
                    PdfParam._pict_file_name_ary[short.Parse(inx)] = System.IO.Path.GetFileName(param_val);
                }
                else
                {
                    PdfParam._pict_file_dir_ary[short.Parse(inx)] = param_val;
                    PdfParam._pict_file_name_ary[short.Parse(inx)] = param_val;
                }
            }
            else if (param_str == "_pict_x_ary") { try { PdfParam._pict_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_pict_y_ary") { try { PdfParam._pict_y_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_pict_zoom_ary") { try { PdfParam._pict_zoom_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_pict_rotation_ary") { try { PdfParam._pict_rotation_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_string1") { PdfParam._string1 = param_val; }
            else if (param_str == "_string2") { PdfParam._string2 = param_val; }
            else if (param_str == "_string3") { PdfParam._string3 = param_val; }
            else if (param_str == "_string4") { PdfParam._string4 = param_val; }
            else if (param_str == "_string5") { PdfParam._string5 = param_val; }
            else if (param_str == "_string6") { PdfParam._string6 = param_val; }
            else if (param_str == "_string7") { PdfParam._string7 = param_val; }
            else if (param_str == "_string8") { PdfParam._string8 = param_val; }
            else if (param_str == "_string9") { PdfParam._string9 = param_val; }
            else if (param_str == "_string10") { PdfParam._string10 = param_val; }
            else if (param_str == "_string_font_ary") { try { PdfParam._string_font_ary[short.Parse(inx)] = param_val; } catch (System.Exception) { } }
            else if (param_str == "_string_size_ary") { try { PdfParam._string_size_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_string_x_ary") { try { PdfParam._string_x_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_string_y_ary") { try { PdfParam._string_y_ary[short.Parse(inx)] = double.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_string_alpha_ary") { try { PdfParam._string_alpha_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_string_color_ary") { try { PdfParam._string_color_ary[short.Parse(inx)] = param_val; } catch (System.Exception) { } }
            else if (param_str == "_string_verti_hori_ary") { try { PdfParam._string_verti_hori_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_string_rotation_ary") { try { PdfParam._string_rotation_ary[short.Parse(inx)] = short.Parse(param_val); } catch (System.Exception) { } }
            else if (param_str == "_all_font") {
                // _all_font sets every font field at once. It fills slots 0 to 4 of the note array
                // and of both name arrays, slots 0 to 9 of the string array, and every single font
                // field on the destination and sender side. These counts assume the arrays hold at
                // least that many slots.
                for (int jj = 0; jj < 5; jj++)
                {
                    PdfParam._note_font_ary[jj] = param_val;
                }
                PdfParam._dest_adr_font = param_val;
                PdfParam._dest_company_font = param_val;
                PdfParam._dest_belong_font = param_val;
                PdfParam._dest_position_font = param_val;
                for(int jj = 0; jj < 5; jj++)
                {
                    PdfParam._dest_name_font_ary[jj] = param_val;
                }
                PdfParam._dest_code_font = param_val;

                PdfParam._from_adr_font = param_val;
                PdfParam._from_company_font = param_val;
                PdfParam._from_belong_font = param_val;
                PdfParam._from_position_font = param_val;
                for (int jj = 0; jj < 5; jj++)
                {
                    PdfParam._from_name_font_ary[jj] = param_val;
                }
                PdfParam._from_tel_font = param_val;
                PdfParam._from_mobile_font = param_val;
                PdfParam._from_note1_font = param_val;
                PdfParam._from_note2_font = param_val;
                PdfParam._from_note3_font = param_val;
                PdfParam._from_code_font = param_val;
                // The string font array is filled for ten slots, twice the five used for the note
                // and name arrays.
                for (int jj = 0; jj < 10; jj++)
                {
                    PdfParam._string_font_ary[jj] = param_val;
                }
            }

            string retStr = "";
            // Both branches build the same result text; they differ only in whether a PDF run
            // starts. Before a run, FromRead(0) is called and its return value is dropped.
            if (pdf_gen_flag)
            {
                DBProc.FromRead(0);

                // A worker still alive from an earlier request is aborted before the field is
                // replaced, so a new run is not started next to one that is still going.
                if(pdfThread != null && pdfThread.IsAlive)
                {
                    pdfThread.Abort();
                }
                // The new thread is stored in the shared field before it starts, so the next
                // request that reaches this code can abort it.
                pdfThread = new System.Threading.Thread(new System.Threading.ThreadStart(GeneratePdf.PdfGen));
                pdfThread.Start();

                // For example, with _set_id 3 the result reads "pdf,<options>,3", where <options>
                // is PdfParam._set_option_ary_str as it stands.
                result = result + "," + PdfParam._set_option_ary_str + "," + PdfParam._set_id;
            }
            else
            {
                result = result + "," + PdfParam._set_option_ary_str + "," + PdfParam._set_id;
            }

            // The body is the result, a '|', an empty second field, and two CRLF pairs, all
            // counted in Content-Length. For example, "setting_add,a,5|" followed by CRLF CRLF is
            // 20 bytes.
            backStr = result + "|" + retStr + "\r\n";

            backStr += "\r\n";

            byte[] resUtf16String = Encoding.Unicode.GetBytes(backStr);
            byte[] resUtf8String = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, resUtf16String);

            return "HTTP/1.1 200 OK" + "\r\n" + "Content-Length: " + resUtf8String.Length + "\r\n" + "Content-Type: text/html" + "\r\n" + "\r\n" + backStr;
        }

        /// <summary>
        /// Handles sender and destination records and the destination list. The query is decoded
        /// and split into name=value pairs with inx kept apart, and the last other pair chooses the
        /// action. Record fields arrive as one '|'-separated list that is copied into PdfParam
        /// before a DBProc call stores them. The reply body is the text the action produced, empty
        /// when it failed or produced nothing, followed by a CRLF; failures are swallowed.
        /// </summary>
        public static string DestFromReg(string fn, string ext, string flag, string arg)
        {
            string backStr = String.Empty;
            string headerStr = String.Empty;
            string htmlBodyStr = String.Empty;

            // Like tegamiGen, a request without the '?' marker gets the error page with status
            // 200, and no record is touched.
            if (flag != "?")
            {
                htmlBodyStr = "<!doctype html>\r\n";
                htmlBodyStr += "<head>\r\n";
                htmlBodyStr += "<title>tegami</title>\r\n";
                htmlBodyStr += "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\" />\r\n";
                htmlBodyStr += "</head>\r\n";
                htmlBodyStr += "<body>\r\n";
                htmlBodyStr += "Error!\r\n";
                htmlBodyStr += "</body>\r\n";
                htmlBodyStr += "</html>\r\n";
                htmlBodyStr += "\r\n";

                byte[] utf16String = Encoding.Unicode.GetBytes(htmlBodyStr);
                byte[] utf8String = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, utf16String);

                return "HTTP/1.1 200 OK" + "\r\n" + "Content-Length: " + utf8String.Length + "\r\n" + "Content-Type: text/html" + "\r\n" + "\r\n" + htmlBodyStr;    // ヘッダとボディの間に空行が必須
            }

            // Unlike tegamiGen, "___" is not turned into "-" here, so record values keep it as
            // typed.
            arg = System.Net.WebUtility.UrlDecode(arg);
            var paramAll = arg.Split('&');
            string param_str = "";
            string param_val = "";
            string inx = "";
            string register_str = "";
            // Pairs are split as in tegamiGen and only items[1] is read, so a '=' inside a record
            // field cuts the field list short. inx carries the record id for updates and deletes.
            foreach (string x in paramAll)
            {
                string[] items = x.Split('=');
                if (items[0] == "inx")
                    inx = items[1];
                else
                {
                    param_str = items[0];
                    param_val = items[1];
                }
            }

            if (param_str == "dest_reg")
            {
                try
                {
                    // dest_reg takes 33 '|' fields in fixed order: three classes; five names of
                    // three parts each; home code, address, tel and mobile; company, belong and
                    // position; company code, address, tel and mobile; a note; then three picture
                    // flags. With fewer fields an index error jumps to the catch and nothing is
                    // added, but the fields already copied stay in PdfParam.
                    string[] reg_items = param_val.Split('|');
                    PdfParam._dest_class1 = reg_items[0];
                    PdfParam._dest_class2 = reg_items[1];
                    PdfParam._dest_class3 = reg_items[2];
                    PdfParam._dest_name1_ary[0] = reg_items[3];
                    PdfParam._dest_name1_ary[1] = reg_items[4];
                    PdfParam._dest_name1_ary[2] = reg_items[5];
                    PdfParam._dest_name2_ary[0] = reg_items[6];
                    PdfParam._dest_name2_ary[1] = reg_items[7];
                    PdfParam._dest_name2_ary[2] = reg_items[8];
                    PdfParam._dest_name3_ary[0] = reg_items[9];
                    PdfParam._dest_name3_ary[1] = reg_items[10];
                    PdfParam._dest_name3_ary[2] = reg_items[11];
                    PdfParam._dest_name4_ary[0] = reg_items[12];
                    PdfParam._dest_name4_ary[1] = reg_items[13];
                    PdfParam._dest_name4_ary[2] = reg_items[14];
                    PdfParam._dest_name5_ary[0] = reg_items[15];
                    PdfParam._dest_name5_ary[1] = reg_items[16];
                    PdfParam._dest_name5_ary[2] = reg_items[17];
                    PdfParam._dest_home_code = reg_items[18];
                    PdfParam._dest_home_adr = reg_items[19];
                    PdfParam._dest_home_tel = reg_items[20];
                    PdfParam._dest_home_mobile = reg_items[21];
                    PdfParam._dest_company = reg_items[22];
                    PdfParam._dest_belong = reg_items[23];
                    PdfParam._dest_position = reg_items[24];
                    PdfParam._dest_company_code = reg_items[25];
                    PdfParam._dest_company_adr = reg_items[26];
                    PdfParam._dest_company_tel = reg_items[27];
                    PdfParam._dest_company_mobile = reg_items[28];
                    PdfParam._dest_note = reg_items[29];
                    // A picture flag of "0" clears the stored data URI. Any other value keeps
                    // whatever ImageToBase64 last stored for that slot, so the picture has to be
                    // loaded before the record is registered.
                    if(reg_items[30] == "0")
                        PdfParam._dest_pict1_base64 = "";
                    if (reg_items[31] == "0")
                        PdfParam._dest_pict2_base64 = "";
                    if (reg_items[32] == "0")
                        PdfParam._dest_pict3_base64 = "";

                    // The reply body is the value DestAdd returns, as text.
                    register_str = DBProc.DestAdd().ToString();
                }
                catch (System.Exception) { }
            }
            else if (param_str == "dest_update")
            {
                // dest_update uses the same 33-field layout as dest_reg and writes to the record
                // whose id is in inx. Its reply body is empty whether the update works or not.
                try
                {
                    string[] reg_items = param_val.Split('|');
                    PdfParam._dest_class1 = reg_items[0];
                    PdfParam._dest_class2 = reg_items[1];
                    PdfParam._dest_class3 = reg_items[2];
                    PdfParam._dest_name1_ary[0] = reg_items[3];
                    PdfParam._dest_name1_ary[1] = reg_items[4];
                    PdfParam._dest_name1_ary[2] = reg_items[5];
                    PdfParam._dest_name2_ary[0] = reg_items[6];
                    PdfParam._dest_name2_ary[1] = reg_items[7];
                    PdfParam._dest_name2_ary[2] = reg_items[8];
                    PdfParam._dest_name3_ary[0] = reg_items[9];
                    PdfParam._dest_name3_ary[1] = reg_items[10];
                    PdfParam._dest_name3_ary[2] = reg_items[11];
                    PdfParam._dest_name4_ary[0] = reg_items[12];
                    PdfParam._dest_name4_ary[1] = reg_items[13];
                    PdfParam._dest_name4_ary[2] = reg_items[14];
                    PdfParam._dest_name5_ary[0] = reg_items[15];
                    PdfParam._dest_name5_ary[1] = reg_items[16];
                    PdfParam._dest_name5_ary[2] = reg_items[17];
                    PdfParam._dest_home_code = reg_items[18];
                    PdfParam._dest_home_adr = reg_items[19];
                    PdfParam._dest_home_tel = reg_items[20];
                    PdfParam._dest_home_mobile = reg_items[21];
                    PdfParam._dest_company = reg_items[22];
                    PdfParam._dest_belong = reg_items[23];
                    PdfParam._dest_position = reg_items[24];
                    PdfParam._dest_company_code = reg_items[25];
                    PdfParam._dest_company_adr = reg_items[26];
                    PdfParam._dest_company_tel = reg_items[27];
                    PdfParam._dest_company_mobile = reg_items[28];
                    PdfParam._dest_note = reg_items[29];
                    if (reg_items[30] == "0")
                        PdfParam._dest_pict1_base64 = "";
                    if (reg_items[31] == "0")
                        PdfParam._dest_pict2_base64 = "";
                    if (reg_items[32] == "0")
                        PdfParam._dest_pict3_base64 = "";

                    // The id is parsed only after every field has been copied. A bad inx therefore
                    // leaves PdfParam holding the new fields with no database write.
                    DBProc.DestUpdate(Int64.Parse(inx));
                }
                catch (System.Exception) { }
            }
            else if (param_str == "dest_list_read")
            {
                // dest_list_read and dest_list_srch do the same three steps: FromRead(0) with its
                // return dropped, the table HTML from GenDestList, then a PDF worker restart. If
                // GenDestList throws, the restart is skipped and the reply is empty.
                try
                {
                    DBProc.FromRead(0);

                    register_str = GenDestList(param_val);

                    if (pdfThread != null && pdfThread.IsAlive)
                    {
                        pdfThread.Abort();
                    }
                    pdfThread = new System.Threading.Thread(new System.Threading.ThreadStart(GeneratePdf.PdfGen));
                    pdfThread.Start();
                }
                catch (System.Exception) { }
            }
            else if (param_str == "dest_list_srch")
            {
                try
                {
                    // This branch repeats dest_list_read step for step. Which of the two names the
                    // page sends does not change the result.
                    DBProc.FromRead(0);

                    register_str = GenDestList(param_val);

                    if (pdfThread != null && pdfThread.IsAlive)
                    {
                        pdfThread.Abort();
                    }
                    pdfThread = new System.Threading.Thread(new System.Threading.ThreadStart(GeneratePdf.PdfGen));
                    pdfThread.Start();
                }
                catch (System.Exception) { }
            }
            else if (param_str == "dest_edit_btn_clk")
            {
                // The record id comes from the value here, not from inx. The reply is the text
                // DestRead returns for that id.
                try
                {
                    register_str = DBProc.DestRead(Int64.Parse(param_val));
                }
                catch (System.Exception) { }
            }
            else if (param_str == "dest_del_btn_clk")
            {
                try
                {
                    // Deletion takes the id from inx, so the request must carry inx together with
                    // dest_del_btn_clk. The reply body is empty.
                    DBProc.DestDelete(Int64.Parse(inx));
                }
                catch (System.Exception) { }
            }
            else if (param_str == "from_reg")
            {
                try
                {
                    // from_reg reads the sender fields by fixed index: 0-9 five two-part names,
                    // 10-13 home code, address, tel and mobile, 14-16 company, belong and
                    // position, 17-20 company code, address, tel and mobile, 21-23 notes, 25
                    // picture path, 27-31 QR text, size, colour, background and frame, 33 embedded
                    // picture path, 35 its size. Indexes 24, 26, 32 and 34 are not read. A missing
                    // field or a bad number stops before FromAdd and the worker restart.
                    string[] reg_items = param_val.Split('|');
                    PdfParam._from_name1_ary[0] = reg_items[0];
                    PdfParam._from_name1_ary[1] = reg_items[1];
                    PdfParam._from_name2_ary[0] = reg_items[2];
                    PdfParam._from_name2_ary[1] = reg_items[3];
                    PdfParam._from_name3_ary[0] = reg_items[4];
                    PdfParam._from_name3_ary[1] = reg_items[5];
                    PdfParam._from_name4_ary[0] = reg_items[6];
                    PdfParam._from_name4_ary[1] = reg_items[7];
                    PdfParam._from_name5_ary[0] = reg_items[8];
                    PdfParam._from_name5_ary[1] = reg_items[9];
                    PdfParam._from_home_code = reg_items[10];
                    PdfParam._from_home_adr = reg_items[11];
                    PdfParam._from_home_tel = reg_items[12];
                    PdfParam._from_home_mobile = reg_items[13];
                    PdfParam._from_company = reg_items[14];
                    PdfParam._from_belong = reg_items[15];
                    PdfParam._from_position = reg_items[16];
                    PdfParam._from_company_code = reg_items[17];
                    PdfParam._from_company_adr = reg_items[18];
                    PdfParam._from_company_tel = reg_items[19];
                    PdfParam._from_company_mobile = reg_items[20];
                    PdfParam._from_note1 = reg_items[21];
                    PdfParam._from_note2 = reg_items[22];
                    PdfParam._from_note3 = reg_items[23];

                    string ff_pict_path = reg_items[25];
                    // The full path is stored as sent, minus a leading "./", before the drive form
                    // is decoded for the directory and name.
                    PdfParam._from_pict_file_full_path = ff_pict_path;
                    if (ff_pict_path != "")
                    {
                        // Substring(0, 2) needs at least two characters, so a one-character path
                        // throws and from_reg ends in the catch.
                        if (ff_pict_path.Substring(0, 2) == "./")
                        {
                            ff_pict_path = ff_pict_path.Remove(0, 2);
                            PdfParam._from_pict_file_full_path = ff_pict_path;
                        }

                        // The drive form is decoded as in tegamiGen. For example,
                        // "E__drv/logo/me.jpg" becomes E:/logo/me.jpg, which gives the directory
                        // E__drv/logo and the name me.jpg.
                        if (ff_pict_path.Substring(1, 5) == "__drv")
                        {
                            string drive_letter = ff_pict_path.Substring(0, 1);
                            ff_pict_path = ff_pict_path.Remove(0, 6);
                            ff_pict_path = drive_letter + ":" + ff_pict_path;
                        }
                        PdfParam._from_pict_file_dir = System.IO.Path.GetDirectoryName(ff_pict_path).Replace("\\", "/").Replace(":", "__drv");
                        PdfParam._from_pict_file_name = System.IO.Path.GetFileName(ff_pict_path);
                    }
                    else
                    {
                        // An empty picture path clears both derived fields, so no picture from an
                        // earlier registration is left behind.
                        PdfParam._from_pict_file_dir = ff_pict_path;
                        PdfParam._from_pict_file_name = ff_pict_path;
                    }

                    PdfParam._from_qrcode_txt = reg_items[27];
                    // The QR size and frame are parsed as short. A non-numeric one ends from_reg
                    // in the catch, with the earlier fields already set in PdfParam.
                    PdfParam._from_qrcode_size = short.Parse(reg_items[28]);
                    PdfParam._from_qrcode_color = reg_items[29];
                    PdfParam._from_qrcode_back_color = reg_items[30];
                    PdfParam._from_qrcode_frame = short.Parse(reg_items[31]);

                    string qr_pict_path = reg_items[33];
                    // The embedded QR picture path goes through the same steps as the sender
                    // picture: keep the path minus "./", decode the drive, then derive the
                    // directory and name.
                    PdfParam._from_qrcode_emb_file_full_path = qr_pict_path;
                    if (qr_pict_path != "")
                    {
                        if (qr_pict_path.Substring(0, 2) == "./")
                        {
                            qr_pict_path = qr_pict_path.Remove(0, 2);
                            PdfParam._from_qrcode_emb_file_full_path = qr_pict_path;
                        }

                        if (qr_pict_path.Substring(1, 5) == "__drv")
                        {
                            string drive_letter = qr_pict_path.Substring(0, 1);
                            qr_pict_path = qr_pict_path.Remove(0, 6);
                            qr_pict_path = drive_letter + ":" + qr_pict_path;
                        }

                        // For example, "F__drv/qr/mark.png" gives the directory F__drv/qr and the
                        // name mark.png. The directory is stored again with '/' separators and
                        // __drv in place of the colon.
                        PdfParam._from_qrcode_emb_file_dir = System.IO.Path.GetDirectoryName(qr_pict_path).Replace("\\", "/").Replace(":", "__drv");
                        PdfParam._from_qrcode_emb_file_name = System.IO.Path.GetFileName(qr_pict_path);
                    }
                    else
                    {
                        PdfParam._from_qrcode_emb_file_dir = qr_pict_path;
                        PdfParam._from_qrcode_emb_file_name = qr_pict_path;
                    }

                    // The embedded size is the last field read. Failing here still skips FromAdd,
                    // even though every other field has been set.
                    PdfParam._from_qrcode_emb_size = short.Parse(reg_items[35]);

                    // The reply body is the value FromAdd returns. The PDF worker is then
                    // restarted after the sender fields have been set.
                    register_str = DBProc.FromAdd().ToString();

                    if (pdfThread != null && pdfThread.IsAlive)
                    {
                        pdfThread.Abort();
                    }
                    pdfThread = new System.Threading.Thread(new System.Threading.ThreadStart(GeneratePdf.PdfGen));
                    pdfThread.Start();
                }
                catch (System.Exception) { }
            }
            else if (param_str == "from_reg_read")
            {
                try
                {
                    // from_reg_read passes the numeric id in the value, and the text FromRead
                    // returns becomes the reply. Other branches call FromRead(0) and drop its
                    // result.
                    register_str = DBProc.FromRead(Int64.Parse(param_val));
                }
                catch (System.Exception) { }
            }

            // headerStr is still empty here, so the body is just register_str and a CRLF. An
            // action that failed or returned nothing sends a 2-byte body.
            headerStr = headerStr + register_str + "\r\n";

            byte[] resUtf16String = Encoding.Unicode.GetBytes(headerStr);
            byte[] resUtf8String = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, resUtf16String);

            string sendStr = "HTTP/1.1 200 OK" + "\r\n";
            sendStr += "Content-Length: " + resUtf8String.Length + "\r\n";
            sendStr += "Content-Type: text/html" + "\r\n";
            sendStr += "\r\n";
            sendStr += headerStr;

            return sendStr;
        }

        /// <summary>
        /// Builds the destination list table. srch_flag_str has the form "search texts^display
        /// flags", each part '|'-separated. The texts and flags are copied into PdfParam when their
        /// counts match its arrays. The header rows get one 100px column for each flag equal to
        /// "1", and the body rows come from DBProc.DestRead. The result is "table|extra|width",
        /// where width is the number of visible columns times 100, plus 40, in px.
        /// </summary>
        public static string GenDestList(string srch_flag_str)
        {
            string retStr = "";

            // Both parts must be present: without a '^', the second Split index below is out of
            // range and the call throws.
            string[] _srch_str_ary = srch_flag_str.Split('^')[0].Split('|');
            string[] _dsp_item_chk_ary = srch_flag_str.Split('^')[1].Split('|');

            // The stored search texts change only when the count matches, so a list of the wrong
            // length leaves all of them as they were. Commas and single quotes are removed from
            // each text before it is stored.
            if (_srch_str_ary.Length == PdfParam._srch_str_ary.Length)
            {
                for (int ii = 0; ii < _srch_str_ary.Length; ii++)
                {
                    PdfParam._srch_str_ary[ii] = _srch_str_ary[ii].Replace(",", "").Replace("\'", "");
                }
            }

            // Flags that are not numbers keep their earlier stored value; the others replace
            // theirs one by one.
            if (_dsp_item_chk_ary.Length == PdfParam._dsp_item_chk_ary.Length)
            {
                for (int ii = 0; ii < _dsp_item_chk_ary.Length; ii++)
                {
                    try { PdfParam._dsp_item_chk_ary[ii] = short.Parse(_dsp_item_chk_ary[ii]); } catch (System.Exception) { }
                }
            }

            // srchCnt counts the visible data columns. The table width returned at the end is
            // derived from it.
            int srchCnt = 0;

            // thead and tbody are both display:block with their own scrolling, so the column
            // widths come from the cell widths below, not from the table.
            retStr += "<table id='dest_tbl' style='width:2340px; table-layout:fixed;'>";
            retStr += "<thead style='height:70px; overflow-x:hidden; overflow-y:scroll; display:block;'>";
            retStr += "<tr style='height:20px;'>";
            // Two fixed 20px columns start every header row. They make up the 40px in the returned
            // width.
            retStr += "<td style='width:20px; table-layout:fixed; padding:0px !important;'>／</td>";
            retStr += "<td style='width:20px; table-layout:fixed; padding:0px !important;'>／</td>";
            // The checks compare the raw flag text with "1", not the parsed PdfParam value, and
            // need at least 23 flags, indexes 0 to 22. Each visible column adds 100px. For
            // example, flags 1,0,1 and then all 0 show two columns, and the width returned is
            // 2*100+40 = 240px.
            if (_dsp_item_chk_ary[0] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>分類1</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[1] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>分類2</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[2] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>分類3</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[3] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>氏&ensp;名&ensp;(1)</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[4] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>氏&ensp;名&ensp;(2)</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[5] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>氏&ensp;名&ensp;(3)</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[6] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>氏&ensp;名&ensp;(4)</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[7] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>氏&ensp;名&ensp;(5)</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[8] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>自宅 郵便番号</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[9] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>自宅 住所</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[10] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>自宅 電話番号</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[11] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>自宅 携帯番号</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[12] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>会社名</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[13] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>所属</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[14] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>役職</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[15] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>会社 郵便番号</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[16] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>会社 住所</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[17] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>会社 電話番号</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[18] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>会社 携帯番号</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[19] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>備考</td>";
                srchCnt++;
            }
            // Indexes 20 to 22 are the picture columns. They count towards the width but get no
            // search box in the second row.
            if (_dsp_item_chk_ary[20] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>写真 (1)</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[21] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>写真 (2)</td>";
                srchCnt++;
            }
            if (_dsp_item_chk_ary[22] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>写真 (3)</td>";
                srchCnt++;
            }
            retStr += "</tr>";
            // The second header row repeats the same column choice, with one search input for each
            // visible column 0 to 19, numbered dest_list_srch_txt_1 to _20. A change in any of
            // them calls dest_list_srch_txt_chg on the page.
            retStr += "<tr style='height:20px;'>";
            retStr += "<td style='width:20px; table-layout:fixed; padding:0px !important;'>／</td>";
            retStr += "<td style='width:20px; table-layout:fixed; padding:0px !important;'>／</td>";
            if (_dsp_item_chk_ary[0] == "1")
            {
                // An input is filled with its search text only when exactly 20 texts were sent;
                // otherwise it starts empty. The text used is the one split from the argument, not
                // the copy stored in PdfParam.
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_1' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[0] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[1] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_2' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[1] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[2] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_3' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[2] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[3] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_4' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[3] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[4] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_5' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[4] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[5] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_6' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[5] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[6] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_7' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[6] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[7] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_8' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[7] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[8] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_9' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[8] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[9] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_10' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[9] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[10] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_11' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[10] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[11] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_12' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[11] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[12] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_13' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[12] : "")
                                                                                                    + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[13] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_14' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[13] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[14] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_15' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[14] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[15] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_16' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[15] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[16] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_17' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[16] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[17] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_18' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[17] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[18] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_19' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[18] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            if (_dsp_item_chk_ary[19] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "<input type='text' id='dest_list_srch_txt_20' maxlength='10' style='text-align:center; width:85px;' value='"
                                                                                                   + (_srch_str_ary.Length == 20 ? _srch_str_ary[19] : "")
                                                                                                   + "'" + " onchange='dest_list_srch_txt_chg();'>" + "</td>";
            }
            // Picture columns get an empty cell so that the second row has the same number of
            // columns as the first.
            if (_dsp_item_chk_ary[20] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "</td>";
            }
            if (_dsp_item_chk_ary[21] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "</td>";
            }
            if (_dsp_item_chk_ary[22] == "1")
            {
                retStr += "<td style='width:100px; table-layout:fixed; padding:0px !important;'>" + "</td>";
            }
            retStr += "</tr>";
            retStr += "</thead>";

            // The body scrolls inside a fixed 500px height, separately from the two header rows.
            retStr += "<tbody style='height:500px; overflow-x:hidden; overflow-y:scroll; display:block;'>";

            // DestRead receives the whole srch_flag_str and answers "rows|extra". The rows are
            // inserted only when the answer splits into exactly two parts.
            var ret_array = DBProc.DestRead(srch_flag_str).Split('|');
            if (ret_array.Length == 2)
                retStr += ret_array[0];

            retStr += "</tbody>";

            retStr += "</table>";

            // Without a two-part answer, the result is the empty table with no '|' fields. For
            // example, with 3 visible columns the result reads "<table ...>|extra|340px".
            if (ret_array.Length == 2)
                retStr = retStr + "|" + ret_array[1] + "|" + (srchCnt * 100 + 40).ToString() + "px";

            return retStr;
        }

        /// <summary>
        /// Loads a file into state.sndBuff and returns only the header for it; the bytes stay in
        /// the state object for whatever sends the reply. The path arrives without its extension,
        /// which is ext. An X__drv path is mapped to drive X: and limited to picture extensions;
        /// any other path is taken under ./ and refused if a segment is "..". When refused, missing
        /// or unopenable, the Content-Length is 0.
        /// </summary>
        public static string GenBinary(string pathFn, string ext, StateObject state)
        {
            string backStr = String.Empty;
            string headerStr = String.Empty;
            string htmlBodyStr = String.Empty;

            int fileSize = 0;

            // Once decoded, "C__drv/pics/a" with ext png becomes C:/pics/a.png.
            pathFn = System.Net.WebUtility.UrlDecode(pathFn);
            bool sendable;
            // Length > 5 guards Substring(1, 5), which needs at least six characters.
            if (pathFn.Length > 5 && pathFn.Substring(1, 5) == "__drv")
            {
                string drive_letter = pathFn.Substring(0, 1);
                pathFn = pathFn.Remove(0, 6);
                pathFn = drive_letter + ":" + pathFn;
                // A drive path comes from the picture lists, so only pictures are sent from it.
                sendable = Regex.IsMatch(ext, "^(png|jpg|jpeg|gif|bmp)$", RegexOptions.IgnoreCase);
            }
            else
            {
                // For example, "img/logo" with ext png is read from ./img/logo.png.
                pathFn = "./" + pathFn;
                // Any other path stays inside the current folder: one with a ".." segment is not
                // sent.
                sendable = Array.IndexOf(pathFn.Split('/', '\\'), "..") < 0;
            }
            if (sendable && File.Exists(pathFn + "." + ext))
            {
                try
                {
                    FileStream reader = new FileStream(pathFn + "." + ext, FileMode.Open, FileAccess.Read);
                    // The length is cast to int and the whole file goes into one array of that
                    // size. sndBuff is replaced only once the file has opened.
                    fileSize = (int)(reader.Length);
                    state.sndBuff = new byte[fileSize];

                    int len;
                    int fileLen = fileSize;
                    int filePos = 0;
                    while (fileLen > 0)
                    {
                        // Reads in chunks of at most 1024 bytes until fileSize bytes are in. Read
                        // may return fewer bytes than asked for, so the position moves by what it
                        // actually returned.
                        len = reader.Read(state.sndBuff, filePos, Math.Min(1024, fileLen));
                        filePos += len;
                        fileLen -= len;
                    }

                    reader.Dispose();
                }
                catch (System.Exception) { }
            }

            // Only png, jpg or jpeg, gif, pdf and ico get a type, compared in lowercase. Any other
            // extension, bmp included, leaves the Content-Type value empty.
            string extTypeStr = "";
            if (ext.ToLower() == "png")
            {
                extTypeStr = "image/png";
            }
            else if (ext.ToLower() == "jpg" || ext.ToLower() == "jpeg")
            {
                extTypeStr = "image/jpeg";
            }
            else if (ext.ToLower() == "gif")
            {
                extTypeStr = "image/gif";
            }
            else if (ext.ToLower() == "pdf")
            {
                extTypeStr = "application/pdf";
            }
            else if (ext.ToLower() == "ico")
            {
                extTypeStr = "image/x-icon";
            }

            // Content-Length is fileSize, which stays 0 when the path is refused, missing, or
            // cannot be opened.
            backStr = "HTTP/1.1 200 OK" + "\r\n";
            backStr += "Content-Length: " + fileSize + "\r\n";
            backStr += "Content-Type: " + extTypeStr + "\r\n";
            // The string ends with the empty line. No body is appended here.
            backStr += "\r\n";

            return backStr;
        }

        /// <summary>
        /// Reads a picture named in the query, returns it as a data URI with a display width, and
        /// keeps the URI in one of three destination picture slots. The query has the form
        /// "name=path&amp;name=slot", and only the order counts: the names are not checked. A
        /// missing file or a non-picture extension returns an empty URI and width 100.
        /// </summary>
        public static string ImageToBase64(string arg)
        {
            string headerStr = String.Empty;
            string htmlBodyStr = String.Empty;

            string retImgb64Str = "";
            string retExtStr = "";

            arg = System.Net.WebUtility.UrlDecode(arg);

            string[] paramAll = arg.Split('&');
            // The two pairs are read by position, so the request must carry at least two
            // '&'-separated pairs.
            string param_pict_inp = paramAll[0];
            string param_pict_inx = paramAll[1];

            string param_pict_inp_str = param_pict_inp.Split('=')[0];
            string param_pict_inp_val = param_pict_inp.Split('=')[1];

            string param_pict_inx_str = param_pict_inx.Split('=')[0];
            string param_pict_inx_val = param_pict_inx.Split('=')[1];

            // px starts at 100 and stays there when no picture is read.
            int px = 100;
            // Substring(0, 2) needs a path of at least two characters. Removing "./" leaves a path
            // relative to the working directory.
            if (param_pict_inp_val.Substring(0, 2) == "./")
            {
                param_pict_inp_val = param_pict_inp_val.Remove(0, 2);
            }

            // X__drv paths become X:, as in GenBinary. For example, "D__drv/p/a.png" is read from
            // D:/p/a.png.
            if (param_pict_inp_val.Length > 5 && param_pict_inp_val.Substring(1, 5) == "__drv")
            {
                string drive_letter = param_pict_inp_val.Substring(0, 1);
                param_pict_inp_val = param_pict_inp_val.Remove(0, 6);
                param_pict_inp_val = drive_letter + ":" + param_pict_inp_val;
            }

            if (File.Exists(param_pict_inp_val))
            {
                retExtStr = System.IO.Path.GetExtension(param_pict_inp_val).ToLower();
                // The extension list is the same as GetFileList's, so any file listed there can be
                // loaded here.
                if (retExtStr == ".png" || retExtStr == ".jpg" || retExtStr == ".jpeg" || retExtStr == ".gif" || retExtStr == ".bmp")
                {
                    // The image is opened only to read its width, and it is disposed before the
                    // bytes are read, because Image.FromFile keeps the file locked until dispose.
                    // The width is capped at 250: a 640px image reports 250, a 120px image reports
                    // 120.
                    using (Image img = Image.FromFile(param_pict_inp_val))
                    {
                        px = img.Width;
                        if(px > 250)
                            px = 250;
                    }

                    try
                    {
                        FileStream reader = new FileStream(param_pict_inp_val, FileMode.Open, FileAccess.Read);
                        int fileSize = (int)(reader.Length);
                        byte[] data = new byte[fileSize];

                        int len;
                        int fileLen = fileSize;
                        int filePos = 0;
                        while (fileLen > 0)
                        {
                            len = reader.Read(data, filePos, Math.Min(1024, fileLen));
                            filePos += len;
                            fileLen -= len;
                        }

                        reader.Dispose();

                        // The MIME subtype is the extension without its dot, so a .jpg gives
                        // data:image/jpg and a .bmp gives data:image/bmp.
                        retImgb64Str = "data:image/" + retExtStr.Substring(1) + ";base64," + Convert.ToBase64String(data);

                        // Slots "1" to "3" pick the destination picture that dest_reg and
                        // dest_update keep unless their flag for it is "0". Any other slot value
                        // only returns the URI.
                        if(param_pict_inx_val == "1")
                        {
                            PdfParam._dest_pict1_base64 = retImgb64Str;
                        }
                        else if (param_pict_inx_val == "2")
                        {
                            PdfParam._dest_pict2_base64 = retImgb64Str;
                        }
                        else if (param_pict_inx_val == "3")
                        {
                            PdfParam._dest_pict3_base64 = retImgb64Str;
                        }
                    }
                    catch (System.Exception) { }
                }
            }

            // The reply body is the URI, a '|', and the width, for example
            // "data:image/png;base64,...|250". A missing picture gives "|100".
            headerStr = retImgb64Str + "|" + px.ToString();

            headerStr += "\r\n";

            byte[] utf16String = Encoding.Unicode.GetBytes(headerStr);
            byte[] utf8String = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, utf16String);

            string sendStr = "HTTP/1.1 200 OK" + "\r\n";
            sendStr += "Content-Length: " + utf8String.Length + "\r\n";
            sendStr += "Content-Type: text/html" + "\r\n";
            sendStr += "\r\n";
            sendStr += headerStr;

            return sendStr;
        }

        /// <summary>
        /// Lists one folder for the page's picture browser: links for the subfolders, buttons for
        /// the picture files, and a drive selector, each wired to the page script chosen by the
        /// kubun number. The query has the form "name=folder&amp;name=kubun" and is read by
        /// position. 100, 200, and 300 upward pick the from_, qr_ and dest_ scripts; any other
        /// value picks the plain ones and passes the number on. The reply is
        /// selector|parent|current|entries|kubun.
        /// </summary>
        public static string GetFileList(string arg)
        {
            string headerStr = String.Empty;
            string htmlBodyStr = String.Empty;

            arg = System.Net.WebUtility.UrlDecode(arg);
            string[] paramAll = arg.Split('&');
            string param_path = paramAll[0];
            string param_kubun = paramAll[1];

            // Each value is the text after the first '=' of its pair, so both pairs need an '='.
            string drive_path_str = param_path.Split('=')[1];
            string pict_kubun_val = param_kubun.Split('=')[1];
            string currentDir;

            // A folder of "0" or "" means the working directory. A folder that does not exist
            // falls back to it as well.
            if(drive_path_str == "0" || drive_path_str == "")
            {
                currentDir = System.Environment.CurrentDirectory;
            }
            else
            {
                // An X__drv folder is turned back into X:; for example, "C__drv/Users" becomes
                // C:/Users.
                if(drive_path_str.Length > 5 && drive_path_str.Substring(1, 5) == "__drv")
                {
                    string drive_letter = drive_path_str.Substring(0, 1);
                    drive_path_str = drive_path_str.Remove(0, 6);
                    drive_path_str = drive_letter + ":" + drive_path_str;
                }

                currentDir = drive_path_str;

                if (!Directory.Exists(currentDir))
                {
                    currentDir = System.Environment.CurrentDirectory;
                }
            }

            // curPathStr is the parent folder. At a drive root there is no parent, and the folder
            // itself is sent.
            string curPathStr = currentDir;
            System.IO.DirectoryInfo pDir = System.IO.Directory.GetParent(currentDir);
            if (pDir != null)
            {
                curPathStr = pDir.FullName;
            }

            // Subfolders are listed first and then the picture files, each in the order the system
            // returns them.
            string[] directories = System.IO.Directory.GetDirectories(currentDir);

            foreach (string dir in directories)
            {
                string dirNameStr = System.IO.Path.GetFileName(dir);
                // Backslashes are doubled and single quotes escaped because the path goes inside a
                // single-quoted JavaScript string in the href. For example, C:\a'b is written as
                // C:\\a\'b.
                string dirFullStr = dir.Replace("\\", "\\\\").Replace("'", "\\'");
                // kubun is parsed again for each entry. A non-numeric kubun throws out of the
                // method. From 300 upward the call carries kubun minus 300, so 302 calls
                // dest_get_file_list(path, 2).
                if (short.Parse(pict_kubun_val) == 100)
                {
                    headerStr = headerStr + "<a href=\"javascript:from_get_file_list('" + dirFullStr + "')\">" + dirNameStr + "</a>" + "<br>";
                }
                else if (short.Parse(pict_kubun_val) == 200)
                {
                    headerStr = headerStr + "<a href=\"javascript:qr_get_file_list('" + dirFullStr + "')\">" + dirNameStr + "</a>" + "<br>";
                }
                else if (short.Parse(pict_kubun_val) >= 300)
                {
                    int val = short.Parse(pict_kubun_val) - 300;
                    headerStr = headerStr + "<a href=\"javascript:dest_get_file_list('" + dirFullStr + "', " + val + ")\">" + dirNameStr + "</a>" + "<br>";
                }
                else
                {
                    headerStr = headerStr + "<a href=\"javascript:get_file_list('" + dirFullStr + "', " + pict_kubun_val + ")\">" + dirNameStr + "</a>" + "<br>";
                }
            }

            string[] files = System.IO.Directory.GetFiles(currentDir);

            foreach (string file in files)
            {
                // Only png, jpg, jpeg, gif and bmp files, compared in lowercase, are listed.
                string ext_only_str = System.IO.Path.GetExtension(file).ToLower();
                if (ext_only_str == ".png" || ext_only_str == ".jpg" || ext_only_str == ".jpeg" || ext_only_str == ".gif" || ext_only_str == ".bmp")
                {
                    string filenameonly = System.IO.Path.GetFileName(file);
                    int px = 100;

                    try
                    {
                        // Opening the image gives its width, capped at 250 as in ImageToBase64.
                        // The button passes that width to the page script.
                        using (Image img = Image.FromFile(file))
                        {
                            px = img.Width;
                            if (px > 250)
                                px = 250;
                        }
                    }
                    catch (Exception)
                    {
                        // A picture that cannot be read is not listed.
                        continue;
                    }

                    // The button path uses '/' and the __drv form of the drive, with "./" in
                    // front, which is the form ImageToBase64 and the picture path handlers strip
                    // and decode again. For example, C:\pics holding a.png gives
                    // ./C__drv/pics/a.png.
                    string curdirStr = currentDir.Replace("\\", "/").Replace("'", "\\'");
                    curdirStr = curdirStr.Replace(":", "__drv");
                    if (short.Parse(pict_kubun_val) == 100)
                    {
                        headerStr = headerStr + "<button onclick=\"from_pict_dsp('./" + curdirStr + @"/" + "" + filenameonly + @"', '" + filenameonly + @"', " + px.ToString() + @", false)" + "\">" + filenameonly + @"</button>" + "<br>";
                    }
                    else if (short.Parse(pict_kubun_val) == 200)
                    {
                        headerStr = headerStr + "<button onclick=\"qr_pict_dsp('./" + curdirStr + @"/" + "" + filenameonly + @"', '" + filenameonly + @"', " + px.ToString() + @", false)" + "\">" + filenameonly + @"</button>" + "<br>";
                    }
                    else if (short.Parse(pict_kubun_val) >= 300)
                    {
                        int val = short.Parse(pict_kubun_val) - 300;
                        // From 300 upward the slot number kubun minus 300 goes last, after false.
                        // For example, 301 ends the call with false, 1.
                        headerStr = headerStr + "<button onclick=\"dest_pict_dsp('./" + curdirStr + @"/" + "" + filenameonly + @"', '" + filenameonly + @"', " + px.ToString() + @", false, " + val.ToString() + @")" + "\">" + filenameonly + @"</button>" + "<br>";
                    }
                    else
                    {
                        // The plain button passes kubun itself and then true, where the three
                        // named kinds pass false.
                        headerStr = headerStr + "<button onclick=\"pict_dsp('./" + curdirStr + @"/" + "" + filenameonly + @"', '" + filenameonly + @"', " + px.ToString() + @", " + pict_kubun_val + @", true)" + "\">" + filenameonly + @"</button>" + "<br>";
                    }
                }
            }

            string driveSelStr = "";

            // The selector's id and handler follow the same kubun split as the entries. From 300
            // upward the slot number is built into the id; for example, 302 gives dest_drv2_sel.
            if (short.Parse(pict_kubun_val) == 100)
            {
                driveSelStr = "<select id=\"from_drv_sel\" onclick=\"from_drv_sel_chg();\">";
            }
            else if (short.Parse(pict_kubun_val) == 200)
            {
                driveSelStr = "<select id=\"qr_drv_sel\" onclick=\"qr_drv_sel_chg();\">";
            }
            else if (short.Parse(pict_kubun_val) >= 300)
            {
                int val = short.Parse(pict_kubun_val) - 300;
                driveSelStr = "<select id=\"dest_drv" + val.ToString() + "_sel\" onclick=\"dest_drv_sel_chg(" + val.ToString() + ");\">";
            }
            else
            {
                driveSelStr = "<select id=\"drv_sel\" onclick=\"drv_sel_chg(" + pict_kubun_val + ");\">";
            }

            // Only ready drives are offered. The drive whose first two characters match the
            // current folder, ignoring case, is selected: C:\ against c:\work compares C: with c:
            // and is marked.
            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                if (d.IsReady)
                {
                    if (String.Compare(d.Name, 0, currentDir, 0, 2, true) == 0)
                    {
                        driveSelStr = driveSelStr + "<option value=\"" + d.Name + "\" selected>" + d.Name + "</option>";
                    }
                    else
                    {
                        driveSelStr = driveSelStr + "<option value=\"" + d.Name + "\">" + d.Name + "</option>";
                    }
                }
            }
            driveSelStr += "</select>";

            // The fields in order are the selector HTML, the parent folder, the current folder,
            // the entries HTML, and kubun as sent.
            htmlBodyStr = driveSelStr + "|" + curPathStr + "|" + currentDir + "|" + headerStr + "|" + pict_kubun_val;

            htmlBodyStr += "\r\n";

            byte[] utf16String = Encoding.Unicode.GetBytes(htmlBodyStr);
            byte[] utf8String = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, utf16String);

            string sendStr = "HTTP/1.1 200 OK" + "\r\n";
            sendStr += "Content-Length: " + utf8String.Length + "\r\n";
            sendStr += "Content-Type: text/html" + "\r\n";
            sendStr += "\r\n";
            sendStr += htmlBodyStr;

            return sendStr;
        }

        /// <summary>
        /// Builds a select element that lists every file in the import/export folder whose first
        /// line is exactly tegami:2.0, the marker Export writes. When no file matches, an empty
        /// string comes back. GenHtml frames either result.
        /// </summary>
        public static string Import_fsearch(string arg)
        {
            string retStr = "";

            // The folder is taken as PdfParam holds it. Only files directly in it are listed;
            // subfolders are not searched.
            var searchFiles = System.IO.Directory.GetFiles(PdfParam._import_export_folder);
            string item_str = "";
            foreach (var fn_str in searchFiles)
            {
                // Each file is read in full just to test its first line. An empty file has no
                // lines and is left out.
                var lines = System.IO.File.ReadAllLines(fn_str);
                if (lines.Length > 0 && lines[0] == "tegami:2.0")
                {
                    string tmp_fn_str = System.IO.Path.GetFileName(fn_str);
                    // The option value writes '.' as "___", and Import and Export turn "___" back
                    // into '.'. For example, set1.txt goes out as set1___txt.
                    string value_str = tmp_fn_str.Replace(".", "___");

                    item_str = item_str + "<option value=\"" + value_str + "\">" + tmp_fn_str + "</option>";
                }
            }

            if (item_str != "")
            {
                retStr = "<select id=\"import_fsel\">" + item_str + "</select>";
            }

            return retStr;
        }

        /// <summary>
        /// Loads layout settings from a file written by Export. Each line is key:value, and a key
        /// that matches a PdfParam field sets it; arrays are set through the StrSplit helpers. The
        /// method returns "NG" when the file cannot be read, is empty, or does not start with
        /// tegami:2.0, and "OK" otherwise. A line that fails to parse is skipped and the rest still
        /// apply, so an import can end only partly applied.
        /// </summary>
        public static string Import(string arg)
        {
            arg = System.Net.WebUtility.UrlDecode(arg);
            // The file name is the text after the first '=', with '.' written as "___".
            // GetFileName then drops any folder part, so only files directly in the import/export
            // folder are opened. For example, "fn=set1___txt" opens set1.txt there.
            string tmp_arg_fn = arg.Split('=')[1];
            tmp_arg_fn = tmp_arg_fn.Replace("___", ".");
            tmp_arg_fn = System.IO.Path.GetFileName(tmp_arg_fn);
            // The folder and file name are joined by plain concatenation, so _import_export_folder
            // has to end with a path separator.
            string al_fn = PdfParam._import_export_folder + tmp_arg_fn;

            try
            {
                // ReadAllLines drops the UTF-8 byte order mark that Encoding.UTF8 writes in
                // Export, so the first line compares as plain text.
                var al_lines = System.IO.File.ReadAllLines(al_fn);
                // An empty file gives no lines, so this index throws and the outer catch returns
                // "NG".
                if (al_lines[0] != "tegami:2.0")
                {
                    return "NG";
                }
                // The marker line is visited too. It splits into tegami and 2.0 and matches no
                // key.
                foreach (var al_param in al_lines)
                {
                    // Blank lines are skipped before splitting, so a trailing newline at the end
                    // of the file does no harm.
                    if (al_param == string.Empty)
                        continue;
                    char[] sep = new char[] { ':' };
                    int sepCount = 2;
                    // Split with a count of 2 cuts only at the first ':', so a value holding
                    // colons stays whole: "_note4:a:b" gives key _note4 and value a:b. A line
                    // without ':' has no second part; reading it throws, and the inner catch skips
                    // that line.
                    string[] sep_drop = al_param.Split(sep, sepCount);
                    // Each key is tested with its own if rather than else-if, so every line is
                    // compared against the whole list. When a key appears twice, the last line
                    // wins.
                    try
                    {
                        if (sep_drop[0] == "_dsp_item_chk_ary")
                        {
                            // Array keys replace the whole array with the one the StrSplit helper
                            // returns, so the array's length follows the file rather than the
                            // earlier array.
                            PdfParam._dsp_item_chk_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_srch_str_ary")
                        {
                            PdfParam._srch_str_ary = PdfParam.StrSplitStr(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_paper_size")
                        {
                            PdfParam._paper_size = sep_drop[1];
                        }
                        if (sep_drop[0] == "_paper_orient")
                        {
                            PdfParam._paper_orient = sep_drop[1];
                        }
                        if (sep_drop[0] == "_paper_free_hori")
                        {
                            // Scalars are parsed with short.Parse and double.Parse under the
                            // current culture, which matches Export's default ToString when both
                            // run with the same culture settings. A failure leaves the old value.
                            PdfParam._paper_free_hori = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_paper_free_verti")
                        {
                            PdfParam._paper_free_verti = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_adr_verti_hori")
                        {
                            PdfParam._adr_verti_hori = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_note1")
                        {
                            PdfParam._note1 = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_note2")
                        {
                            PdfParam._note2 = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_note3")
                        {
                            PdfParam._note3 = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_note4")
                        {
                            PdfParam._note4 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_note5")
                        {
                            PdfParam._note5 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_note_font_ary")
                        {
                            // The note arrays are replaced as a group of seven keys. Each one is
                            // independent, so a file may set only some of them.
                            PdfParam._note_font_ary = PdfParam.StrSplitStr(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_note_size_ary")
                        {
                            PdfParam._note_size_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_note_x_ary")
                        {
                            PdfParam._note_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_note_y_ary")
                        {
                            PdfParam._note_y_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_note_alpha_ary")
                        {
                            PdfParam._note_alpha_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_note_color_ary")
                        {
                            PdfParam._note_color_ary = PdfParam.StrSplitStr(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_note_verti_hori_ary")
                        {
                            PdfParam._note_verti_hori_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_note_char_space_ary")
                        {
                            PdfParam._note_char_space_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        // The _dest_ keys are the destination layout: colour, alpha, and then
                        // position, spacing, font and size for the address, company, belong,
                        // position, name and code fields.
                        if (sep_drop[0] == "_dest_color")
                        {
                            PdfParam._dest_color = sep_drop[1];
                        }
                        if (sep_drop[0] == "_dest_alpha")
                        {
                            PdfParam._dest_alpha = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_adr_home_or_company")
                        {
                            PdfParam._dest_adr_home_or_company = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_adr_x")
                        {
                            PdfParam._dest_adr_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_adr_y")
                        {
                            PdfParam._dest_adr_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_adr_margin")
                        {
                            PdfParam._dest_adr_margin = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_adr_char_space")
                        {
                            PdfParam._dest_adr_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_adr_font")
                        {
                            PdfParam._dest_adr_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_dest_adr_size")
                        {
                            PdfParam._dest_adr_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_company_flag")
                        {
                            PdfParam._dest_company_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_company_x")
                        {
                            PdfParam._dest_company_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_company_y")
                        {
                            PdfParam._dest_company_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_company_char_space")
                        {
                            PdfParam._dest_company_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_company_font")
                        {
                            PdfParam._dest_company_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_dest_company_size")
                        {
                            PdfParam._dest_company_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_belong_flag")
                        {
                            PdfParam._dest_belong_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_belong_x")
                        {
                            PdfParam._dest_belong_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_belong_y")
                        {
                            PdfParam._dest_belong_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_belong_char_space")
                        {
                            PdfParam._dest_belong_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_belong_font")
                        {
                            PdfParam._dest_belong_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_dest_belong_size")
                        {
                            PdfParam._dest_belong_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_position_flag")
                        {
                            PdfParam._dest_position_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_position_x")
                        {
                            PdfParam._dest_position_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_position_y")
                        {
                            PdfParam._dest_position_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_position_char_space")
                        {
                            PdfParam._dest_position_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_position_font")
                        {
                            PdfParam._dest_position_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_dest_position_size")
                        {
                            PdfParam._dest_position_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_flag_ary")
                        {
                            PdfParam._dest_name_flag_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_a_x_ary")
                        {
                            PdfParam._dest_name_a_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_a_y_ary")
                        {
                            PdfParam._dest_name_a_y_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_a_char_space_ary")
                        {
                            PdfParam._dest_name_a_char_space_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_b_x_ary")
                        {
                            PdfParam._dest_name_b_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_b_y_ary")
                        {
                            PdfParam._dest_name_b_y_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_b_char_space_ary")
                        {
                            PdfParam._dest_name_b_char_space_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_c_x_ary")
                        {
                            PdfParam._dest_name_c_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_c_y_ary")
                        {
                            PdfParam._dest_name_c_y_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_c_char_space_ary")
                        {
                            PdfParam._dest_name_c_char_space_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_font_ary")
                        {
                            PdfParam._dest_name_font_ary = PdfParam.StrSplitStr(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_name_size_ary")
                        {
                            PdfParam._dest_name_size_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        // The code box values mix one array of x positions with single y, width,
                        // height and border values, the same split as in Export.
                        if (sep_drop[0] == "_dest_code_pos_x_ary")
                        {
                            PdfParam._dest_code_pos_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_code_pos_y")
                        {
                            PdfParam._dest_code_pos_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_code_font")
                        {
                            PdfParam._dest_code_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_dest_code_size")
                        {
                            PdfParam._dest_code_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_code_rect_flag")
                        {
                            PdfParam._dest_code_rect_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_code_rect_pos_x_ary")
                        {
                            PdfParam._dest_code_rect_pos_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_code_rect_pos_y")
                        {
                            PdfParam._dest_code_rect_pos_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_code_rect_w")
                        {
                            PdfParam._dest_code_rect_w = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_code_rect_h")
                        {
                            PdfParam._dest_code_rect_h = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_code_rect1_border_w")
                        {
                            PdfParam._dest_code_rect1_border_w = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_code_rect2_border_w")
                        {
                            PdfParam._dest_code_rect2_border_w = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_dest_code_rect_color")
                        {
                            PdfParam._dest_code_rect_color = sep_drop[1];
                        }
                        // The _from_ keys mirror the destination layout for the sender side, plus
                        // tel, mobile, three notes, a picture and a QR code.
                        if (sep_drop[0] == "_from_adr_front_or_back")
                        {
                            PdfParam._from_adr_front_or_back = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_color")
                        {
                            PdfParam._from_color = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_alpha")
                        {
                            PdfParam._from_alpha = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_adr_home_or_company")
                        {
                            PdfParam._from_adr_home_or_company = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_adr_x")
                        {
                            PdfParam._from_adr_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_adr_y")
                        {
                            PdfParam._from_adr_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_adr_margin")
                        {
                            PdfParam._from_adr_margin = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_adr_char_space")
                        {
                            PdfParam._from_adr_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_adr_font")
                        {
                            PdfParam._from_adr_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_adr_size")
                        {
                            PdfParam._from_adr_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_company_flag")
                        {
                            PdfParam._from_company_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_company_x")
                        {
                            PdfParam._from_company_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_company_y")
                        {
                            PdfParam._from_company_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_company_char_space")
                        {
                            PdfParam._from_company_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_company_font")
                        {
                            PdfParam._from_company_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_company_size")
                        {
                            PdfParam._from_company_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_belong_flag")
                        {
                            PdfParam._from_belong_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_belong_x")
                        {
                            PdfParam._from_belong_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_belong_y")
                        {
                            PdfParam._from_belong_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_belong_char_space")
                        {
                            PdfParam._from_belong_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_belong_font")
                        {
                            PdfParam._from_belong_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_belong_size")
                        {
                            PdfParam._from_belong_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_position_flag")
                        {
                            PdfParam._from_position_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_position_x")
                        {
                            PdfParam._from_position_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_position_y")
                        {
                            PdfParam._from_position_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_position_char_space")
                        {
                            PdfParam._from_position_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_position_font")
                        {
                            PdfParam._from_position_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_position_size")
                        {
                            PdfParam._from_position_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_name_flag_ary")
                        {
                            PdfParam._from_name_flag_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_name_a_x_ary")
                        {
                            PdfParam._from_name_a_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_name_a_y_ary")
                        {
                            PdfParam._from_name_a_y_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_name_a_char_space_ary")
                        {
                            PdfParam._from_name_a_char_space_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_name_b_x_ary")
                        {
                            PdfParam._from_name_b_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_name_b_y_ary")
                        {
                            PdfParam._from_name_b_y_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_name_b_char_space_ary")
                        {
                            PdfParam._from_name_b_char_space_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_name_font_ary")
                        {
                            PdfParam._from_name_font_ary = PdfParam.StrSplitStr(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_name_size_ary")
                        {
                            PdfParam._from_name_size_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_tel_flag")
                        {
                            PdfParam._from_tel_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_tel_x")
                        {
                            PdfParam._from_tel_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_tel_y")
                        {
                            PdfParam._from_tel_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_tel_char_space")
                        {
                            PdfParam._from_tel_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_tel_font")
                        {
                            PdfParam._from_tel_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_tel_size")
                        {
                            PdfParam._from_tel_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_tel_alpha")
                        {
                            PdfParam._from_tel_alpha = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_tel_color")
                        {
                            PdfParam._from_tel_color = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_mobile_flag")
                        {
                            PdfParam._from_mobile_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_mobile_x")
                        {
                            PdfParam._from_mobile_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_mobile_y")
                        {
                            PdfParam._from_mobile_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_mobile_char_space")
                        {
                            PdfParam._from_mobile_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_mobile_font")
                        {
                            PdfParam._from_mobile_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_mobile_size")
                        {
                            PdfParam._from_mobile_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_mobile_alpha")
                        {
                            PdfParam._from_mobile_alpha = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_mobile_color")
                        {
                            PdfParam._from_mobile_color = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_note1_flag")
                        {
                            PdfParam._from_note1_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note1_x")
                        {
                            PdfParam._from_note1_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note1_y")
                        {
                            PdfParam._from_note1_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note1_char_space")
                        {
                            PdfParam._from_note1_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note1_font")
                        {
                            PdfParam._from_note1_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_note1_size")
                        {
                            PdfParam._from_note1_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note1_alpha")
                        {
                            PdfParam._from_note1_alpha = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note1_color")
                        {
                            PdfParam._from_note1_color = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_note2_flag")
                        {
                            PdfParam._from_note2_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note2_x")
                        {
                            PdfParam._from_note2_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note2_y")
                        {
                            PdfParam._from_note2_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note2_char_space")
                        {
                            PdfParam._from_note2_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note2_font")
                        {
                            PdfParam._from_note2_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_note2_size")
                        {
                            PdfParam._from_note2_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note2_alpha")
                        {
                            PdfParam._from_note2_alpha = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note2_color")
                        {
                            PdfParam._from_note2_color = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_note3_flag")
                        {
                            PdfParam._from_note3_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note3_x")
                        {
                            PdfParam._from_note3_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note3_y")
                        {
                            PdfParam._from_note3_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note3_char_space")
                        {
                            PdfParam._from_note3_char_space = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note3_font")
                        {
                            PdfParam._from_note3_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_note3_size")
                        {
                            PdfParam._from_note3_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note3_alpha")
                        {
                            PdfParam._from_note3_alpha = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_note3_color")
                        {
                            PdfParam._from_note3_color = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_code_pos_x_ary")
                        {
                            PdfParam._from_code_pos_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_code_pos_y")
                        {
                            PdfParam._from_code_pos_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_code_font")
                        {
                            PdfParam._from_code_font = sep_drop[1];
                        }
                        if (sep_drop[0] == "_from_code_size")
                        {
                            PdfParam._from_code_size = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_code_rect_flag")
                        {
                            PdfParam._from_code_rect_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_code_rect_pos_x_ary")
                        {
                            PdfParam._from_code_rect_pos_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_code_rect_pos_y")
                        {
                            PdfParam._from_code_rect_pos_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_code_rect_w")
                        {
                            PdfParam._from_code_rect_w = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_code_rect_h")
                        {
                            PdfParam._from_code_rect_h = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_code_rect1_border_w")
                        {
                            PdfParam._from_code_rect1_border_w = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_code_rect2_border_w")
                        {
                            PdfParam._from_code_rect2_border_w = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_code_rect_color")
                        {
                            PdfParam._from_code_rect_color = sep_drop[1];
                        }
                        // The picture and QR keys restore only position, zoom, rotation and the
                        // on/off flag; the picture paths and QR content are not read from this
                        // file.
                        if (sep_drop[0] == "_from_pict_flag")
                        {
                            PdfParam._from_pict_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_pict_x")
                        {
                            PdfParam._from_pict_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_pict_y")
                        {
                            PdfParam._from_pict_y = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_pict_zoom")
                        {
                            PdfParam._from_pict_zoom = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_pict_rotate")
                        {
                            PdfParam._from_pict_rotate = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_qrcode_flag")
                        {
                            PdfParam._from_qrcode_flag = short.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_qrcode_x")
                        {
                            PdfParam._from_qrcode_x = double.Parse(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_from_qrcode_y")
                        {
                            PdfParam._from_qrcode_y = double.Parse(sep_drop[1]);
                        }

                        // _string1 to _string10 are taken as raw text after the first ':'. Each
                        // one occupies exactly one line in the file.
                        if (sep_drop[0] == "_string1")
                        {
                            PdfParam._string1 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_string2")
                        {
                            PdfParam._string2 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_string3")
                        {
                            PdfParam._string3 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_string4")
                        {
                            PdfParam._string4 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_string5")
                        {
                            PdfParam._string5 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_string6")
                        {
                            PdfParam._string6 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_string7")
                        {
                            PdfParam._string7 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_string8")
                        {
                            PdfParam._string8 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_string9")
                        {
                            PdfParam._string9 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_string10")
                        {
                            PdfParam._string10 = sep_drop[1];
                        }
                        if (sep_drop[0] == "_string_font_ary")
                        {
                            PdfParam._string_font_ary = PdfParam.StrSplitStr(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_string_size_ary")
                        {
                            PdfParam._string_size_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_string_x_ary")
                        {
                            PdfParam._string_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_string_y_ary")
                        {
                            PdfParam._string_y_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_string_alpha_ary")
                        {
                            PdfParam._string_alpha_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_string_color_ary")
                        {
                            PdfParam._string_color_ary = PdfParam.StrSplitStr(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_string_verti_hori_ary")
                        {
                            PdfParam._string_verti_hori_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_string_rotation_ary")
                        {
                            PdfParam._string_rotation_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }

                        // The three picture path arrays are restored separately, as written. The
                        // directory and name are not rebuilt from the full path the way
                        // tegamiGen's _pict_file_full_path_ary handler does.
                        if (sep_drop[0] == "_pict_file_dir_ary")
                        {
                            PdfParam._pict_file_dir_ary = PdfParam.StrSplitStr(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_pict_file_full_path_ary")
                        {
                            PdfParam._pict_file_full_path_ary = PdfParam.StrSplitStr(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_pict_file_name_ary")
                        {
                            PdfParam._pict_file_name_ary = PdfParam.StrSplitStr(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_pict_x_ary")
                        {
                            PdfParam._pict_x_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_pict_y_ary")
                        {
                            PdfParam._pict_y_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_pict_zoom_ary")
                        {
                            PdfParam._pict_zoom_ary = PdfParam.StrSplitInt(sep_drop[1]);
                        }
                        if (sep_drop[0] == "_pict_rotation_ary")
                        {
                            PdfParam._pict_rotation_ary = PdfParam.StrSplitDbl(sep_drop[1]);
                        }
                    }
                    catch (System.Exception) { }
                }
            }
            catch (System.Exception) { return "NG"; }

            // "OK" means the file opened and began with tegami:2.0, even if every later line was
            // skipped.
            return "OK";
        }

        /// <summary>
        /// Writes the current layout settings to a text file in the import/export folder: a
        /// tegami:2.0 line, then one key:value line per field, in the form Import reads back.
        /// Arrays are joined by the ParamJoin helpers, and scalars use their default ToString. The
        /// method returns "OK", or "NG" when the write throws, and GenHtml adds the HTTP header.
        /// </summary>
        public static string Export(string arg)
        {
            arg = System.Net.WebUtility.UrlDecode(arg);
            // The file name is decoded the same way as in Import: "fn=set1___txt" writes set1.txt,
            // and any folder part is dropped.
            string tmp_arg_fn = arg.Split('=')[1];
            tmp_arg_fn = tmp_arg_fn.Replace("___", ".");
            tmp_arg_fn = System.IO.Path.GetFileName(tmp_arg_fn);

            string headerStr = "";
            // The first line is the marker that Import and Import_fsearch check. Every line ends
            // with "\n" alone.
            headerStr += "tegami:2.0" + "\n";
            // The display flags and search texts for the destination list go first, so an import
            // also restores which list columns show and what they filter on.
            headerStr += "_dsp_item_chk_ary:" + PdfParam.ParamIntJoin(PdfParam._dsp_item_chk_ary) + "\n";
            headerStr += "_srch_str_ary:" + PdfParam.ParamStrJoin(PdfParam._srch_str_ary) + "\n";
            headerStr += "_paper_size:" + PdfParam._paper_size + "\n";
            headerStr += "_paper_orient:" + PdfParam._paper_orient + "\n";
            headerStr += "_paper_free_hori:" + PdfParam._paper_free_hori + "\n";
            headerStr += "_paper_free_verti:" + PdfParam._paper_free_verti + "\n";
            headerStr += "_adr_verti_hori:" + PdfParam._adr_verti_hori + "\n";
            headerStr += "_note1:" + PdfParam._note1 + "\n";
            headerStr += "_note2:" + PdfParam._note2 + "\n";
            headerStr += "_note3:" + PdfParam._note3 + "\n";
            // _note4 and _note5 are written as stored text. Import takes everything after the
            // first ':' back as the value.
            headerStr += "_note4:" + PdfParam._note4 + "\n";
            headerStr += "_note5:" + PdfParam._note5 + "\n";
            headerStr += "_note_font_ary:" + PdfParam.ParamStrJoin(PdfParam._note_font_ary) + "\n";
            headerStr += "_note_size_ary:" + PdfParam.ParamIntJoin(PdfParam._note_size_ary) + "\n";
            headerStr += "_note_x_ary:" + PdfParam.ParamDblJoin(PdfParam._note_x_ary) + "\n";
            headerStr += "_note_y_ary:" + PdfParam.ParamDblJoin(PdfParam._note_y_ary) + "\n";
            headerStr += "_note_alpha_ary:" + PdfParam.ParamIntJoin(PdfParam._note_alpha_ary) + "\n";
            headerStr += "_note_color_ary:" + PdfParam.ParamStrJoin(PdfParam._note_color_ary) + "\n";
            headerStr += "_note_verti_hori_ary:" + PdfParam.ParamIntJoin(PdfParam._note_verti_hori_ary) + "\n";
            headerStr += "_note_char_space_ary:" + PdfParam.ParamDblJoin(PdfParam._note_char_space_ary) + "\n";
            headerStr += "_dest_color:" + PdfParam._dest_color + "\n";
            headerStr += "_dest_alpha:" + PdfParam._dest_alpha + "\n";
            headerStr += "_dest_adr_home_or_company:" + PdfParam._dest_adr_home_or_company + "\n";
            // Doubles are written with the current culture's default format. A file written as
            // 12,5 reads back correctly only where double.Parse accepts 12,5.
            headerStr += "_dest_adr_x:" + PdfParam._dest_adr_x + "\n";
            headerStr += "_dest_adr_y:" + PdfParam._dest_adr_y + "\n";
            headerStr += "_dest_adr_margin:" + PdfParam._dest_adr_margin + "\n";
            headerStr += "_dest_adr_char_space:" + PdfParam._dest_adr_char_space + "\n";
            headerStr += "_dest_adr_font:" + PdfParam._dest_adr_font + "\n";
            headerStr += "_dest_adr_size:" + PdfParam._dest_adr_size + "\n";
            headerStr += "_dest_company_flag:" + PdfParam._dest_company_flag + "\n";
            headerStr += "_dest_company_x:" + PdfParam._dest_company_x + "\n";
            headerStr += "_dest_company_y:" + PdfParam._dest_company_y + "\n";
            headerStr += "_dest_company_char_space:" + PdfParam._dest_company_char_space + "\n";
            headerStr += "_dest_company_font:" + PdfParam._dest_company_font + "\n";
            headerStr += "_dest_company_size:" + PdfParam._dest_company_size + "\n";
            headerStr += "_dest_belong_flag:" + PdfParam._dest_belong_flag + "\n";
            headerStr += "_dest_belong_x:" + PdfParam._dest_belong_x + "\n";
            headerStr += "_dest_belong_y:" + PdfParam._dest_belong_y + "\n";
            headerStr += "_dest_belong_char_space:" + PdfParam._dest_belong_char_space + "\n";
            headerStr += "_dest_belong_font:" + PdfParam._dest_belong_font + "\n";
            headerStr += "_dest_belong_size:" + PdfParam._dest_belong_size + "\n";
            headerStr += "_dest_position_flag:" + PdfParam._dest_position_flag + "\n";
            headerStr += "_dest_position_x:" + PdfParam._dest_position_x + "\n";
            headerStr += "_dest_position_y:" + PdfParam._dest_position_y + "\n";
            headerStr += "_dest_position_char_space:" + PdfParam._dest_position_char_space + "\n";
            headerStr += "_dest_position_font:" + PdfParam._dest_position_font + "\n";
            headerStr += "_dest_position_size:" + PdfParam._dest_position_size + "\n";
            // The name arrays are written through the ParamJoin helpers. The separator they use
            // has to be one the matching StrSplit helper in Import splits on.
            headerStr += "_dest_name_flag_ary:" + PdfParam.ParamIntJoin(PdfParam._dest_name_flag_ary) + "\n";
            headerStr += "_dest_name_a_x_ary:" + PdfParam.ParamDblJoin(PdfParam._dest_name_a_x_ary) + "\n";
            headerStr += "_dest_name_a_y_ary:" + PdfParam.ParamDblJoin(PdfParam._dest_name_a_y_ary) + "\n";
            headerStr += "_dest_name_a_char_space_ary:" + PdfParam.ParamDblJoin(PdfParam._dest_name_a_char_space_ary) + "\n";
            headerStr += "_dest_name_b_x_ary:" + PdfParam.ParamDblJoin(PdfParam._dest_name_b_x_ary) + "\n";
            headerStr += "_dest_name_b_y_ary:" + PdfParam.ParamDblJoin(PdfParam._dest_name_b_y_ary) + "\n";
            headerStr += "_dest_name_b_char_space_ary:" + PdfParam.ParamDblJoin(PdfParam._dest_name_b_char_space_ary) + "\n";
            headerStr += "_dest_name_c_x_ary:" + PdfParam.ParamDblJoin(PdfParam._dest_name_c_x_ary) + "\n";
            headerStr += "_dest_name_c_y_ary:" + PdfParam.ParamDblJoin(PdfParam._dest_name_c_y_ary) + "\n";
            headerStr += "_dest_name_c_char_space_ary:" + PdfParam.ParamDblJoin(PdfParam._dest_name_c_char_space_ary) + "\n";
            headerStr += "_dest_name_font_ary:" + PdfParam.ParamStrJoin(PdfParam._dest_name_font_ary) + "\n";
            headerStr += "_dest_name_size_ary:" + PdfParam.ParamIntJoin(PdfParam._dest_name_size_ary) + "\n";
            headerStr += "_dest_code_pos_x_ary:" + PdfParam.ParamDblJoin(PdfParam._dest_code_pos_x_ary) + "\n";
            headerStr += "_dest_code_pos_y:" + PdfParam._dest_code_pos_y + "\n";
            headerStr += "_dest_code_font:" + PdfParam._dest_code_font + "\n";
            headerStr += "_dest_code_size:" + PdfParam._dest_code_size + "\n";
            headerStr += "_dest_code_rect_flag:" + PdfParam._dest_code_rect_flag + "\n";
            headerStr += "_dest_code_rect_pos_x_ary:" + PdfParam.ParamDblJoin(PdfParam._dest_code_rect_pos_x_ary) + "\n";
            headerStr += "_dest_code_rect_pos_y:" + PdfParam._dest_code_rect_pos_y + "\n";
            headerStr += "_dest_code_rect_w:" + PdfParam._dest_code_rect_w + "\n";
            headerStr += "_dest_code_rect_h:" + PdfParam._dest_code_rect_h + "\n";
            headerStr += "_dest_code_rect1_border_w:" + PdfParam._dest_code_rect1_border_w + "\n";
            headerStr += "_dest_code_rect2_border_w:" + PdfParam._dest_code_rect2_border_w + "\n";
            headerStr += "_dest_code_rect_color:" + PdfParam._dest_code_rect_color + "\n";
            headerStr += "_from_adr_front_or_back:" + PdfParam._from_adr_front_or_back + "\n";
            headerStr += "_from_color:" + PdfParam._from_color + "\n";
            headerStr += "_from_alpha:" + PdfParam._from_alpha + "\n";
            headerStr += "_from_adr_home_or_company:" + PdfParam._from_adr_home_or_company + "\n";
            headerStr += "_from_adr_x:" + PdfParam._from_adr_x + "\n";
            headerStr += "_from_adr_y:" + PdfParam._from_adr_y + "\n";
            headerStr += "_from_adr_margin:" + PdfParam._from_adr_margin + "\n";
            headerStr += "_from_adr_char_space:" + PdfParam._from_adr_char_space + "\n";
            headerStr += "_from_adr_font:" + PdfParam._from_adr_font + "\n";
            headerStr += "_from_adr_size:" + PdfParam._from_adr_size + "\n";
            headerStr += "_from_company_flag:" + PdfParam._from_company_flag + "\n";
            headerStr += "_from_company_x:" + PdfParam._from_company_x + "\n";
            headerStr += "_from_company_y:" + PdfParam._from_company_y + "\n";
            headerStr += "_from_company_char_space:" + PdfParam._from_company_char_space + "\n";
            headerStr += "_from_company_font:" + PdfParam._from_company_font + "\n";
            headerStr += "_from_company_size:" + PdfParam._from_company_size + "\n";
            headerStr += "_from_belong_flag:" + PdfParam._from_belong_flag + "\n";
            headerStr += "_from_belong_x:" + PdfParam._from_belong_x + "\n";
            headerStr += "_from_belong_y:" + PdfParam._from_belong_y + "\n";
            headerStr += "_from_belong_char_space:" + PdfParam._from_belong_char_space + "\n";
            headerStr += "_from_belong_font:" + PdfParam._from_belong_font + "\n";
            headerStr += "_from_belong_size:" + PdfParam._from_belong_size + "\n";
            headerStr += "_from_position_flag:" + PdfParam._from_position_flag + "\n";
            headerStr += "_from_position_x:" + PdfParam._from_position_x + "\n";
            headerStr += "_from_position_y:" + PdfParam._from_position_y + "\n";
            headerStr += "_from_position_char_space:" + PdfParam._from_position_char_space + "\n";
            headerStr += "_from_position_font:" + PdfParam._from_position_font + "\n";
            headerStr += "_from_position_size:" + PdfParam._from_position_size + "\n";
            headerStr += "_from_name_flag_ary:" + PdfParam.ParamIntJoin(PdfParam._from_name_flag_ary) + "\n";
            headerStr += "_from_name_a_x_ary:" + PdfParam.ParamDblJoin(PdfParam._from_name_a_x_ary) + "\n";
            headerStr += "_from_name_a_y_ary:" + PdfParam.ParamDblJoin(PdfParam._from_name_a_y_ary) + "\n";
            headerStr += "_from_name_a_char_space_ary:" + PdfParam.ParamDblJoin(PdfParam._from_name_a_char_space_ary) + "\n";
            headerStr += "_from_name_b_x_ary:" + PdfParam.ParamDblJoin(PdfParam._from_name_b_x_ary) + "\n";
            headerStr += "_from_name_b_y_ary:" + PdfParam.ParamDblJoin(PdfParam._from_name_b_y_ary) + "\n";
            headerStr += "_from_name_b_char_space_ary:" + PdfParam.ParamDblJoin(PdfParam._from_name_b_char_space_ary) + "\n";
            headerStr += "_from_name_font_ary:" + PdfParam.ParamStrJoin(PdfParam._from_name_font_ary) + "\n";
            headerStr += "_from_name_size_ary:" + PdfParam.ParamIntJoin(PdfParam._from_name_size_ary) + "\n";
            headerStr += "_from_tel_flag:" + PdfParam._from_tel_flag + "\n";
            headerStr += "_from_tel_x:" + PdfParam._from_tel_x + "\n";
            headerStr += "_from_tel_y:" + PdfParam._from_tel_y + "\n";
            headerStr += "_from_tel_char_space:" + PdfParam._from_tel_char_space + "\n";
            headerStr += "_from_tel_font:" + PdfParam._from_tel_font + "\n";
            headerStr += "_from_tel_size:" + PdfParam._from_tel_size + "\n";
            headerStr += "_from_tel_alpha:" + PdfParam._from_tel_alpha + "\n";
            headerStr += "_from_tel_color:" + PdfParam._from_tel_color + "\n";
            headerStr += "_from_mobile_flag:" + PdfParam._from_mobile_flag + "\n";
            headerStr += "_from_mobile_x:" + PdfParam._from_mobile_x + "\n";
            headerStr += "_from_mobile_y:" + PdfParam._from_mobile_y + "\n";
            headerStr += "_from_mobile_char_space:" + PdfParam._from_mobile_char_space + "\n";
            headerStr += "_from_mobile_font:" + PdfParam._from_mobile_font + "\n";
            headerStr += "_from_mobile_size:" + PdfParam._from_mobile_size + "\n";
            headerStr += "_from_mobile_alpha:" + PdfParam._from_mobile_alpha + "\n";
            headerStr += "_from_mobile_color:" + PdfParam._from_mobile_color + "\n";
            headerStr += "_from_note1_flag:" + PdfParam._from_note1_flag + "\n";
            headerStr += "_from_note1_x:" + PdfParam._from_note1_x + "\n";
            headerStr += "_from_note1_y:" + PdfParam._from_note1_y + "\n";
            headerStr += "_from_note1_char_space:" + PdfParam._from_note1_char_space + "\n";
            headerStr += "_from_note1_font:" + PdfParam._from_note1_font + "\n";
            headerStr += "_from_note1_size:" + PdfParam._from_note1_size + "\n";
            headerStr += "_from_note1_alpha:" + PdfParam._from_note1_alpha + "\n";
            headerStr += "_from_note1_color:" + PdfParam._from_note1_color + "\n";
            headerStr += "_from_note2_flag:" + PdfParam._from_note2_flag + "\n";
            headerStr += "_from_note2_x:" + PdfParam._from_note2_x + "\n";
            headerStr += "_from_note2_y:" + PdfParam._from_note2_y + "\n";
            headerStr += "_from_note2_char_space:" + PdfParam._from_note2_char_space + "\n";
            headerStr += "_from_note2_font:" + PdfParam._from_note2_font + "\n";
            headerStr += "_from_note2_size:" + PdfParam._from_note2_size + "\n";
            headerStr += "_from_note2_alpha:" + PdfParam._from_note2_alpha + "\n";
            headerStr += "_from_note2_color:" + PdfParam._from_note2_color + "\n";
            headerStr += "_from_note3_flag:" + PdfParam._from_note3_flag + "\n";
            headerStr += "_from_note3_x:" + PdfParam._from_note3_x + "\n";
            headerStr += "_from_note3_y:" + PdfParam._from_note3_y + "\n";
            headerStr += "_from_note3_char_space:" + PdfParam._from_note3_char_space + "\n";
            headerStr += "_from_note3_font:" + PdfParam._from_note3_font + "\n";
            headerStr += "_from_note3_size:" + PdfParam._from_note3_size + "\n";
            headerStr += "_from_note3_alpha:" + PdfParam._from_note3_alpha + "\n";
            headerStr += "_from_note3_color:" + PdfParam._from_note3_color + "\n";
            headerStr += "_from_code_pos_x_ary:" + PdfParam.ParamDblJoin(PdfParam._from_code_pos_x_ary) + "\n";
            headerStr += "_from_code_pos_y:" + PdfParam._from_code_pos_y + "\n";
            headerStr += "_from_code_font:" + PdfParam._from_code_font + "\n";
            headerStr += "_from_code_size:" + PdfParam._from_code_size + "\n";
            headerStr += "_from_code_rect_flag:" + PdfParam._from_code_rect_flag + "\n";
            headerStr += "_from_code_rect_pos_x_ary:" + PdfParam.ParamDblJoin(PdfParam._from_code_rect_pos_x_ary) + "\n";
            headerStr += "_from_code_rect_pos_y:" + PdfParam._from_code_rect_pos_y + "\n";
            headerStr += "_from_code_rect_w:" + PdfParam._from_code_rect_w + "\n";
            headerStr += "_from_code_rect_h:" + PdfParam._from_code_rect_h + "\n";
            headerStr += "_from_code_rect1_border_w:" + PdfParam._from_code_rect1_border_w + "\n";
            headerStr += "_from_code_rect2_border_w:" + PdfParam._from_code_rect2_border_w + "\n";
            headerStr += "_from_code_rect_color:" + PdfParam._from_code_rect_color + "\n";
            headerStr += "_from_pict_flag:" + PdfParam._from_pict_flag + "\n";
            headerStr += "_from_pict_x:" + PdfParam._from_pict_x + "\n";
            headerStr += "_from_pict_y:" + PdfParam._from_pict_y + "\n";
            headerStr += "_from_pict_zoom:" + PdfParam._from_pict_zoom + "\n";
            headerStr += "_from_pict_rotate:" + PdfParam._from_pict_rotate + "\n";
            headerStr += "_from_qrcode_flag:" + PdfParam._from_qrcode_flag + "\n";
            headerStr += "_from_qrcode_x:" + PdfParam._from_qrcode_x + "\n";
            headerStr += "_from_qrcode_y:" + PdfParam._from_qrcode_y + "\n";
            // The ten free texts are written as they are stored, one line each, after the layout
            // fields.
            headerStr += "_string1:" + PdfParam._string1 + "\n";
            headerStr += "_string2:" + PdfParam._string2 + "\n";
            headerStr += "_string3:" + PdfParam._string3 + "\n";
            headerStr += "_string4:" + PdfParam._string4 + "\n";
            headerStr += "_string5:" + PdfParam._string5 + "\n";
            headerStr += "_string6:" + PdfParam._string6 + "\n";
            headerStr += "_string7:" + PdfParam._string7 + "\n";
            headerStr += "_string8:" + PdfParam._string8 + "\n";
            headerStr += "_string9:" + PdfParam._string9 + "\n";
            headerStr += "_string10:" + PdfParam._string10 + "\n";
            headerStr += "_string_font_ary:" + PdfParam.ParamStrJoin(PdfParam._string_font_ary) + "\n";
            headerStr += "_string_size_ary:" + PdfParam.ParamIntJoin(PdfParam._string_size_ary) + "\n";
            headerStr += "_string_x_ary:" + PdfParam.ParamDblJoin(PdfParam._string_x_ary) + "\n";
            headerStr += "_string_y_ary:" + PdfParam.ParamDblJoin(PdfParam._string_y_ary) + "\n";
            headerStr += "_string_alpha_ary:" + PdfParam.ParamIntJoin(PdfParam._string_alpha_ary) + "\n";
            headerStr += "_string_color_ary:" + PdfParam.ParamStrJoin(PdfParam._string_color_ary) + "\n";
            headerStr += "_string_verti_hori_ary:" + PdfParam.ParamIntJoin(PdfParam._string_verti_hori_ary) + "\n";
            headerStr += "_string_rotation_ary:" + PdfParam.ParamDblJoin(PdfParam._string_rotation_ary) + "\n";

            // The three picture arrays are written separately, and Import restores each one as
            // written.
            headerStr += "_pict_file_dir_ary:" + PdfParam.ParamStrJoin(PdfParam._pict_file_dir_ary) + "\n";
            headerStr += "_pict_file_full_path_ary:" + PdfParam.ParamStrJoin(PdfParam._pict_file_full_path_ary) + "\n";
            headerStr += "_pict_file_name_ary:" + PdfParam.ParamStrJoin(PdfParam._pict_file_name_ary) + "\n";
            headerStr += "_pict_x_ary:" + PdfParam.ParamDblJoin(PdfParam._pict_x_ary) + "\n";
            headerStr += "_pict_y_ary:" + PdfParam.ParamDblJoin(PdfParam._pict_y_ary) + "\n";
            headerStr += "_pict_zoom_ary:" + PdfParam.ParamIntJoin(PdfParam._pict_zoom_ary) + "\n";
            headerStr += "_pict_rotation_ary:" + PdfParam.ParamDblJoin(PdfParam._pict_rotation_ary) + "\n";


            try
            {
                // WriteAllText replaces an existing file with the same name. Encoding.UTF8 writes
                // a byte order mark first, which ReadAllLines removes again on import.
                System.IO.File.WriteAllText(PdfParam._import_export_folder + tmp_arg_fn, headerStr, System.Text.Encoding.UTF8);
            }
            catch (System.Exception) { return "NG"; }

            return "OK";
        }

        /// <summary>
        /// Decodes the query and passes the text between the first and any second '=' to
        /// DBProc.AdrToCode. Its return value is the bare body that GenHtml frames.
        /// </summary>
        public static string AdrToCode(string arg)
        {
            arg = System.Net.WebUtility.UrlDecode(arg);
            string adr_arg = arg.Split('=')[1];

            return DBProc.AdrToCode(adr_arg);
        }

        /// <summary>
        /// Works the same way as AdrToCode, passing the value to DBProc.PostCodeToAdr and returning
        /// its text unframed for GenHtml to wrap.
        /// </summary>
        public static string PostCodeToAdr(string arg)
        {
            arg = System.Net.WebUtility.UrlDecode(arg);
            string code_arg = arg.Split('=')[1];

            return DBProc.PostCodeToAdr(code_arg);
        }
    }
}
