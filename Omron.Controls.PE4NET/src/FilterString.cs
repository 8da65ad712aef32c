using System;
using System.Text.RegularExpressions;

namespace Omron.Controls.PE4NET
{
    /// <summary>
    /// Class represents a filter string.
    /// </summary>
    public class FilterString
    {
        private string filterString = string.Empty;

        /// <summary>
        /// An And or Or that stands as a word outside a quoted value, that is, one that joins two terms.
        /// </summary>
        private static readonly Regex Joiner = new Regex(@"\b(And|Or)\b(?=(?:[^']*'[^']*')*[^']*$)");

        #region CONSTRUCTOR

        /// <summary>
        /// FilterString constructor.
        /// </summary>
        public FilterString()
        {

        }

        #endregion CONSTRUCTOR



        public enum Condition
        {
            Equal,
            Like,
            NotEqual,
            NotLike
        }

        /// <summary>
        /// Determines wheter the filter contains the specified field
        /// </summary>
        /// <param name="key">The key of the field to check</param>
        /// <returns>True if the field called 'key' exists otherwise False.</returns>
        public Boolean Contains(string key)
        {
            // The brackets make the match exact, so asking for "km" does not hit "[kmx]".
            return filterString.IndexOf("[" + key + "]", System.StringComparison.Ordinal) >= 0;
        }

        /// <summary>
        /// Add a filter string.
        /// </summary>
        /// <param name="key">Parameter category</param>
        /// <param name="con">Condition</param>
        /// <param name="value">Search value</param>
        /// <param name="logicOr">True means use 'or' process.</param>
        public void Add(string key, Condition con, string value, bool logicOr)
        {
            // The joining word is added only when the filter already has text, so the first term
            // never starts with And or Or.
            string logic = logicOr ? " Or " : " And ";
            string addStr = this.filterString.Length > 0 ? logic : string.Empty;

            // NotLike is written as Like wrapped in Not(...), for example Not([Name] Like '%a%').
            if (con == Condition.NotLike)
            {
                addStr += "Not(";
            }

            // The value is inserted unquoted, so callers must supply quotes and wildcards
            // themselves.
            addStr += "[" + key + "] " + GenerateCondition(con) + " " + value;

            if (con == Condition.NotLike)
            {
                addStr += ")";
            }

            this.filterString += addStr;
        }

        /// <summary>
        /// Removes every term for the key, together with the And or Or joining it to the term
        /// before.
        /// </summary>
        public void Remove(string key)
        {
            // In Condition "%cp%km%",remove it can contain string "[%cp%keymessage]". So The IndexOf function add "]" to check in value string.

            for (int start = filterString.IndexOf("[" + key + "]", System.StringComparison.Ordinal); start >= 0; start = start < filterString.Length ? filterString.IndexOf("[" + key + "]", start + 1, System.StringComparison.Ordinal) : -1)
            {
                // The joiner is taken as part of the term only when it lies within 8 characters
                // before the bracket, which covers " Not([".
                int andIndex = filterString.LastIndexOf("And", start, System.StringComparison.Ordinal);

                if (andIndex < 0 || start - andIndex > 8)
                {
                    andIndex = filterString.LastIndexOf("Or", start, System.StringComparison.Ordinal);
                }

                int end = this.FindEnd(start);
                
                // For example, in "[A] = 1 And [B] = 2" removing B starts the cut at "And",
                // leaving "[A] = 1 ".
                start = (andIndex >= 0 && (start - andIndex <= 8)) ? andIndex : start;
                
                this.filterString = this.filterString.Remove(start, end - start);
            }
        }

        /// <summary>
        /// Returns null when the key is absent; otherwise returns the trimmed text between the
        /// condition word and the next And, Or or end of the string.
        /// </summary>
        public string GetValue(string key, Condition con)
        {
            string value = null;

            int start = filterString.IndexOf("[" + key + "]", System.StringComparison.Ordinal);

            if (start >= 0)
            {
                int end = this.FindEnd(start);
                
                string strCondition = GenerateCondition(con);
                start = filterString.IndexOf(strCondition, start, System.StringComparison.Ordinal) + strCondition.Length;

                value = filterString.Substring(start, end - start);
                value = value.Trim();
            }

            return value;
        }

