// Drives the engine library as its front-end program would: engine events to a pipe client, the
// rotator directly and through its pipe, and the guide log as XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using ManagedUnmanaged;
using SteadyStarEngine;

/// <summary>
/// Unsafe because Main passes raw pointers: a native ANSI string cast to sbyte* and the address of
/// a local LSIAOCom.
/// </summary>
unsafe class Program
{
    static void Main()
    {
        // 1. Engine events reach a pipe client as text.
        ManagedUnmanagedInterface events = new ManagedUnmanagedInterface("steadystar-events");
        // The name must match the one given to ManagedUnmanagedInterface above. Connect throws a
        // TimeoutException if no server takes the client within five seconds.
        NamedPipeClientStream eventClient = new NamedPipeClientStream(".", "steadystar-events", PipeDirection.In);
        eventClient.Connect(5000);
        StringBuilder read = new StringBuilder();
        // Read returns 0 once the server closes its end, which ends the loop, and reader.Join
        // below waits for that. Append runs under the lock because the main thread polls the
        // length through ReadLength at the same time.
        Thread reader = new Thread(() =>
        {
            byte[] buffer = new byte[256];
            int n;
            while ((n = eventClient.Read(buffer, 0, buffer.Length)) > 0)
                lock (read) read.Append(Encoding.UTF8.GetString(buffer, 0, n));
        });
        reader.Start();
        // Until the server has taken the client, a message reaches nobody: repeat the first one.
        while (ReadLength(read) == 0)
        {
            // Each pass sends another NewBuffer message, so the text read may begin with several
            // of them before the messages that follow.
            events.NewBuffer();
            Thread.Sleep(50);
        }
        // A null message pointer gives "StatusMessage;2;3;10" with no fourth field. The next call
        // adds ";star lost" as a fourth field.
        events.TrackingStatusChanged(2, 3, 10, null);
        events.TrackingStatusChanged(1, 5, 9, (sbyte*)Marshal.StringToHGlobalAnsi("star lost"));
        events.ASCOMGuidePulseRequired(0, 250);
        events.Stop();
        reader.Join();
        // No lock is needed here because the reader thread has finished by this point.
        Console.WriteLine("Event client read: " + read);

        // 2. The rotator, through its pipe and directly.
        LSIAOCom com = default;
        // The engine keeps the address of com, a local on this stack frame, so every rotator call
        // must come before Main returns.
        RotatorEngine rotator = new RotatorEngine(&com);
        // Every rotator handler sets this event, so send can block until the engine has raised
        // something for the line. WaitOne gives up silently after five seconds.
        AutoResetEvent raised = new AutoResetEvent(false);
        rotator.RotatorMoved += step => { Console.WriteLine("RotatorMoved: step " + step); raised.Set(); };
        rotator.RotatorHalt += step => { Console.WriteLine("RotatorHalt: step " + step); raised.Set(); };
        rotator.RotatorReverse += reversed => { Console.WriteLine("RotatorReverse: " + reversed); raised.Set(); };
        rotator.RotatorZero += step => { Console.WriteLine("RotatorZero: step " + step); raised.Set(); };
        rotator.RotatorMaxAngle += angle => { Console.WriteLine("RotatorMaxAngle: " + angle); raised.Set(); };
        rotator.RotatorSpeedChange += speed => { Console.WriteLine("RotatorSpeedChange: " + speed); raised.Set(); };
        rotator.Start("steadystar-rotator");
        NamedPipeClientStream rotatorClient = new NamedPipeClientStream(".", "steadystar-rotator", PipeDirection.Out);
        rotatorClient.Connect(5000);
        // AutoFlush pushes each WriteLine into the pipe at once, and the server reads the pipe
        // line by line.
        StreamWriter commands = new StreamWriter(rotatorClient) { AutoFlush = true };
        Action<string> send = line =>
        {
            Console.WriteLine("Pipe client sends " + line);
            commands.WriteLine(line);
            raised.WaitOne(5000);
        };

        // The amplitude is sent before the move so that the 180 degree window covers 90 degrees.
        send("MaxAngle;180");
        send("MoveAbsolut;90");
        // RotatorMoved is raised as soon as the move is commanded while the motor is still
        // turning, so the position is read only after IsMoving turns false.
        while (rotator.IsMoving())
            Thread.Sleep(50);
        Console.WriteLine("Position: " + rotator.GetPosition());
        rotator.Move(-30f);
        Thread.Sleep(100);
        rotator.Halt();
        Console.WriteLine("Position after the halt: " + rotator.GetPosition());
        // Reverse mirrors the angle to (360 - p) % 360, so 90 degrees reads as 270.
        send("Reverse;1");
        Console.WriteLine("Position reversed: " + rotator.GetPosition());
        // RotSetZero makes the current position read as the given angle, here 0.
        send("Zero;0");
        Console.WriteLine("Position after the zero: " + rotator.GetPosition());
        // After Stop nothing listens on the rotator's pipe name, so a new client's Connect times
        // out.
        rotator.Stop();

        // 3. The guide log as XML.
        List<GuideLogSer> log = new List<GuideLogSer> { new GuideLogSer(0, 0.5f, -0.25f, 1.2f, -0.6f), new GuideLogSer(1, 0.1f, 0.2f, 0.3f, 0.4f) };
        new XmlSerializer(typeof(List<GuideLogSer>)).Serialize(Console.Out, log);
        Console.WriteLine();
    }

    /// <summary>
    /// Takes the same lock as the reader thread's Append, so the length is never read while an
    /// append is midway.
    /// </summary>
    static int ReadLength(StringBuilder read)
    {
        lock (read) return read.Length;
    }
}
