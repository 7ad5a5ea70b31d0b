/*
 * Splits text into sentences at '.', '!' and '?', and each sentence into words at spaces and
 * commas, giving one list of words per sentence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal {
    internal class SentencesParser {
        static char[] _sentencesSeparators = new char[] { '.', '!', '?' };
        static char[] _wordSeparators = new char[] { ' ', ',' };

        public static List<List<string>> ParseSentences(string text) {
            List<List<string>> sentenceList = new List<List<string>>();

            // Every period splits, including those of abbreviations and initials, so "J. Smith"
            // becomes two sentences.
            var sentenceArray = text.Split(_sentencesSeparators, StringSplitOptions.RemoveEmptyEntries);

            foreach(var sentence in sentenceArray ) { 
                var words=ParseWords(sentence);
                if(words.Count==0) { continue; }
                sentenceList.Add(words);
            }


            return sentenceList;
        }
        public static List<string> ParseWords(string sentence) {
            List<string> words = new List<string>();
            // Empty entries are kept: "Anna, Smith" yields "Anna", "" and "Smith".
            foreach(var word in sentence.Split(_wordSeparators).ToArray()) {
                words.Add(word);
            }
            return words;
        }
    }
}
