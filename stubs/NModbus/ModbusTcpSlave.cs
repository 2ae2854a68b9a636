// Stand-in for the NModbus library in this project (NModbus is not served here), written from its
// callers in src/Transform: only ModbusTcpSlave.CreateTcp(unitId, listener), ModbusSlave.DataStore,
// Listen(), Dispose() and Transport.Dispose().
// A Modbus TCP slave: MBAP header (transaction id, protocol 0, length, unit id) then the PDU.
// Function 03 (read holding registers) is answered from DataStore.HoldingRegisters; a count
// outside 1..125 gets exception 03, a range past the last register exception 02, any other
// function exception 01. The reply echoes the request's transaction and unit id; every unit id is
// answered. Listen() returns at once: one thread accepts, and each client is served on its own
// thread. Disposing the transport stops the listener and closes every client connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Modbus.Data;

namespace Modbus.Device
{
    /// <summary>The connections of a TCP slave: its listener and the clients it accepted.</summary>
    public class ModbusTransport : IDisposable
    {
        private readonly TcpListener _listener;
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private bool _disposed;

        internal ModbusTransport(TcpListener listener)
        {
            _listener = listener;
        }

        internal TcpListener Listener { get { return _listener; } }

        internal bool IsDisposed { get { lock (_clients) return _disposed; } }

        internal bool Add(TcpClient client)
        {
            lock (_clients)
            {
                if (_disposed)
                    return false;
                _clients.Add(client);
                return true;
            }
        }

        internal void Remove(TcpClient client)
        {
            lock (_clients)
                _clients.Remove(client);
        }

        public void Dispose()
        {
            TcpClient[] clients;
            lock (_clients)
            {
                if (_disposed)
                    return;
                _disposed = true;
                clients = _clients.ToArray();
                _clients.Clear();
            }
            try { _listener.Stop(); } catch (SocketException) { }
            foreach (TcpClient c in clients)
                c.Close();
        }
    }

    public abstract class ModbusSlave : IDisposable
    {
        internal ModbusSlave(byte unitId, ModbusTransport transport)
        {
            UnitId = unitId;
            Transport = transport;
        }

        internal byte UnitId { get; private set; }

        public DataStore DataStore { get; set; }

        public ModbusTransport Transport { get; private set; }

        public abstract void Listen();

        public void Dispose()
        {
            Transport.Dispose();
        }

        /// <summary>The reply PDU (function code first) for a request PDU.</summary>
        internal byte[] ApplyRequest(byte[] pdu)
        {
            byte function = pdu[0];
            if (function != 3)
                return new byte[] { (byte)(function | 0x80), 1 };
            if (pdu.Length != 5)
                return new byte[] { 0x83, 3 };
            int start = (pdu[1] << 8) | pdu[2];
            int count = (pdu[3] << 8) | pdu[4];
            if (count < 1 || count > 125)
                return new byte[] { 0x83, 3 };
            DataStore store = DataStore;
            ushort[] values;
            if (store == null || !store.HoldingRegisters.TryRead(start, count, out values))
                return new byte[] { 0x83, 2 };
            byte[] reply = new byte[2 + 2 * count];
            reply[0] = 3;
            reply[1] = (byte)(2 * count);
            for (int i = 0; i < count; i++)
            {
                reply[2 + 2 * i] = (byte)(values[i] >> 8);
                reply[3 + 2 * i] = (byte)values[i];
            }
            return reply;
        }
    }

    public class ModbusTcpSlave : ModbusSlave
    {
        private int _listening;

        private ModbusTcpSlave(byte unitId, TcpListener listener)
            : base(unitId, new ModbusTransport(listener))
        {
        }

        /// <summary>A slave on a listener that the caller has already started.</summary>
        public static ModbusTcpSlave CreateTcp(byte unitId, TcpListener tcpListener)
        {
            if (tcpListener == null)
                throw new ArgumentNullException("tcpListener");
            return new ModbusTcpSlave(unitId, tcpListener);
        }

        public override void Listen()
        {
            if (Interlocked.Exchange(ref _listening, 1) == 1)
                return;
            Thread accept = new Thread(AcceptLoop);
            accept.Name = "ModbusTcpSlave accept";
            accept.IsBackground = true;
            accept.Start();
        }

        private void AcceptLoop()
        {
            while (!Transport.IsDisposed)
            {
                TcpClient client;
                try
                {
                    client = Transport.Listener.AcceptTcpClient();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                if (!Transport.Add(client))
                {
                    client.Close();
                    return;
                }
                Thread serve = new Thread(() => Serve(client));
                serve.Name = "ModbusTcpSlave client";
                serve.IsBackground = true;
                serve.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                byte[] head = new byte[7];
                while (!Transport.IsDisposed && ReadAll(stream, head))
                {
                    int protocol = (head[2] << 8) | head[3];
                    int length = (head[4] << 8) | head[5];
                    if (protocol != 0 || length < 2 || length > 254)
                        break;
                    byte[] pdu = new byte[length - 1];
                    if (!ReadAll(stream, pdu))
                        break;
                    byte[] reply = ApplyRequest(pdu);
                    byte[] frame = new byte[7 + reply.Length];
                    frame[0] = head[0];
                    frame[1] = head[1];
                    frame[4] = (byte)((reply.Length + 1) >> 8);
                    frame[5] = (byte)(reply.Length + 1);
                    frame[6] = head[6];
                    Array.Copy(reply, 0, frame, 7, reply.Length);
                    stream.Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
            {
            }
            finally
            {
                Transport.Remove(client);
                client.Close();
            }
        }

        private static bool ReadAll(Stream stream, byte[] buffer)
        {
            int got = 0;
            while (got < buffer.Length)
            {
                int n = stream.Read(buffer, got, buffer.Length - got);
                if (n <= 0)
                    return false;
                got += n;
            }
            return true;
        }
    }
}
