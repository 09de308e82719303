/*
 * Shows a dialog that asks which of an old project's languages become the source and the target
 * language. The constructor loads the old translation file and keeps its language list; both combo
 * boxes list those languages in that order, so a selected index maps straight back to an entry and
 * its LCID. When the file can't be read, the data is that of a new instance, English (1033) only,
 * and GetStringDic returns null.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Studio.Libraries.Translation
{
    /// <summary>
    /// Asks which of the old project's languages become the source and the target language when its
    /// translation file is carried into a project.
    /// </summary>
    internal class UpdateDlg : Form
    {
        private IndTranstation.IndTranslationData _translation;
        private List<IndTranstation.IndTranslationLanguage> _languages;
        private bool _loaded;
        private ComboBox _sourceLanguage;
        private ComboBox _targetLanguage;

        /// <summary>
        /// Loads &lt;sourcePath&gt;\Web\Translation.trn, the old project's translation file.
        /// </summary>
        public UpdateDlg(string sourcePath)
        {
            _translation = new IndTranstation.IndTranslationData();
            _loaded = _translation.Load(Path.Combine(sourcePath, @"Web\Translation.trn"));
            // A private copy of the list; both boxes and SelectedCode index into it.
            _languages = new List<IndTranstation.IndTranslationLanguage>(_translation.GetLanguages());

            // Must follow loading, because AddLanguageBox reads _languages and the file's source
            // and target codes.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            _sourceLanguage = AddLanguageBox("sourceLanguage", "Source language:", 12, _translation.GetSource());
            _targetLanguage = AddLanguageBox("targetLanguage", "Target language:", 44, _translation.GetTarget());

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(136, 84);

            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(220, 84);

            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            Text = "Update translation";
            ClientSize = new Size(312, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// A label and a list of the file's languages by culture display name, preselected at lcid.
        /// </summary>
        private ComboBox AddLanguageBox(string name, string caption, int top, int lcid)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(12, top + 3);
            label.AutoSize = true;

            ComboBox box = new ComboBox();
            box.Name = name;
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Location = new Point(120, top);
            box.Width = 180;
            foreach (var language in _languages)
            {
                // Items are added in list order, so item i is _languages[i]; SelectedCode relies
                // on this.
                box.Items.Add(language.GetCulture().DisplayName);
            }
            // FindIndex gives -1 when lcid is not among the languages, which leaves the box with
            // nothing selected.
            box.SelectedIndex = _languages.FindIndex(l => l.LCID == lcid);

            Controls.Add(label);
            Controls.Add(box);
            return box;
        }

        public int SourceLanguageCode
        {
            get { return SelectedCode(_sourceLanguage, _translation.GetSource()); }
        }

        public int TargetLanguageCode
        {
            get { return SelectedCode(_targetLanguage, _translation.GetTarget()); }
        }

        private int SelectedCode(ComboBox box, int fileCode)
        {
            // With nothing selected the file's own code is returned, so an unanswered box keeps
            // the file's choice.
            return box.SelectedIndex < 0 ? fileCode : _languages[box.SelectedIndex].LCID;
        }

        /// <summary>
        /// Each language's LCID mapped to a copy of its texts; null when the file could not be
        /// loaded.
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> GetStringDic()
        {
            // A failed load yields null rather than the default English entry's texts.
            if (!_loaded)
            {
                return null;
            }

            var stringDic = new Dictionary<int, Dictionary<string, string>>();
            foreach (var language in _languages)
            {
                // Each dictionary is copied, so changes by the caller don't reach the loaded data;
                // two entries with one LCID leave the later one's texts.
                stringDic[language.LCID] = new Dictionary<string, string>(language.MapTranslations);
            }
            return stringDic;
        }
    }
}
