using System.IO.Pipes;
using System.Text;
using System.Threading;

/// <summary>
/// A pipe client that collects, on a background thread, all the text the server sends it.
/// </summary>
sealed class PipeText
{
    readonly StringBuilder text = new StringBuilder();
    public readonly NamedPipeClientStream Client;

    public PipeText(string pipeName)
    {
        Client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
        Client.Connect(5000);
        new Thread(() =>
        {
            byte[] buffer = new byte[256];
            int n;
            while ((n = Client.Read(buffer, 0, buffer.Length)) > 0)
                lock (text) text.Append(Encoding.UTF8.GetString(buffer, 0, n));
        }) { IsBackground = true }.Start();
    }

    public string Text
    {
        get { lock (text) return text.ToString(); }
    }

    /// <summary>
    /// Waits up to five seconds for the text to end with the given one.
    /// </summary>
    public bool WaitFor(string end)
    {
        return SpinWait.SpinUntil(() => Text.EndsWith(end), 5000);
    }
}
