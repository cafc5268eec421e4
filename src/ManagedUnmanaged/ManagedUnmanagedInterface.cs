/*
 * Turns engine events into line-feed-terminated text messages and sends them to clients of a pipe
 * server opened under the given name. Each notifier builds one message: a keyword, optionally
 * followed by ";"-separated fields, ended with MessageSeparator and passed to SendMessage.
 * NewBuffer also raises OnNewBufferReceived in this process after sending. Stop ends listening and
 * disposes the server. Messages from clients reach an empty handler and are ignored.
 */
using System;
using System.Runtime.InteropServices;

namespace ManagedUnmanaged
{
    /// <summary>
    /// Sends engine events to pipe clients as text. Fields are split by ";" and every message ends
    /// with MessageSeparator, a line feed, so clients can split a stream of messages on that
    /// character.
    /// </summary>
    public class ManagedUnmanagedInterface
    {
        AO.Utils.PipeSecureServer pipeServer;
        string MessageSeparator = "\n";
        public event NewBufferReceived OnNewBufferReceived;

        public ManagedUnmanagedInterface(string pipeName)
        {
            pipeServer = new AO.Utils.PipeSecureServer(pipeName);
            // Client input is routed to MessageReceivedFromPipeClients, whose body is empty, so
            // nothing a client sends has any effect.
            pipeServer.MessageReceived +=
                new AO.Utils.PipeServer.MessageReceivedDelegate(this.MessageReceivedFromPipeClients);
        }

        /// <summary>
        /// Marshalled as a one-byte boolean for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool NewBuffer()
        {
            // Clients get the message before local subscribers run, and the method returns true
            // whatever the subscribers do.
            pipeServer.SendMessage("NewBuffer" + this.MessageSeparator);
            if (null != OnNewBufferReceived)
                OnNewBufferReceived();

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Stop()
        {
            // Listening is turned off before Dispose releases the pipe server.
            pipeServer.ISListening = false;
            pipeServer.Dispose();

            return true;
        }

        public void CalibrationFinished()
        {
            pipeServer.SendMessage("CalibrationFinished" + this.MessageSeparator);
        }

        public void StopLocating()
        {
            pipeServer.SendMessage("StopLocating" + this.MessageSeparator);
        }

        public void DarkFrameFinished()
        {
            pipeServer.SendMessage("DarkFrameFinished" + this.MessageSeparator);
        }

        public void HotPixelMapFinished()
        {
            pipeServer.SendMessage("HotPixelMapFinished" + this.MessageSeparator);
        }

        private void MessageReceivedFromPipeClients(AO.Utils.PipeServer.Client cl, string message)
        {
        }

        /// <summary>
        /// Example: (2, 3, 10, null) sends "StatusMessage;2;3;10" and a line feed. A non-null buffer
        /// adds a fourth field after the maximum step.
        /// </summary>
        public unsafe void TrackingStatusChanged(int type, int step, int maxStep, SByte* extraInformation)
        {
            // A null buffer gives three fields. A non-null one is copied into a managed string up
            // to its terminating zero and then released.
            if (null == extraInformation)
                pipeServer.SendMessage("StatusMessage" + ";" + ((int)type).ToString() + ";" + 
                    ((int)step).ToString() + ";" + ((int)maxStep).ToString() +
                    this.MessageSeparator);
            else
            {
                pipeServer.SendMessage("StatusMessage" + ";" + ((int)type).ToString() + ";" +
                    ((int)step).ToString() + ";" + ((int)maxStep).ToString() + ";" +
                    new string(extraInformation) + this.MessageSeparator);
                // Calling this with a non-null buffer hands ownership of that buffer to this
                // method, so the caller must not use or free it afterwards.
                Module1.delete(extraInformation);
            }
        }

        public void ASCOMGuidePulseRequired(int direction, int duration)
        {
            // Example: (1, 500) sends "ASCOMPulse;1;500" followed by a line feed.
            pipeServer.SendMessage("ASCOMPulse" + ";" + ((int)direction).ToString() + ";" +
                ((int)duration).ToString() + this.MessageSeparator);
        }

        public void CameraGuidePulseRequired(int direction, int duration)
        {
            pipeServer.SendMessage("CameraPulse" + ";" + ((int)direction).ToString() + ";" +
                ((int)duration).ToString() + this.MessageSeparator);
        }

    }
}
