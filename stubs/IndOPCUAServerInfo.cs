// Stand-in for the host Studio's native IndOPCUAServerInfo assembly, which can't be had outside
// the host. It keeps an OPC UA connection's settings as the header fields of an OpcUaConnection
// worksheet document.
using IndWorkSheet;

namespace IndOPCUAServerInfo
{
    /// <summary>
    /// One OPC UA connection's settings, one field per OpcUaConnectionFields index.
    /// </summary>
    public class IndOPCUAServerInfoData
    {
        private const int OpcUaConnectionType = 3;

        private readonly IndStudioDocument _document;

        public IndOPCUAServerInfoData(string path, string name, string password)
        {
            _document = new IndStudioDocument(path, OpcUaConnectionType, name, password);
        }

        public IndOPCUAServerInfoData(string path, int sheetNumber, string password)
        {
            _document = new IndStudioDocument(path, OpcUaConnectionType, sheetNumber, password);
        }

        public IndOPCUAServerInfoData(string path, string name, int sheetNumber, string password)
        {
            _document = new IndStudioDocument(path, OpcUaConnectionType, IndStudioDocument.SheetName(name, sheetNumber), password);
        }

        public bool Reload()
        {
            return _document.Reload();
        }

        public bool Save()
        {
            return _document.Save();
        }

        public DataType GetField<DataType>(int field)
        {
            return _document.GetHeaderField<DataType>(field);
        }

        public void SetField<DataType>(int field, DataType data)
        {
            _document.SetHeaderField(field, data);
        }
    }
}
