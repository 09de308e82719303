/*
 * Tests ProjectTexts saving, loading, language handling, text filling, Update and Copy on project
 * folders under a unique temporary folder. SaveProject builds a project with English, German and
 * French texts that most tests start from. UpdateAnswering polls for the UpdateDlg with a timer
 * and answers it, since Update blocks until the dialog closes. Dispose removes the whole temporary
 * folder after each test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Studio.Libraries.Translation;
using Xunit;

namespace Studio.Libraries.Tests
{
    public class ProjectTextsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own folder and Dispose
        /// removes only that one.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly CultureInfo _english = new CultureInfo("en-US");
        private readonly CultureInfo _german = new CultureInfo("de-DE");
        private readonly CultureInfo _french = new CultureInfo("fr-FR");

        public void Dispose()
        {
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        /// <summary>
        /// Saves a project under _folder with English, German and French texts.
        /// </summary>
        private string SaveProject(string name)
        {
            string project = Path.Combine(_folder, name);
            var texts = new ProjectTexts();
            texts.AddCulture(_german);
            texts.AddCulture(_french);
            // English is not added first because a new ProjectTexts already has it as source.
            texts.SetTexts(_english, new Dictionary<string, string> { { "start", "Start" }, { "stop", "Stop" } }, true, true);
            texts.SetTexts(_german, new Dictionary<string, string> { { "start", "Anfang" } }, true, true);
            texts.SetTexts(_french, new Dictionary<string, string> { { "stop", "Arrêt" } }, true, true);
            Assert.True(texts.Save(project));
            return project;
        }

        [Fact]
        public void TranslationFileIsSavedAndLoaded()
        {
            string project = SaveProject("Plant");
            // The file lands in the project's Web subfolder, the same path UpdateDlg reads.
            Assert.True(File.Exists(Path.Combine(project, "Web", "Translation.trn")));

            var texts = new ProjectTexts();
            Assert.True(texts.Load(project));
            // The source culture comes first, then the others in the order they were added.
            Assert.Equal(new[] { "en-US", "de-DE", "fr-FR" }, texts.Cultures.Select(c => c.Name));
            Assert.Equal("Anfang", texts.GetTexts(_german)["start"]);
            // A folder that was never written gives false.
            Assert.False(new ProjectTexts().Load(Path.Combine(_folder, "Empty")));
        }

        [Fact]
        public void LanguagesAreSetAddedRemovedAndHidden()
        {
            var texts = new ProjectTexts();
            Assert.Equal(_english, texts.Source);
            texts.AddCulture(_german);
            texts.AddCulture(_french);

            // Setting the source also moves ProjectCulture, which can then be set apart from it.
            texts.Source = _german;
            Assert.Equal(_german, texts.Source);
            Assert.Equal(_german, texts.ProjectCulture);
            texts.ProjectCulture = new CultureInfo("de-CH");
            Assert.Equal("de-CH", texts.ProjectCulture.Name);
            texts.Target = new CultureInfo("en-GB");
            Assert.Equal("en-GB", texts.Target.Name);

            // Hiding returns 0 and keeps the culture known as hidden.
            Assert.Equal(0, texts.RemoveCulture(_french, true));
            Assert.True(texts.IsHidden(_french));
            // Removing a culture that is already hidden still returns 0 and leaves it hidden.
            Assert.Equal(0, texts.RemoveCulture(_french));
            Assert.True(texts.IsHidden(_french));
            // Two entries remain, so a hidden culture is not counted in Cultures.
            Assert.Equal(2, texts.Cultures.Length);
        }

        [Fact]
        public void TextsAreSetAndFilledPerCulture()
        {
            var texts = new ProjectTexts();
            texts.AddCulture(_german);
            texts.SetTexts(_english, new Dictionary<string, string> { { "start", "Start" }, { "stop", "Stop" } }, false, false);
            texts.SetTexts(_german, new Dictionary<string, string> { { "start", "Anfang" } }, true, true);
            // Keys German lacks are filled with empty text: "stop" comes from English and appears
            // as "".
            Assert.Equal(new Dictionary<string, string> { { "start", "Anfang" }, { "stop", "" } }, texts.GetTexts(_german));
            // A culture never added gives null, not an empty dictionary.
            Assert.Null(texts.GetTexts(new CultureInfo("ja-JP")));
        }

        /// <summary>
        /// Runs Update while a timer answers the UpdateDlg it shows.
        /// </summary>
        private UpdateResult UpdateAnswering(string oldProject, string newProject, Action<Form> answer)
        {
            // A Windows Forms timer ticks through the message loop of the dialog's modal loop, so
            // the answer runs while Update is blocked showing it.
            using (var timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += (sender, e) =>
                {
                    // Found by type name among open forms; ticks every 100 ms until the dialog
                    // appears.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "UpdateDlg");
                    if (dialog != null)
                    {
                        // Stopped first so the answer is given once.
                        timer.Stop();
                        answer(dialog);
                    }
                };
                // Started before Update, which does not return until the dialog is closed.
                timer.Start();
                return new ProjectTexts().Update(oldProject, newProject);
            }
        }

        [Fact]
        public void UpdateWritesTheChosenLanguagesAndAllTexts()
        {
            string oldProject = SaveProject("Old");
            string newProject = Path.Combine(_folder, "New");

            UpdateResult result = UpdateAnswering(oldProject, newProject, dialog =>
            {
                // "targetLanguage" is the Name AddLanguageBox gives the box, and its items are
                // culture display names.
                var target = (ComboBox)dialog.Controls["targetLanguage"];
                target.SelectedIndex = target.Items.IndexOf(_french.DisplayName);
                ((Button)dialog.AcceptButton).PerformClick();
            });

            Assert.Equal(UpdateResult.Ok, result);
            var texts = new ProjectTexts();
            Assert.True(texts.Load(newProject));
            // The source box is left as preselected, so the old file's source, English, is kept.
            Assert.Equal(_english, texts.Source);
            Assert.Equal(_french, texts.Target);
            // Texts of every language are carried, not only of the source and target.
            Assert.Equal("Anfang", texts.GetTexts(_german)["start"]);
            Assert.Equal("Arrêt", texts.GetTexts(_french)["stop"]);
        }

        [Fact]
        public void CancelledUpdateWritesNothing()
        {
            string oldProject = SaveProject("Old");
            string newProject = Path.Combine(_folder, "New");

            UpdateResult result = UpdateAnswering(oldProject, newProject, dialog => ((Button)dialog.CancelButton).PerformClick());

            Assert.Equal(UpdateResult.Cancel, result);
            // After Cancel the new project folder is not even created.
            Assert.False(Directory.Exists(newProject));
        }

        [Fact]
        public void CopyCarriesTheGivenCulturesIntoTheTarget()
        {
            string source = SaveProject("Source");
            string target = Path.Combine(_folder, "Target");

            // Copying German alone still brings English, the source, so two cultures arrive.
            Assert.True(new ProjectTexts().Copy(source, target, new[] { _german }));
            var texts = new ProjectTexts();
            Assert.True(texts.Load(target));
            Assert.Equal(new[] { "en-US", "de-DE" }, texts.Cultures.Select(c => c.Name));
            Assert.Equal("Anfang", texts.GetTexts(_german)["start"]);

            // Null copies every culture, so French and its texts now appear.
            Assert.True(new ProjectTexts().Copy(source, target, null));
            Assert.True(texts.Load(target));
            Assert.Equal("Arrêt", texts.GetTexts(_french)["stop"]);
            // A source project without a translation file makes Copy fail.
            Assert.False(new ProjectTexts().Copy(Path.Combine(_folder, "Empty"), target, null));
        }
    }
}
