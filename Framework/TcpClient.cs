/*
 * Runs one TCP connection on a background thread that connects, calls onConnected, then loops on
 * Receive and hands on whole frames. Send runs on the caller's thread over the same socket.
 * Disconnect and the receive thread share the volatile _closed flag, which stops callbacks and
 * error reports once set.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace Framework
{
    /// <summary>
    /// TCP connection on a receive thread. Send writes the given bytes as they are (the caller
    /// frames them). Received bytes are cut into [int16 length][length bytes] frames,
    /// little-endian, and each frame's payload ([id][body]) goes to onReceive on the receive
    /// thread. Errors go to onException, except after Disconnect.
    /// </summary>
    public class TcpClient
    {
        private Action<Exception> _onException;
        private Socket _socket;
        private volatile bool _closed;

        public TcpClient(Action<Exception> onException)
        {
            _onException = onException;
        }

        public void Connect(string ip, int port, Action<byte[], int> onReceive, Action onConnected)
        {
            _socket = new Socket(SocketType.Stream, ProtocolType.Tcp);
            var thread = new Thread(() => Run(ip, port, onReceive, onConnected));
            thread.IsBackground = true;
            thread.Start();
        }

        private void Run(string ip, int port, Action<byte[], int> onReceive, Action onConnected)
        {
            try
            {
                _socket.Connect(ip, port);
                // A Disconnect during the blocking connect ends the thread without calling
                // onConnected.
                if (_closed)
                    return;
                onConnected();
                // The length is read as unsigned, at most 65535, so this buffer always fits one
                // whole frame with its 2-byte header.
                var buffer = new byte[2 + ushort.MaxValue];
                // One array is reused for every frame, so onReceive must copy any bytes it keeps;
                // only the first length bytes are valid.
                var frame = new byte[ushort.MaxValue];
                int count = 0;
                while (true)
                {
                    int n = _socket.Receive(buffer, count, buffer.Length - count, SocketFlags.None);
                    // Zero bytes means the peer closed, which is reported like a reset.
                    if (n == 0)
                        throw new SocketException((int)SocketError.ConnectionReset);
                    count += n;
                    int pos = 0;
                    while (count - pos >= 2)
                    {
                        // Little-endian: header bytes 0x05 0x01 give 5 + 256 = 261.
                        int length = buffer[pos] | buffer[pos + 1] << 8;
                        // A partial frame waits until more bytes arrive.
                        if (count - pos - 2 < length)
                            break;
                        Buffer.BlockCopy(buffer, pos + 2, frame, 0, length);
                        pos += 2 + length;
                        if (_closed)
                            return;
                        onReceive(frame, length);
                    }
                    // Unread bytes move to the front so the next Receive appends after them.
                    Buffer.BlockCopy(buffer, pos, buffer, 0, count - pos);
                    count -= pos;
                }
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        public void Send(byte[] buffer, int offset, int count)
        {
            try
            {
                _socket.Send(buffer, offset, count, SocketFlags.None);
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        public void Disconnect()
        {
            // Set before closing, so the exception the closed socket raises in Receive is not
            // reported.
            _closed = true;
            if (_socket != null)
                _socket.Close();
        }

        private void Report(Exception e)
        {
            if (!_closed)
                _onException(e);
        }
    }
}
