/*
 * Fills Text, Begin and End on the fields of a parse name, then on the parse name itself. Title
 * and qualifier fields are merged into a single phrase holding all their tokens. First and last
 * name fields keep their phrases and only get joined text and a span. The parse name's span is
 * then built from the field spans, so the fields must be processed first.
 */
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class NameFieldTextBeginEndBuilder
    {
        internal static void BuildTextBeginEndOfWholeParseNameTree(ParseName parseName, ParamBagData paramBagData)
        {
            // Field spans are set before BuildBeginEndOfParseName runs, because that method reads
            // each field's Begin and End.
            BuildTreeFlattenedAllToOne(parseName.TitleField);

            BuildTextBeginEndOfNameField(parseName.FirstNameField);

            BuildTextBeginEndOfNameField(parseName.LastNameField);

            BuildTreeFlattenedAllToOne(parseName.QualifierField);

            BuildBeginEndOfParseName(parseName);
        }
        private static void BuildBeginEndOfParseName(ParseName parseName)
        {
            // Walks the title, first-name, last-name and qualifier fields in that order, skipping
            // the middle field. The first field that has phrases sets Begin, and every later
            // non-empty field only moves End. For example, with no title, first 0–4, last 5–10 and
            // qualifier 11–14, the result is Begin 0 and End 14. If no field has phrases, Begin
            // and End stay as they were.
            bool titleFieldCreated = false;
            NameFieldData titleField = parseName.TitleField;
            if (titleField != null && titleField.NamePhrases != null && titleField.NamePhrases.Any())
            {
                parseName.Begin = titleField.Begin;
                parseName.End = titleField.End;
                titleFieldCreated = true;
            }
            bool firstNameFieldCreated = false;

            NameFieldData firstNameField = parseName.FirstNameField;
            if (firstNameField != null && firstNameField.NamePhrases != null && firstNameField.NamePhrases.Any())
            {
                
                if (titleFieldCreated)
                {
                    parseName.End = firstNameField.End;
                }
                else
                {
                    parseName.Begin = firstNameField.Begin;
                    parseName.End = firstNameField.End;
                }
                firstNameFieldCreated = true;
            }
            NameFieldData lastNameField = parseName.LastNameField;
            bool lastNameFieldCreated = false;
            if (lastNameField != null && lastNameField.NamePhrases != null && lastNameField.NamePhrases.Any())
            {
                if (titleFieldCreated || firstNameFieldCreated)
                {
                    parseName.End = lastNameField.End;
                }
                else
                {
                    parseName.Begin = lastNameField.Begin;
                    parseName.End = lastNameField.End;
                }
                lastNameFieldCreated = true;
            }

            NameFieldData qualifierField = parseName.QualifierField;
            if (qualifierField != null && qualifierField.NamePhrases != null && qualifierField.NamePhrases.Any())
            {
                if (titleFieldCreated || firstNameFieldCreated || lastNameFieldCreated)
                {
                    parseName.End = qualifierField.End;
                }
                else
                {
                    parseName.Begin = qualifierField.Begin;
                    parseName.End = qualifierField.End;
                }
            }
        }







        private static void BuildTextBeginEndOfNameField(NameFieldData nameField)
        {
            if (nameField == null || nameField.NamePhrases == null || !nameField.NamePhrases.Any())
            {
                return;
            }

            // With a single phrase, its Text is rebuilt from the token texts only when blank, and
            // the field takes that phrase's text and span.
            if (nameField.NamePhrases.Count == 1) // not combined field
            {
                var nPhrase = nameField.NamePhrases[0];
                if (string.IsNullOrWhiteSpace(nPhrase.Text))
                {
                    nPhrase.Text = string.Join(" ", nPhrase.NameTokens.Select(d => d.Text)).Trim();
                }
                nameField.Text = nPhrase.Text;
                nameField.Begin = nPhrase.Begin;
                nameField.End = nPhrase.End;
                return;
            }

            // With several phrases, the phrase texts are joined with spaces, and the span runs
            // from the first phrase's Begin to the last phrase's End, which relies on the phrases
            // being in text order.
            nameField.Text = string.Join(" ", nameField.NamePhrases.Select(d => d.Text)).Trim();
            nameField.Begin = nameField.NamePhrases.FirstOrDefault().Begin;
            nameField.End = nameField.NamePhrases.LastOrDefault().End;
        }



        /// <summary>
        /// Reduces the field to exactly one phrase. Several phrases are replaced by a new phrase
        /// holding all their tokens in order, spanning from the first phrase's Begin to the last
        /// phrase's End. For example, title phrases "Dr." and "Prof." become one phrase "Dr. Prof."
        /// with both tokens. The new phrase gets no Type.
        /// </summary>
        private static void BuildTreeFlattenedAllToOne(NameFieldData nameField)
        {
            if (nameField == null || nameField.NamePhrases == null || !nameField.NamePhrases.Any())
            {
                return;
            }   

            if (nameField.NamePhrases.Count == 1) // not combined field
            {
                var oldNamePhrase = nameField.NamePhrases[0];
                if (string.IsNullOrWhiteSpace(oldNamePhrase.Text))
                {
                    oldNamePhrase.Text = string.Join(" ", oldNamePhrase.NameTokens.Select(d => d.Text)).Trim();
                }
            }
            else
            {
                List<NameTokenData> oldNamePhrases = nameField.NamePhrases.SelectMany(d => d.NameTokens).ToList();

                NamePhraseData cNamePhrase = new NamePhraseData()
                {
                    Begin = nameField.NamePhrases.FirstOrDefault().Begin,
                    End = nameField.NamePhrases.LastOrDefault().End,
                };

                cNamePhrase.NameTokens.AddRange(oldNamePhrases);

                if (string.IsNullOrWhiteSpace(cNamePhrase.Text))
                {
                    cNamePhrase.Text = string.Join(" ", oldNamePhrases.Select(d => d.Text)).Trim();
                }
                nameField.NamePhrases.Clear();
                nameField.NamePhrases.Add(cNamePhrase);
            }

            // Both branches leave exactly one phrase, so the field simply mirrors it.
            var phrase = nameField.NamePhrases.FirstOrDefault();
            nameField.Text = phrase.Text;
            nameField.Begin = phrase.Begin;
            nameField.End = phrase.End;
        }
    }
}
