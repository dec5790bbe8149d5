/*
 * Describes one user-supplied export parameter and turns its raw Value into derived strings.
 * ParsedValue normalises the value for output: for date types it resolves relative keywords such
 * as 'yesterday' or 'end_last_month' against the current clock with FluentDateTime, or parses
 * literal text, then formats the result, while other types pass through unchanged. DisplayValue
 * maps the value through Options to a label for display. DisplayText builds a readable caption
 * from Name unless one is assigned. The getters compute their results on each read, so changing
 * Value, DataType or Options changes what they return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FluentDateTime;

namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    public class Parameter
    {
        /// <summary>
        /// Explicit caption. While this is null, DisplayText falls back to one built from Name.
        /// </summary>
        private string _displayText = null;
        private string _displayValue = null;
        private string _parsedValue = null;
        public int Id { get; set; }
        public string Name { get; set; }
        public DataType DataType { get; set; }  // reference data object
        public int OrdinalPosition { get; set; }
        public ParameterCondition Condition { get; set; } // reference data object
        public bool Required { get; set; }
        public string Value { get; set; }   // value passed by user
        public int ValueMaxLength { get; set; }   // max length for value, if dataType is a string
        public ParameterControlType ParameterControlType { get; set; }  // For client UI - not stored
        public List<ParameterOption> Options { get; set; } // reference data object
        public List<ParameterOption> ReplacementOptions { get; set; } // reference data object

        // calculated/transient properties - not stored
        public string DisplayText
        {
            get
            {
                if (_displayText != null) return _displayText;
                // Underscores become spaces, the name is lowercased, then each word is title-cased
                // with the current culture, for example 'START_DATE' gives 'Start Date'. Name must
                // be non-null on this path.
                return Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(Name.Replace("_", " ").ToLower());
            }
            set { _displayText = value; }
        }

        public string ParsedValue // formatted to data type - for formatting output
        {
            get
            {
                // Stays empty when Value or DataType is null, so callers get an empty string
                // rather than null.
                string parsedValue = "";
                if (Value != null)
                {
                    if (DataType != null)
                    {
                        // Only these two exact type strings resolve keywords. Any other type
                        // returns Value unchanged.
                        if (DataType.Type == "datetime" || DataType.Type == "date")
                        {
                            // Every keyword is relative to local time at the moment of the read,
                            // so the same Value can give a different date when read on another
                            // day.
                            DateTime dt = DateTime.Now;
                            DateTime outputDate = default(DateTime);
                            // Keywords match case-sensitively, so 'Today' misses the first case
                            // and goes to the default branch.
                            switch (Value)
                            {
                                case "today":
                                    outputDate = dt;
                                    break;

                                case "yesterday":
                                    outputDate = dt.PreviousDay();
                                    break;

                                case "tomorrow":
                                    outputDate = dt.NextDay();
                                    break;

                                // The last_ and next_ keywords step backward or forward to the
                                // named weekday with FluentDateTime's Previous and Next.
                                case "last_sunday":
                                    outputDate = dt.Previous(DayOfWeek.Sunday);
                                    break;

                                case "last_monday":
                                    outputDate = dt.Previous(DayOfWeek.Monday);
                                    break;

                                case "last_tuesday":
                                    outputDate = dt.Previous(DayOfWeek.Tuesday);
                                    break;

                                case "last_wednesday":
                                    outputDate = dt.Previous(DayOfWeek.Wednesday);
                                    break;

                                case "last_thursday":
                                    outputDate = dt.Previous(DayOfWeek.Thursday);
                                    break;

                                case "last_friday":
                                    outputDate = dt.Previous(DayOfWeek.Friday);
                                    break;

                                case "last_saturday":
                                    outputDate = dt.Previous(DayOfWeek.Saturday);
                                    break;

                                case "next_sunday":
                                    outputDate = dt.Next(DayOfWeek.Sunday);
                                    break;

                                case "next_monday":
                                    outputDate = dt.Next(DayOfWeek.Monday);
                                    break;

                                case "next_tuesday":
                                    outputDate = dt.Next(DayOfWeek.Tuesday);
                                    break;

                                case "next_wednesday":
                                    outputDate = dt.Next(DayOfWeek.Wednesday);
                                    break;

                                case "next_thursday":
                                    outputDate = dt.Next(DayOfWeek.Thursday);
                                    break;

                                case "next_friday":
                                    outputDate = dt.Next(DayOfWeek.Friday);
                                    break;

                                case "next_saturday":
                                    outputDate = dt.Next(DayOfWeek.Saturday);
                                    break;

                                case "begin_month":
                                    outputDate = dt.FirstDayOfMonth();
                                    break;

                                case "end_month":
                                    outputDate = dt.LastDayOfMonth();
                                    break;

                                // The month is shifted first and the boundary day taken after, so
                                // end_last_month lands on the final day of the prior month
                                // whatever its length.
                                case "begin_last_month":
                                    outputDate = dt.PreviousMonth().FirstDayOfMonth();
                                    break;

                                case "end_last_month":
                                    outputDate = dt.PreviousMonth().LastDayOfMonth();
                                    break;

                                case "begin_next_month":
                                    outputDate = dt.NextMonth().FirstDayOfMonth();
                                    break;

                                case "end_next_month":
                                    outputDate = dt.NextMonth().LastDayOfMonth();
                                    break;

                                case "begin_year":
                                    outputDate = dt.FirstDayOfYear();
                                    break;

                                case "end_year":
                                    outputDate = dt.LastDayOfYear();
                                    break;

                                // A literal date string is parsed as entered; an unknown keyword
                                // yields today's date.
                                default:
                                    // TryParse reads the text using the current culture's date
                                    // rules. On failure it leaves DateTime.MinValue, which the
                                    // next line replaces with today.
                                    if (!DateTime.TryParse(Value, out outputDate))
                                        outputDate = dt;
                                    break;
                            }

                            // Time of day is dropped and month and day are zero-padded to two
                            // digits. The '/' in the pattern is replaced by the current culture's
                            // date separator.
                            parsedValue = outputDate.ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            parsedValue = Value.ToString();
                        }
                    }
                }

                return parsedValue;
            }
            set
            {
                _parsedValue = value;
            }
        }   

        /// <summary>
        /// Label for showing Value. It is the matching option's Display, or the raw Value when
        /// Options is null, or an empty string when Value is null or Options is empty.
        /// </summary>
        public string DisplayValue
        {
            get
            {
                string displayValue = "";
                if (Value != null)
                {
                    if (Options != null)
                    {
                        if (Options.Count > 0)      // check options list
                        {
                            // Takes the first option whose Value equals this Value exactly
                            // (ordinal, case-sensitive). For example, an option with Display
                            // 'Active' and Value '1' shows 'Active' when Value is '1'.
                            ParameterOption option = Options.Where(r => r.Value == Value).FirstOrDefault();
                            // With no match, datetime parameters show the raw text, keywords such
                            // as 'today' included, and every other type, 'date' among them, shows
                            // the word 'List'. DataType must be non-null when no option matches.
                            if (option != null)
                                displayValue = option.Display;
                            else if (DataType.Type == "datetime")
                                displayValue = Value.ToString();
                            else
                                displayValue = "List";
                        }
                    }
                    else
                    {
                        displayValue = Value;
                    }
                }

                return displayValue;
            }
            set
            {
                _displayValue = value;
            }
        }
    }
}