        /// <summary>
        /// Adds the term, joined with And, when the key is not yet present.
        /// </summary>
        public void Update(string key, Condition con, string value)
        {
            int start = filterString.IndexOf("[" + key + "]", System.StringComparison.Ordinal);

            if (start >= 0)
            {
                int end = this.FindEnd(start);
                
                string strCondition = GenerateCondition(con);
                start = filterString.IndexOf(strCondition, start, System.StringComparison.Ordinal) + strCondition.Length;

                string oldValue = filterString.Substring(start, end - start);
                
                // Only the value text of this term is replaced; the closing bracket of a NotLike
                // term is kept.
                this.filterString = this.filterString.Remove(start, end - start).Insert(start, " " + value + (con == Condition.NotLike ? ") " : " "));
            }
            else
            {
                this.Add(key, con, value, false);
            }
        }

        public void Clear()
        {
            this.filterString = string.Empty;
        }

        private static string GenerateCondition(Condition con)
        {
            string condition = string.Empty;

            switch (con)
            {
                case Condition.Equal:
                    condition = "=";
                    break;
                case Condition.Like:
                    condition = "Like";
                    break;
                case Condition.NotLike:
                    condition = "Like";
                    break;
                case Condition.NotEqual:
                    condition = "<>";
                    break;
            }

            return condition;
        }

        /// <summary>
        /// Scans for the next joining And or Or after the key of the term; either word inside a
        /// quoted value or a longer word does not end the term.
        /// </summary>
        private int FindEnd(int startIdx)
        {
            startIdx = filterString.IndexOf(']', startIdx);
            Match joiner = Joiner.Match(filterString, startIdx);
            int end = joiner.Success ? joiner.Index : -1;

            if (end < 0)
            {
                end = filterString.Length;
            }

            return end;
        }

        /// <summary>
        /// Strips the fixed visibility terms that ToString adds, so a parse and rebuild round trip
        /// does not duplicate them.
        /// </summary>
        public void Parse(string value)
        {
            this.filterString = value;
            this.filterString = this.filterString.Replace("[IsVisible] = True And [IsDriveProgramming] = False", string.Empty);
            this.filterString = this.filterString.Replace("[IsVisible] = True", string.Empty);

            // Keywords are turned to mixed case because every search in this class is ordinal and
            // case-sensitive.
            this.filterString = this.filterString.Replace("AND", "And");
            this.filterString = this.filterString.Replace("OR", "Or");
            this.filterString = this.filterString.Replace("LIKE", "Like");
        }

        public override string ToString()
        {
            string str = this.filterString.Trim();

            // An empty filter, or one that already names IsVisible, is replaced by the default
            // visibility filter.
            if (str.Length > 0 && !str.Contains("[IsVisible]"))
            {
                if (str.StartsWith("And", System.StringComparison.Ordinal))
                {
                    str = "[IsVisible] = True " + str;
                }
                else
                {
                    str = "[IsVisible] = True And " + str;
                }
            }
            else
            {
                str = "[IsVisible] = True And [IsDriveProgramming] = False";
            }

            // Each joining And opens a bracket, so "A And B And C" becomes "A And (B And (C" before
            // closing.
            str = Joiner.Replace(str, m => m.Value == "And" ? "And (" : m.Value);

            int count = 0;

            foreach (char c in str)
            {
                if (c == '(')
                {
                    count++;
                }
                else if (c == ')')
                {
                    count--;
                }
            }

            // Closes as many brackets as remain open, so the result is always balanced.
            for (int i = 0; i < count; ++i)
            {
                str += ")";
            }

            return str;
        }
    }
}
