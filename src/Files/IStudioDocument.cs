/*
 * Contract for a document made of indexed header fields and body lines of indexed fields, with
 * reload and save.
 */
namespace Studio.Libraries.Files
{
    public interface IStudioDocument
    {
        bool Reload();
        bool Save();
        DataType GetHeaderField<DataType>(int field);
        void  SetHeaderField<DataType>(int field, DataType data);
        DataType GetBodyField<DataType>(int line, int field);
        void SetBodyField<DataType>(int line, int field, DataType data);
        int BodyLength
        {
            get;
        }
    }
}
