using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO;

namespace tegami
{
    /// <summary>
    /// Serves the browser's requests. One listener thread posts one accept at a time. Each
    /// connection is read until the header terminator plus any Content-Length body has arrived,
    /// then gets one response and is closed.
    /// </summary>
    public class AsynchronousSocketListener
    {
        // Thread signal.
        public static ManualResetEvent allDone = new ManualResetEvent(false);

        // Form1
        public static Form1 form1;

    //  サーバのインスタンスを作成
    public AsynchronousSocketListener()
    {
    }

        /// <summary>
        /// Returns true when no active TCP connection and no listening socket uses this local port.
        /// </summary>
        public static bool SearchListenPort(int port)
        {
            bool ret = true;

            IPGlobalProperties ipgProperties = IPGlobalProperties.GetIPGlobalProperties();
            TcpConnectionInformation[] tcpConnections = ipgProperties.GetActiveTcpConnections();

            foreach (TcpConnectionInformation tcpInfo in tcpConnections)
            {
                if (tcpInfo.LocalEndPoint.Port == port)
                {
                    ret = false;
                    break;
                }
            }
            foreach (IPEndPoint listenEP in ipgProperties.GetActiveTcpListeners())
            {
                if (listenEP.Port == port)
                {
                    ret = false;
                    break;
                }
            }
            return ret;
    }

    // クライアントからの接続待ち受けを開始
    public static void StartListening()
    {
        int port;
        bool port_not_found = true;
        IPEndPoint localEP;
        Socket listener;

        // ポートの確認

        for (port = 64100; port < 64200; port++)
        {
            // Scans 64100-64199 and takes the first free port, so the port can differ from run to
            // run.
            if (SearchListenPort(port) == true)
            {
                port_not_found = false;         /* 使用可能なポートが見つかった */
                break;
            }
        }

        // 使用可能なポートがなかったら終了

        if (port_not_found == true)
        {
            // Invoke is needed because this runs on the listener thread, not the UI thread.
            form1.Invoke(form1.deleg_port_wt, new Object[] { "Error!" });
            return;
        }

        // IPアドレスの取得

        string iniFile = "./IPAdr.ini";
        // Loopback is used when IPAdr.ini is missing or unreadable, or holds only blank and '#'
        // lines.
        string ipadr = "127.0.0.1";

        if (File.Exists(iniFile))
        {
            try
            {
                string[] iniString = File.ReadAllLines(iniFile);  // ファイルを開く

                foreach (string linetext in iniString)
                {
                    string wk;

                    // Blank lines are skipped first, because Substring(0, 1) would throw on an
                    // empty string.
                    if (linetext == string.Empty) continue;

                    wk = linetext.Substring(0, 1);

                    if (wk == "#") continue;

                    // Only the first non-comment line is used, trimmed.
                    ipadr = linetext.Trim();

                    break;
                }
            }
            catch
            {
            }
        }

        // 待ち受けアドレスとポートを表示

        form1.Invoke(form1.deleg_port_wt, new Object[] { ipadr + ":" + port.ToString() });

        // 接続受付待機
        // An address that is not an IP address (a host name) is shown as an error, like a failed
        // bind.
        IPAddress ipAddress;
        if (!IPAddress.TryParse(ipadr, out ipAddress))
        {
            form1.Invoke(form1.deleg_port_wt, new Object[] { "Error!" });
            return;
        }
        localEP = new IPEndPoint(ipAddress, port);

        listener = new Socket(ipAddress.AddressFamily,
            SocketType.Stream, ProtocolType.Tcp);
      
        try
      {
            listener.Bind(localEP);
            // Backlog of 100 pending connections.
            listener.Listen(100);

            // Posts one accept, then blocks until AcceptCallback signals. Accepts are serialized,
            // but reading and replying run on callback threads in parallel.
            while (true)
            {
                // シグナルをリセット
                allDone.Reset();

                // クライアントからの接続要求を受付開始
                listener.BeginAccept(new AsyncCallback(AcceptCallback), listener);

                // 通知が来るまでこのスレッドはWait状態になる
                allDone.WaitOne();
            }
      }
      catch (Exception)
      {
            // Bind or Listen failed (the port is taken, or the address is not this machine's):
            // the address shown above is replaced by the error.
            form1.Invoke(form1.deleg_port_wt, new Object[] { "Error!" });
      } 
    }

