/*
 * Tests that ManagedUnmanagedInterface turns each engine event into one text message ending in a
 * line feed on its named pipe, for one client and for two at once. Each test uses a fresh pipe
 * name and connects PipeText clients that gather the text on background threads. It then calls
 * Handshake, because a message sent before the server has taken a client is lost. Only after that
 * are the events under test raised and the text compared.
 */
using System;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ManagedUnmanaged;
using Xunit;

public unsafe class PipeEventsTests
{
    /// <summary>
    /// A fresh GUID for each test keeps tests running in parallel off each other's pipes.
    /// </summary>
    static string NewPipeName()
    {
        return "aoevents-" + Guid.NewGuid().ToString("N");
    }

    /// <summary>
    /// Repeats a first message until every client has read it, so the server has taken them all.
    /// </summary>
    static int Handshake(Action send, string message, params PipeText[] clients)
    {
        int sent = 0;
        // Stops after 100 sends, about five seconds at 50 ms each, so a server that never takes a
        // client fails the asserts instead of hanging.
        while (Array.Exists(clients, c => !c.Text.Contains(message)) && sent < 100)
        {
            send();
            sent++;
            System.Threading.SpinWait.SpinUntil(() => Array.TrueForAll(clients, c => c.Text.Contains(message)), 50);
        }
        return sent;
    }

    [Fact]
    public void EngineEventsReachThePipeClientAsText()
    {
        string pipeName = NewPipeName();
        ManagedUnmanagedInterface events = new ManagedUnmanagedInterface(pipeName);
        int raised = 0;
        events.OnNewBufferReceived += () => raised++;
        PipeText client = new PipeText(pipeName);

        int sent = Handshake(() => events.NewBuffer(), "NewBuffer\n", client);
        // Each send raises OnNewBufferReceived once, so the count matches even for sends that no
        // client saw.
        Assert.Equal(sent, raised);

        events.CalibrationFinished();
        events.TrackingStatusChanged(2, 3, 10, null);
        events.TrackingStatusChanged(1, 5, 9, (sbyte*)Marshal.StringToHGlobalAnsi("star lost"));
        events.ASCOMGuidePulseRequired(0, 250);
        events.CameraGuidePulseRequired(2, 100);
        // Each message ends with a line feed, so a client splits the stream into whole messages.
        const string expected = "CalibrationFinished\nStatusMessage;2;3;10\nStatusMessage;1;5;9;star lost\nASCOMPulse;0;250\nCameraPulse;2;100\n";
        Assert.True(client.WaitFor(expected), client.Text);
        Assert.Matches("^(NewBuffer\n)+" + Regex.Escape(expected) + "$", client.Text);

        events.Stop();
        Assert.Throws<TimeoutException>(() => new NamedPipeClientStream(".", pipeName).Connect(300));
    }

    [Fact]
    public void TwoClientsAtOnceBothReceiveAMessage()
    {
        string pipeName = NewPipeName();
        ManagedUnmanagedInterface events = new ManagedUnmanagedInterface(pipeName);
        PipeText first = new PipeText(pipeName);
        PipeText second = new PipeText(pipeName);
        Handshake(events.StopLocating, "StopLocating\n", first, second);

        events.DarkFrameFinished();
        Assert.True(first.WaitFor("DarkFrameFinished\n"), first.Text);
        Assert.True(second.WaitFor("DarkFrameFinished\n"), second.Text);
        events.Stop();
    }
}
