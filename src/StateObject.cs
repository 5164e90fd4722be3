using System;
using System.Net.Sockets;
using System.Text;

namespace tegami
{
    /// <summary>
    /// One connection's state, handed from callback to callback by the listener.
    /// </summary>
    public class StateObject
    {
        // クライアントのソケット
        public Socket workSocket = null;

        // 受信バッファのサイズ
        public const int BufferSize = 10 * 1024;

        // 受信バッファ
        public byte[] buffer = new byte[BufferSize];

        // 受信した要求 (ASCII 文字列)
        public StringBuilder sb = new StringBuilder();

        // 受信したすべてのバイト (読み込むたびに拡張される、アップロードファイルはここから取り出す)
        public byte[] rcvBuff = new byte[0];

        // ヘッダーの後に送信するバイト
        public byte[] sndBuff = new byte[0];
    }
}
