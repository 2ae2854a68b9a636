/*
 * Builds in-memory register and coil tables from configuration rows and serves them through a
 * Modbus TCP slave. InitDataSource turns rows into typed items and pads address gaps with blank
 * placeholders, so each list runs contiguously from address 1. StartModbusTcpSlave seeds the
 * slave's data store by flattening those lists in order, so SetServerPara and InitDataSource come
 * first. DataSource_Changed later updates items by name and, once a slave exists, writes the new
 * words into its holding registers.
 */
using System;
using System.Collections.Generic;
using Modbus.Device;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using Modbus.Data;
using log4net;

namespace Transform
{
    public class Transformer
    {
        /// <summary>
        /// Null until StartModbusTcpSlave runs; DataSource_Changed checks it before touching the
        /// register store.
        /// </summary>
        private ModbusSlave _Slave;

        #region variables
        private readonly ILog _logger = LogManager.GetLogger(typeof(ModbusTcpSlave));
        public readonly string _FilePath = Environment.CurrentDirectory + "\\Config.xls";
        #endregion
        #region public
        public int DecimalAddrIndex = 0x9C40;
        public int CoilAddrIndex = 0;

        #region ModbusServer
        public string ModbusServerIPv4 { get; protected set; }
        public int ModbusServerPort { get; protected set; }
        public void SetServerPara(string ipv4, int port)
        {
            ModbusServerIPv4 = ipv4;
            ModbusServerPort = port;
        }
        #endregion

        #region DataSource

        public void DataSource_Changed(List<string> ItemNames, List<decimal> ItemValues)
        {
            // Each incoming name updates only the first item with that name; names with no match
            // are ignored, and ItemValues must be at least as long as ItemNames.
            for (int m = 0; m < ItemNames.Count; m++)
            {
                for (int i = 0; i < DecimalList.Count; i++)
                {
                    if (DecimalList[i].ItemName == ItemNames[m])
                    {
                        DecimalList[i].SetValueFromRT(ItemValues[m]);
                        // Before the slave starts, only ItemValue changes, and that value is used
                        // later when the data store is seeded.
                        if (_Slave != null)
                        {
                            DecimalList[i].UpdateSource(_Slave.DataStore.HoldingRegisters, ItemValues[m]);
                        }
                        break;
                    }
                }
            }
        }
        private List<DecimalItem> DecimalList = new List<DecimalItem>();
        private List<CoilItem> CoilLIst = new List<CoilItem>();

        public void InitDataSource(List<XlsItem> dlist, List<XlsItem> clist)
        {
            int len = 1 + dlist.Count + clist.Count;
            int[] beginAddrList = new int[len];
            int index = 1;
            foreach (var item in dlist)
            {
                try
                {
                    // Padding runs before the item is added, so the item follows the previous
                    // one's last register. A row that throws, such as a Coil type that gets null
                    // from the factory, is skipped.
                    FillList(DecimalList, item.RegIndex);
                    DecimalItem DItem = ItemFactory.CreatDecimalItem(item.ItemType);
                    DItem.ItemName = item.ItemName;
                    // Index is the 1-based position the item takes in the list.
                    DItem.Index = DecimalList.Count + 1;
                    DItem.ModbusAddr = item.RegIndex;
                    DecimalList.Add(DItem);
                }
                catch
                {
                }
            }

            foreach (var item in clist)
            {
                FillList(CoilLIst, item.RegIndex);
                CoilItem Item = new CoilItem();
                Item.ItemName = item.ItemName;
                Item.Index = CoilLIst.Count + 1;
                Item.ModbusAddr = item.RegIndex;
                CoilLIst.Add(Item);
            }
            // Appends a spare coil after the last one: coils at 1 to 3 give a target of 5, which
            // adds one blank coil at address 4.
            FillList(CoilLIst, CoilLIst.Count + 2);
        }
        /// <summary>
        /// Appends blank Uint16 placeholders until the last item ends at addr; an addr of 1 or
        /// lower adds nothing. Example: an empty list with addr 4 gets blanks at 1, 2 and 3, and a
        /// Float at 5 followed by addr 9 gets blanks at 7 and 8.
        /// </summary>
        protected void FillList(List<DecimalItem> list, int addr)
        {
            if (addr > 1)
            {
                if (list.Count < 1)
                {
                    DecimalItem Item = ItemFactory.CreatDecimalItem(ItemType.Uint16);
                    Item.ItemName = "";
                    Item.Index = 1;
                    Item.ModbusAddr = 1;
                    list.Add(Item);
                }
                while ((list[list.Count - 1].ModbusAddr + list[list.Count - 1].RegCount) < addr)
                {
                    DecimalItem Item = ItemFactory.CreatDecimalItem(ItemType.Uint16);
                    Item.ItemName = "";
                    Item.Index = list.Count + 1;
                    Item.ModbusAddr = (list[list.Count - 1].ModbusAddr + list[list.Count - 1].RegCount);
                    list.Add(Item);
                }
            }
        }
        protected void FillList(List<CoilItem> list, int addr)
        {
            if (addr > 1)
            {
                if (list.Count < 1)
                {
                    CoilItem Item = new CoilItem();
                    Item.ItemName = "";
                    Item.Index = 1;
                    Item.ModbusAddr = 1;
                    list.Add(Item);
                }
                while ((list[list.Count - 1].ModbusAddr + 1) < addr)
                {
                    CoilItem Item = new CoilItem();
                    Item.ItemName = "";
                    Item.Index = list.Count + 1;
                    Item.ModbusAddr = (list[list.Count - 1].ModbusAddr + 1);
                    list.Add(Item);
                }
            }
        }
        #endregion
        #endregion DataSource

        #region Modbus Server

        public void StartModbusTcpSlave()
        {
            byte unitId = 1;
            IPAddress tcpip;
            // An address that does not parse makes the call return without starting anything.
            if (IPAddress.TryParse(ModbusServerIPv4, out tcpip) == false)
            {
                return;
            }
            // Any previous slave and its transport are disposed before a new listener is bound.
            if (_Slave != null)
            {
                _Slave.Transport.Dispose();
                _Slave.Dispose();
            }

            TcpListener tcplistener = new TcpListener(tcpip, ModbusServerPort);
            tcplistener.Start();
            _Slave = ModbusTcpSlave.CreateTcp(unitId, tcplistener);

            List<bool> coils = new List<bool>();
            List<ushort> registers = new List<ushort>();

            // Registers are concatenated in list order, so each item's words follow its
            // neighbour's, matching the padded addresses.
            foreach (var item in DecimalList)
            {
                registers.AddRange(item.ValueToUshorts());
            }
            foreach (var item in CoilLIst)
            {
                coils.Add(item.ItemValue);
            }

            _Slave.DataStore = DataStoreFactory.CreateDataStore(coils, registers);
            _Slave.Listen();

            // Blocks the calling thread indefinitely, so this call does not return once the slave
            // is listening.
            Thread.Sleep(Timeout.Infinite);
        }

        public void InitConfigFile(List<string> list)
        {
            XlsHelper.InitFile(_FilePath, list);
        }
        #endregion

    }
}
