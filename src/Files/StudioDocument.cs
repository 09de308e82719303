using IndWorkSheet;

namespace Studio.Libraries.Files
{
    /// <summary>
    /// Internal adapter that forwards every IStudioDocument call to one IndStudioDocument and keeps
    /// no state of its own.
    /// </summary>
    internal class StudioDocument: IStudioDocument
    {
        IndWorkSheet.IndStudioDocument _workSheet;                                                                       

        public StudioDocument(string path, int type, string name, string password)
        {
            _workSheet = new IndWorkSheet.IndStudioDocument(path, type, name, password);
        }

        /// <summary>
        /// These three overloads differ only in where the int and the string sit, so a literal
        /// number in the second place selects the type, not the sheet.
        /// </summary>
        public StudioDocument(string path, int type, int sheetNumber, string password)
        {
            _workSheet = new IndWorkSheet.IndStudioDocument(path, type, sheetNumber, password);
        }

        public StudioDocument(string path, string name, int sheetNumber, string password)
        {
            _workSheet = new IndWorkSheet.IndStudioDocument(path, name, sheetNumber, password);
        }

        public bool Reload()
        {
            return _workSheet.Reload();
        }

        public bool Save()
        {
            return _workSheet.Save();
        }

        /// <summary>
        /// Header field indexes follow the header enumeration for the sheet's type, for example
        /// DriverHeaderFields.Station is 10.
        /// </summary>
        public DataType GetHeaderField<DataType>(int field)
        {
            return _workSheet.GetHeaderField<DataType>(field);
        }

        public void SetHeaderField<DataType>(int field, DataType data)
        {
            _workSheet.SetHeaderField<DataType>(field, data);
        }

        public DataType GetBodyField<DataType>(int line, int field)
        {
            return _workSheet.GetBodyField<DataType>(line, field);
        }

        public void SetBodyField<DataType>(int line, int field, DataType data)
        {
            _workSheet.SetBodyField<DataType>(line, field, data);
        }

        public int BodyLength
        {
            get
            {
                // Forwarded on every read, not cached.
                return _workSheet.BodyLength();
            }
        }
    }
}
