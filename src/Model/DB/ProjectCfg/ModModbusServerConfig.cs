/*
 * Holds one Modbus server endpoint, as IP text and a port, tied to a project by ProjectMainId.
 */
namespace Model.DB.ProjectCfg
{
    public class ModModbusServerConfig
    {
        private int _id;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _projectMainId;
        public int ProjectMainId
        {
            get { return _projectMainId; }
            set { _projectMainId = value; }
        }
        private string _modbusServerIP;
        public string ModbusServerIP
        {
            get { return _modbusServerIP; }
            set { _modbusServerIP = value; }
        }
        /// <summary>
        /// Stored as an int with no range check, so values outside 0 to 65535 are kept as given.
        /// </summary>
        private int _modbusServerPort;
        public int ModbusServerPort
        {
            get { return _modbusServerPort; }
            set { _modbusServerPort = value; }
        }
    }
}
