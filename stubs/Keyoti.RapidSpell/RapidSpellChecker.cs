// Stand-in for Keyoti's RapidSpell library, written from the project's callers (the framework's
// SdiChildDoc and BaseNewEmailForm, Tortara.Framework.Forms, and TextBoxBase, Tortara.Framework.Controls): the checking engine behind the
// as-you-type checker and the dialog. Words are looked up in the English word list this assembly
// ships (words.txt, from Debian's wamerican-small; see words-copyright.txt), plus the words of a
// plain-text DictFilePath and user dictionary file when those exist; suggestions are the list's
// words within two edits (and, when asked, two-word splits).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Keyoti.RapidSpell
{
    /// <summary>
    /// Only English exists in this stub, and the checking always uses the shipped English list
    /// whichever value is set; the real library's enum names several languages.
    /// </summary>
    public enum LanguageType
    {
        English
    }

    /// <summary>
    /// Only hashing suggestions exist in this stub, and suggestions always come from edit distance
    /// over the word list; the real library also offers a phonetic suggestion method.
    /// </summary>
    public enum SuggestionsMethodType
    {
        HashingSuggestions
    }

    public enum UnderlineStyle
    {
        Squiggle,
        Dash
    }

    public class RapidSpellChecker
    {
        private static readonly Dictionary<string, WordList> sharedLists = new Dictionary<string, WordList>();
        private static readonly Regex wordPattern = new Regex(@"[\p{L}\p{N}]+(?:['\u2019][\p{L}]+)*", RegexOptions.Compiled);
        private static readonly Regex addressPattern = new Regex(@"(?:https?://|ftp://|www\.)\S+|[\w.+-]+@[\w-]+(?:\.[\w-]+)+", RegexOptions.Compiled);
        private static readonly Regex xmlPattern = new Regex(@"<[^<>]*>", RegexOptions.Compiled);

        private WordList list;
        private string dictFilePath;
        private string userDictionaryFile;
        private readonly HashSet<string> userWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> ignoredWords = new HashSet<string>(StringComparer.Ordinal);

        /// <summary>
        /// The constructor is internal in this stub, so only the as-you-type checker creates an
        /// engine. The real library's engine class can be created and used on its own to check
        /// text.
        /// </summary>
        internal RapidSpellChecker()
        {
        }

        /// <summary>True: checkers with the same dictionary file use one loaded word list.</summary>
        public bool ShareDictionary { get; set; }

        /// <summary>A further word list, one word a line, read with the shipped one when the file exists.</summary>
        internal string DictFilePath
        {
            get { return dictFilePath; }
            set
            {
                dictFilePath = value;
                list = null;
            }
        }

        /// <summary>The user's own words, one a line; Add appends to it.</summary>
        internal string UserDictionaryFile
        {
            get { return userDictionaryFile; }
            set
            {
                userDictionaryFile = value;
                userWords.Clear();
                if (!string.IsNullOrEmpty(value) && File.Exists(value))
                    foreach (string line in File.ReadAllLines(value))
                        if (line.Trim().Length > 0)
                            userWords.Add(line.Trim());
            }
        }

        private WordList List
        {
            get
            {
                if (list == null)
                {
                    string key = dictFilePath ?? "";
                    if (!ShareDictionary || !sharedLists.TryGetValue(key, out list))
                    {
                        list = new WordList(dictFilePath);
                        if (ShareDictionary)
                            sharedLists[key] = list;
                    }
                }
                return list;
            }
        }

        /// <summary>The misspelt words of text (and, with duplicates, words written twice running).</summary>
        internal List<SpellError> FindErrors(string text, SpellSettings settings, bool duplicates)
        {
            List<SpellError> errors = new List<SpellError>();
            if (string.IsNullOrEmpty(text))
                return errors;
            List<Match> skipped = new List<Match>();
            if (settings.IgnoreURLsAndEmailAddresses)
                foreach (Match m in addressPattern.Matches(text))
                    skipped.Add(m);
            if (settings.IgnoreXML)
                foreach (Match m in xmlPattern.Matches(text))
                    skipped.Add(m);

            Match previous = null;
            foreach (Match m in wordPattern.Matches(text))
            {
                if (skipped.Exists(s => m.Index >= s.Index && m.Index < s.Index + s.Length))
                    continue;
                if (duplicates && previous != null && string.Equals(previous.Value, m.Value, StringComparison.OrdinalIgnoreCase)
                    && text.Substring(previous.Index + previous.Length, m.Index - previous.Index - previous.Length).Trim().Length == 0
                    && !char.IsDigit(m.Value[0]))
                {
                    errors.Add(new SpellError(m.Index, m.Length, m.Value, true));
                }
                else if (!IsCorrect(m.Value, settings))
                {
                    errors.Add(new SpellError(m.Index, m.Length, m.Value, false));
                }
                previous = m;
            }
            return errors;
        }

        internal bool IsCorrect(string word, SpellSettings settings)
        {
            if (word.Length < 2 || ignoredWords.Contains(word) || userWords.Contains(word))
                return true;
            bool hasDigit = false;
            foreach (char c in word)
                hasDigit |= char.IsDigit(c);
            if (hasDigit)
                return settings.IgnoreWordsWithDigits;
            if (settings.IgnoreCapitalizedWords && word == word.ToUpperInvariant())
                return true;
            if (word.EndsWith("'s", StringComparison.OrdinalIgnoreCase) || word.EndsWith("\u2019s", StringComparison.OrdinalIgnoreCase))
                word = word.Substring(0, word.Length - 2);
            return List.Contains(word, settings.AllowAnyCase || settings.AllowMixedCase);
        }

        /// <summary>Up to ten words for a misspelt one, nearest first, in the word's case.</summary>
        internal List<string> Suggest(string word, SpellSettings settings)
        {
            string lower = word.ToLowerInvariant();
            List<string> result = List.Nearest(lower, 10);
            if (settings.IncludeUserDictionaryInSuggestions)
                foreach (string userWord in userWords)
                    if (WordList.Distance(lower, userWord.ToLowerInvariant(), 2) <= 2 && !result.Contains(userWord))
                        result.Insert(0, userWord);
            if (settings.SuggestSplitWords)
                for (int i = 1; i < lower.Length; i++)
                {
                    string first = lower.Substring(0, i), second = lower.Substring(i);
                    if ((first.Length > 1 || first == "a") && (second.Length > 1 || second == "a")
                        && List.Contains(first, false) && List.Contains(second, false))
                        result.Add(first + " " + second);
                }
            for (int i = 0; i < result.Count; i++)
                result[i] = MatchCase(word, result[i]);
            return result;
        }

        internal void IgnoreAll(string word)
        {
            ignoredWords.Add(word);
        }

        /// <summary>Adds the word to the user's words, and to the user dictionary file when one is set.</summary>
        internal void AddWord(string word)
        {
            if (!userWords.Add(word) || string.IsNullOrEmpty(userDictionaryFile))
                return;
            try
            {
                string folder = Path.GetDirectoryName(userDictionaryFile);
                if (!string.IsNullOrEmpty(folder))
                    Directory.CreateDirectory(folder);
                File.AppendAllText(userDictionaryFile, word + Environment.NewLine);
            }
            catch (IOException)
            {
                // The word stays known for this session.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        private static string MatchCase(string model, string word)
        {
            if (model.Length > 1 && model == model.ToUpperInvariant())
                return word.ToUpperInvariant();
            if (char.IsUpper(model[0]))
                return char.ToUpperInvariant(word[0]) + word.Substring(1);
            return word;
        }
    }

    /// <summary>A misspelt (or doubled) word of a text.</summary>
    internal class SpellError
    {
        internal SpellError(int start, int length, string word, bool duplicate)
        {
            Start = start;
            Length = length;
            Word = word;
            Duplicate = duplicate;
        }

        internal int Start;
        internal int Length;
        internal string Word;
        internal bool Duplicate;
    }

    /// <summary>The options of the as-you-type checker or the dialog that a check follows.</summary>
    internal class SpellSettings
    {
        internal bool AllowAnyCase;
        internal bool AllowMixedCase;
        internal bool IgnoreCapitalizedWords;
        internal bool IgnoreWordsWithDigits = true;
        internal bool IgnoreURLsAndEmailAddresses = true;
        internal bool IgnoreXML;
        internal bool IncludeUserDictionaryInSuggestions;
        internal bool SuggestSplitWords = true;
    }

    /// <summary>The loaded words: lowercase entries match in lower, capitalised or upper case;
    /// capitalised entries (names) need their capital.</summary>
    internal class WordList
    {
        private readonly HashSet<string> common = new HashSet<string>(StringComparer.Ordinal);
        private readonly HashSet<string> names = new HashSet<string>(StringComparer.Ordinal);
        private readonly Dictionary<int, List<string>> byLength = new Dictionary<int, List<string>>();

        internal WordList(string extraFile)
        {
            using (Stream stream = typeof(WordList).Assembly.GetManifestResourceStream("Keyoti.RapidSpell.words.txt"))
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    AddWord(line.Trim());
            }
            if (!string.IsNullOrEmpty(extraFile) && File.Exists(extraFile))
                foreach (string line in File.ReadAllLines(extraFile))
                    if (Regex.IsMatch(line.Trim(), @"^[\p{L}']+$"))
                        AddWord(line.Trim());
        }

        private void AddWord(string word)
        {
            if (word.Length == 0)
                return;
            string lower = word.ToLowerInvariant();
            bool added = word == lower ? common.Add(lower) : names.Add(lower);
            if (!added)
                return;
            if (!byLength.TryGetValue(lower.Length, out List<string> words))
                byLength[lower.Length] = words = new List<string>();
            words.Add(word);
        }

        internal bool Contains(string word, bool anyCase)
        {
            string lower = word.ToLowerInvariant();
            if (anyCase)
                return common.Contains(lower) || names.Contains(lower);
            if (common.Contains(lower))
                return word == lower || word == word.ToUpperInvariant()
                    || (char.IsUpper(word[0]) && word.Substring(1) == lower.Substring(1));
            return names.Contains(lower) && char.IsUpper(word[0]);
        }

        private static bool SameLetters(string a, string b)
        {
            if (a.Length != b.Length)
                return false;
            char[] x = a.ToCharArray(), y = b.ToCharArray();
            Array.Sort(x);
            Array.Sort(y);
            return new string(x) == new string(y);
        }

        /// <summary>The words within two edits of word, nearest first; among as near ones, those
        /// with the same letters (a swap), then those sharing its first letter.</summary>
        internal List<string> Nearest(string word, int count)
        {
            int maxDistance = word.Length <= 4 ? 1 : 2;
            List<KeyValuePair<int, string>> found = new List<KeyValuePair<int, string>>();
            for (int length = word.Length - maxDistance; length <= word.Length + maxDistance; length++)
            {
                if (!byLength.TryGetValue(length, out List<string> words))
                    continue;
                foreach (string candidate in words)
                {
                    string lower = candidate.ToLowerInvariant();
                    int distance = Distance(word, lower, maxDistance);
                    if (distance <= maxDistance)
                        found.Add(new KeyValuePair<int, string>(distance * 4 + (SameLetters(word, lower) ? 0 : 2) + (lower[0] == word[0] ? 0 : 1), candidate));
                }
            }
            found.Sort((a, b) => a.Key != b.Key ? a.Key.CompareTo(b.Key) : string.CompareOrdinal(a.Value, b.Value));
            List<string> result = new List<string>();
            for (int i = 0; i < found.Count && i < count; i++)
                result.Add(found[i].Value);
            return result;
        }

        /// <summary>Edit distance (insert, delete, replace, swap of neighbours), or more than max
        /// once it must exceed max.</summary>
        internal static int Distance(string a, string b, int max)
        {
            if (Math.Abs(a.Length - b.Length) > max)
                return max + 1;
            int[,] d = new int[a.Length + 1, b.Length + 1];
            for (int i = 0; i <= a.Length; i++)
                d[i, 0] = i;
            for (int j = 0; j <= b.Length; j++)
                d[0, j] = j;
            for (int i = 1; i <= a.Length; i++)
            {
                int rowMin = int.MaxValue;
                for (int j = 1; j <= b.Length; j++)
                {
                    int cost = a[i - 1] == b[j - 1] ? 0 : 1;
                    int value = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
                    if (i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1])
                        value = Math.Min(value, d[i - 2, j - 2] + 1);
                    d[i, j] = value;
                    rowMin = Math.Min(rowMin, value);
                }
                if (rowMin > max)
                    return max + 1;
            }
            return d[a.Length, b.Length];
        }
    }
}
