// A stand-in for SQL Server, written for this project's tests and example: SQL Server can't run on
// these machines. It listens on 127.0.0.1 and answers a TDS PRELOGIN and LOGIN7 so that a
// SqlConnection opens against it. It runs no SQL: any other message closes the connection. It
// serves one client at a time, and goes on accepting until it is stopped.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Stubs.SqlServer
{
    /// <summary>
    /// The TDS login of SQL Server, and nothing after it.
    /// </summary>
    public static class StandIn
    {
        const byte PreLogin = 0x12;
        const byte Login7 = 0x10;
        const byte Reply = 0x04;

        /// <summary>
        /// Usage: SqlServerStandIn.exe PORT
        /// </summary>
        public static int Main(string[] args)
        {
            int port;
            if (args.Length != 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe PORT");
                return 2;
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            Serve(listener);
            return 0;
        }

        /// <summary>
        /// Accepts clients from a started listener, one at a time, until the listener is stopped.
        /// </summary>
        public static void Serve(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                using (client)
                {
                    try
                    {
                        Converse(client.GetStream());
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        static void Converse(NetworkStream stream)
        {
            byte type;
            while (ReadMessage(stream, out type))
            {
                if (type == PreLogin)
                    Send(stream, PreLoginReply());
                else if (type == Login7)
                    Send(stream, LoginReply());
                else
                    return;
            }
        }

        /// <summary>
        /// Reads the packets of one message up to the one marked last and gives its type; false
        /// when the client has closed the connection. The stand-in needs no more of it.
        /// </summary>
        static bool ReadMessage(Stream stream, out byte type)
        {
            type = 0;
            byte[] header = new byte[8];
            do
            {
                if (!ReadExactly(stream, header))
                    return false;
                type = header[0];
                if (!ReadExactly(stream, new byte[((header[2] << 8) | header[3]) - header.Length]))
                    return false;
            }
            while ((header[1] & 0x01) == 0);
            return true;
        }

        static bool ReadExactly(Stream stream, byte[] buffer)
        {
            for (int read = 0, count; read < buffer.Length; read += count)
            {
                count = stream.Read(buffer, read, buffer.Length - read);
                if (count == 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sends a reply in one packet: type, status "last", length with the header (big-endian),
        /// server process id, packet number and window.
        /// </summary>
        static void Send(Stream stream, byte[] data)
        {
            int length = data.Length + 8;
            byte[] packet = new byte[length];
            packet[0] = Reply;
            packet[1] = 0x01;
            packet[2] = (byte)(length >> 8);
            packet[3] = (byte)length;
            packet[6] = 1;
            Buffer.BlockCopy(data, 0, packet, 8, data.Length);
            stream.Write(packet, 0, packet.Length);
        }

        /// <summary>
        /// The option table, VERSION at offset 11 (6 bytes) and ENCRYPTION at offset 17 (1 byte,
        /// 0x02: not supported), then the options' data.
        /// </summary>
        static byte[] PreLoginReply()
        {
            return new byte[]
            {
                0x00, 0, 11, 0, 6,
                0x01, 0, 17, 0, 1,
                0xFF,
                10, 0, 0, 0, 0, 0,
                0x02
            };
        }

        /// <summary>
        /// A LOGINACK token (interface, TDS version, program name and version) and a DONE token.
        /// </summary>
        static byte[] LoginReply()
        {
            byte[] name = Encoding.Unicode.GetBytes("SQL Server stand-in");
            MemoryStream reply = new MemoryStream();
            int length = 1 + 4 + 1 + name.Length + 4;
            reply.WriteByte(0xAD);
            reply.WriteByte((byte)length);
            reply.WriteByte((byte)(length >> 8));
            reply.WriteByte(1);
            reply.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);
            reply.WriteByte((byte)(name.Length / 2));
            reply.Write(name, 0, name.Length);
            reply.Write(new byte[] { 10, 0, 0, 0 }, 0, 4);
            reply.WriteByte(0xFD);
            reply.Write(new byte[12], 0, 12);
            return reply.ToArray();
        }
    }
}
