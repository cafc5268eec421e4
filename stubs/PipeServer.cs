// Stand-in for the maker's AO.Utils pipe server: a named-pipe server on System.IO.Pipes that takes
// any number of clients, sends text to all of them and raises an event for each line one writes.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace AO.Utils
{
	public class PipeServer : IDisposable
	{
		/// <summary>
		/// One connected client: its end of the pipe.
		/// </summary>
		public class Client
		{
			internal Client(NamedPipeServerStream pipe)
			{
				Pipe = pipe;
			}

			public NamedPipeServerStream Pipe { get; }
		}

		public delegate void MessageReceivedDelegate(Client client, string message);
		public event MessageReceivedDelegate MessageReceived;

		private readonly string pipeName;
		private readonly object sync = new object();
		private readonly List<Client> clients = new List<Client>();
		private NamedPipeServerStream waiting;
		private bool listening = true;

		/// <summary>
		/// Starts listening at once, on a background thread.
		/// </summary>
		public PipeServer(string pipeName)
		{
			this.pipeName = pipeName;
			new Thread(Listen) { IsBackground = true }.Start();
		}

		/// <summary>
		/// True while clients are accepted; false stops accepting them.
		/// </summary>
		public bool ISListening
		{
			get { return listening; }
			set
			{
				lock (sync)
				{
					listening = value;
					if (!value && waiting != null)
					{
						waiting.Dispose();
					}
				}
			}
		}

		private void Listen()
		{
			while (true)
			{
				NamedPipeServerStream pipe;
				lock (sync)
				{
					if (!listening)
					{
						return;
					}
					pipe = waiting = new NamedPipeServerStream(pipeName, PipeDirection.InOut,
						NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
				}
				try
				{
					pipe.WaitForConnection();
				}
				catch (Exception e) when (e is IOException || e is ObjectDisposedException)
				{
					return;
				}
				Client client = new Client(pipe);
				lock (clients)
				{
					clients.Add(client);
				}
				new Thread(() => Read(client)) { IsBackground = true }.Start();
			}
		}

		/// <summary>
		/// Reads the client's lines until it writes no more; it stays a receiver until its pipe breaks.
		/// </summary>
		private void Read(Client client)
		{
			StreamReader reader = new StreamReader(client.Pipe, Encoding.UTF8);
			try
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					MessageReceived?.Invoke(client, line);
				}
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
			{
			}
		}

		private void Drop(Client client)
		{
			lock (clients)
			{
				clients.Remove(client);
			}
			if (client.Pipe.IsConnected)
			{
				client.Pipe.Disconnect();
			}
			client.Pipe.Dispose();
		}

		/// <summary>
		/// Writes the text as it is to every connected client and drops those whose pipe has broken.
		/// </summary>
		public void SendMessage(string message)
		{
			byte[] data = Encoding.UTF8.GetBytes(message);
			lock (clients)
			{
				foreach (Client client in clients.ToArray())
				{
					try
					{
						client.Pipe.Write(data, 0, data.Length);
						client.Pipe.Flush();
					}
					catch (Exception e) when (e is IOException || e is ObjectDisposedException)
					{
						Drop(client);
					}
				}
			}
		}

		public void Dispose()
		{
			ISListening = false;
			lock (clients)
			{
				foreach (Client client in clients.ToArray())
				{
					Drop(client);
				}
			}
		}
	}
}
