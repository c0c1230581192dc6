// Stand-in for the bus master board (a device that commands the house's modules, not rebuilt
// here). A console program, BusServer.exe <password>, listening on 127.0.0.1:10001: it answers
// LOGIN with LOGIN OK or LOGIN FAILED, turns SIMULATEBUTTON a ON|OFF into DIGITALIN a ON|OFF for
// every client, sends each line typed on its standard input to every client, and answers
// MRAUDIOPOLL n with the last MRAUDIO...FB lines it sent for system n (MRAUDIOPOWERFB n 0 when
// it has none).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BusServer
{
    static class Program
    {
        static readonly List<StreamWriter> clients = new List<StreamWriter>();
        static readonly Dictionary<string, string> audiofeedback = new Dictionary<string, string>();
        static string password = "";

        static void Main(string[] args)
        {
            if (args.Length > 0)
                password = args[0];
            TcpListener listener = new TcpListener(IPAddress.Loopback, 10001);
            listener.Start();
            Console.WriteLine("Bus server stand-in listening on 127.0.0.1:10001");
            Thread acceptthread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Thread clientthread = new Thread(() => Serve(client));
                    clientthread.IsBackground = true;
                    clientthread.Start();
                }
            });
            acceptthread.IsBackground = true;
            acceptthread.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
                SendAll(line);
            // without a standard input the server goes on serving its clients
            Thread.Sleep(Timeout.Infinite);
        }

        static void Serve(TcpClient client)
        {
            StreamWriter writer = null;
            try
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                writer = new StreamWriter(stream, Encoding.ASCII);
                writer.NewLine = "\r\n";
                writer.AutoFlush = true;
                string login = reader.ReadLine();
                if (login != "LOGIN " + password)
                {
                    writer.WriteLine("LOGIN FAILED");
                    Console.WriteLine("refused a login");
                    return;
                }
                lock (clients)
                {
                    writer.WriteLine("LOGIN OK");
                    clients.Add(writer);
                }
                Console.WriteLine("client logged in");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    Console.WriteLine("received: " + line);
                    string[] words = line.Split(' ');
                    if (words[0] == "SIMULATEBUTTON" && words.Length == 3)
                        SendAll("DIGITALIN " + words[1] + " " + words[2]);
                    if (words[0] == "MRAUDIOPOLL" && words.Length == 2)
                        AnswerPoll(writer, words[1]);
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                lock (clients)
                    clients.Remove(writer);
                client.Close();
            }
        }

        static void AnswerPoll(StreamWriter writer, string system)
        {
            lock (clients)
            {
                bool any = false;
                foreach (KeyValuePair<string, string> feedback in audiofeedback)
                {
                    if (feedback.Key.Split(' ')[1] == system)
                    {
                        writer.WriteLine(feedback.Value);
                        any = true;
                    }
                }
                if (!any)
                    writer.WriteLine("MRAUDIOPOWERFB " + system + " 0");
            }
        }

        static void SendAll(string line)
        {
            lock (clients)
            {
                string[] words = line.Split(' ');
                // kept per keyword, system and zone: everything but the value at the end
                if (words[0].StartsWith("MRAUDIO") && words[0].EndsWith("FB") && words.Length > 2)
                    audiofeedback[line.Substring(0, line.LastIndexOf(' '))] = line;
                foreach (StreamWriter writer in clients.ToArray())
                {
                    try
                    {
                        writer.WriteLine(line);
                    }
                    catch (Exception)
                    {
                        clients.Remove(writer);
                    }
                }
            }
        }
    }
}
