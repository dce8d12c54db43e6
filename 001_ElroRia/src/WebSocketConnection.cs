/*
 * Implements the socket connection contract over a WebGL WebSocket plugin, exchanging data through
 * StateObject buffers. Connect starts a coroutine that opens the socket, then sets Status to
 * CONNECTED or stores a ConnectionError. PollConnection must run regularly. It pulls at most one
 * pending message into the msg field; once the socket reports it is not connected, it drops the
 * socket and raises OnDisconnectedHandler. Receive copies the held message into the receive buffer
 * and clears msg, so polling and receiving alternate one message at a time.
 */
using System;
using Core.Net;
using UnityEngine;
using System.Collections;
using ElroRia.Hellraiser.Helpers.Utils;
using WebGL.Plugins.WebSocket;

public class WebSocketConnection : IDisposable, ISocketConnection
{
    public event OnDisconnectedHandler OnDisconnectedHandler;

	WebGL.Plugins.WebSocket.IWebSocket ws = null;

    private ConnectionError error = null;

    public ConnectionError ConnectionError
    {
        get { return error; }
        set { error = value; }
    }

    public NetworkStatus Status { get; set; }

    ////////////////////////////////////

    private void ResizeBufferSize(StateObject receiveState, int availableBytes)
    {
        // The buffer grows only when the message would overrun it. For example, a 10-byte buffer
        // with Offset 6 and 8 incoming bytes becomes 14 bytes, with the old contents kept at the
        // start.
        if (receiveState.Buffer.Length < availableBytes + receiveState.Offset)
        {
            int newBufferSize = availableBytes + receiveState.Offset;
            byte[] newBuffer = new byte[newBufferSize];
            receiveState.Buffer.CopyTo(newBuffer, 0);
            receiveState.Buffer = newBuffer;
        }
    }
    ////////////////////////////////////

    byte[] msg = null;

    public void Connect(string protocol, string host, int port)
    {
        this.Status = NetworkStatus.CONNECTING;

        // web url
        var wsURL = new Uri(protocol + "://" + host + ":" + port);
        this.ws = new WebSocket(wsURL);
        // Status stays CONNECTING until the coroutine finishes and OnConnectFinished runs.
        CoroutineHelper.StartCoroutine(this.ConnectAndFinish(), ECoroutineGroup.LEBA_THREAD);
    }

    private IEnumerator ConnectAndFinish()
    {
        yield return this.ws.Connect();
        this.OnConnectFinished();
    }
    private void OnConnectFinished()
    {
        // A null or empty Error string counts as a successful connection.
        if (string.IsNullOrEmpty(this.ws.Error))
        {
            this.Status = NetworkStatus.CONNECTED;
        }
        else
        {
            this.error = new ConnectionError(SocketConnectionErrors.SOCKET_ERROR, this.ws.Error);
            this.Status = NetworkStatus.DISCONNECTED;
        }
    }
    private void OnSocketClosedConnection()
    {
        // Clearing the socket makes later Send, Receive and PollConnection calls return without
        // doing anything.
        this.ws = null;
        this.Status = NetworkStatus.DISCONNECTED;
        if (OnDisconnectedHandler != null) OnDisconnectedHandler();
    }

    public void Disconnect(bool terminateWithoutMercy = false)
    {
        // Status changes at once, so Send and Receive stop before the close completes. The socket
        // itself stays until PollConnection sees it closed and raises the disconnect event.
        Status = NetworkStatus.DISCONNECTED;
        if (ws != null)
        {
            ws.Close();
        }
    }

    public void Send(StateObject sendState)
    {
        if (ws == null)
        {
            return;
        }

        if (Status == NetworkStatus.CONNECTED)
        {
            // Copies the pending bytes starting at Offset into a new array. For example, Offset 4
            // and TotalBytesCount 20 sends bytes 4 to 23; LastBytesCount then becomes 20 and
            // TotalBytesCount drops to 0.
            byte[] buf = new byte[sendState.TotalBytesCount];
            Array.Copy(sendState.Buffer, sendState.Offset, buf, 0, sendState.TotalBytesCount);
            this.ws.Send(buf);
            sendState.LastBytesCount = buf.Length;

            sendState.TotalBytesCount -= sendState.LastBytesCount;
        }
    }

    public void Receive(StateObject receiveState)
    {
        if (ws == null)
        {
            return;
        }

        // Nothing is delivered until PollConnection has stored a message.
        if (Status == NetworkStatus.CONNECTED && msg != null)
        {
            ResizeBufferSize(receiveState, msg.Length);
            receiveState.LastBytesCount = msg.Length;
            msg.CopyTo(receiveState.Buffer, receiveState.Offset);
            receiveState.TotalBytesCount += receiveState.LastBytesCount;
            msg = null;
        }
    }

    public void PollConnection()
    {
        if (this.ws != null)
        {
            if (this.ws.IsConnected)
            {
                // A held message is not replaced until Receive consumes it, so pending data is
                // never overwritten.
                if (this.msg == null)
                {
                    this.msg = this.ws.Recv();
                }
            }
            else
            {
                this.OnSocketClosedConnection();
            }
        }
    }
    public void Dispose()
    {
        try
        {
            if (ws != null)
            {
                ws.Close();
            }
        }
        finally
        {
            // The socket reference is cleared even if Close throws.
            ws = null;
        }
    }
}
