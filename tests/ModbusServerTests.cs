using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Transform;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Modbus TCP server of the RT program (Transform's Transformer over the NModbus stand-in),
    /// with the register map that the acquisition program's Program.Main builds: 64 floats per project DB, DB slot id at register
    /// 1024 (id - 1) + 1, read at protocol address 1024 (id - 1), high word first.
    /// </summary>
    public class ModbusServerTests : IDisposable
    {
        private readonly Transformer _trans = new Transformer();
        private readonly int _port;

        public ModbusServerTests()
        {
            var items = new List<XlsItem>();
            foreach (int id in new[] { 1, 2 })
                for (int j = 0; j < 64; j++)
                    items.Add(new XlsItem { ItemName = "DB" + id + ".AI" + (j + 1).ToString("00"), ItemType = ItemType.Float, RegIndex = 1024 * (id - 1) + 1 + j * 2 });
            _trans.InitDataSource(items, new List<XlsItem>());
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _trans.SetServerPara("127.0.0.1", _port);
            new Thread(_trans.StartModbusTcpSlave) { IsBackground = true }.Start();
            // A first answer means the slave listens with its data store, as RealDataCurve meets it.
            Read03(0, 2);
        }

        public void Dispose()
        {
            // The server thread sleeps for good; stop the slave the way a restart does.
            var slave = typeof(Transformer).GetField("_Slave", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_trans) as IDisposable;
            if (slave != null)
                slave.Dispose();
        }

        private byte[] Read03(int address, int count)
        {
            TcpClient client = null;
            for (int i = 0; client == null; i++)
            {
                try { client = new TcpClient("127.0.0.1", _port); }
                catch (SocketException) { if (i > 100) throw; Thread.Sleep(50); }
            }
            using (client)
            {
                NetworkStream s = client.GetStream();
                s.ReadTimeout = 5000;
                byte[] q = { 0x12, 0x34, 0, 0, 0, 6, 1, 3, (byte)(address >> 8), (byte)address, 0, (byte)count };
                s.Write(q, 0, q.Length);
                byte[] head = ReadN(s, 7);
                Assert.Equal(new byte[] { 0x12, 0x34, 0, 0 }, new[] { head[0], head[1], head[2], head[3] });
                Assert.Equal(1, head[6]);
                return ReadN(s, ((head[4] << 8) | head[5]) - 1);
            }
        }

        private static byte[] ReadN(NetworkStream s, int n)
        {
            byte[] b = new byte[n];
            for (int got = 0, k; got < n; got += k)
            {
                k = s.Read(b, got, n - got);
                Assert.True(k > 0, "connection closed");
            }
            return b;
        }

        [Fact]
        public void FloatIsServedAtItsSlotAddressHighWordFirst()
        {
            // As RealDataCurve's timer pushes values: parallel lists of "DBName.AInn" and values.
            _trans.DataSource_Changed(new List<string> { "DB2.AI03", "DB1.AI01" }, new List<decimal> { 1.5m, -2m });

            // DB2.AI03 is register 1024 + 1 + 4 = 1029, protocol address 1028; 1.5f is 3FC0 0000.
            Assert.Equal(new byte[] { 3, 4, 0x3F, 0xC0, 0x00, 0x00 }, Read03(1028, 2));
            // DB1.AI01 at address 0 (-2f is C000 0000), DB1.AI02 beside it still 0.
            Assert.Equal(new byte[] { 3, 8, 0xC0, 0x00, 0, 0, 0, 0, 0, 0 }, Read03(0, 4));
        }

        [Fact]
        public void ReadPastTheMapGetsException02()
        {
            // The map ends with DB2.AI64 at addresses 1024 + 126 and 1024 + 127.
            Assert.Equal(new byte[] { 3, 4, 0, 0, 0, 0 }, Read03(1024 + 126, 2));
            Assert.Equal(new byte[] { 0x83, 0x02 }, Read03(1024 + 127, 2));
        }
    }
}
