/*
 * Round-trip tests for studio document files and OPC UA connection files. Each test writes
 * documents into a private temporary folder through a factory. It then builds fresh instances with
 * the same arguments and checks that the stored values come back. The enumerator test also checks
 * how numbered driver names appear when documents are listed. The class owns the folder and
 * deletes it when disposed.
 */
using System;
using System.IO;
using System.Linq;
using Studio.Libraries.Files;
using Xunit;

namespace Studio.Libraries.Tests
{
    public class WorkSheetTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a fresh instance for every test, so each test gets its own GUID-named
        /// folder and never sees another test's files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public void Dispose()
        {
            // The check covers a test that failed before anything was written, and the recursive
            // delete removes every saved document inside.
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        [Fact]
        public void DocumentsAreSavedAndReadBackInEachForm()
        {
            var factory = new StudioDocumentFactory();

            // A driver document is addressed by a name prefix plus a number, and the enumerator
            // test expects "MODBU" with 2 to be listed as "MODBU002".
            IStudioDocument driver = factory.CreateDocument(_folder, "MODBU", 2, "");
            driver.SetHeaderField((int)DriverHeaderFields.Description, "Boiler");
            driver.SetHeaderField((int)DriverHeaderFields.Station, 7);
            driver.SetBodyField(1, (int)DriverBodyFields.Address, "40001");
            // Only body row 1 was written, yet two rows are expected, so BodyLength counts rows up
            // to the highest index written.
            Assert.Equal(2, driver.BodyLength);
            Assert.True(driver.Save());

            IStudioDocument opc = factory.CreateDocument(_folder, StudioDocumentType.Opc, "Plant", "secret");
            opc.SetHeaderField((int)OpcHeaderFields.Disable, true);
            opc.SetBodyField(0, (int)OpcBodyFields.Div, 2.5);
            Assert.True(opc.Save());

            IStudioDocument opcUa = factory.CreateDocument(_folder, StudioDocumentType.OpcUa, 4, "");
            opcUa.SetBodyField(0, (int)OpcUaBodyFields.NodeId, "ns=2;s=Tank");
            Assert.True(opcUa.Save());

            // Driver values are read back only after an explicit Reload, which must report
            // success.
            driver = factory.CreateDocument(_folder, "MODBU", 2, "");
            Assert.True(driver.Reload());
            Assert.Equal("Boiler", driver.GetHeaderField<string>((int)DriverHeaderFields.Description));
            Assert.Equal(7, driver.GetHeaderField<int>((int)DriverHeaderFields.Station));
            Assert.Equal("40001", driver.GetBodyField<string>(1, (int)DriverBodyFields.Address));
            Assert.Equal(2, driver.BodyLength);

            // These instances are queried without Reload, so the test expects creation with the
            // same name and password to load the saved values.
            opc = factory.CreateDocument(_folder, StudioDocumentType.Opc, "Plant", "secret");
            Assert.True(opc.GetHeaderField<bool>((int)OpcHeaderFields.Disable));
            Assert.Equal(2.5, opc.GetBodyField<double>(0, (int)OpcBodyFields.Div));

            opcUa = factory.CreateDocument(_folder, StudioDocumentType.OpcUa, 4, "");
            Assert.Equal("ns=2;s=Tank", opcUa.GetBodyField<string>(0, (int)OpcUaBodyFields.NodeId));
        }

        [Fact]
        public void EnumeratorListsTheSavedDocumentsOfOneType()
        {
            var factory = new StudioDocumentFactory();
            factory.CreateDocument(_folder, "MODBU", 2, "").Save();
            factory.CreateDocument(_folder, StudioDocumentType.Driver, "ABC").Save();
            factory.CreateDocument(_folder, StudioDocumentType.OpcUa, "Other").Save();

            // Only Driver files are expected back: the OpcUa document is excluded, and the names
            // come in the order ABC then MODBU002.
            var names = new StudioDocumentEnumerator(StudioDocumentType.Driver, _folder).Documents.ToList();

            Assert.Equal(new[] { "ABC", "MODBU002" }, names);
            foreach (string name in names)
            {
                // Each listed name must be accepted by the name-only overload and must reload its
                // saved file.
                Assert.True(factory.CreateDocument(_folder, StudioDocumentType.Driver, name).Reload());
            }
        }

        [Fact]
        public void OpcUaConnectionSettingsAreSavedAndReadBack()
        {
            var factory = new StudioOPCUAConnectionFactory();
            IOpcUaConnectionData connection = factory.CreateDocument(_folder, "Line1");
            connection.SetField((int)OpcUaConnectionFields.ServerName, "Plant server");
            connection.SetField((int)OpcUaConnectionFields.EndPoint, "opc.tcp://localhost:4840");
            connection.SetField((int)OpcUaConnectionFields.Timeout, 5000);
            Assert.True(connection.Save());

            // Reopening with the same number and password must find this same file.
            IOpcUaConnectionData numbered = factory.CreateDocument(_folder, 3, "pw");
            numbered.SetField((int)OpcUaConnectionFields.AutomaticallyAccept, true);
            Assert.True(numbered.Save());

            // This document was created with the name-only overload but is reopened by name with
            // an empty password.
            connection = factory.CreateDocument(_folder, "Line1", "");
            Assert.Equal("Plant server", connection.GetField<string>((int)OpcUaConnectionFields.ServerName));
            Assert.Equal("opc.tcp://localhost:4840", connection.GetField<string>((int)OpcUaConnectionFields.EndPoint));
            Assert.Equal(5000, connection.GetField<int>((int)OpcUaConnectionFields.Timeout));
            Assert.True(factory.CreateDocument(_folder, 3, "pw").GetField<bool>((int)OpcUaConnectionFields.AutomaticallyAccept));
        }
    }
}
