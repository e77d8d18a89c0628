// Part of the stand-in for the file-server service: the server end of the named pipe BackEnd
// connects to. Pipes have no message mode under Mono on Linux, so each message is framed as a
// 4-byte little-endian length and the text's UTF-8 bytes (as the client stand-in in
// stubs/InterProcessComm writes them). A request arrives as "<n>,<payload>", possibly split over
// several messages; each gets exactly one reply, which carries its "<n>," prefix when it holds a
// comma. Clients are accepted one after another, each served on its own thread.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace FileServerService
{
    internal class PipeServer
    {
        readonly string _pipeName;
        readonly Func<string, string> _handler;
        readonly Action<string> _log;

        internal PipeServer(string pipeName, Func<string, string> handler, Action<string> log)
        {
            _pipeName = pipeName;
            _handler = handler;
            _log = log;
        }

        internal void Start()
        {
            // The first server end exists before Start returns, so a client connecting once the
            // service reads Running finds it.
            NamedPipeServerStream first = NewServerEnd();
            var accept = new Thread(() => AcceptLoop(first)) { IsBackground = true, Name = "pipe accept" };
            accept.Start();
        }

        NamedPipeServerStream NewServerEnd()
        {
            return new NamedPipeServerStream(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                                             PipeTransmissionMode.Byte, PipeOptions.None);
        }

        void AcceptLoop(NamedPipeServerStream serverEnd)
        {
            while (true)
            {
                try
                {
                    serverEnd.WaitForConnection();
                    NamedPipeServerStream connected = serverEnd;
                    new Thread(() => Serve(connected)) { IsBackground = true, Name = "pipe client" }.Start();
                }
                catch (IOException e)
                {
                    _log("Pipe accept failed: " + e.Message);
                    serverEnd.Dispose();
                    Thread.Sleep(200);
                }
                serverEnd = NewServerEnd();
            }
        }

        void Serve(NamedPipeServerStream pipe)
        {
            using (pipe)
            {
                try
                {
                    while (true)
                    {
                        string request = ReadRequest(pipe);
                        if (request == null)
                        {
                            return;
                        }
                        string reply;
                        try
                        {
                            reply = _handler(request);
                        }
                        catch (Exception e)
                        {
                            _log("Command failed: " + e);
                            reply = "ERR:" + e.Message.Replace(",", ";");
                        }
                        if (reply.IndexOf(',') >= 0)
                        {
                            reply = reply.Length + "," + reply;
                        }
                        WriteFrame(pipe, reply);
                    }
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        /// <summary>One request: the payload after the "n," prefix, gathered over as many messages as needed; null at end of stream.</summary>
        static string ReadRequest(Stream pipe)
        {
            string first = ReadFrame(pipe);
            if (first == null)
            {
                return null;
            }
            int comma = first.IndexOf(',');
            int length;
            if (comma < 0 || !int.TryParse(first.Substring(0, comma), out length))
            {
                return first;
            }
            var payload = new StringBuilder(first.Substring(comma + 1));
            while (payload.Length < length)
            {
                string more = ReadFrame(pipe);
                if (more == null)
                {
                    return null;
                }
                payload.Append(more);
            }
            return payload.ToString(0, length);
        }

        static string ReadFrame(Stream pipe)
        {
            byte[] header = ReadExactly(pipe, 4);
            if (header == null)
            {
                return null;
            }
            int length = header[0] | (header[1] << 8) | (header[2] << 16) | (header[3] << 24);
            if (length < 0)
            {
                throw new IOException("Bad message length");
            }
            byte[] body = ReadExactly(pipe, length);
            if (body == null)
            {
                return null;
            }
            return Encoding.UTF8.GetString(body);
        }

        static void WriteFrame(Stream pipe, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            byte[] frame = new byte[4 + body.Length];
            frame[0] = (byte)body.Length;
            frame[1] = (byte)(body.Length >> 8);
            frame[2] = (byte)(body.Length >> 16);
            frame[3] = (byte)(body.Length >> 24);
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            pipe.Write(frame, 0, frame.Length);
            pipe.Flush();
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int read = stream.Read(buffer, done, count - done);
                if (read <= 0)
                {
                    return null;
                }
                done += read;
            }
            return buffer;
        }
    }
}
