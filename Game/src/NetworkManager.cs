/*
 * Owns one TCP connection and frames outgoing protobuf messages with a length and a proto id.
 * Incoming data arrives through OnReceive, which parses each message by reflection into a
 * concurrent queue. Update then drains that queue and dispatches each message to the delegates
 * registered for its type. Socket errors are only stored by OnException and handled in Update,
 * which disconnects and notifies ModelLogin; the connect callback is likewise run from Update.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Reflection;
using Framework;
using Google.Protobuf;
using UnityEngine;

public class NetworkManager : SingletonBehaviour<NetworkManager>
{
    public enum ENetworkState
    {
        Disconnect = 0,
        Connecting = 1,
        Connected = 2,
    }

    public ENetworkState networkState { get; private set; }

    private const int SEND_BUFFER_CAPACITY = 4096;

    private MemoryStream _ms = new MemoryStream(SEND_BUFFER_CAPACITY);
    private Framework.TcpClient _tcpClient = null;

    private Action _onConnected = null;
    private Exception _exception = null;
    private string _ip;
    private int _port;

    /// <summary>
    /// Maps each message type to a combined Action of that type, stored as object; the value
    /// becomes null when every handler has been unregistered.
    /// </summary>
    private Dictionary<Type, object> _handlerDict = new Dictionary<Type, object>();
    private ConcurrentQueue<IMessage> _msgQueue = new ConcurrentQueue<IMessage>();

    private float _connectTime = 0f;

    public Action<Type> onSendMsg;
    public Action<Type> onReceiveMsg;

    public void Connect(string ip, int port, Action onConnected = null)
    {
        // Only a disconnected manager starts a connection; a call while connecting or connected is
        // ignored.
        if (networkState != ENetworkState.Disconnect) return;
        _ip = ip;
        _port = port;
        networkState = ENetworkState.Connecting;
        _onConnected = onConnected;
        _tcpClient = new Framework.TcpClient(OnException);
        _tcpClient.Connect(ip, port, OnReceive, OnConnected);
        _connectTime = 0f;
        Debug.LogFormat("connecting {0}", _ip);
    }

    private void OnException(Exception e)
    {
        _exception = e;
    }

    private void DealException()
    {
        if (_exception == null) return;
        Disconnect();
        Debug.LogErrorFormat("net error {0}", _exception);
        SingletonTemplate<ModelLogin>.inst.OnNetDisconnect(_ip, _port);
        _exception = null;
    }

    public void Send(IMessage msg)
    {
        try
        {
            if (networkState != ENetworkState.Connected)
            {
                throw new Exception("网络未连接, 不能发送消息");
            }

            // Frame layout is a little-endian 16-bit length that counts the body plus the 2-byte
            // proto id, then the id, then the body. For example, a 10-byte body gives len 12 and a
            // 14-byte frame.
            short len = (short)msg.CalculateSize();
            ushort protoID = ProtoId.GetProtoId(msg.GetType());
            len += 2; // 把 PROTO ID 本身的大小加上

            // The send buffer is reused: when the frame does not fit in the rest of the 4096-byte
            // capacity, writing restarts at 0. For example, at Position 4090 a 14-byte frame
            // rewinds.
            if (len + 2 > _ms.Capacity - _ms.Position)
            {
                _ms.Position = 0;
            }

            int offset = (int)_ms.Position;
            WriteInt16(len);
            WriteInt16((short)protoID);
            msg.WriteTo(_ms);
            _tcpClient.Send(_ms.GetBuffer(), offset, (int)(_ms.Position - offset));
            onSendMsg?.Invoke(msg.GetType());
        }
        catch (SocketException socketException)
        {
            // Failures, including sending while not connected, go to OnException, so the
            // connection is torn down on a later Update rather than here.
            OnException(socketException);
        }
        catch (Exception exception)
        {
            OnException(exception);
        }
    }

    public void Disconnect()
    {
        Debug.LogFormat("Disconnect {0}", _ip);
        _tcpClient?.Disconnect();
        networkState = ENetworkState.Disconnect;
        _tcpClient = null;
        _onConnected = null;
    }

    public void RegisterMessageHandler<T>(Action<T> handler) where T : IMessage
    {
        Type msgType = typeof(T);
        if (_handlerDict.TryGetValue(msgType, out var del))
        {
            // Handlers for the same type are combined into one multicast delegate.
            var t = del as Action<T>;
            t += handler;
            _handlerDict[msgType] = t;
        }
        else
            _handlerDict.Add(msgType, handler);
    }

    public void UnregisterMessagehandler<T>(Action<T> handler) where T : IMessage
    {
        Type msgType = typeof(T);
        if (_handlerDict.TryGetValue(msgType, out object del))
        {
            var t = del as Action<T>;
            t -= handler;
            _handlerDict[msgType] = t;
        }
    }

    private void OnConnected()
    {
        networkState = ENetworkState.Connected;
    }

    private void WriteInt16(short value)
    {
        _ms.WriteByte((byte)(value & 0xFF));
        _ms.WriteByte((byte)((value >> 8) & 0xFF));
    }

    private void OnReceive(byte[] bytes, int length)
    {
        try
        {
            if (length < 2)
            {
                throw new Exception("网络消息错误");
            }

            // Bytes 0 and 1 hold the proto id, which BitConverter reads in the machine's byte
            // order. The static Parser property of the mapped type parses the rest, from offset 2
            // for length - 2 bytes.
            Type protoType = ProtoId.GetProtoType(BitConverter.ToUInt16(bytes, 0));
            object msgParser = protoType.GetProperty("Parser", BindingFlags.Static | BindingFlags.Public).GetGetMethod().Invoke(null, null);
            var msg = msgParser.GetType().GetMethod("ParseFrom", new Type[] { typeof(byte[]), typeof(int), typeof(int) }).Invoke(msgParser, new object[] { bytes, 2, length - 2 }) as IMessage;
            _msgQueue.Enqueue(msg);
        }
        catch (Exception e)
        {
            // A bad message is logged and dropped; it does not trigger the exception path that
            // disconnects.
            Debug.LogError(e.Message);
        }
    }

    private void Update()
    {
        if (_onConnected != null && networkState == ENetworkState.Connected)
        {
            _onConnected();
            _onConnected = null;
            Debug.LogFormat("connected {0}", _ip);
        }

        if (networkState == ENetworkState.Connecting)
        {
            _connectTime += Time.deltaTime;
            // After 5 seconds still connecting, a timed-out SocketException is stored and handled
            // by the check below in the same frame.
            if (_connectTime >= 5f)
            {
                _exception = new SocketException((int)SocketError.TimedOut);
            }
        }

        if (_exception != null)
        {
            DealException();
        }

        while (_msgQueue.TryDequeue(out IMessage msg))
        {
            Type msgType = msg.GetType();
            onReceiveMsg?.Invoke(msgType);
            if (_handlerDict.TryGetValue(msgType, out object handler))
            {
                // A null entry is left when the last handler is unregistered. It is removed here,
                // so a later message of that type takes the unhandled-message branch.
                if (handler == null)
                {
                    Debug.LogWarningFormat("未监听的网络消息 {0}", msgType);
                    _handlerDict.Remove(msgType);
                }
                else
                {
                    // The stored object is an Action of the message's runtime type, so its Invoke
                    // method is found by reflection.
                    handler.GetType().GetMethod("Invoke", new Type[] { msgType }).Invoke(handler, new object[] { msg });
                }
            }
            else
            {
                Debug.LogWarningFormat("未监听的网络消息 {0}", msgType);
            }
        }
    }

    private void OnApplicationQuit()
    {
        if (networkState == ENetworkState.Connected)
        {
            Disconnect();
        }
    }

}
