/*
 * Creates OpcUaConnectionData instances behind the IOpcUaConnectionData interface, picking the
 * constructor by whether a name or a sheet number identifies the data.
 */
namespace Studio.Libraries.Files
{
    /// <summary>Factoria para la creación de objetos IOpcUaConnectionData</summary>
    public class StudioOPCUAConnectionFactory
    {
        public IOpcUaConnectionData CreateDocument(string path, string name)
        {
            // Passes an empty password and forwards to the three-argument name overload.
            return CreateDocument(path, name, "");
        }

        public IOpcUaConnectionData CreateDocument(string path, string name, string password)
        {
            return new OpcUaConnectionData(path, name, password);
        }

        public IOpcUaConnectionData CreateDocument(string path, int sheetNumber, string password)
        {
            return new OpcUaConnectionData(path, sheetNumber, password);
        }


    }

}