    public static void AcceptCallback(IAsyncResult ar)
    {
        //待ち受けたら次の要求を受けられるように通知する
        allDone.Set();

        // クライアントからの接続要求を受信
        Socket listener = (Socket)ar.AsyncState;
        // The signal is already set before EndAccept, so the next accept is posted while this
        // connection is still being set up.
        Socket handler = listener.EndAccept(ar);

        // State オブジェクト(Socket)を作成
        StateObject state = new StateObject();
        state.workSocket = handler;

        // クライアントからの接続要求を受信開始
        handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReadCallback), state);
    }

    //------------------------------
    //    私たちのメイン処理！
    //------------------------------
    public static void ReadCallback(IAsyncResult ar)
    {
            string content = string.Empty;
            string genhtml = string.Empty;
            string httplog = string.Empty;

        // Retrieve the state object and the handler socket
        // from the asynchronous state object.
        StateObject state = (StateObject)ar.AsyncState;
        Socket handler = state.workSocket;

            // Read data from the client socket.
            int bytesRead = 0;
            try
            {
                // A failed receive leaves bytesRead at 0, so the connection is closed without a
                // reply.
                bytesRead = handler.EndReceive(ar);
            }
            catch (Exception)
            {
            }

        // Zero bytes means the peer closed or the receive failed; nothing is sent, and the socket
        // is closed at the end.
        if (bytesRead > 0)
        {
                // There  might be more data, so store the data received so far.
                state.sb.Append(Encoding.ASCII.GetString(state.buffer, 0, bytesRead));

                // rcvBuff grows by the bytes read, so it holds every byte received, in the same
                // positions as the characters of sb.
                byte[] wkBuff = new byte[state.rcvBuff.Length];

                state.rcvBuff.CopyTo(wkBuff, 0);
                state.rcvBuff = new byte[wkBuff.Length + bytesRead];
                wkBuff.CopyTo(state.rcvBuff, 0);
                Array.Copy(state.buffer, 0, state.rcvBuff, wkBuff.Length, bytesRead);

                // Check for end-of-file tag. If it is not there, read 
                // more data.

                content = state.sb.ToString();

                // The blank line that ends the HTTP headers.
                string HEADER_END = "\r\n\r\n";

                int finish = content.IndexOf(HEADER_END);

                // Headers are not complete yet: keep reading. sb keeps everything received so far.
                if (finish <= 0)
                {
                    handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReadCallback), state);
                    return;
                }

                // Content-Length is looked up only in the header part, case-insensitively.
                string header_str = content.Substring(0, finish);                 // 解析するのは要求データのみ

                    string focus_str = "content-length:";

                    if (header_str.ToLower().IndexOf(focus_str) > 0)
                    {
                        int wk_start  = header_str.ToLower().IndexOf(focus_str) + focus_str.Length;          // 値文字列の開始位置
                        // The value ends at the next CRLF, or at the end of the headers when it is
                        // the last header.
                        int wk_end  = header_str.ToLower().IndexOf("\r\n", wk_start);                        // 値文字列の終了位置
                        if (wk_end < 0)
                        {
                            wk_end = header_str.Length;
                        }
                        int cont_ln;                                                                        // コンテンツの長さ
                        // A non-numeric or negative length closes the connection with no response.
                        if (!Int32.TryParse((header_str.Substring(wk_start, wk_end - wk_start)).Trim(), out cont_ln) || cont_ln < 0)
                        {
                            try
                            {
                                handler.Shutdown(SocketShutdown.Both);
                                handler.Close();
                            }
                            catch (Exception)
                            {
                            }
                            return;
                        }

                        // Example: headers end at index 100, plus the 4-char separator, plus a
                        // 20-byte body = 124 chars needed.
                        int full_ln = finish + HEADER_END.Length + cont_ln;                                 // データ総計

                        // ASCII decoding yields one char per byte, so this char count matches the
                        // byte count.
                        if (content.Length < full_ln)
                        {
                            handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReadCallback), state);                                   // データ部分がまだ受信途中なので、全データ受信後に最初からやり直す
                            return;
                        }
                    }

                // The whole request, headers and body, is logged as ASCII.
                httplog = "\r\n[Receive:]\r\n" + content;

                string httpLogFile = "./log/http.log";

                // Logging happens only when the file exists. Startup recreates it on every run.
                if (File.Exists(httpLogFile)) // ログファイルが存在したら
                {
                    try
                    {
                        byte[] writeBuff = Encoding.ASCII.GetBytes(httplog);

                        using (FileStream fs = new FileStream(httpLogFile, FileMode.Append, FileAccess.Write))
                        {
                            fs.Write(writeBuff, 0, writeBuff.Length);
                        }
                    }
                    catch (IOException)
                    {
                    }
                }

                // Groups: 2 = path, 3 = extension, 4 = the separator after it, 5 = the rest up to
                // "http".
                Regex reg = new Regex("^(GET|POST)\\s+/([\\w/%-]+[\\s]*[\\w/%-]+)\\.(\\w+)([?#\\s])(.*)http", RegexOptions.IgnoreCase);
                Match match = reg.Match(content);

                // Root and index.html are matched before the regex, and only at the very start of
                // the request.
                if (content.ToLower().IndexOf("get / http") == 0 || content.ToLower().IndexOf("get /index.html http") == 0)
                {
                    genhtml = GenerateSendHtml.GenIndex();

                    Send(handler, genhtml, false, state);
                }
                else if (match.Success == true)
                {
                    string mpath = match.Groups[2].Value.Trim();
                    string nfile = match.Groups[3].Value.Trim();
                    string separator = match.Groups[4].Value.Trim();
                    string operand = match.Groups[5].Value.Trim();

                    // .html paths are generated as text. Any other extension is sent as header
                    // text plus the bytes in state.sndBuff.
                    if (match.Groups[3].Value.ToLower() == "html")
                    {
                        genhtml = GenerateSendHtml.GenHtml(mpath, nfile, separator, operand, content, state);

                        Send(handler, genhtml, false, state);
              }
              else
              {
                        genhtml = GenerateSendHtml.GenBinary(mpath, nfile, state);

                        Send(handler, genhtml, true, state);
              }
            }
            else
            {
                // The request is complete but unrecognised: the connection is closed with no
                // reply.
                try
                {
                    handler.Shutdown(SocketShutdown.Both);
                    handler.Close();
                }
                catch (Exception)
                {
                }
            }
        }
        else
        {
            handler.Close();
        }
    }


    /// <summary>
    /// Text is sent as UTF-8. With binaryFlag, contData is the header part and state.sndBuff is
    /// appended after it unchanged.
    /// </summary>
    private static void Send(Socket handler, string contData,bool binaryFlag,StateObject state)
    {
        byte[] sndData = Encoding.Unicode.GetBytes(contData);
        byte[] sndUtf8Data = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, sndData);

        byte[] byteData = new byte[0];

        if (binaryFlag)
        {
            byteData = new byte[sndUtf8Data.Length + state.sndBuff.Length];

            sndUtf8Data.CopyTo(byteData, 0);
            state.sndBuff.CopyTo(byteData, sndUtf8Data.Length);
        }
        else
        {
            byteData = new byte[sndUtf8Data.Length];

            sndUtf8Data.CopyTo(byteData, 0);
        }

        // Begin sending the data to the remote device.
        handler.BeginSend(byteData, 0, byteData.Length, 0, new AsyncCallback(SendCallback), handler);

        // The exact bytes handed to BeginSend are logged, after the send has started.
        string httpLogFile = "./log/http.log";

        if (File.Exists(httpLogFile)) // ログファイルが存在したら
        {
            try
            {
                byte[] writeBuff = Encoding.ASCII.GetBytes("\r\n[Send:]\r\n");

                using (FileStream fs = new FileStream(httpLogFile, FileMode.Append, FileAccess.Write))
                {
                    fs.Write(writeBuff, 0, writeBuff.Length);
                    fs.Write(byteData, 0, byteData.Length);
                }
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// Every response ends with shutdown and close, so each connection carries one request.
    /// </summary>
    private static void SendCallback(IAsyncResult ar)
    {
            try
            {
                // Retrieve the socket from the state object.
                Socket handler = (Socket)ar.AsyncState;

                // Complete sending the data to the remote device.
                handler.EndSend(ar);

                try
                {
                    // Shutdown the connection before closing the socket.
                    handler.Shutdown(SocketShutdown.Both);
                    handler.Close();
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
    }
    }
}
