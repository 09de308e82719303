/*
 * Demonstrates the Studio libraries end to end against one folder given as the only argument. It
 * writes and re-reads a Driver sheet and an OPC UA connection, then builds a translation file with
 * German and French, prints the German texts and copies the file into a Copy subfolder. Every step
 * works in the same folder, so the read-back loops also see documents left there by earlier runs.
 * The result is 1 for a wrong argument count, else 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Studio.Libraries.Files;
using Studio.Libraries.Globalization;
using Studio.Libraries.Translation;

namespace Studio.Libraries.Example
{
    /// <summary>
    /// Writes a Driver sheet, an OPC UA connection and a translation file into the folder given
    /// on the command line, and prints what it reads back.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Any count other than exactly one argument, including none, stops here before
            // anything is written.
            if (args.Length != 1)
            {
                Console.WriteLine("usage: Example.exe <folder>");
                return 1;
            }
            string folder = args[0];

            // Localize runs before the UI culture is printed, so the printed name is the culture
            // it leaves in place.
            Localization.Localize();
            Console.WriteLine("UI culture: " + Thread.CurrentThread.CurrentUICulture.Name);

            var factory = new StudioDocumentFactory();
            IStudioDocument sheet = factory.CreateDocument(folder, "MODBU", 1, "");
            sheet.SetHeaderField((int)DriverHeaderFields.Description, "Boiler room");
            // Body fields are addressed by line index and an enum value cast to the field index;
            // these two lines are what the read-back loop below should print.
            sheet.SetBodyField(0, (int)DriverBodyFields.TagName, "Temperature");
            sheet.SetBodyField(0, (int)DriverBodyFields.Address, "40001");
            sheet.SetBodyField(1, (int)DriverBodyFields.TagName, "Pressure");
            sheet.SetBodyField(1, (int)DriverBodyFields.Address, "40002");
            Console.WriteLine("Driver sheet saved: " + sheet.Save());

            // Every Driver document the enumerator finds in the folder is reopened by name and
            // printed, not only the sheet saved above.
            foreach (string name in new StudioDocumentEnumerator(StudioDocumentType.Driver, folder).Documents)
            {
                IStudioDocument read = factory.CreateDocument(folder, StudioDocumentType.Driver, name);
                Console.WriteLine(name + ": " + read.GetHeaderField<string>((int)DriverHeaderFields.Description));
                for (int line = 0; line < read.BodyLength; line++)
                {
                    Console.WriteLine("  " + read.GetBodyField<string>(line, (int)DriverBodyFields.TagName)
                                      + " at " + read.GetBodyField<string>(line, (int)DriverBodyFields.Address));
                }
            }

            var connections = new StudioOPCUAConnectionFactory();
            IOpcUaConnectionData connection = connections.CreateDocument(folder, "Plant");
            connection.SetField((int)OpcUaConnectionFields.ServerName, "Plant server");
            connection.SetField((int)OpcUaConnectionFields.EndPoint, "opc.tcp://localhost:4840");
            Console.WriteLine("OPC UA connection saved: " + connection.Save());
            // A fresh object for the same name replaces the one just saved, so the printed values
            // come from what it loads rather than from the fields set above.
            connection = connections.CreateDocument(folder, "Plant");
            Console.WriteLine("OPC UA connection: " + connection.GetField<string>((int)OpcUaConnectionFields.ServerName)
                              + " at " + connection.GetField<string>((int)OpcUaConnectionFields.EndPoint));

            var german = new CultureInfo("de-DE");
            var texts = new ProjectTexts();
            // Loading first keeps whatever translation file the folder already holds; the cultures
            // and texts below are added to it.
            texts.Load(folder);
            texts.AddCulture(german);
            texts.AddCulture(new CultureInfo("fr-FR"));
            texts.SetTexts(texts.Source, new Dictionary<string, string> { { "start", "Start" }, { "stop", "Stop" } }, true, true);
            texts.SetTexts(german, new Dictionary<string, string> { { "start", "Anfang" } }, true, true);
            Console.WriteLine("Translation saved: " + texts.Save(folder));
            // German lacks "stop", so it is listed with an empty value beside "start" = "Anfang".
            foreach (var text in texts.GetTexts(german))
            {
                Console.WriteLine("  de-DE " + text.Key + " = \"" + text.Value + "\"");
            }
            // A null culture list copies every culture, as the Copy test shows for French.
            Console.WriteLine("Translation copied: " + texts.Copy(folder, Path.Combine(folder, "Copy"), null));
            return 0;
        }
    }
}
