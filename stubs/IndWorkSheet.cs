// Stand-in for the host Studio's native IndWorkSheet assembly, which can't be had outside the
// host. It keeps each worksheet document as one small XML file on disk.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IndWorkSheet
{
    /// <summary>
    /// One worksheet document: header fields and body lines, each field kept as invariant-culture
    /// text in the file &lt;path&gt;\&lt;name&gt;.&lt;extension of its type&gt;.
    /// </summary>
    public class IndStudioDocument
    {
        /// <summary>
        /// File extensions by document type number: Driver, Opc, OpcUa, OpcUaConnection.
        /// </summary>
        internal static readonly string[] Extensions = { "drv", "opc", "opcua", "opcuaconn" };

        private readonly string _file;
        private readonly string _password;
        private Dictionary<int, string> _header = new Dictionary<int, string>();
        private List<Dictionary<int, string>> _body = new List<Dictionary<int, string>>();

        public IndStudioDocument(string path, int type, string name, string password)
        {
            _file = Path.Combine(path, name + "." + Extensions[type]);
            _password = password ?? "";
            Reload();
        }

        public IndStudioDocument(string path, int type, int sheetNumber, string password)
            : this(path, type, SheetName("", sheetNumber), password)
        {
        }

        /// <summary>
        /// A Driver sheet named by the driver name and the sheet number, for example MODBU002.
        /// </summary>
        public IndStudioDocument(string path, string driverName, int sheetNumber, string password)
            : this(path, 0, SheetName(driverName, sheetNumber), password)
        {
        }

        internal static string SheetName(string name, int sheetNumber)
        {
            return name + sheetNumber.ToString("000", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the file again; false, with the data left as it was, when it can't be read or its
        /// password differs.
        /// </summary>
        public bool Reload()
        {
            XElement root;
            try
            {
                using (FileStream stream = File.OpenRead(_file))
                {
                    root = XDocument.Load(stream).Root;
                }
            }
            catch (Exception)
            {
                return false;
            }
            if ((string)root.Attribute("password") != _password)
            {
                return false;
            }
            _header = ReadFields(root.Element("header"));
            _body = root.Elements("line").Select(ReadFields).ToList();
            return true;
        }

        public bool Save()
        {
            XElement root = new XElement("document", new XAttribute("password", _password),
                WriteFields("header", _header), _body.Select(line => WriteFields("line", line)));
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_file));
                using (FileStream stream = File.Create(_file))
                {
                    new XDocument(root).Save(stream);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public DataType GetHeaderField<DataType>(int field)
        {
            return GetField<DataType>(_header, field);
        }

        public void SetHeaderField<DataType>(int field, DataType data)
        {
            SetField(_header, field, data);
        }

        public DataType GetBodyField<DataType>(int line, int field)
        {
            return line < _body.Count ? GetField<DataType>(_body[line], field) : default(DataType);
        }

        /// <summary>
        /// A line at or past BodyLength adds lines up to it.
        /// </summary>
        public void SetBodyField<DataType>(int line, int field, DataType data)
        {
            while (_body.Count <= line)
            {
                _body.Add(new Dictionary<int, string>());
            }
            SetField(_body[line], field, data);
        }

        public int BodyLength()
        {
            return _body.Count;
        }

        private static DataType GetField<DataType>(Dictionary<int, string> fields, int field)
        {
            string text;
            if (!fields.TryGetValue(field, out text))
            {
                return default(DataType);
            }
            return (DataType)TypeDescriptor.GetConverter(typeof(DataType)).ConvertFromInvariantString(text);
        }

        private static void SetField<DataType>(Dictionary<int, string> fields, int field, DataType data)
        {
            if (data == null)
            {
                fields.Remove(field);
            }
            else
            {
                fields[field] = TypeDescriptor.GetConverter(typeof(DataType)).ConvertToInvariantString(data);
            }
        }

        private static Dictionary<int, string> ReadFields(XElement element)
        {
            return element.Elements("field").ToDictionary(f => (int)f.Attribute("index"), f => f.Value);
        }

        private static XElement WriteFields(string name, Dictionary<int, string> fields)
        {
            return new XElement(name, fields.Select(f => new XElement("field", new XAttribute("index", f.Key), f.Value)));
        }
    }

    /// <summary>
    /// Lists the documents of one type saved in a folder.
    /// </summary>
    public class IndStudioDocumentEnumerator
    {
        private readonly string _extension;
        private readonly string _path;

        public IndStudioDocumentEnumerator(int type, string path)
        {
            _extension = "." + IndStudioDocument.Extensions[type];
            _path = path;
        }

        /// <summary>
        /// The names, without extension and sorted, of that type's files; none when the folder
        /// does not exist.
        /// </summary>
        public IEnumerable<string> GetDocuments()
        {
            string[] files;
            try
            {
                files = Directory.GetFiles(_path);
            }
            catch (IOException)
            {
                return new string[0];
            }
            return files.Where(f => string.Equals(Path.GetExtension(f), _extension, StringComparison.OrdinalIgnoreCase))
                        .Select(Path.GetFileNameWithoutExtension)
                        .OrderBy(n => n, StringComparer.Ordinal)
                        .ToList();
        }
    }
}
