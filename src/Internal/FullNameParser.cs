/*
 * Turns one full-name string into a PersonNameData with NameParser.HumanName. It returns null when
 * the text is blank, when a filter rejects the parse, or when the first or last part is missing.
 * The two entry points differ only in their filter: ParseFullNameExt applies RuleNameFilter's
 * major rules against the original text, while ParseFullNameSimple uses the local Filter. Both
 * then go through Transform, which records the original text, fills the ParseName tree through
 * HumanNameToParseName and builds the list of original name parts together with a joined full
 * name.
 */
using System;
using System.Collections.Generic;

namespace Polar.NameExplorer.Internal
{
    internal class FullNameParser
    {
        /// <summary>
        /// NameNgramExtractor calls this for each candidate word sequence.
        /// </summary>
        public static PersonNameData ParseFullNameExt(string inFullName)
        {
            if (string.IsNullOrWhiteSpace(inFullName))
            {
                return null;
            }
            
            var NameParserHumanName = new NameParser.HumanName(inFullName);

            // Beyond the blank and capitalization checks, the major rules validate each word and
            // require title, first, middle and last base to appear in the input in that order.
            if (!RuleNameFilter.FilterByMajorRules(NameParserHumanName, inFullName))
            {
                return null;
            }

            return Transform(NameParserHumanName, inFullName);
        }
        
        public static PersonNameData ParseFullNameSimple(string inFullName)
        {
            // The catch block rethrows, so any exception from parsing or filtering reaches the
            // caller.
            try
            {
                if (string.IsNullOrWhiteSpace(inFullName))
                {
                    return null;
                }

                var NameParserHumanName = new NameParser.HumanName(inFullName);

                if (!Filter(NameParserHumanName)) return null;

                return Transform(NameParserHumanName, inFullName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private static bool Filter(NameParser.HumanName parsed)
        {
            // Any additional name rejects the input.
            if (parsed.AdditionalName != null)
                return false;

            // Null parts join to whitespace only, so when First, Middle and LastBase are all blank
            // the text is "  " and the input is rejected.
            if (string.IsNullOrWhiteSpace(parsed.First + " " + parsed.Middle + " " + parsed.LastBase))
                return false;

            // First and last base must each hold text; a middle name alone is not enough.
            if (string.IsNullOrWhiteSpace(parsed.First) || string.IsNullOrWhiteSpace(parsed.LastBase))
                return false;

            // Must run after the blank checks, because FilterByUpperCaseFirstChar reads First[0]
            // and LastBase[0] directly.
            if (!RuleNameFilter.FilterByUpperCaseFirstChar(parsed)) return false;

            return true;
        }

        private static PersonNameData Transform(NameParser.HumanName parsed, string inFullName)
        {
            var personNameData = new PersonNameData();
            personNameData.Original = inFullName;

            // Fills personNameData.ParseName in place before the flat list of name parts is built.
            HumanNameToParseName.TransferHumanNameToParseName(parsed, personNameData.ParseName, inFullName);

            return TransferToNameParts(parsed, personNameData);
        }

        /// <summary>
        /// Appends parts of the original subtype in this order: first, middle, last prefixes, last
        /// base and finally the full name. It returns null when the first or last part is missing,
        /// and the partly filled record is then dropped.
        /// </summary>
        private static PersonNameData TransferToNameParts(NameParser.HumanName parsed, PersonNameData personNameData)
        {
            var fullName = string.Empty;

            personNameData.OriginalNameParts = new List<NamePartData>();

            if (!string.IsNullOrWhiteSpace(parsed.First))
            {
                personNameData.OriginalNameParts.Add(new NamePartData {Text = parsed.First,
                    Type = NamePartTypeConst.first,
                    SubType = NamePartSubTypeConst.original});
                fullName += parsed.First;
            }
            else
            {
                //One of Firstname is required
                return null;
            }

            if (!string.IsNullOrWhiteSpace(parsed.Middle))
            {
                personNameData.OriginalNameParts.Add(new NamePartData
                    {Text = parsed.Middle, Type = NamePartTypeConst.middle
                    , SubType = NamePartSubTypeConst.original});
                // Parts are joined with single spaces; for example First "Anna" and Middle "Maria"
                // give "Anna Maria" so far.
                fullName += " " + parsed.Middle;
            }

            if (string.IsNullOrWhiteSpace(parsed.LastPrefixes))
            {
                if (!string.IsNullOrWhiteSpace(parsed.Last))
                {
                    if (!string.IsNullOrWhiteSpace(parsed.LastBase))
                    {
                        personNameData.OriginalNameParts.Add(new NamePartData
                        {
                            Text = parsed.LastBase,
                            Type = NamePartTypeConst.last
                            ,
                            SubType = NamePartSubTypeConst.original
                        });
                        // The full name appends Last while the part list stores LastBase, so the
                        // two texts can differ.
                        fullName += " " + parsed.Last;
                    }
                    else
                    {
                        //One of Lastname is required
                        return null;
                    }
                }
                else
                {
                    //One of Lastname is required
                    return null;
                }
            }
            else
            {
                // With prefixes present, a lastprefixes part is stored ahead of the last part. The
                // prefix text is not appended to fullName separately; only Last is.
                personNameData.OriginalNameParts.Add(new NamePartData
                    {Text = parsed.LastPrefixes, Type = NamePartTypeConst.lastprefixes
                    , SubType = NamePartSubTypeConst.original});

                if (!string.IsNullOrWhiteSpace(parsed.Last))
                {
                    if (!string.IsNullOrWhiteSpace(parsed.LastBase))
                    {
                        personNameData.OriginalNameParts.Add(new NamePartData
                        {
                            Text = parsed.LastBase, Type = NamePartTypeConst.last
                            ,
                            SubType = NamePartSubTypeConst.original
                        });
                        fullName += " " + parsed.Last;
                    }
                    else
                    {
                        //One of Lastname is required
                        return null;
                    }
                }
                else
                {
                    //One of Lastname is required
                    return null;
                }
            }

            // Trimming only removes outer whitespace, because every part after the first is
            // prefixed with one space.
            fullName = fullName.Trim();
            personNameData.OriginalNameParts.Add(new NamePartData {Text = fullName
                , Type = NamePartTypeConst.fullname
                , SubType = NamePartSubTypeConst.original});

            personNameData.FullName = fullName;

            return personNameData;
        }
    }
}
