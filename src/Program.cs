using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.IO;
using System.Text;
using System.Drawing.Imaging;

namespace tegami
{
    /// <summary>
    /// Startup sequence: licence prompt, logs, folders, DB, fonts, image paths, then the form and
    /// the listener thread.
    /// </summary>
    static class Program
    {
    /// <summary>
    /// Grown by one entry per font found. Index i of FONT_DIR_LIST and FONT_LIST refer to the same
    /// .ttf file.
    /// </summary>
    public static string[] FONT_DIR_LIST = new string[0]; 
    public static string[] FONT_LIST     = new string[0];
    public static string   FONT_LIST_OPTION_STR = "";

        private static Form1 form1;

    // main()でエラーが発生した場合
    private static bool main_error = false;   // trueの場合はmain()を終了する

    //------------------------
    //    Main
    //------------------------
    [STAThread]
    static void Main()
        {
        // Ver 2.00 追加
        // その1
        string   readmeLicenceCheck = "./SerialNo.ini";

        // The prompt appears only while SerialNo.ini is absent. Answering No exits before any
        // folder or log is touched.
        if(File.Exists(readmeLicenceCheck) == false)
        {
            if (MessageBox.Show("tegamiに同梱されているReadme.htmlの使用許諾契約に同意していただけますでしょうか？\r\n" + "同意されない場合は、tegamiを終了いたします。",
                                  "使用許諾契約への同意確認",
                                   MessageBoxButtons.YesNo,
                                   MessageBoxIcon.Question,
                                   MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }
        }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DateTime app_start_time = DateTime.Now;   // このアプリケーションを起動した時間 (LogやPDFの時間をこの時間に合わせるとシステムとアンマッチにならない)

            Start start = new Start();                // 起動表示窓作成
          
            start.Show();
            start.Refresh();

            // 私たちのログ作成(起動と終了のみ記入する)
            string logfolderpath = "./log/";

            if (Directory.Exists(logfolderpath) == false)
            {
                Directory.CreateDirectory(logfolderpath);
            }

            DateTime dt           = DateTime.Now;
            string   start_time_s = dt.ToString("yyyy.MM.dd HH:mm:ss");

            byte[] start_foot = System.Text.Encoding.ASCII.GetBytes("[Log start: " + start_time_s + "]\r\n");

            // FileMode.Create empties both logs on every start. Because the listener appends to
            // http.log only when it exists, creating it here turns HTTP logging on.
            FileStream httpFileStream = new FileStream(logfolderpath + "http.log", FileMode.Create, FileAccess.Write);
            httpFileStream.Write(start_foot, 0, start_foot.Length);
            httpFileStream.Close();
            httpFileStream.Dispose();

            FileStream logFileStream = new FileStream(logfolderpath + "tegami.log" , FileMode.Create, FileAccess.Write);
            logFileStream.Write(start_foot, 0, start_foot.Length);
            logFileStream.Close();
            logFileStream.Dispose();

            // 私たちの一時保存ファイル作成
            string tmpfolderpath = "./tmp/";

            // Files in ./tmp are deleted on each start; subfolders are left as they are.
            if (Directory.Exists(tmpfolderpath))
            {
                string[] s = Directory.GetFiles(tmpfolderpath);
                foreach (string f in s)
                {
                    File.Delete(f);
                }
            }
            else
            {
                Directory.CreateDirectory("./tmp/");
            }

            // Export, Import ファイル用フォルダ

            if (Directory.Exists("./import_export/") == false)
            {
                Directory.CreateDirectory("./import_export/");
            }

            // Stored with forward slashes and a trailing slash.
            PdfParam._import_export_folder = Environment.CurrentDirectory.Replace("\\","/") + "/import_export/";


            //---  ここから --------------------------------------

            // DBファイル完成
            start.label3_write("DB作成",false);
            start.Refresh();
        
            // A DB that cannot be created or read stops the start, as a missing folder does.
            try
            {
                DBProc.Create();
            }
            catch (Exception ex)
            {
                main_error = true;

                start.label3_write("DBを作成できませんでした。", true);
                start.label4_write("終了します。");
                start.Refresh();
                Thread.Sleep(5000);

                try
                {
                    File.AppendAllText(logfolderpath + "tegami.log", "\r\n" + "DBを作成できませんでした。" + ex.Message + "\r\n");
                }
                catch (Exception)
                {
                }
          }

            start.label4_write("もう少しで終わります。");
            start.Refresh();

            // フォント
            if (Directory.Exists("./fonts") == false)
            {
                // main_error stops Form1 and the listener from starting, but the remaining startup
                // steps still run.
                main_error = true;

                start.label3_write("./font フォルダがありません。", true);
                start.label4_write("終了します。");
                start.Refresh();
                // The pause keeps the message readable before the splash closes.
                Thread.Sleep(5000);
                
                try
                {
                    string logfile = logfolderpath + "tegami.log";

                    string mes = "\r\n" + "./font フォルダがありません。" + "\r\n";
                    
                    byte[] wk;

                    wk =  System.Text.Encoding.Unicode.GetBytes(mes);
                    // Messages are appended as UTF-8, while the start marker was written as ASCII.
                    start_foot = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8,wk); // Unicode to UTF8

                    FileStream trgLog = new FileStream(logfile,  FileMode.Append, FileAccess.Write);
                    trgLog.Write(start_foot, 0,  start_foot.Length);

                    trgLog.Close();
                    trgLog.Dispose();
                }
                catch (Exception)
                {
                }
            }
            else    // フォルダあり
            {
                // Only one level of subfolders is searched. .ttf files placed directly in ./fonts
                // are not listed.
                foreach( string ff in Directory.GetDirectories("./fonts" ))                     // ./fonts 配下のフォルダリスト
                {
                    foreach( string fff in  Directory.GetFiles(ff) )                            // ./fonts/hoge/ にあるファイルリスト
                    {
                        if (Path.GetExtension(fff).ToLower() == ".ttf" )                      // *.ttf ファイルだけチェック対象とする
                        {
                            // The file name without its extension serves as the font name
                            // throughout.
                            string fontName = Path.GetFileNameWithoutExtension(fff);

                            // フォントファイルフルパスを取得
                            Array.Resize(ref FONT_DIR_LIST, FONT_DIR_LIST.Length + 1);
                            FONT_DIR_LIST[FONT_DIR_LIST.Length - 1] = fff;

                            // フォント名だけを取得するためのリストと、そのOPTION HTML文字列
                            Array.Resize(ref FONT_LIST, FONT_LIST.Length + 1);
                            FONT_LIST[FONT_LIST.Length-1] = fontName;

                            // The option value has '-' replaced by "___". The quotes are
                            // backslash-escaped so the string can sit inside a quoted script
                            // literal.
                            string fontname_wk = fontName.Replace("-", "___" );

                            FONT_LIST_OPTION_STR = FONT_LIST_OPTION_STR + "<option value=\\'" + fontname_wk + "\\'>" + fontName + "</option>";
                        }
                    }
                }

                // 画面初期表示用のフォントを設定する。(リストの1番目を設定しているだけ)

                if (FONT_LIST.Length != 0)
                {
                    // The first font found becomes the default for every field. Its order follows
                    // directory enumeration.
                    PdfParam._default_font = FONT_LIST[0];

                    for ( int ji = 0; ji < 5; ji++ )
                    {
                        PdfParam._note_font_ary[ji] = FONT_LIST[0];
                    }
                    PdfParam._dest_adr_font      = FONT_LIST[0];
                    PdfParam._dest_company_font  = FONT_LIST[0];
                    PdfParam._dest_belong_font   = FONT_LIST[0];
                    PdfParam._dest_position_font = FONT_LIST[0];

                    for (int ji = 0; ji < 5; ji++)
                    {
                        PdfParam._dest_name_font_ary[ji] = FONT_LIST[0];
                    }
                    PdfParam._dest_code_font  = FONT_LIST[0];
                    PdfParam._from_adr_font      = FONT_LIST[0];
                    PdfParam._from_company_font  = FONT_LIST[0];
                    PdfParam._from_belong_font   = FONT_LIST[0];
                    PdfParam._from_position_font = FONT_LIST[0];

                    for (int ji = 0; ji < 5; ji++)
                    {
                        PdfParam._from_name_font_ary[ji] = FONT_LIST[0];
                    }
                    PdfParam._from_tel_font     = FONT_LIST[0];
                    PdfParam._from_mobile_font  = FONT_LIST[0];
                    PdfParam._from_note1_font   = FONT_LIST[0];
                    PdfParam._from_note2_font   = FONT_LIST[0];
                    PdfParam._from_note3_font   = FONT_LIST[0];
                    PdfParam._from_code_font  = FONT_LIST[0];

                    for (int ji = 0; ji < 10; ji++)
                    {
                        PdfParam._string_font_ary[ji] = FONT_LIST[0];
                    }
                    // The PDF font resolver is installed only when at least one font exists.
                    PdfSharp.Fonts.GlobalFontSettings.FontResolver = new FileFontResolver();  // ページ作成エンジンオブジェクトにページ作成用フォント 
                }
                else
                {
                    main_error = true;

                    start.label3_write("フォントがありません。",true);
                    start.label4_write("終了します。");
                    start.Refresh();
                    Thread.Sleep(5000);
                
                    try
                    {
                        string logfile = logfolderpath + "tegami.log";

                        string mes = "\r\n" + "フォントがありません。" + "\r\n";
                    
                        byte[] wk;

                        wk =  System.Text.Encoding.Unicode.GetBytes(mes);
                        start_foot = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8,wk); // Unicode to UTF8

                        FileStream trgLog = new FileStream(logfile,  FileMode.Append, FileAccess.Write);
                        trgLog.Write(start_foot, 0,  start_foot.Length);

                        trgLog.Close();
                        trgLog.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // 画像ファイルパスのリストを絶対パスにしておく
            //  ・pict_file_dir_ary
            //  ・pict_file_full_path_ary

            for ( int j = 0; j < (PdfParam._pict_file_dir_ary.Length);j++ )
            {
                // Only entries starting with "./" and longer than 2 chars are made absolute.
                // Example: current dir C:\app with "./img/a" becomes "C__drv/app/img/a".
                if (  (PdfParam._pict_file_dir_ary[j].Length >  2   ) &&
                      (PdfParam._pict_file_dir_ary[j].Substring(0,2) == "./")  )
                {
                    string wkPath = Environment.CurrentDirectory + "/" + (PdfParam._pict_file_dir_ary[j].Substring(2));
                    wkPath = wkPath.Replace(":", "__drv");
                    PdfParam._pict_file_dir_ary[j] = wkPath.Replace("\\", "/");
                }
                if ( (PdfParam._pict_file_full_path_ary[j].Length >  2) &&
                     (PdfParam._pict_file_full_path_ary[j].Substring(0,2) == "./")  )
                {
                    string wkPath = Environment.CurrentDirectory + "/" + (PdfParam._pict_file_full_path_ary[j].Substring(2));
                    wkPath = wkPath.Replace(":", "__drv");
                    PdfParam._pict_file_full_path_ary[j] = wkPath.Replace("\\", "/");
                }
            }
        
            // ここまでのエラー（ここまでの処理はブラウザが起動してない状態で行う）
            if (Directory.Exists("./img" )== false)
            {
                main_error = true;

                start.label3_write("./img フォルダがありません。",true);
                start.label4_write("終了します。");
                start.Refresh();
                Thread.Sleep(5000);
                
                try
                {
                    string logfile = logfolderpath + "tegami.log";

                    string mes = "\r\n" + "./img フォルダがありません。" + "\r\n";
                    
                    byte[] wk;

                    wk =  System.Text.Encoding.Unicode.GetBytes(mes);
                    start_foot = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8,wk); // Unicode to UTF8

                    FileStream trgLog = new FileStream(logfile,  FileMode.Append, FileAccess.Write);
                    trgLog.Write(start_foot, 0,  start_foot.Length);

                    trgLog.Close();
                    trgLog.Dispose();
                }
                catch (Exception)
                {
                }
            }

            //--------- ここから ベータリリース限定 --------------
            License.SerialNo();
            //--------- ここまで ベータリリース限定 --------------

            //--- ここまで --------------------------------------

            start.Close();

            //-------------------------
            //    一時ファイル作成
            //-------------------------
            DateTimeOffset toffset = DateTimeOffset.Now;                // 現在日時
            // The file name is the current Unix time in milliseconds. If ./pdf is missing, the
            // write fails inside the empty catch.
            long           start_mm_s   = toffset.ToUnixTimeMilliseconds();
            string         start_pdf_h  = "./pdf/" + start_mm_s + ".html";

            try
            {
                // 説明用HTML
                string html = "<html>";
                html  = html + "<head><meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\"></head>";
                html  = html + "<body style=\"padding:30px;\">";
                html  = html + "<br><br>";
                html  = html + "<div style=\"width:500px; color:royalblue; font-size:large;\">宛先リストの上の「PDF作成する」にチェックを入れると宛先リストの内容がPDFに反映されます。</div>";        
                html  = html + "</body>";
                html  = html + "</html>";

                byte[] wk;

                wk         =  System.Text.Encoding.Unicode.GetBytes(html);
                start_foot = System.Text.Encoding.Convert(System.Text.Encoding.Unicode, System.Text.Encoding.UTF8,wk);      // Unicode to UTF8

                FileStream pdfhtml = new FileStream(start_pdf_h,  FileMode.Create, FileAccess.Write);
                pdfhtml.Write(start_foot, 0,  start_foot.Length);

                pdfhtml.Close();
                pdfhtml.Dispose();
            }
            catch (Exception)
            {
            }

            // After any startup error, the process ends here with no window.
            if (main_error == false)
            {
                form1 = new Form1();

                form1.textBox1_write("[ブラウザを起動] ボタンをクリックして開始してください。" + "\r\n");

                form1.Show();

                form1.Activate();

                //  サーバのインスタンスを作成
                AsynchronousSocketListener.form1 = form1;
                // StartListening never returns, so it runs on its own thread while Application.Run
                // owns this one.
                Thread asl = new Thread(new ThreadStart(AsynchronousSocketListener.StartListening));
                asl.Start();

                // pdfフォルダの古いファイルを削除 (バックグラウンドスレッドなので終了時に一緒に終わる)
                new Thread(new ThreadStart(delPdf)) { IsBackground = true }.Start();

                Application.Run(form1);

                // サーバ側スレッドを終了させる
                asl.Abort();

                // ブラウザを閉じるためのプロセスを終了させる
                if (form1.kbProc != null)
                {
                    try
                    {
                        // Kill can throw if the process has already exited; that is ignored.
                        form1.kbProc.Kill();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        //------------------------
        //     delPdf()
        //             pdfフォルダ内のファイルを古い順に削除
        //------------------------
        private static void delPdf()
        {
            // Loops every 5 seconds until an exception ends it.
            try
            {
                while(true)
                {    
                    string pdfdir = "./pdf/";

                    if (Directory.Exists(pdfdir) == true)
                    {
                        string[] pdf_files =  Directory.GetFiles(pdfdir);

                        // All but the last file in sorted order are deleted, so one file always
                        // remains. Names that are millisecond timestamps of equal length sort
                        // oldest first.
                        if (pdf_files.Length >= 2)
                        {
                            Array.Sort(pdf_files);

                            for (int ji = 0; ji < (pdf_files.Length - 1); ji++)
                            {
                                File.Delete(pdf_files[ji]);
                            }
                        }
                    }

                    Thread.Sleep(5000);
                }
            }
            catch(Exception)
            {
            }
        }
    }
}
