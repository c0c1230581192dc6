/*
 * Keeps one logged-in TCP line open to the bus master board, passes each line it sends to
 * subscribers as words, and writes commands back. Open connects, sends "LOGIN password" and waits
 * for "LOGIN OK". It then installs the connection under sync, sends the extra init commands,
 * starts the audio poll timer and starts a background reading thread. When that thread finds its
 * own connection is still the current one and has been lost, it disconnects and schedules a
 * one-shot reconnect, which repeats while Autoreconnect is set and the object is not disposed. The
 * callers' thread, the reading thread and the timer threads all share client, writer and the
 * timers, so these are touched only under sync.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Apex
{
    /// <summary>
    /// this object is the connection to the bus master board, it logs in over tcp, raises a receiveevent for every line the board sends
    /// and sends the buscommands (simulated buttons and the audio poll)
    /// </summary>
    public class BusClient : Component
    {
        /// <summary>
        /// the master board listens on this port
        /// </summary>
        private const int Port = 10001;
        /// <summary>
        /// Milliseconds allowed for the TCP connect and for the login reply; the read timeout goes
        /// back to infinite once logged in.
        /// </summary>
        private const int Answertimeout = 5000;

        /// <summary>
        /// Guards client, writer, polltimer, reconnecttimer and disposed; Monitor is reentrant, so
        /// Open can call Send while holding it.
        /// </summary>
        private readonly object sync = new object();
        /// <summary>
        /// Non-null only while a logged-in connection is current; ReadLines compares it with its
        /// own TcpClient, and Reconnect skips when it is set.
        /// </summary>
        private TcpClient client;
        /// <summary>
        /// Null whenever client is null, and Send drops commands while it is.
        /// </summary>
        private StreamWriter writer;
        private System.Threading.Timer polltimer;
        /// <summary>
        /// At most one pending one-shot timer: StartReconnect creates it only when null, Reconnect
        /// clears it.
        /// </summary>
        private System.Threading.Timer reconnecttimer;
        /// <summary>
        /// Set by Dispose; StartReconnect and Reconnect stop scheduling and connecting once it is
        /// true.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// eventhandler for a received buscommand, the words of the line are in buscommando
        /// </summary>
        public delegate void ReceiveEventHandler(object sender, string[] buscommando);
        /// <summary>
        /// Raised from the reading thread, or queued to Owner's UI thread when Owner has a handle.
        /// </summary>
        public event ReceiveEventHandler ReceiveEvent;

        #region Constructor\Destructor
        /// <summary>
        /// constructor of the busclient object
        /// </summary>
        public BusClient()
        {
            Remotehost = "";
            BusserverPassword = "";
            ExtraInitBusCommands = new string[0];
            // The first poll comes one second after login; Autoreconnect stays false, so by
            // default a lost connection is not retried.
            PollInterval = 1000;
            Reconnectinterval = 5000;
        }

        /// <summary>
        /// constructor with component
        /// </summary>
        /// <param name="container">component</param>
        public BusClient(IContainer container) : this()
        {
            // Disposing the container then disposes this client and its connection.
            container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            lock (sync)
            {
                // Set before Disconnect, so the reading thread of the closed connection sees
                // client != tcp and a pending Reconnect sees disposed; neither starts a new
                // connection.
                disposed = true;
                if (reconnecttimer != null)
                {
                    reconnecttimer.Dispose();
                    reconnecttimer = null;
                }
                Disconnect();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region properties
        /// <summary>
        /// The properties are read on each Open, so changes apply from the next connection.
        /// </summary>
        [Category("Buscomm")]
        [Description("Try to connect again when the connection is lost")]
        public bool Autoreconnect { get; set; }

        [Category("Buscomm")]
        [Description("Password sent with the login")]
        public string BusserverPassword { get; set; }

        [Category("Buscomm")]
        [Description("Buscommands sent after every login")]
        public string[] ExtraInitBusCommands { get; set; }

        [Category("Buscomm")]
        [Description("Connect to the server on this machine (127.0.0.1) instead of Remotehost")]
        public bool LocalServer { get; set; }

        /// <summary>
        /// For example 3 sends MRAUDIOPOLL 0, 1 and 2 on every poll tick.
        /// </summary>
        [Category("Buscomm")]
        [Description("Number of audio systems polled, from system 0 on")]
        public int NumberofAllegrettostoPoll { get; set; }

        [Category("Buscomm")]
        [Description("The receiveevents are raised on the thread of this control")]
        public Control Owner { get; set; }

        /// <summary>
        /// Zero or less starts no poll timer at all.
        /// </summary>
        [Category("Buscomm")]
        [Description("Milliseconds between two audio polls")]
        public int PollInterval { get; set; }

        [Category("Buscomm")]
        [Description("Milliseconds between two tries to connect")]
        public int Reconnectinterval { get; set; }

        [Category("Buscomm")]
        [Description("Address of the master board")]
        public string Remotehost { get; set; }
        #endregion
        #region connection
        /// <summary>
        /// connects and logs in, throws an exception that tells why when that fails
        /// </summary>
        public void Connect()
        {
            try
            {
                Open();
            }
            catch (Exception)
            {
                // With Autoreconnect set, retries continue every Reconnectinterval even though the
                // caller still gets the exception.
                StartReconnect();
                throw;
            }
        }

        private void Open()
        {
            string host = LocalServer ? "127.0.0.1" : Remotehost;
            TcpClient tcp = new TcpClient();
            StreamReader reader;
            StreamWriter login;
            try
            {
                IAsyncResult connecting = tcp.BeginConnect(host, Port, null, null);
                // The wait bounds the connect to Answertimeout; the timeout exception is closed
                // and rethrown by the general catch below.
                if (!connecting.AsyncWaitHandle.WaitOne(Answertimeout))
                    throw new Exception("The bus server at " + host + " does not answer");
                tcp.EndConnect(connecting);
                NetworkStream stream = tcp.GetStream();
                reader = new StreamReader(stream, Encoding.ASCII);
                login = new StreamWriter(stream, Encoding.ASCII);
                login.NewLine = "\r\n";
                login.AutoFlush = true;
                login.WriteLine("LOGIN " + BusserverPassword);
                // A board that accepts but never answers fails after 5 s; the IOException from
                // that timeout becomes a null answer and is reported as "did not answer".
                stream.ReadTimeout = Answertimeout;
                string answer;
                try
                {
                    answer = reader.ReadLine();
                }
                catch (IOException)
                {
                    answer = null;
                }
                if (answer == "LOGIN FAILED")
                    throw new Exception("The bus server at " + host + " refused the login (wrong password)");
                // Only these two exact lines are accepted; any other first line, or none, counts
                // as no answer.
                if (answer != "LOGIN OK")
                    throw new Exception("The bus server at " + host + " did not answer the login");
                // The reading thread must wait without limit, since the board may stay silent
                // between events.
                stream.ReadTimeout = Timeout.Infinite;
            }
            catch (SocketException ex)
            {
                // Socket errors are wrapped with the host name; other exceptions are rethrown
                // unchanged after closing.
                tcp.Close();
                throw new Exception("Cannot connect to the bus server at " + host + ": " + ex.Message);
            }
            catch (Exception)
            {
                tcp.Close();
                throw;
            }

            lock (sync)
            {
                // Any previous connection is dropped first. Its reading thread then finds client
                // != its tcp and does not reconnect, and writer must be set before the init
                // commands or Send would drop them.
                Disconnect();
                client = tcp;
                writer = login;
                foreach (string command in ExtraInitBusCommands ?? new string[0])
                    Send(command);
                if (PollInterval > 0)
                    polltimer = new System.Threading.Timer(Poll, null, PollInterval, PollInterval);
            }
            // Started after the lock is released; as a background thread it does not keep the
            // process alive.
            Thread readthread = new Thread(() => ReadLines(tcp, reader));
            readthread.IsBackground = true;
            readthread.Start();
        }

        private void ReadLines(TcpClient tcp, StreamReader reader)
        {
            try
            {
                string line;
                // Null at end of stream; an exception, such as the one from a socket closed by
                // Disconnect, also ends the loop.
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length > 0)
                        Raise(line.Split(' '));
                }
            }
            catch (Exception)
            {
            }
            lock (sync)
            {
                // a connection that was closed or replaced on purpose is not reconnected
                if (client != tcp)
                    return;
                // Clears client and writer and stops polling, so Send drops commands until the
                // reconnect succeeds.
                Disconnect();
            }
            StartReconnect();
        }

        private void Raise(string[] buscommando)
        {
            // Copied once, so an unsubscribe between the null check and the call cannot leave a
            // null handler.
            ReceiveEventHandler handler = ReceiveEvent;
            if (handler == null)
                return;
            Control owner = Owner;
            // BeginInvoke queues the call without waiting, so a slow UI handler does not stall
            // reading; without a handle, the handler runs on the reading thread.
            if (owner != null && owner.IsHandleCreated)
                owner.BeginInvoke(handler, this, buscommando);
            else
                handler(this, buscommando);
        }

        /// <summary>
        /// Callers must hold sync; the poll timer stops before the socket closes, and closing ends
        /// the reading thread's ReadLine.
        /// </summary>
        private void Disconnect()
        {
            if (polltimer != null)
            {
                polltimer.Dispose();
                polltimer = null;
            }
            if (client != null)
            {
                client.Close();
                client = null;
                writer = null;
            }
        }

        private void StartReconnect()
        {
            lock (sync)
            {
                if (Autoreconnect && !disposed && reconnecttimer == null)
                    reconnecttimer = new System.Threading.Timer(Reconnect, null, Reconnectinterval, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Runs on a timer thread. It disposes and clears its own timer so that a failed Open can
        /// schedule the next one, and it returns when disposed or when a connection was made in the
        /// meantime.
        /// </summary>
        private void Reconnect(object state)
        {
            lock (sync)
            {
                if (reconnecttimer != null)
                    reconnecttimer.Dispose();
                reconnecttimer = null;
                if (disposed || client != null)
                    return;
            }
            try
            {
                // Called outside the lock, so Send and Dispose are not held up by the connect and
                // login waits.
                Open();
            }
            catch (Exception)
            {
                StartReconnect();
            }
        }
        #endregion
        #region buscommands
        private void Poll(object state)
        {
            // Runs on a timer thread; each command goes through Send, which drops it when
            // disconnected.
            for (int n = 0; n < NumberofAllegrettostoPoll; n++)
                Send("MRAUDIOPOLL " + n);
        }

        /// <summary>
        /// presses (pressed true) or releases a button on the bus, nothing is sent while not connected
        /// </summary>
        public void SimulateButton(int address, bool pressed)
        {
            // For example, address 5 pressed sends "SIMULATEBUTTON 5 ON".
            Send("SIMULATEBUTTON " + address + (pressed ? " ON" : " OFF"));
        }

        private void Send(string buscommand)
        {
            // The lock keeps lines from callers, the poll timer and Open from interleaving, and
            // writer's AutoFlush sends each line at once.
            lock (sync)
            {
                if (writer == null)
                    return;
                try
                {
                    writer.WriteLine(buscommand);
                }
                catch (Exception)
                {
                    // the reading thread sees the lost connection and reconnects
                }
            }
        }
        #endregion
    }
}
