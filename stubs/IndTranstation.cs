// Stand-in for the host Studio's native translation assembly (namespace IndTranstation, spelled
// as the host spells it), which can't be had outside the host. It keeps a project's translation
// data as one XML file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace IndTranstation
{
    /// <summary>
    /// One language of the translation file: its culture, date settings, hide flag and texts.
    /// </summary>
    public class IndTranslationLanguage
    {
        private string _cultureName = "";

        internal IndTranslationLanguage(int lcid)
        {
            LCID = lcid;
            DateFormat = "";
            DateSeparator = "";
            MapTranslations = new Dictionary<string, string>();
        }

        public int LCID { get; private set; }

        public string DateFormat { get; internal set; }

        public string DateSeparator { get; internal set; }

        public bool Hide { get; internal set; }

        /// <summary>
        /// The texts of this language, by key.
        /// </summary>
        public Dictionary<string, string> MapTranslations { get; private set; }

        /// <summary>
        /// The culture set on this entry, or the culture of its LCID when none was set.
        /// </summary>
        public CultureInfo GetCulture()
        {
            return _cultureName.Length > 0 ? new CultureInfo(_cultureName) : new CultureInfo(LCID);
        }

        /// <summary>
        /// Keeps the culture's name, short date pattern and date separator; the LCID stays.
        /// </summary>
        public void SetCultureInfo(CultureInfo culture)
        {
            _cultureName = culture.Name;
            DateFormat = culture.DateTimeFormat.ShortDatePattern;
            DateSeparator = culture.DateTimeFormat.DateSeparator;
        }

        internal XElement ToXml()
        {
            return new XElement("language",
                new XAttribute("lcid", LCID),
                new XAttribute("culture", _cultureName),
                new XAttribute("dateFormat", DateFormat),
                new XAttribute("dateSeparator", DateSeparator),
                new XAttribute("hide", Hide),
                MapTranslations.Select(t => new XElement("text", new XAttribute("key", t.Key), t.Value)));
        }

        internal static IndTranslationLanguage FromXml(XElement element)
        {
            IndTranslationLanguage language = new IndTranslationLanguage((int)element.Attribute("lcid"));
            language._cultureName = (string)element.Attribute("culture");
            language.DateFormat = (string)element.Attribute("dateFormat");
            language.DateSeparator = (string)element.Attribute("dateSeparator");
            language.Hide = (bool)element.Attribute("hide");
            foreach (XElement text in element.Elements("text"))
            {
                language.MapTranslations[(string)text.Attribute("key")] = text.Value;
            }
            return language;
        }
    }

    /// <summary>
    /// A project's translation data: the source and target languages and every language's texts.
    /// A new instance holds English (United States) as both source and target.
    /// </summary>
    public class IndTranslationData
    {
        private const int English = 1033;

        private int _source;
        private int _target;
        private List<IndTranslationLanguage> _languages;

        public IndTranslationData()
        {
            Clear();
        }

        private void Clear()
        {
            _source = English;
            _target = English;
            _languages = new List<IndTranslationLanguage> { new IndTranslationLanguage(English) };
        }

        /// <summary>
        /// False, with the data as in a new instance, when the file can't be read.
        /// </summary>
        public bool Load(string file)
        {
            try
            {
                XElement root;
                using (FileStream stream = File.OpenRead(file))
                {
                    root = XDocument.Load(stream).Root;
                }
                List<IndTranslationLanguage> languages = root.Elements("language").Select(IndTranslationLanguage.FromXml).ToList();
                _source = (int)root.Attribute("source");
                _target = (int)root.Attribute("target");
                _languages = languages;
            }
            catch (Exception)
            {
                Clear();
                return false;
            }
            return true;
        }

        public bool Save(string file)
        {
            XElement root = new XElement("translation",
                new XAttribute("source", _source),
                new XAttribute("target", _target),
                _languages.Select(l => l.ToXml()));
            try
            {
                using (FileStream stream = File.Create(file))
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

        public int GetSource()
        {
            return _source;
        }

        public int GetTarget()
        {
            return _target;
        }

        public void SetSource(int lcid)
        {
            _source = lcid;
        }

        public void SetTarget(int lcid)
        {
            _target = lcid;
        }

        /// <summary>
        /// The language's entry, hidden or not; null when there is none.
        /// </summary>
        public IndTranslationLanguage GetLanguage(int lcid)
        {
            return _languages.FirstOrDefault(l => l.LCID == lcid);
        }

        public IEnumerable<IndTranslationLanguage> GetLanguages()
        {
            return _languages.ToList();
        }

        /// <summary>
        /// Returns the language's entry, adding it when missing and showing it again when hidden.
        /// </summary>
        public IndTranslationLanguage AddLanguage(uint lcid)
        {
            IndTranslationLanguage language = GetOrAddLanguage((int)lcid);
            language.Hide = false;
            return language;
        }

        private IndTranslationLanguage GetOrAddLanguage(int lcid)
        {
            IndTranslationLanguage language = GetLanguage(lcid);
            if (language == null)
            {
                language = new IndTranslationLanguage(lcid);
                _languages.Add(language);
            }
            return language;
        }

        public int RemoveLanguage(uint lcid)
        {
            return RemoveLanguage(lcid, false);
        }

        /// <summary>
        /// Removes the entry, or with hide keeps it hidden; 0 when there was one, else -1.
        /// </summary>
        public int RemoveLanguage(uint lcid, bool hide)
        {
            IndTranslationLanguage language = GetLanguage((int)lcid);
            if (language == null)
            {
                return -1;
            }
            if (hide)
            {
                language.Hide = true;
            }
            else
            {
                _languages.Remove(language);
            }
            return 0;
        }

        public void RemoveAllButSourceAndTarget()
        {
            _languages.RemoveAll(l => l.LCID != _source && l.LCID != _target);
        }

        /// <summary>
        /// Every key that any language holds, with the source language's text where it has one,
        /// else "".
        /// </summary>
        public Dictionary<string, string> GetAllTexts()
        {
            IndTranslationLanguage source = GetLanguage(_source);
            Dictionary<string, string> texts = new Dictionary<string, string>();
            foreach (string key in _languages.SelectMany(l => l.MapTranslations.Keys))
            {
                string text;
                texts[key] = source != null && source.MapTranslations.TryGetValue(key, out text) ? text : "";
            }
            return texts;
        }

        /// <summary>
        /// Adds the language when missing; without append its texts are dropped first. A key that
        /// is already there is set only with replaceExisting.
        /// </summary>
        public void SetTextsTranslation(uint lcid, Dictionary<string, string> texts, bool append, bool replaceExisting)
        {
            IndTranslationLanguage language = GetOrAddLanguage((int)lcid);
            if (!append)
            {
                language.MapTranslations.Clear();
            }
            foreach (KeyValuePair<string, string> text in texts)
            {
                if (replaceExisting || !language.MapTranslations.ContainsKey(text.Key))
                {
                    language.MapTranslations[text.Key] = text.Value;
                }
            }
        }

        public void SetDateParams(int lcid, string dateFormat, string dateSeparator)
        {
            IndTranslationLanguage language = GetLanguage(lcid);
            if (language != null)
            {
                language.DateFormat = dateFormat;
                language.DateSeparator = dateSeparator;
            }
        }
    }
}
