/*
 * Keeps a project's translation data, stored as Web\Translation.trn under the project folder, and
 * exposes its languages as CultureInfo values. Load and Save read and write that file. Update
 * shows a dialog and merges the strings it returns into the project's file. Copy loads two
 * separate instances, seeds the target if it has no file, and copies chosen cultures' texts
 * across.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Studio.Libraries.Translation
{
    public class ProjectTexts
    {
        /// <summary>
        /// Every property and method goes through this object, and Copy also reaches into the same
        /// field on other instances.
        /// </summary>
        private IndTranstation.IndTranslationData _translation;
        private string _lastUpdateError = "";

        public ProjectTexts()
        {
            _translation = new IndTranstation.IndTranslationData();
        }

        public bool Load(string path)
        {
            // For a path of C:\Proj this gives C:\Proj\Web\Translation.trn, the same location
            // Save, Update and Copy use.
            string filePath = Path.Combine(path, @"Web\Translation.trn");

            return _translation.Load(filePath);
            
        }

        //Create all directories in projectPath if they don't exist. Return true when directory is created or exists already
        private bool CreateDir(string projectPath)
        {
            if (!Directory.Exists(projectPath))
            {
                try
                {
                    // Any exception here is turned into false instead of reaching the caller.
                    Directory.CreateDirectory(projectPath);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            return true;
        }

        public bool Save(string path)
        {
            string projectPath = Path.Combine(path, @"Web");
            
            // The Web folder must exist before the file can be written, so a failure here returns
            // false and no save is tried.
            if (!CreateDir(projectPath))
            {
                return false;
            }

            string filePath = Path.Combine(projectPath,  @"Translation.trn");

            return _translation.Save(filePath);
        }

        public CultureInfo ProjectCulture
        {
            get
            {
                IndTranstation.IndTranslationLanguage projectLang = _translation.GetLanguage(_translation.GetSource());

                // Returns null when the source language has no entry.
                return projectLang == null ? null:projectLang.GetCulture();
            }

            set
            {
                var projectLanguageData = _translation.GetLanguage(_translation.GetSource());

                projectLanguageData.SetCultureInfo(value);

                // The culture's LCID, date format and date separator are registered so the data's
                // date settings follow the newly set culture.
                _translation.SetDateParams(projectLanguageData.LCID,
                                           projectLanguageData.DateFormat,
                                           projectLanguageData.DateSeparator);

            }
        }

        public CultureInfo Target
        {
            get { return _translation.GetLanguage(_translation.GetTarget()).GetCulture(); }

            set
            {
                var langData = _translation.GetLanguage(_translation.GetTarget());

                langData.SetCultureInfo(value);

                // The target id is set from the entry after SetCultureInfo, so it matches the
                // culture just applied.
                _translation.SetTarget(langData.LCID);

            }
        }

        public CultureInfo Source
        {
            // Built from the stored source id, and the setter stores only the culture's LCID.
            get { return new CultureInfo(_translation.GetSource());  }
            set 
            {
                _translation.SetSource(value.LCID);
            }
        }

        public CultureInfo[] Cultures
        {
            get 
            {
                var languages = _translation.GetLanguages();
                var cultures = new List<CultureInfo>();
                foreach ( var language in languages )
                {
                    // One culture per language entry, in the order GetLanguages returns them.
                    cultures.Add(language.GetCulture());
                }

                return cultures.ToArray();
            }
        }

        public void AddCulture(CultureInfo culture)
        {
            // The new entry gets the culture and date settings straight away, the same steps the
            // ProjectCulture setter applies.
            var languageData = _translation.AddLanguage((uint)culture.LCID);

            languageData.SetCultureInfo(culture);


            _translation.SetDateParams(languageData.LCID, 
                                       languageData.DateFormat,
                                       languageData.DateSeparator);
        }

        public int RemoveCulture(CultureInfo culture)
        {
            // The int from RemoveLanguage is passed back unchanged; the overload below adds the
            // hide flag.
            return _translation.RemoveLanguage((uint)culture.LCID);
        }

        public int RemoveCulture(CultureInfo culture, bool hide)
        {
            return _translation.RemoveLanguage((uint)culture.LCID, hide);
        }

        public bool IsHidden(CultureInfo culture)
        {
            var languageData = _translation.GetLanguage(culture.LCID);

            if ( languageData == null )
            {
                // A culture with no entry is reported as hidden.
                return true;
            }
            else
            {
                return languageData.Hide;
            }
        }

        public Dictionary<string, string> GetTexts(CultureInfo info)
        {
            // The key set comes from all texts, and each value is then replaced by this language's
            // translation or an empty string. For example, keys A and B with only A mapped to "x"
            // give A="x", B="".
            Dictionary<string, string> defaultTexts = _translation.GetAllTexts();
            var languageData = _translation.GetLanguage(info.LCID);

			if(languageData == null)
			{
				return null;
			}

            // The loop runs over a copy of the keys so that writing into defaultTexts does not
            // change the collection being enumerated.
            List<string> keys = new List<string>(defaultTexts.Keys);
            foreach (var key in keys)
            {
                string text = "";
                if ( !languageData.MapTranslations.TryGetValue(key, out text) )
                {
                    defaultTexts[key] = "";
                }
                else
                {
                    defaultTexts[key] = text;
                }
            }

            return defaultTexts;
        }

        public void SetTexts(CultureInfo info, Dictionary<string, string> texts, bool append, bool replaceExisting)
        {
            _translation.SetTextsTranslation((uint) info.LCID, texts, append, replaceExisting);
        }

        public string LastUpdateError
        {
            get { return _lastUpdateError; }
        }

        public UpdateResult Update(string path)
        {
            // Uses one directory as both the old and the new project.
            return Update(path, path);
        }

        // sourcePath is the old project, 
        // projectPath is the new project, we want to update it
        // In most cases, both paths will point to the same project directory 
        public UpdateResult Update(string sourcePath, string projectPath)
        {
            // Cancel gives Cancel, and any other result that is not OK gives InternalError. The
            // dialog is disposed on each exit path before any translation work.
            UpdateDlg updateDlg = new UpdateDlg(sourcePath);

            DialogResult res = updateDlg.ShowDialog();

            if ( res == DialogResult.Cancel )
            {
                updateDlg.Dispose();
                return UpdateResult.Cancel;
            }

            if ( res != DialogResult.OK )
            {
                updateDlg.Dispose();
                return UpdateResult.InternalError;
            }

            // Outer keys are language ids, and each value maps text keys to texts for that
            // language.
            Dictionary<int, Dictionary<string, string>> stringDic = updateDlg.GetStringDic();
 
            if ( stringDic == null )
            {
                updateDlg.Dispose();
                return UpdateResult.InternalError;
            }

            // Both codes are read before the dialog is disposed, and nothing later uses it.
            int srcLanVal = updateDlg.SourceLanguageCode;
            int targetLanVal = updateDlg.TargetLanguageCode;  
            updateDlg.Dispose();

            // A separate data object is loaded from projectPath. The result of Load is not
            // checked, so the merge and the final save go ahead either way.
            IndTranstation.IndTranslationData translData = new IndTranstation.IndTranslationData();

            translData.Load(Path.Combine(projectPath, @"Web\Translation.trn"));
            translData.GetLanguages();

            // The source language is added before it becomes the source, and each language in the
            // dialog's result is added before its texts are set.
            translData.AddLanguage((uint)srcLanVal);

            translData.SetSource(srcLanVal);
            translData.SetTarget(targetLanVal);

            foreach ( var pair in stringDic )
            {
                translData.AddLanguage((uint) pair.Key);
                // Both flags are true, so dialog texts are appended and replace existing entries.
                translData.SetTextsTranslation((uint)pair.Key, pair.Value, true, true);
            }
            
            //Create Web directory if it doesnt exist
            if ( !CreateDir(Path.Combine(projectPath, "Web")) )
            {
                // A failure to create the folder and a failed save report the same result.
                return UpdateResult.ErrorSavingTranslationFile;
            }

            if ( !translData.Save(Path.Combine(projectPath, @"Web\Translation.trn")) )
            {
                return UpdateResult.ErrorSavingTranslationFile;
            }


            return UpdateResult.Ok;
        }

        public bool Copy(string sourcePath, string targetPath, CultureInfo[] cultures)
        {
            // Fresh instances are used, so this instance's loaded data takes no part in the copy.
            ProjectTexts source = new ProjectTexts();
            ProjectTexts target = new ProjectTexts();

            if (!source.Load(sourcePath))
            {
                return false;
            }

            if (!target.Load(targetPath))
            {
                // If the target has no loadable file, it takes the source's source and target
                // languages, and every other language is then removed.
                var sourceLang = new CultureInfo(source._translation.GetSource());
                var targetLang = new CultureInfo(source._translation.GetTarget());
                
                target.AddCulture(sourceLang);
                target.AddCulture(targetLang);

                target._translation.SetSource(source._translation.GetSource());
                target._translation.SetTarget(source._translation.GetTarget());
                target._translation.RemoveAllButSourceAndTarget();
            }

            CultureInfo[] culturesToCopy;

            if (cultures == null)
            {
                // Passing null copies every culture the source has.
                culturesToCopy = source.Cultures;
            }
            else
            {
                culturesToCopy = cultures;
            }

            // Target and source cultures are added again even when the target loaded, which
            // refreshes their culture and date settings.
            target.AddCulture(new CultureInfo(target._translation.GetTarget()));
            target.AddCulture(new CultureInfo(target._translation.GetSource()));

            foreach (CultureInfo culture in culturesToCopy)
            {
                // A culture the source lacks gives null and is skipped, so it is never added to
                // the target.
                Dictionary<string, string> texts = source.GetTexts(culture);
                if (texts != null)
                {
                    target.AddCulture(culture);
                    target.SetTexts(culture, texts, true, true);
                }
            }

            //Save target
            return target.Save(targetPath);

        }
    }
}
