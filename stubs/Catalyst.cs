// Stand-in for the Catalyst NLP library and its English models (Catalyst, Catalyst.Models.English),
// which no registry here serves. It keeps Catalyst's names for what this project calls, and its
// tagging is plain and computed from the text: a word is a run of letters (with inner apostrophes
// and hyphens); a word that starts with a capital letter is PROPN, any other NOUN; a run of two or
// more PROPN words with only spaces or dots between them is one Person entity.
using System.Collections.Generic;

namespace Catalyst
{
    public enum Language
    {
        English
    }

    public enum PartOfSpeech
    {
        ADJ,
        ADP,
        NOUN,
        PRON,
        PROPN,
        VERB
    }

    public class EntityType
    {
        public EntityType(string type)
        {
            Type = type;
        }

        public string Type { get; }
    }

    /// <summary>
    /// A span of the document's text. Begin and End are character offsets; End is inclusive.
    /// </summary>
    public class Token
    {
        public int Begin { get; internal set; }
        public int End { get; internal set; }
        public string Value { get; internal set; }
        public PartOfSpeech POS { get; internal set; }
        public EntityType EntityType { get; internal set; }
    }

    public class Document
    {
        private readonly List<Token> _tokens = new List<Token>();
        private readonly List<Token> _entities = new List<Token>();

        public Document(string value, Language language)
        {
            Value = value;
        }

        public string Value { get; }

        public List<Token> ToTokenList()
        {
            return new List<Token>(_tokens);
        }

        public List<Token> GetEntities()
        {
            return new List<Token>(_entities);
        }

        internal void SetTokens(List<Token> tokens, List<Token> entities)
        {
            _tokens.Clear();
            _tokens.AddRange(tokens);
            _entities.Clear();
            _entities.AddRange(entities);
        }
    }

    public class Pipeline
    {
        public static Pipeline For(Language language)
        {
            return new Pipeline();
        }

        public Document ProcessSingle(Document document)
        {
            var text = document.Value ?? string.Empty;
            var tokens = Tokenize(text);
            document.SetTokens(tokens, FindPersons(text, tokens));
            return document;
        }

        private static List<Token> Tokenize(string text)
        {
            var tokens = new List<Token>();
            int i = 0;
            while (i < text.Length)
            {
                if (!char.IsLetter(text[i]))
                {
                    i++;
                    continue;
                }

                int begin = i;
                while (i < text.Length && (char.IsLetter(text[i])
                    || ((text[i] == '\'' || text[i] == '-') && i + 1 < text.Length && char.IsLetter(text[i + 1]))))
                {
                    i++;
                }

                var value = text.Substring(begin, i - begin);
                tokens.Add(new Token
                {
                    Begin = begin,
                    End = i - 1,
                    Value = value,
                    POS = char.IsUpper(value[0]) ? PartOfSpeech.PROPN : PartOfSpeech.NOUN
                });
            }
            return tokens;
        }

        private static List<Token> FindPersons(string text, List<Token> tokens)
        {
            var entities = new List<Token>();
            int i = 0;
            while (i < tokens.Count)
            {
                int j = i;
                while (tokens[j].POS == PartOfSpeech.PROPN && j + 1 < tokens.Count && tokens[j + 1].POS == PartOfSpeech.PROPN
                    && IsSpacesOrDots(text, tokens[j].End + 1, tokens[j + 1].Begin))
                {
                    j++;
                }

                if (j > i)
                {
                    int begin = tokens[i].Begin;
                    int end = tokens[j].End;
                    entities.Add(new Token
                    {
                        Begin = begin,
                        End = end,
                        Value = text.Substring(begin, end - begin + 1),
                        POS = PartOfSpeech.PROPN,
                        EntityType = new EntityType("Person")
                    });
                }
                i = j + 1;
            }
            return entities;
        }

        private static bool IsSpacesOrDots(string text, int begin, int end)
        {
            for (int k = begin; k < end; k++)
            {
                if (text[k] != ' ' && text[k] != '.')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
