// Stand-in for the maker's AO.Rotator library: serves the rotator's named pipe and turns each
// "Name;Value" line that a client writes into an AORotatorMessage.
using System;
using AO.Utils;

namespace AO.Rotator
{
	public class AORotatorServer : IDisposable
	{
		public delegate void MessageReceivedDelegate(PipeSecureServer.Client client, AORotatorMessage message);
		public event MessageReceivedDelegate MessageReceived;

		private readonly PipeSecureServer server;

		public AORotatorServer(string pipeName)
		{
			server = new PipeSecureServer(pipeName);
			server.MessageReceived += (client, line) => MessageReceived?.Invoke(client, new AORotatorMessage(line));
		}

		/// <summary>
		/// Stops listening and closes the pipe.
		/// </summary>
		public void Stop()
		{
			server.Dispose();
		}

		public void Dispose()
		{
			Stop();
		}
	}
}
