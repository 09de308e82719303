/*
 * Adapts IndOPCUAServerInfoData to IOpcUaConnectionData. Each constructor builds one wrapped
 * instance from a path, a name and/or sheet number, and a password. Every interface method
 * forwards to that instance unchanged and returns its result.
 */
using IndOPCUAServerInfo;

namespace Studio.Libraries.Files
{
    internal class OpcUaConnectionData: IOpcUaConnectionData
    {
        /// <summary>
        /// Set once in every constructor and never replaced, so all calls act on the same
        /// underlying data.
        /// </summary>
        IndOPCUAServerInfoData _serverInfo;

        public OpcUaConnectionData(string path, string name, string password)
        {
            _serverInfo = new IndOPCUAServerInfoData(path, name, password);
        }

        public OpcUaConnectionData(string path, int sheetNumber, string password)
        {
            _serverInfo = new IndOPCUAServerInfoData(path, sheetNumber, password);
        }

        public OpcUaConnectionData(string path, string name, int sheetNumber, string password)
        {
            _serverInfo = new IndOPCUAServerInfoData(path, name, sheetNumber, password);
        }

        public bool Reload()
        {
            return _serverInfo.Reload();
        }

        public bool Save()
        {
            return _serverInfo.Save();
        }

        public DataType GetField<DataType>(int field)
        {
            return _serverInfo.GetField<DataType>(field);
        }

        public void SetField<DataType>(int field, DataType data)
        {
            _serverInfo.SetField<DataType>(field, data);
        }
    }
}
