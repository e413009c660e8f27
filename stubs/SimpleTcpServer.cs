// Stand-in for the SimpleTCP library, which NuGet does not serve here. It holds only the members
// that BelteRen calls, and does the real work: a TcpListener accepts clients on a background
// thread, and each block of text read from a client is raised as one DataReceived.
namespace SimpleTCP
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// A TCP server that hands on each block of text it reads from its clients.
    /// </summary>
    public class SimpleTcpServer
    {
        private TcpListener listener;

        private readonly List<TcpClient> clients = new List<TcpClient>();

        /// <summary>
        /// Raised on a background thread for each block of text read from a client.
        /// </summary>
        public event EventHandler<Message> DataReceived;

        /// <summary>
        /// Listens on the given port of every local address.
        /// </summary>
        public void Start(int port)
        {
            TcpListener started = new TcpListener(IPAddress.Any, port);
            started.Start();
            this.listener = started;
            new Thread(() => this.Accept(started)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stops listening and closes the connected clients.
        /// </summary>
        public void Stop()
        {
            if (this.listener != null)
            {
                this.listener.Stop();
                this.listener = null;
            }

            lock (this.clients)
            {
                this.clients.ForEach(client => client.Close());
                this.clients.Clear();
            }
        }

        private void Accept(TcpListener started)
        {
            try
            {
                while (true)
                {
                    TcpClient client = started.AcceptTcpClient();
                    lock (this.clients)
                    {
                        this.clients.Add(client);
                    }

                    new Thread(() => this.Read(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stop closes the listener, which ends AcceptTcpClient.
            }
        }

        private void Read(TcpClient client)
        {
            byte[] buffer = new byte[4096];
            try
            {
                NetworkStream stream = client.GetStream();
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    this.DataReceived?.Invoke(this, new Message(Encoding.UTF8.GetString(buffer, 0, count)));
                }
            }
            catch (Exception ex) when (ex is System.IO.IOException || ex is ObjectDisposedException)
            {
                // The client went away or Stop closed it.
            }

            lock (this.clients)
            {
                this.clients.Remove(client);
            }

            client.Close();
        }
    }

    /// <summary>
    /// One block of text received from a client.
    /// </summary>
    public class Message
    {
        public Message(string messageString)
        {
            this.MessageString = messageString;
        }

        /// <summary>
        /// Gets the text received.
        /// </summary>
        public string MessageString { get; private set; }
    }
}
