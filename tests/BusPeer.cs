/*
 * Gives the tests the server end of the bus on loopback port 10001, plus a ready, logged-in client
 * and cache. A BusPeer accepts one connection at a time, answers its login, then reads and writes
 * CRLF lines. BusLink ties a Buscache to a BusClient, logs in at its own peer, and makes each Send
 * wait for a MARK line to come back through the client. Test parallelization is off because every
 * peer binds the same port.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Apex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The test's own end of the bus: a listener on 127.0.0.1:10001, where BusClient connects.
    /// </summary>
    class BusPeer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 10001);
        TcpClient connection;
        StreamReader reader;
        StreamWriter writer;

        public BusPeer()
        {
            // ReuseAddress lets the next test bind the port again right after the previous
            // listener stopped.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
        }

        /// <summary>Takes the next connection, answers its login line and returns that line.</summary>
        public string Accept(string answer)
        {
            Task<TcpClient> accepting = listener.AcceptTcpClientAsync();
            // A client that never connects fails the test after ten seconds instead of hanging it,
            // and the read timeout below does the same for lines.
            Assert.True(accepting.Wait(10000), "no connection");
            connection = accepting.Result;
            NetworkStream stream = connection.GetStream();
            stream.ReadTimeout = 10000;
            reader = new StreamReader(stream, Encoding.ASCII);
            writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            // The login line is read before the answer is written, because the client's Connect
            // waits for that answer.
            string login = reader.ReadLine();
            Send(answer);
            return login;
        }

        public void Send(string line)
        {
            writer.WriteLine(line);
        }

        public string ReadLine()
        {
            return reader.ReadLine();
        }

        public void Drop()
        {
            // Only the connection closes. The listener stays open so a reconnecting client can be
            // accepted.
            connection.Close();
        }

        public void Dispose()
        {
            if (connection != null)
                connection.Close();
            listener.Stop();
        }
    }

    /// <summary>
    /// A BusClient and a Buscache joined as the library joins them, logged in at a BusPeer.
    /// </summary>
    class BusLink : IDisposable
    {
        public readonly BusPeer Peer = new BusPeer();
        public readonly BusClient Client = new BusClient { Remotehost = "127.0.0.1", BusserverPassword = "secret" };
        public readonly Buscache Cache = new Buscache();
        readonly BlockingCollection<string> marks = new BlockingCollection<string>();
        int count;

        public BusLink()
        {
            Cache.Busclient = Client;
            Client.ReceiveEvent += (sender, words) => { if (words[0] == "MARK") marks.Add(words[1]); };
            Task connecting = Task.Run(() => Client.Connect());
            Assert.Equal("LOGIN secret", Peer.Accept("LOGIN OK"));
            connecting.Wait();
        }

        /// <summary>Sends the lines and returns when the Buscache has handled them all.</summary>
        public void Send(params string[] lines)
        {
            foreach (string line in lines)
                Peer.Send(line);
            // Each call waits for its own number, so a mark left over from an earlier Send would
            // fail the equality check.
            string mark = (++count).ToString();
            Peer.Send("MARK " + mark);
            string received;
            Assert.True(marks.TryTake(out received, 10000), "lines not received");
            Assert.Equal(mark, received);
        }

        public void Dispose()
        {
            Client.Dispose();
            Peer.Dispose();
        }
    }
}
