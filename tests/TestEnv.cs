// The folder tegami works in, as the README's start lays it out: img/, db/ken_all.db and
// Readme.html from the build, two Japanese fonts under fonts/ipa/. Every test runs in it.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tegami.Tests
{
    static class TestEnv
    {
        static readonly object gate = new object();
        static string dir;

        public static void Init()
        {
            lock (gate)
            {
                if (dir != null) return;
                string work = MakeFolder(true);
                Environment.CurrentDirectory = work;

                // What Main does once it has found the fonts.
                Program.FONT_LIST = new[] { "ipag", "ipam" };
                Program.FONT_DIR_LIST = Program.FONT_LIST.Select(n => "./fonts/ipa/" + n + ".ttf").ToArray();
                PdfParam._default_font = "ipag";
                PdfParam._import_export_folder = work + "/import_export/";
                Gen("_all_font=ipag&inx=0&gen_flag=false");
                PdfSharp.Fonts.GlobalFontSettings.FontResolver = new FileFontResolver();
                DBProc.Create();
                dir = work;
            }
        }

        /// <summary>A new folder holding what tegami reads, with or without ./fonts.</summary>
        public static string MakeFolder(bool fonts)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string work = Path.Combine(Path.GetTempPath(), "tegami-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(work, "img"));
            Directory.CreateDirectory(Path.Combine(work, "db"));
            Directory.CreateDirectory(Path.Combine(work, "tmp"));
            foreach (string f in Directory.GetFiles(Path.Combine(bin, "img")))
                File.Copy(f, Path.Combine(work, "img", Path.GetFileName(f)));
            File.Copy(Path.Combine(bin, "db", "ken_all.db"), Path.Combine(work, "db", "ken_all.db"));
            File.Copy(Path.Combine(bin, "Readme.html"), Path.Combine(work, "Readme.html"));
            if (fonts)
            {
                Directory.CreateDirectory(Path.Combine(work, "fonts", "ipa"));
                File.Copy("/usr/share/fonts/opentype/ipafont-gothic/ipag.ttf", Path.Combine(work, "fonts", "ipa", "ipag.ttf"));
                File.Copy("/usr/share/fonts/opentype/ipafont-mincho/ipam.ttf", Path.Combine(work, "fonts", "ipa", "ipam.ttf"));
            }
            return work;
        }

        /// <summary>A GET of tegami_gen.html as the page sends it; returns the reply's body.</summary>
        public static string Gen(string query)
        {
            return Body(GenerateSendHtml.tegamiGen("tegami_gen", "html", "?", query));
        }

        public static string Reg(string query)
        {
            Init();
            return Body(GenerateSendHtml.DestFromReg("reg_send", "html", "?", query));
        }

        public static string Body(string reply)
        {
            int i = reply.IndexOf("\r\n\r\n");
            return (i < 0 ? reply : reply.Substring(i + 4)).Trim();
        }

        /// <summary>Waits for the next PDF that tegamiGen's thread writes to ./pdf.</summary>
        public static string NextPdf(string query)
        {
            Init();
            string[] before = Directory.Exists("pdf") ? Directory.GetFiles("pdf", "*.pdf") : new string[0];
            Gen(query);
            for (int i = 0; i < 300; i++)
            {
                Thread.Sleep(100);
                string pdf = Directory.Exists("pdf") ? Directory.GetFiles("pdf", "*.pdf").Except(before).FirstOrDefault() : null;
                if (pdf != null) { Thread.Sleep(300); return Path.GetFullPath(pdf); }
            }
            throw new TimeoutException("no PDF written");
        }

        /// <summary>Runs one function of a page script in node after the given stand-ins; returns what it prints.</summary>
        public static string Node(string page, string function, string script)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, Regex.Match(page, "function " + function + "\\(.*?// -- " + function + "\r\n", RegexOptions.Singleline).Value + script);
            return Run("node", file).Trim();
        }

        public static string Run(string cmd, string args)
        {
            var p = Process.Start(new ProcessStartInfo(cmd, args) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }
    }
}
