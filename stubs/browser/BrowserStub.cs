/*
 * tegami browser の代わり (stand-in). The real tegami browser shows the PDFs that tegami Server
 * writes into ./pdf/. This stand-in renders nothing: a plain window shows which file in ./pdf is
 * the newest (name, time, size, and the text of an .html progress page) and follows it by checking
 * the folder once a second. tegami's [ブラウザを起動] starts it from beside tegami.exe, in
 * tegami's current folder, and tegami kills it when it ends.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace tegamiBrowser
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new BrowserForm());
        }
    }

    class BrowserForm : Form
    {
        private const string PDF_DIR = "./pdf/";

        // 表示中のファイル (名前, 時刻, サイズ); a change in any of them reloads the view
        private string shown_key = null;

        private Label   label1;
        private Label   label2;
        private Label   label3;
        private TextBox textBox1;
        private Timer   timer1;

        public BrowserForm()
        {
            InitializeComponent();

            ShowNewest();
            timer1.Start();
        }

        //------------------------
        //    ./pdf の最新ファイルを表示
        //------------------------
        private void ShowNewest()
        {
            FileInfo newest = null;

            try
            {
                if (Directory.Exists(PDF_DIR))
                {
                    foreach (FileInfo fi in new DirectoryInfo(PDF_DIR).GetFiles())
                    {
                        // The newest by write time; equal times fall back to the name, which is a
                        // Unix time in milliseconds.
                        if (newest == null ||
                            fi.LastWriteTimeUtc > newest.LastWriteTimeUtc ||
                            (fi.LastWriteTimeUtc == newest.LastWriteTimeUtc && string.CompareOrdinal(fi.Name, newest.Name) > 0))
                        {
                            newest = fi;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The server may delete a file while the folder is read; the next tick retries.
                return;
            }

            if (newest == null)
            {
                if (shown_key != "")
                {
                    shown_key     = "";
                    label1.Text   = "./pdf にファイルがありません。";
                    label2.Text   = "";
                    label3.Text   = "";
                    textBox1.Text = "";
                }
                return;
            }

            string key = newest.Name + "|" + newest.LastWriteTimeUtc.Ticks + "|" + newest.Length;

            if (key == shown_key)
            {
                return;
            }
            shown_key = key;

            label1.Text = "ファイル: " + newest.Name;
            label2.Text = "更新日時: " + newest.LastWriteTime.ToString("yyyy.MM.dd HH:mm:ss");
            label3.Text = "サイズ: " + newest.Length.ToString("#,0") + " バイト";

            if (newest.Extension.ToLower() == ".html")
            {
                // 作成中のページはテキストだけを表示
                try
                {
                    string html = File.ReadAllText(newest.FullName, Encoding.UTF8);
                    html = Regex.Replace(html, "<br\\s*/?>|</div>|</p>", "\r\n", RegexOptions.IgnoreCase);
                    html = Regex.Replace(html, "<[^>]*>", "");
                    textBox1.Text = WebUtility.HtmlDecode(html).Trim();
                }
                catch (Exception)
                {
                    // Still being written or already deleted: read it again on the next tick.
                    shown_key     = null;
                    textBox1.Text = "";
                }
            }
            else
            {
                textBox1.Text = "(PDF の表示は tegami browser の代わりでは行いません)";
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            ShowNewest();
        }

        private void InitializeComponent()
        {
            this.label1   = new Label();
            this.label2   = new Label();
            this.label3   = new Label();
            this.textBox1 = new TextBox();
            this.timer1   = new Timer();
            this.SuspendLayout();

            this.label1.Location = new Point(12, 12);
            this.label1.Size     = new Size(500, 20);

            this.label2.Location = new Point(12, 36);
            this.label2.Size     = new Size(500, 20);

            this.label3.Location = new Point(12, 60);
            this.label3.Size     = new Size(500, 20);

            this.textBox1.Location   = new Point(12, 88);
            this.textBox1.Size       = new Size(500, 260);
            this.textBox1.Multiline  = true;
            this.textBox1.ReadOnly   = true;
            this.textBox1.TabStop    = false;
            this.textBox1.ScrollBars = ScrollBars.Vertical;
            this.textBox1.Anchor     = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // 1秒ごとに ./pdf を確認
            this.timer1.Interval = 1000;
            this.timer1.Tick    += new EventHandler(this.timer1_Tick);

            this.ClientSize = new Size(524, 360);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox1);
            this.Text = "tegami browser";
            this.ResumeLayout(false);
        }
    }
}
