using System;
using System.Drawing;
using System.Windows.Forms;

namespace tegami
{
    /// <summary>
    /// 起動表示窓. Main shows it while it prepares folders, logs, DB and fonts, and closes it
    /// before Form1 appears. No message loop runs meanwhile, so Main calls Refresh after each
    /// write. The lines are drawn in the form's own OnPaint, so that one window holds them all.
    /// </summary>
    class Start : Form
    {
        private string label3_text  = "準備中";   // 処理中の項目またはエラー
        private bool   label3_error = false;
        private string label4_text  = "";         // 2行目

        public Start()
        {
            this.ClientSize      = new Size(440, 140);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox      = false;
            this.ShowInTaskbar   = false;
            this.StartPosition   = FormStartPosition.CenterScreen;
            this.Text            = "tegami";
        }

        //------------------------
        //    処理中の項目またはエラーを表示
        //------------------------
        public void label3_write(string text, bool isError)
        {
            label3_text  = text;
            label3_error = isError;
            Invalidate();
        }

        //------------------------
        //    2行目を表示
        //------------------------
        public void label4_write(string text)
        {
            label4_text = text;
            Invalidate();
        }

        //------------------------
        //    再描画
        //------------------------
        public override void Refresh()
        {
            base.Refresh();

            // Under Mono the drawing reaches the X server only when messages are processed, and
            // Main sleeps right after showing an error; without this the error would never appear.
            Application.DoEvents();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (Font titleFont = new Font(this.Font.FontFamily, 16F, FontStyle.Bold))
            {
                TextRenderer.DrawText(e.Graphics, "tegami Server", titleFont, new Point(20, 15), this.ForeColor);
            }
            TextRenderer.DrawText(e.Graphics, "起動しています。しばらくお待ちください。", this.Font, new Point(20, 55), this.ForeColor);

            // エラーは赤の太字で目立たせる
            if (label3_error)
            {
                using (Font errorFont = new Font(this.Font, FontStyle.Bold))
                {
                    TextRenderer.DrawText(e.Graphics, label3_text, errorFont, new Point(20, 85), Color.Red);
                }
            }
            else
            {
                TextRenderer.DrawText(e.Graphics, label3_text, this.Font, new Point(20, 85), this.ForeColor);
            }
            TextRenderer.DrawText(e.Graphics, label4_text, this.Font, new Point(20, 110), this.ForeColor);
        }
    }
}
