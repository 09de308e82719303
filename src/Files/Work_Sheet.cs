/*
 * Wraps a document object from the IndWorkSheet library behind the IStudioDocument interface, and
 * every member forwards straight to it. StudioDocumentFactory picks one of three StudioDocument
 * constructors by argument shape, casting the StudioDocumentType enum to int on the way.
 * StudioDocumentEnumerator does the same cast and hands back the wrapped enumerator's document
 * list.
 */
using System;
using System.Collections.Generic;

namespace Studio.Libraries.Files
{
    internal class StudioDocument : IStudioDocument
    {
        /// <summary>
        /// Created once in whichever constructor runs and never reassigned, so each call on this
        /// instance reaches the same underlying document.
        /// </summary>
        private IndWorkSheet.IndStudioDocument _workSheet;

        public StudioDocument(String path, int type, String name, String password)
        {
            _workSheet=new IndWorkSheet.IndStudioDocument(path, type, name, password);
        }

        public StudioDocument(String path, int type, int sheetNumber, String password)
        {
            _workSheet = new IndWorkSheet.IndStudioDocument(path, type, sheetNumber, password);
        }

        /// <summary>
        /// This overload takes a string in second place, which the factory supplies as a driver
        /// name, where the other two overloads take an int type.
        /// </summary>
        public StudioDocument(String path, String name, int sheetNumber, String password)
        {
            _workSheet = new IndWorkSheet.IndStudioDocument(path, name, sheetNumber, password);
        }

        public Boolean Reload()
        {
            // The success flag from the wrapped object is returned unchanged, so a failure shows
            // up only as false and not as an exception thrown here.
            return _workSheet.Reload();
        }

        public Boolean Save()
        {
            return _workSheet.Save();
        }

        public DataType GetHeaderField<DataType>(int field)
        {
            // The field index and the requested type are passed through as given, so any
            // conversion into DataType happens in the wrapped object.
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
            // Each read calls into the wrapped object again, because the value is not cached here.
            get { return _workSheet.BodyLength(); }
        }
    }

    public class StudioDocumentEnumerator
    {
        IndWorkSheet.IndStudioDocumentEnumerator _docEnum;

        public StudioDocumentEnumerator(StudioDocumentType type, string path)
        {
            _docEnum = new IndWorkSheet.IndStudioDocumentEnumerator((int)type, path);
        }

        /// <summary>
        /// GetDocuments runs again on every read of this property, so two reads can differ if the
        /// folder changes in between.
        /// </summary>
        public IEnumerable<string> Documents { get {return _docEnum.GetDocuments();} }

    }


    public class StudioDocumentFactory
    {
        public IStudioDocument CreateDocument(String path, StudioDocumentType type, String name)
        {
            // Passes an empty string as the password.
            return this.CreateDocument(path, type, name, "");
        }

        public IStudioDocument CreateDocument(String path, StudioDocumentType type, String name, String password)
        {
            return new StudioDocument(path, (int)type,name, password);
        }

        public IStudioDocument CreateDocument(String path, StudioDocumentType type, int sheetNumber, String password)
        {
            return new StudioDocument(path, (int)type, sheetNumber, password);
        }

        public IStudioDocument CreateDocument(String path, String driverName, int sheetNumber, String password)
        {
            return new StudioDocument(path, driverName, sheetNumber, password);
        }
    }
}
