/*
 * Scans a string character by character against a fixed set of delimiter characters, building a
 * substring in a StringBuilder. Characters before the first delimiter are appended, but that first
 * delimiter is not. From then on only delimiter characters are appended. MakeStringPacksOLD scans
 * the same way but appends only delimiter characters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Polar.NameExplorer.Internal
{
    internal class TextPackMaker
    {
        /// <summary>
        /// Unlike the ngram filters, this set leaves out dot, hyphen, apostrophe and space, so none
        /// of them count as delimiters here.
        /// </summary>
        private static char[] _delimiterChars { get; set; } = "/\\,@\n\r\t!\"#$%&()*+:;<=>?[]^_`{|}~".ToCharArray();

        public static List<TextPackData> MakeStringPacks(string inText, int startNgramSize, int endNgramSize)
        {

            var textsPacks = new List<TextPackData>();

            var subString = new StringBuilder();
            var subStringMetaData = new StringBuilder();
            var textPack = new TextPackData();
            textPack.Begin = 0;
            textPack.End = 0;

            // Turns true at the first delimiter and never turns back, which splits the scan into a
            // before part and an after part.
            bool addedCharBeforeDelimiterChar = false;

            for (int i = 0; i < inText.Length; i++)
            {
                // For "ab,c;" the builder ends as "ab;": a and b are appended before the flag, the
                // comma only sets it, c is skipped and ; is appended.
                if (addedCharBeforeDelimiterChar)
                {
                    if (_delimiterChars.Contains(inText[i]))
                    {
                        subString.Append(inText[i]);
                    }
                }
                else
                {
                    if (_delimiterChars.Contains(inText[i]))
                    {
                        addedCharBeforeDelimiterChar = true;
                    }
                    else
                    {
                        subString.Append(inText[i]);
                    }
                }

            }

            return textsPacks;
        }

        public static List<TextPackData> MakeStringPacksOLD(string inText, int startNgramSize, int endNgramSize)
        {
            var textsPacks = new List<TextPackData>();

            var subString = new StringBuilder();
            var subStringMetaData = new StringBuilder();
            var textPack = new TextPackData();
            textPack.Begin = 0;
            textPack.End = 0;

            bool addedCharsFlag = false;
            bool clearMetaDataFlag = false;

            for (int i = 0; i < inText.Length; i++)
            {
                if (!addedCharsFlag)
                {
                    if (_delimiterChars.Contains(inText[i]))
                    {
                        subString.Append(inText[i]);
                        clearMetaDataFlag = false;
                    }
                    else
                    {
                        clearMetaDataFlag = true;
                    }
                    addedCharsFlag = true;
                }
                else
                {
                    if (_delimiterChars.Contains(inText[i]))
                    {
                        subString.Append(inText[i]);
                    }
                    else
                    {
                        clearMetaDataFlag = true;
                    }
                }

            }

            return textsPacks;
        }
    }
}
