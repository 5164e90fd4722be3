/*
 * The Server fixture starts tegami.exe under mono in a fresh folder, then finds the port it
 * listens on by probing a port range. Each test sends raw HTTP over a new TCP connection and reads
 * until the server closes it. Through IClassFixture, xUnit shares one Server across all
 * ServerTests tests and disposes of it afterwards, which kills the process. The last test starts
 * two more processes of its own in folders missing fonts or img.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace tegami.Tests
{
    /// <summary>
    /// tegami.exe started as the README starts it, in a folder of its own that has already agreed
    /// to the terms (SerialNo.ini), listening on a loopback address of its own (IPAdr.ini).
    /// </summary>
    public class Server : IDisposable
    {
        /// <summary>
        /// A loopback address written to IPAdr.ini, so the server listens there.
        /// </summary>
        public const string Host = "127.0.0.5";
        public readonly string Dir = TestEnv.MakeFolder(true);
        public readonly Process Proc;
        /// <summary>
        /// Stays 0 until a probe connects. ServerTests' constructor fails on 0.
        /// </summary>
        public int Port;

        public Server()
        {
            File.WriteAllText(Path.Combine(Dir, "SerialNo.ini"), "TEST-0000-0000-0000\r\n");
            File.WriteAllText(Path.Combine(Dir, "IPAdr.ini"), "# test\r\n" + Host + "\r\n");
            Proc = Start(Dir);
            // Up to 300 rounds 100 ms apart, each trying ports 64100–64199. Both loops stop at the
            // first port that accepts.
            for (int i = 0; i < 300 && Port == 0; i++)
            {
                Thread.Sleep(100);
                for (int p = 64100; p < 64200 && Port == 0; p++)
                {
                    // The TcpClient constructor connects, and SocketException means nothing is
                    // listening on that port. Disposing closes the probe at once.
                    try { using (new TcpClient(Host, p)) Port = p; } catch (SocketException) { }
                }
            }
        }

        public static Process Start(string dir)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tegami.exe");
            // The working directory is the test folder, so the server's relative folders (pdf,
            // img, tmp, log) resolve there.
            return Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = dir, UseShellExecute = false });
        }

        public byte[] Request(byte[] request)
        {
            using (var client = new TcpClient(Host, Port))
            using (var reply = new MemoryStream())
            {
                client.GetStream().Write(request, 0, request.Length);
                // CopyTo reads until the server closes the connection, so this returns only after
                // the server ends its one reply.
                client.GetStream().CopyTo(reply);
                return reply.ToArray();
            }
        }

        public string Get(string path)
        {
            // The whole reply, headers included, is decoded as UTF-8, so tests can check the
            // status line.
            return Encoding.UTF8.GetString(Request(Encoding.ASCII.GetBytes("GET " + path + " HTTP/1.1\r\nHost: tegami\r\n\r\n")));
        }

        public void Dispose()
        {
            // Kill throws if the process has already exited, which is ignored here.
            try { Proc.Kill(); } catch (Exception) { }
        }
    }

    public class ServerTests : IClassFixture<Server>
    {
        readonly Server server;

        public ServerTests(Server server)
        {
            this.server = server;
            Assert.NotEqual(0, server.Port);
        }

        [Fact]
        public void The_page_is_served_with_the_sender_layout_panel()
        {
            string page = server.Get("/index.html");
            Assert.StartsWith("HTTP/1.1 200 OK", page);
            Assert.Contains("function from_config_btn_clk()", page);
            Assert.Contains("function from_config_set()", page);
        }

        [Fact]
        public void Every_image_the_pages_name_and_the_readme_are_served_and_no_file_outside_the_folder()
        {
            string pages = server.Get("/index.html") + server.Get("/help.html");
            // Collects each distinct ./img/ file name the two pages refer to.
            var images = Regex.Matches(pages, @"\./img/([\w.]+)").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
            Assert.Contains("open.png", images);
            foreach (string img in images)
                Assert.StartsWith("HTTP/1.1 200 OK", server.Get("/img/" + img));
            string readme = server.Get("/Readme.html");
            Assert.StartsWith("HTTP/1.1 200 OK", readme);
            Assert.Contains("id=\"kounyu\"", readme);

            // A file outside img, at the folder root, must be served with its exact length in
            // Content-Length.
            File.Copy(Path.Combine(server.Dir, "img", "open.png"), Path.Combine(server.Dir, "ab.png"), true);
            Assert.Contains("Content-Length: " + new FileInfo(Path.Combine(server.Dir, "ab.png")).Length + "\r\n", server.Get("/ab.png"));
            string outside = Guid.NewGuid().ToString("N");
            // The file is written in the parent of the server's folder. %2e%2e is an encoded "..",
            // and the reply must not carry that file's contents.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(server.Dir), outside + ".png"), "outside");
            Assert.DoesNotContain("outside", server.Get("/%2e%2e/" + outside + ".png"));
        }

        [Fact]
        public void A_postcode_gives_its_address_or_NG()
        {
            Assert.StartsWith("東京都千代田区丸の内", TestEnv.Body(server.Get("/post_code_to_adr.html?post=100-0005")));
            // A postcode with no address gives the body "NG".
            Assert.Equal("NG", TestEnv.Body(server.Get("/post_code_to_adr.html?post=123-4567")));
        }

        [Fact]
        public void An_address_gives_the_postcodes_of_its_prefecture_and_city()
        {
            Func<string, string> lookup = adr => TestEnv.Body(server.Get("/adr_to_code.html?adr=" + Uri.EscapeDataString(adr)));
            Assert.Contains(">6040000<", lookup("京都府京都市中京区"));
            Assert.Contains(">1000005<", lookup("東京都千代田区丸の内"));
            // "千代田区" has no prefecture, and "京都" has a prefecture but no city. Each gets its own
            // message.
            Assert.Contains("都道府県から入力してください。", lookup("千代田区"));
            Assert.Contains("市町村も入力してください。", lookup("京都"));
        }

        [Fact]
        public void A_folder_lists_its_sub_folder_and_pictures_and_the_server_goes_on()
        {
            string dir = Path.Combine(server.Dir, "pictures");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.Copy(Path.Combine(server.Dir, "img", "open.png"), Path.Combine(dir, "a.png"), true);

            // Piece [2] echoes the folder. Piece [3] holds a get_file_list call for each
            // sub-folder and a pict_dsp call for each picture, with the path prefixed by "./".
            string[] list = TestEnv.Body(server.Get("/get_file_list.html?path=" + Uri.EscapeDataString(dir) + "&no=1")).Split('|');
            Assert.Equal(dir, list[2]);
            Assert.Contains("get_file_list('" + Path.Combine(dir, "sub") + "', 1)", list[3]);
            Assert.Contains("pict_dsp('./" + dir + "/a.png', 'a.png'", list[3]);
            // A later request still succeeds, so the listing did not stop the server.
            Assert.StartsWith("HTTP/1.1 200 OK", server.Get("/index.html"));
        }

        [Fact]
        public void A_picture_comes_back_as_a_data_url_of_its_bytes()
        {
            string file = Path.Combine(server.Dir, "img", "open.png");
            string url = TestEnv.Body(server.Get("/image_to_base64.html?path=" + Uri.EscapeDataString("./" + file) + "&no=1")).Split('|')[0];
            Assert.Matches("^data:image/[^;]+;base64,", url);
            // The bytes after the comma must decode to exactly the file's bytes.
            Assert.Equal(File.ReadAllBytes(file), Convert.FromBase64String(url.Substring(url.IndexOf(',') + 1)));
        }

        [Fact]
        public void An_uploaded_picture_is_saved_byte_for_byte()
        {
            // 600000 bytes against the 10240-byte receive buffer means about 59 reads. The seed 1
            // makes the data the same on every run.
            byte[] data = new byte[600000];   // many reads, some of them short
            new Random(1).NextBytes(data);
            string head = "------XyZ\r\nContent-Disposition: form-data; name=\"file\"; filename=\"pict.png\"\r\nContent-Type: image/png\r\n\r\n";
            byte[] body = Encoding.ASCII.GetBytes(head).Concat(data).Concat(Encoding.ASCII.GetBytes("\r\n------XyZ--\r\n")).ToArray();
            // The body's delimiter lines are "--" plus the boundary "----XyZ", and the last one
            // adds a trailing "--".
            byte[] request = Encoding.ASCII.GetBytes("POST /tegami_pict_up.html HTTP/1.1\r\nHost: tegami\r\n"
                + "Content-Type: multipart/form-data; boundary=----XyZ\r\nContent-Length: " + body.Length + "\r\n\r\n").Concat(body).ToArray();

            Assert.Equal("complete!,./tmp/pict.png", TestEnv.Body(Encoding.UTF8.GetString(server.Request(request))));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(server.Dir, "tmp", "pict.png")));
        }

        [Fact]
        public void Only_the_newest_file_stays_in_pdf()
        {
            string pdf = Path.Combine(server.Dir, "pdf");
            Directory.CreateDirectory(pdf);
            // The names are increasing millisecond times. Only the newest, 1700000000003.pdf, may
            // remain after polling up to 150 × 100 ms.
            foreach (string f in new[] { "1700000000001.pdf", "1700000000002.html", "1700000000003.pdf" })
                File.WriteAllText(Path.Combine(pdf, f), f);
            for (int i = 0; i < 150 && Directory.GetFiles(pdf).Length > 1; i++) Thread.Sleep(100);
            Assert.Equal(new[] { "1700000000003.pdf" }, Directory.GetFiles(pdf).Select(Path.GetFileName).ToArray());
        }

        [Fact]
        public void A_missing_fonts_or_img_folder_stops_the_start()
        {
            // One folder is made without fonts, and the other loses its img folder. Each has
            // SerialNo.ini but no IPAdr.ini.
            string noFonts = TestEnv.MakeFolder(false);
            string noImg = TestEnv.MakeFolder(true);
            Directory.Delete(Path.Combine(noImg, "img"), true);
            foreach (string dir in new[] { noFonts, noImg })
                File.WriteAllText(Path.Combine(dir, "SerialNo.ini"), "TEST-0000-0000-0000\r\n");
            var procs = new[] { Server.Start(noFonts), Server.Start(noImg) };
            foreach (var p in procs)
                Assert.True(p.WaitForExit(60000));
            Assert.Contains("./font フォルダがありません。", File.ReadAllText(Path.Combine(noFonts, "log", "tegami.log")));
            Assert.Contains("./img フォルダがありません。", File.ReadAllText(Path.Combine(noImg, "log", "tegami.log")));
        }
    }
}
