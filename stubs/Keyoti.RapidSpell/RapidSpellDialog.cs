// Stand-in for Keyoti's RapidSpell library, written from the project's callers (the framework's
// SdiChildDoc and BaseNewEmailForm, Tortara.Framework.Forms): the spelling dialog. Check() walks the misspelt (and,
// with WarnDuplicates, doubled) words of the boxes to check, selecting each in its box and
// offering the word's suggestions with Ignore, Ignore All, Add, Change, Change All and Cancel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Keyoti.RapidSpell
{
    /// <summary>The captions and messages of the dialog.</summary>
    public class RapidSpellDialogTexts
    {
        public string AddButtonText { get; set; } = "A&dd";
        public string CancelButtonText { get; set; } = "Canc&el";
        public string ChangeAllButtonText { get; set; } = "Chan&ge All";
        public string ChangeButtonText { get; set; } = "&Change";
        public string CheckCompletePopUpText { get; set; } = "The spelling check is complete.";
        public string CheckCompletePopUpTitle { get; set; } = "Spelling";
        public string CheckingSpellingText { get; set; } = "Checking Document...";
        public string DialogTitleText { get; set; } = "Spelling";
        public string FindingSuggestionsLabelText { get; set; } = "Finding Suggestions...";
        public string FindSuggestionsLabelText { get; set; } = "Find Suggestions?";
        public string FinishedCheckingSelectionPopUpText { get; set; } = "Finished checking selection, would you like to check the rest of the text?";
        public string FinishedCheckingSelectionPopUpTitle { get; set; } = "Finished Checking Selection";
        public string IgnoreAllButtonText { get; set; } = "Ignore &All";
        public string IgnoreButtonText { get; set; } = "&Ignore";
        public string InDictionaryLabelText { get; set; } = "In Dictionary:";
        public string NoSuggestionsText { get; set; } = "No Suggestions.";
        public string NotInDictionaryLabelText { get; set; } = "Not In Dictionary:";
        public string RemoveDuplicateWordText { get; set; } = "Remove duplicate word";
        public string ResumeButtonText { get; set; } = "&Resume";
        public string SuggestionsLabelText { get; set; } = "Suggestions:";
    }

    public class RapidSpellDialog : Form
    {
        private readonly SpellSettings settings = new SpellSettings();
        private readonly Dictionary<string, string> changeAll = new Dictionary<string, string>(StringComparer.Ordinal);
        private readonly Label notInDictionaryLabel;
        private readonly TextBox queryBox;
        private readonly Label suggestionsLabel;
        private readonly ListBox suggestionsList;
        private readonly Button ignoreButton, ignoreAllButton, addButton, changeButton, changeAllButton, cancelButton;
        private RapidSpellChecker checker = new RapidSpellChecker();
        private TextBoxBase[] targets = new TextBoxBase[0];
        private int targetIndex;
        private int position;
        private SpellError current;

        /// <summary>Raised when a check has gone through all the text (the coupler rechecks the
        /// as-you-type boxes then).</summary>
        internal event EventHandler Finished;

        public RapidSpellDialog()
        {
            Texts = new RapidSpellDialogTexts();
            ClientSize = new Size(430, 250);
            MinimumSize = new Size(400, 260);
            ShowInTaskbar = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            notInDictionaryLabel = new Label { Location = new Point(10, 10), AutoSize = true };
            queryBox = new TextBox { Location = new Point(10, 28), Size = new Size(300, 40), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            suggestionsLabel = new Label { Location = new Point(10, 76), AutoSize = true };
            suggestionsList = new ListBox { Location = new Point(10, 94), Size = new Size(300, 146), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, IntegralHeight = false };
            suggestionsList.DoubleClick += (s, e) => Change(false);
            Controls.AddRange(new Control[] { notInDictionaryLabel, queryBox, suggestionsLabel, suggestionsList });

            ignoreButton = AddButton(28, (s, e) => Skip());
            ignoreAllButton = AddButton(58, (s, e) =>
            {
                checker.IgnoreAll(current.Word);
                Skip();
            });
            addButton = AddButton(88, (s, e) =>
            {
                checker.AddWord(current.Word);
                Skip();
            });
            changeButton = AddButton(128, (s, e) => Change(false));
            changeAllButton = AddButton(158, (s, e) => Change(true));
            cancelButton = AddButton(210, (s, e) => Hide());
            CancelButton = cancelButton;
            AcceptButton = changeButton;
        }

        private Button AddButton(int top, EventHandler click)
        {
            Button button = new Button { Location = new Point(320, top), Size = new Size(100, 24), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        #region Properties

        [Browsable(false)]
        public RapidSpellDialogTexts Texts { get; }

        /// <summary>The one box to check.</summary>
        [Browsable(false)]
        public TextBoxBase TextBoxBaseToCheck { get; set; }

        /// <summary>The boxes to check, in order (used instead of TextBoxBaseToCheck when set).</summary>
        [Browsable(false)]
        public TextBoxBase[] TextBoxBasesToCheck { get; set; }

        /// <summary>The engine words are checked with.</summary>
        [Browsable(false)]
        public RapidSpellChecker CheckerEngine => checker;

        public string DictFilePath
        {
            get { return checker.DictFilePath; }
            set { checker.DictFilePath = value; }
        }

        public string UserDictionaryFile
        {
            get { return checker.UserDictionaryFile; }
            set { checker.UserDictionaryFile = value; }
        }

        /// <summary>True: Check() shows the dialog modally (over ModalOwner).</summary>
        public new bool Modal { get; set; }

        public IWin32Window ModalOwner { get; set; }

        /// <summary>True: a modal dialog is disposed once its check ends.</summary>
        public bool ModalAutoDispose { get; set; }

        public bool ShowFinishedBoxAtEnd { get; set; } = true;

        public bool WarnDuplicates { get; set; } = true;

        public bool QueryTextBoxMultiline
        {
            get { return queryBox.Multiline; }
            set { queryBox.Multiline = value; }
        }

        public bool AllowAnyCase
        {
            get { return settings.AllowAnyCase; }
            set { settings.AllowAnyCase = value; }
        }

        public bool AllowMixedCase
        {
            get { return settings.AllowMixedCase; }
            set { settings.AllowMixedCase = value; }
        }

        public bool IgnoreCapitalizedWords
        {
            get { return settings.IgnoreCapitalizedWords; }
            set { settings.IgnoreCapitalizedWords = value; }
        }

        public bool IgnoreWordsWithDigits
        {
            get { return settings.IgnoreWordsWithDigits; }
            set { settings.IgnoreWordsWithDigits = value; }
        }

        public bool IgnoreURLsAndEmailAddresses
        {
            get { return settings.IgnoreURLsAndEmailAddresses; }
            set { settings.IgnoreURLsAndEmailAddresses = value; }
        }

        public bool IgnoreXML
        {
            get { return settings.IgnoreXML; }
            set { settings.IgnoreXML = value; }
        }

        public bool IncludeUserDictionaryInSuggestions
        {
            get { return settings.IncludeUserDictionaryInSuggestions; }
            set { settings.IncludeUserDictionaryInSuggestions = value; }
        }

        public bool SuggestSplitWords
        {
            get { return settings.SuggestSplitWords; }
            set { settings.SuggestSplitWords = value; }
        }

        // Kept as set; the stand-in's checking does not vary with these.
        public bool AlwaysShowDialog { get; set; }
        public bool CheckCompoundWords { get; set; }
        public int ConsiderationRange { get; set; } = 80;
        public bool FindCapitalizedSuggestions { get; set; }
        public LanguageType GUILanguage { get; set; }
        public LanguageType LanguageParser { get; set; }
        public bool LookIntoHyphenatedText { get; set; } = true;
        public bool SeparateHyphenWords { get; set; }
        public SuggestionsMethodType SuggestionsMethod { get; set; }
        public object ThirdPartyTextComponentToCheck { get; set; }
        public bool V2Parser { get; set; } = true;

        #endregion

        /// <summary>Checks the boxes from the start: the dialog shows the first misspelt word; with
        /// none, the check ends at once.</summary>
        public void Check()
        {
            targets = TextBoxBasesToCheck ?? (TextBoxBaseToCheck != null ? new[] { TextBoxBaseToCheck } : new TextBoxBase[0]);
            targetIndex = 0;
            position = 0;
            changeAll.Clear();
            if (!FindNext())
            {
                Finish();
                return;
            }
            ApplyTexts();
            ShowCurrent();
            if (Visible)
                return;
            if (Modal)
            {
                ShowDialog(ModalOwner ?? targets[0].FindForm());
                if (ModalAutoDispose)
                    Dispose();
            }
            else
            {
                Form owner = targets[0].FindForm();
                Show(owner != null && owner != this && owner.TopLevel ? owner : null);
            }
        }

        /// <summary>Makes the dialog check with another engine (the coupler gives it the
        /// as-you-type checker's, so both know the same added and ignored words).</summary>
        internal void UseChecker(RapidSpellChecker other)
        {
            checker = other;
        }

        /// <summary>Moves to the next misspelt word from the current position, making Change All
        /// replacements on the way; false when there is none left.</summary>
        private bool FindNext()
        {
            for (; targetIndex < targets.Length; targetIndex++, position = 0)
            {
                TextBoxBase box = targets[targetIndex];
                foreach (SpellError error in checker.FindErrors(box.Text, settings, WarnDuplicates))
                {
                    if (error.Start < position)
                        continue;
                    current = error;
                    if (!error.Duplicate && changeAll.TryGetValue(error.Word, out string replacement))
                    {
                        Replace(replacement);
                        return FindNext();
                    }
                    box.Select(error.Start, error.Length);
                    box.ScrollToCaret();
                    return true;
                }
            }
            current = null;
            return false;
        }

        private void ShowCurrent()
        {
            queryBox.Text = current.Word;
            suggestionsList.Items.Clear();
            if (current.Duplicate)
            {
                changeButton.Text = Texts.RemoveDuplicateWordText;
                changeAllButton.Enabled = false;
                addButton.Enabled = false;
                suggestionsList.Enabled = false;
                return;
            }
            changeButton.Text = Texts.ChangeButtonText;
            changeAllButton.Enabled = true;
            addButton.Enabled = true;
            List<string> suggestions = checker.Suggest(current.Word, settings);
            suggestionsList.Enabled = suggestions.Count > 0;
            if (suggestions.Count == 0)
            {
                suggestionsList.Items.Add(Texts.NoSuggestionsText);
            }
            else
            {
                suggestionsList.Items.AddRange(suggestions.ToArray());
                suggestionsList.SelectedIndex = 0;
            }
        }

        private void ApplyTexts()
        {
            Text = Texts.DialogTitleText;
            notInDictionaryLabel.Text = Texts.NotInDictionaryLabelText;
            suggestionsLabel.Text = Texts.SuggestionsLabelText;
            ignoreButton.Text = Texts.IgnoreButtonText;
            ignoreAllButton.Text = Texts.IgnoreAllButtonText;
            addButton.Text = Texts.AddButtonText;
            changeAllButton.Text = Texts.ChangeAllButtonText;
            cancelButton.Text = Texts.CancelButtonText;
        }

        private void Skip()
        {
            if (current != null)
                position = current.Start + current.Length;
            Next();
        }

        /// <summary>Changes the word to the edited text or the chosen suggestion (a doubled word is
        /// removed); all: later ones too.</summary>
        private void Change(bool all)
        {
            if (current == null)
                return;
            string replacement;
            if (current.Duplicate)
                replacement = "";
            else if (queryBox.Text != current.Word)
                replacement = queryBox.Text;
            else if (suggestionsList.Enabled && suggestionsList.SelectedItem != null)
                replacement = (string)suggestionsList.SelectedItem;
            else
                return;
            if (all && !current.Duplicate)
                changeAll[current.Word] = replacement;
            Replace(replacement);
            Next();
        }

        private void Replace(string replacement)
        {
            TextBoxBase box = targets[targetIndex];
            int start = current.Start, length = current.Length;
            if (current.Duplicate)
            {
                // The doubled word goes with the space before it.
                while (start > 0 && char.IsWhiteSpace(box.Text[start - 1]))
                {
                    start--;
                    length++;
                }
            }
            box.Select(start, length);
            box.SelectedText = replacement;
            position = start + replacement.Length;
        }

        private void Next()
        {
            if (FindNext())
                ShowCurrent();
            else
                Finish();
        }

        private void Finish()
        {
            if (Visible)
                Hide();
            if (ShowFinishedBoxAtEnd)
                MessageBox.Show(Texts.CheckCompletePopUpText, Texts.CheckCompletePopUpTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Finished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Closing the dialog ends the check; the dialog is kept for the next one.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing && !Modal)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
