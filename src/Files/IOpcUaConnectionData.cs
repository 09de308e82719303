/*
 * Contract to reload, save, and get or set typed fields by integer index.
 */
namespace Studio.Libraries.Files
{
    public interface IOpcUaConnectionData
    {
        bool Reload();
        bool Save();
        DataType GetField<DataType>(int field);
        void SetField<DataType>(int field, DataType data);
    }
}
