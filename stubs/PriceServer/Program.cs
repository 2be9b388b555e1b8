// Stand-in for the price server that commands the boards, which can't be had. It listens on
// 127.0.0.1 only and prints what each board sends. It stands for the licence check too, and
// refuses every board: each identification is answered with #ZarbahA#Status:Invalid. Then it
// sends the messages file's lines, one at a time, each after the board's ACK for the one before,
// and answers the board's archive request with the file's archive line.
// Usage: dotnet run --project stubs/PriceServer -- <port> <messages file>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace PriceServer
{
    class Program
    {
        const string IDENTIFICATION = "#ZarTablo#IMEI:";
        const string ARCHIVE_REQUEST = "#ZarTablo#ARCHIVE";
        const string ARCHIVE_ACK = "#ZarTablo#ARCHIVEACK";
        const string ARCHIVE = "#ZarbahA#Archive";
        const string STATUS_INVALID = "#ZarbahA#Status:Invalid";

        static void Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: PriceServer <port> <messages file>");
                return;
            }

            // Escapes such as \r\n and \u200C are decoded, so a price line can carry its CRLF.
            List<string> lines = File.ReadAllLines(args[1], Encoding.UTF8)
                .Where(l => l.Trim() != "")
                .Select(l => Regex.Unescape(l))
                .ToList();
            string archive = lines.FirstOrDefault(l => l.StartsWith(ARCHIVE, StringComparison.Ordinal));
            List<string> messages = lines.Where(l => !l.StartsWith(ARCHIVE, StringComparison.Ordinal)).ToList();

            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on " + listener.LocalEndpoint + ", " + messages.Count + " messages to send");
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Task.Run(() => Serve(client, messages, archive));
            }
        }

        static void Serve(TcpClient client, List<string> messages, string archive)
        {
            string board = client.Client.RemoteEndPoint.ToString();
            Console.WriteLine(board + " connected");
            int next = 0;
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    byte[] buffer = new byte[16000];
                    int read;
                    while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        string received = Encoding.UTF8.GetString(buffer, 0, read);
                        Console.WriteLine(board + " sent: " + received.Replace("\r", "\\r").Replace("\n", "\\n"));

                        if (received.StartsWith(IDENTIFICATION, StringComparison.Ordinal))
                            Send(stream, board, STATUS_INVALID);
                        else if (received == ARCHIVE_REQUEST)
                        {
                            if (archive != null)
                                Send(stream, board, archive);
                        }
                        else if (received.EndsWith("ACK", StringComparison.Ordinal) || received.EndsWith("ACK:", StringComparison.Ordinal))
                        {
                            // The archive's ACK answers a request, not the message in sequence.
                            if (received != ARCHIVE_ACK && next < messages.Count)
                                Send(stream, board, messages[next++]);
                        }
                    }
                }
            }
            catch (IOException e)
            {
                Console.WriteLine(board + ": " + e.Message);
            }
            Console.WriteLine(board + " disconnected");
        }

        static void Send(NetworkStream stream, string board, string message)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(message);
            stream.Write(bytes, 0, bytes.Length);
            Console.WriteLine("to " + board + ": " + message.Replace("\r", "\\r").Replace("\n", "\\n"));
        }
    }
}
