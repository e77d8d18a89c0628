// Stands in for the named-pipe client of the AppModule.InterProcessComm library
// (ClientPipeConnection): a client over System.IO.Pipes. Pipes have no message mode under Mono on
// Linux, so every message is framed here as a 4-byte little-endian length followed by the text's
// UTF-8 bytes; one Write sends one frame and one Read returns one frame.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using AppModule.InterProcessComm;

namespace FileServerFrontEnd.NamedPipes
{
    public class ClientPipeConnection : IInterProcessConnection
    {
        /// <summary>How long Connect waits for the server end to accept.</summary>
        const int ConnectTimeoutMs = 30000;

        readonly string _pipeName;
        NamedPipeClientStream _pipe;

        public ClientPipeConnection(string pipeName)
        {
            _pipeName = pipeName;
        }

        public void Connect()
        {
            var pipe = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut, PipeOptions.None);
            try
            {
                pipe.Connect(ConnectTimeoutMs);
            }
            catch
            {
                pipe.Dispose();
                throw;
            }
            _pipe = pipe;
        }

        public void Write(string text)
        {
            Stream pipe = ConnectedPipe();
            byte[] body = Encoding.UTF8.GetBytes(text ?? "");
            byte[] frame = new byte[4 + body.Length];
            frame[0] = (byte)body.Length;
            frame[1] = (byte)(body.Length >> 8);
            frame[2] = (byte)(body.Length >> 16);
            frame[3] = (byte)(body.Length >> 24);
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            pipe.Write(frame, 0, frame.Length);
            pipe.Flush();
        }

        public string Read()
        {
            Stream pipe = ConnectedPipe();
            byte[] header = ReadExactly(pipe, 4);
            int length = header[0] | (header[1] << 8) | (header[2] << 16) | (header[3] << 24);
            if (length < 0)
            {
                throw new IOException("Bad message length on pipe " + _pipeName);
            }
            return Encoding.UTF8.GetString(ReadExactly(pipe, length));
        }

        Stream ConnectedPipe()
        {
            if (_pipe == null || !_pipe.IsConnected)
            {
                throw new IOException("Pipe " + _pipeName + " is not connected");
            }
            return _pipe;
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
                    throw new EndOfStreamException("Pipe closed by the other end");
                }
                done += read;
            }
            return buffer;
        }
    }
}
