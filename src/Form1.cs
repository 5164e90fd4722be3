using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace tegami
{
    /// <summary>
    /// tegami Server の画面. It shows the address and port the listener took and a message box,
    /// and its one button opens the page in the default browser and starts the tegami browser.
    /// </summary>
    public class Form1 : Form
    {
        // tegami browser の実行ファイル (tegami.exe と同じフォルダ)
        private const string KB_EXE = "tegamiBrowser.exe";

        // 待ち受けアドレスとポートの表示 (リスナースレッドから Invoke で呼ばれる)
        public delegate void PortWriteDelegate(string text);
        public PortWriteDelegate deleg_port_wt;

        // tegami browser のプロセス (Main が終了時に Kill する)
        public Process kbProc = null;

        // "address:port", or empty until the listener reports it
        private string port_str = "";

        private Label   label1;
        private Label   label2;
        private Button  button1;
        private TextBox textBox1;

        public Form1()
        {
            InitializeComponent();

            deleg_port_wt = new PortWriteDelegate(port_write);
        }

        //------------------------
        //    メッセージ欄に追記
        //------------------------
        public void textBox1_write(string text)
        {
            textBox1.AppendText(text);
        }

        //------------------------
        //    待ち受けアドレスとポートを表示
        //------------------------
        private void port_write(string text)
        {
            label2.Text = text;

            // "Error!" means no free port was found, so there is no page to open.
            if (text == "Error!")
            {
                textBox1_write("使用可能なポートがありません。" + "\r\n");
                return;
            }

            port_str = text;
            button1.Enabled = true;
        }

        //------------------------
        //    [ブラウザを起動]
        //------------------------
        private void button1_Click(object sender, EventArgs e)
        {
            string url = "http://" + port_str + "/index.html";

            // 既定のブラウザ
            // A failure here only leaves a message; the tegami browser is still started below.
            try
            {
                Process.Start(url);
            }
            catch (Exception)
            {
                textBox1_write("既定のブラウザを起動できませんでした。ブラウザで " + url + " を開いてください。" + "\r\n");
            }

            // tegami browser (起動済みなら何もしない)
            // Mono on Linux starts a managed .exe through the runtime by itself, so the path is
            // passed as it is on every platform.
            if (kbProc == null || kbProc.HasExited)
            {
                try
                {
                    kbProc = Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, KB_EXE));
                }
                catch (Exception)
                {
                    kbProc = null;
                    textBox1_write("tegami browser を起動できませんでした。" + "\r\n");
                }
            }
        }

        private void InitializeComponent()
        {
            this.label1   = new Label();
            this.label2   = new Label();
            this.button1  = new Button();
            this.textBox1 = new TextBox();
            this.SuspendLayout();

            // label1
            this.label1.Location = new Point(12, 15);
            this.label1.Size     = new Size(110, 20);
            this.label1.Text     = "待ち受けアドレス:";

            // label2 (アドレス:ポート)
            this.label2.Location = new Point(125, 15);
            this.label2.Size     = new Size(200, 20);
            this.label2.Text     = "";

            // button1
            this.button1.Location = new Point(340, 10);
            this.button1.Size     = new Size(130, 28);
            this.button1.Text     = "ブラウザを起動";
            this.button1.Enabled  = false;
            this.button1.Click   += new EventHandler(this.button1_Click);

            // textBox1 (メッセージ)
            this.textBox1.Location   = new Point(12, 48);
            this.textBox1.Size       = new Size(458, 200);
            this.textBox1.Multiline  = true;
            this.textBox1.ReadOnly   = true;
            this.textBox1.ScrollBars = ScrollBars.Vertical;
            this.textBox1.Anchor     = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // Form1
            this.ClientSize    = new Size(482, 260);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text          = "tegami Server";
            this.ResumeLayout(false);
        }
    }
}
