using System;

namespace Studio.Libraries.Files
{
    /// <summary>
    /// Forwards every call to one native OPC UA server-info object created in the constructor.
    /// </summary>
    internal class OpcUaConnectionData : IOpcUaConnectionData
    {
        IndOPCUAServerInfo.IndOPCUAServerInfoData _serverInfo;

        public OpcUaConnectionData(String path, String name, String password)
        {
            _serverInfo = new IndOPCUAServerInfo.IndOPCUAServerInfoData(path, name, password);
        }

        public OpcUaConnectionData(String path, int sheetNumber, String password)
        {
            _serverInfo = new IndOPCUAServerInfo.IndOPCUAServerInfoData(path, sheetNumber, password);
        }

        public OpcUaConnectionData(String path, String name, int sheetNumber, String password)
        {
            _serverInfo = new IndOPCUAServerInfo.IndOPCUAServerInfoData(path, name, sheetNumber, password);
        }

        public Boolean Reload()
        {
            return _serverInfo.Reload();
        }

        public Boolean Save()
        {
            return _serverInfo.Save();
        }

        /// <summary>
        /// The field index and DataType must match what the native object stores for that field.
        /// </summary>
        public DataType GetField<DataType>(int field)
        {
            return _serverInfo.GetField<DataType>(field);
        }

        public void SetField<DataType>(int field, DataType data)
        {
            _serverInfo.SetField<DataType>(field, data);
        }
    }


    /// <summary>
    /// Same overload pattern as StudioDocumentFactory, but it returns OPC UA connection settings.
    /// </summary>
    public class StudioOPCUAConnectionFactory
    {
        public IOpcUaConnectionData CreateDocument(String path, String name)
        {
            // No password is passed as an empty string.
            return this.CreateDocument(path, name, "");
        }

        public IOpcUaConnectionData CreateDocument(String path, String name, String password)
        {
            IOpcUaConnectionData doc = new OpcUaConnectionData(path, name, password);
            return doc; 
        }

        public IOpcUaConnectionData CreateDocument(String path, int sheetNumber, String password)
        {
            IOpcUaConnectionData doc = new OpcUaConnectionData(path, sheetNumber, password);
            return doc;
        }
    }
}
