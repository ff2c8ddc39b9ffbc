// Stand-in for the ID Microserver, the device host of the desk card reader (Mifare writer and document
// OCR) that VallaFen.Utils.MicroreaderClient talks to. It listens on 127.0.0.1 (port from the first
// argument, default 10777; 0 picks a free one), prints "listening on 127.0.0.1:<port>" and a line
// "client connected" for each client. Lines typed on its input play the reader:
//   card <uid hex, lowest byte first> [incompatible]
//                                       lay a card on the reader (sent to every client, kept as "present"),
//                                       an APS Key compatible chip unless "incompatible" follows
//   remove                              take the card away
//   mrz <line>|<line>[|<line>]          read a personal document (its machine-readable zone)
// It answers the frames STX <uid hex> ETX <type, 2 hex chars> <data hex> EOT: Status (00) with the flags
// reader / card present / APS Key compatible chip, WriteAPSKey (01/05) stores the data for the UID, CheckAPSKey
// (02/06) compares with the stored data, ReleaseAPSKey (07/08) drops it; results carry one error code,
// 0 done, 255 failed (no card or data differs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Microserver
{
    public static class Program
    {
        const byte STX = 0x02, ETX = 0x03, EOT = 0x04;

        static readonly object _lock = new object();
        static readonly List<NetworkStream> _clients = new List<NetworkStream>();
        static readonly Dictionary<string, string> _keyData = new Dictionary<string, string>();
        static string _card = string.Empty;
        static bool _compatible;

        public static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 10777);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            Console.Out.Flush();
            new Thread(() => Accept(listener)) { IsBackground = true }.Start();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] parts = line.Trim().Split(new[] { ' ' }, 2);
                switch (parts[0])
                {
                    case "card":
                        _card = parts[1].Trim().Split(' ')[0].ToUpperInvariant();
                        _compatible = !parts[1].Contains("incompatible");
                        Broadcast(Frame(_card, "\0\0", string.Empty));
                        break;
                    case "remove":
                        _card = string.Empty;
                        break;
                    case "mrz":
                        Broadcast(Frame(string.Empty, "\0\0", parts[1].Replace("|", "\r\n")));
                        break;
                }
            }
        }

        static void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                lock (_lock) _clients.Add(client.GetStream());
                Console.WriteLine("client connected");
                Console.Out.Flush();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            List<byte> buffer = new List<byte>();
            byte[] chunk = new byte[1024];
            int read;
            try
            {
                while ((read = stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    for (int i = 0; i < read; i++) buffer.Add(chunk[i]);
                    int end;
                    while ((end = buffer.IndexOf(EOT)) >= 0)
                    {
                        string frame = Encoding.ASCII.GetString(buffer.GetRange(0, end).ToArray());
                        buffer.RemoveRange(0, end + 1);
                        byte[] answer = Answer(frame);
                        if (answer != null) lock (_lock) stream.Write(answer, 0, answer.Length);
                    }
                }
            }
            catch (IOException) { }
            lock (_lock) _clients.Remove(stream);
            client.Close();
        }

        /// <summary>
        /// The reply to one request frame (without its EOT), or null for one it does not know.
        /// </summary>
        static byte[] Answer(string frame)
        {
            int stx = frame.IndexOf((char)STX), etx = frame.IndexOf((char)ETX);
            if (stx < 0 || etx < stx || frame.Length < etx + 3) return null;
            string uid = frame.Substring(stx + 1, etx - stx - 1);
            string type = frame.Substring(etx + 1, 2);
            string data = frame.Substring(etx + 3);
            lock (_lock)
            {
                switch (type)
                {
                    case "00":
                        bool present = _card.Length > 0;
                        return Frame(_card, type, "01" + (present ? "01" : "00") + (present && _compatible ? "01" : "00"));
                    case "01":
                    case "05":
                        if (uid != _card) return Frame(uid, type, "FF");
                        _keyData[uid] = data;
                        return Frame(uid, type, "00");
                    case "02":
                    case "06":
                        string stored;
                        return Frame(uid, type, uid == _card && _keyData.TryGetValue(uid, out stored) && stored == data ? "00" : "FF");
                    case "07":
                    case "08":
                        if (uid != _card) return Frame(uid, type, "FF");
                        _keyData.Remove(uid);
                        return Frame(uid, type, "00");
                    default:
                        return null;
                }
            }
        }

        static byte[] Frame(string uid, string type, string data)
        {
            return Encoding.ASCII.GetBytes((char)STX + uid + (char)ETX + type + data + (char)EOT);
        }

        static void Broadcast(byte[] frame)
        {
            lock (_lock)
            {
                foreach (NetworkStream stream in _clients.ToArray())
                {
                    try { stream.Write(frame, 0, frame.Length); }
                    catch (IOException) { _clients.Remove(stream); }
                }
            }
        }
    }
}
