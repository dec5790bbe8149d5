// Stand-in for Keyoti's RapidSpell library, written from the project's callers (the framework's
// SdiChildDoc and BaseNewEmailForm, Tortara.Framework.Forms): the as-you-type checker. The boxes given to it
// (TextComponents) are checked on every change of their text; misspelt words are underlined,
// and a right click on one offers suggestions, Ignore All and Add.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Keyoti.RapidSpell
{
    public class RapidSpellAsYouType : Component
    {
        private readonly List<AytBox> boxes = new List<AytBox>();
        private IAYTTextBox[] textComponents = new IAYTTextBox[0];
        private bool checkAsYouType = true;

        internal readonly SpellSettings Settings = new SpellSettings();
        internal RapidSpellChecker Checker = new RapidSpellChecker();

        public RapidSpellAsYouType(IContainer container)
        {
            container?.Add(this);
        }

        #region Boxes checked

        /// <summary>The boxes checked; each must be an AYTTextBox or AYTRichTextBox.</summary>
        [Browsable(false)]
        public IAYTTextBox[] TextComponents
        {
            get { return textComponents; }
            set
            {
                DetachAll();
                textComponents = value ?? new IAYTTextBox[0];
                foreach (IAYTTextBox component in textComponents)
                {
                    AytBox box = (component as AYTTextBox)?.ayt ?? (component as AYTRichTextBox)?.ayt;
                    if (box == null)
                        continue;
                    if (box.Owner != null && box.Owner != this)
                        box.Owner.Detach(box);
                    box.Owner = this;
                    box.Box.TextChanged += Box_TextChanged;
                    boxes.Add(box);
                    Check(box);
                }
            }
        }

        /// <summary>The one box checked (null: none).</summary>
        [Browsable(false)]
        public IAYTTextBox TextComponent
        {
            get { return textComponents.Length > 0 ? textComponents[0] : null; }
            set { TextComponents = value == null ? null : new[] { value }; }
        }

        public bool CheckAsYouType
        {
            get { return checkAsYouType; }
            set
            {
                checkAsYouType = value;
                RecheckAll();
            }
        }

        /// <summary>True: adding or ignoring a word rechecks every box, not only the one clicked.</summary>
        public bool UpdateAllTextBoxes { get; set; } = true;

        #endregion

        #region Checking options

        /// <summary>The engine the boxes are checked with.</summary>
        [Browsable(false)]
        public RapidSpellChecker RapidSpellChecker => Checker;

        public string DictFilePath
        {
            get { return Checker.DictFilePath; }
            set { Checker.DictFilePath = value; }
        }

        public string UserDictionaryFile
        {
            get { return Checker.UserDictionaryFile; }
            set { Checker.UserDictionaryFile = value; }
        }

        public bool AllowAnyCase
        {
            get { return Settings.AllowAnyCase; }
            set { Settings.AllowAnyCase = value; }
        }

        public bool AllowMixedCase
        {
            get { return Settings.AllowMixedCase; }
            set { Settings.AllowMixedCase = value; }
        }

        public bool IgnoreCapitalizedWords
        {
            get { return Settings.IgnoreCapitalizedWords; }
            set { Settings.IgnoreCapitalizedWords = value; }
        }

        public bool IgnoreWordsWithDigits
        {
            get { return Settings.IgnoreWordsWithDigits; }
            set { Settings.IgnoreWordsWithDigits = value; }
        }

        public bool IgnoreURLsAndEmailAddresses
        {
            get { return Settings.IgnoreURLsAndEmailAddresses; }
            set { Settings.IgnoreURLsAndEmailAddresses = value; }
        }

        public bool IgnoreXML
        {
            get { return Settings.IgnoreXML; }
            set { Settings.IgnoreXML = value; }
        }

        public bool IncludeUserDictionaryInSuggestions
        {
            get { return Settings.IncludeUserDictionaryInSuggestions; }
            set { Settings.IncludeUserDictionaryInSuggestions = value; }
        }

        public bool SuggestSplitWords
        {
            get { return Settings.SuggestSplitWords; }
            set { Settings.SuggestSplitWords = value; }
        }

        // Kept as set; the stand-in's checking does not vary with these.
        public bool CheckCompoundWords { get; set; }
        public int ConsiderationRange { get; set; } = 80;
        public bool FindCapitalizedSuggestions { get; set; }
        public LanguageType GUILanguage { get; set; }
        public LanguageType LanguageParser { get; set; }
        public bool LookIntoHyphenatedText { get; set; } = true;
        public bool SeparateHyphenWords { get; set; }
        public SuggestionsMethodType SuggestionsMethod { get; set; }
        public bool V2Parser { get; set; } = true;

        #endregion

        #region Menu and underline

        public bool ShowSuggestionsContextMenu { get; set; } = true;
        public bool ShowSuggestionsWhenTextIsSelected { get; set; }
        public bool ShowAddMenuOption { get; set; } = true;
        public string AddMenuText { get; set; } = "Add";
        public string IgnoreAllMenuText { get; set; } = "Ignore All";
        public Color UnderlineColor { get; set; } = Color.Red;
        public UnderlineStyle UnderlineStyle { get; set; } = UnderlineStyle.Squiggle;

        #endregion

        private void Box_TextChanged(object sender, EventArgs e)
        {
            AytBox box = boxes.Find(b => b.Box == sender);
            if (box != null)
                Check(box);
        }

        private void Check(AytBox box)
        {
            box.Errors = checkAsYouType ? Checker.FindErrors(box.Box.Text, Settings, false) : new List<SpellError>();
            box.Box.Invalidate();
        }

        /// <summary>Checks the box again (every box, with UpdateAllTextBoxes) after the words
        /// known or ignored changed.</summary>
        internal void Recheck(AytBox box)
        {
            if (UpdateAllTextBoxes)
                RecheckAll();
            else
                Check(box);
        }

        internal void RecheckAll()
        {
            foreach (AytBox box in boxes.ToArray())
                Check(box);
        }

        internal void Detach(AytBox box)
        {
            box.Box.TextChanged -= Box_TextChanged;
            box.Owner = null;
            box.Errors = new List<SpellError>();
            box.Box.Invalidate();
            boxes.Remove(box);
        }

        private void DetachAll()
        {
            foreach (AytBox box in boxes.ToArray())
                Detach(box);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DetachAll();
            base.Dispose(disposing);
        }
    }
}
