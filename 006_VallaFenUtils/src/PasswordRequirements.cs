/*
 * Holds password rules: a minimum length, a minimum count of unique characters, and four flags for
 * required character classes. ToString renders them as labelled lines, and the labels come from
 * static fields marked for the translation library. GetNames and LoadStrings pass the instance to
 * that library's TranslationManager.
 */
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;

namespace VallaFen.Utils
{
    public class PasswordRequirements : ITranslatable
    {
        /// <summary>
        /// ToString uses these labels. They are static, so every instance shares them, and the
        /// Translatable attribute marks them for the translation library.
        /// </summary>
        [RALLARIO.Winform.Translations.Translatable]
        private static string rsMinPasswordLength = "minimum length";
        [RALLARIO.Winform.Translations.Translatable]
        private static string rsMinUniqueCharacters = "minimum unique characters";
        [RALLARIO.Winform.Translations.Translatable]
        private static string rsSpecialCharacterRequired = "special character";
        [RALLARIO.Winform.Translations.Translatable]
        private static string rsDigitRequired = "digit";
        [RALLARIO.Winform.Translations.Translatable]
        private static string rsLowercaseCharacterRequired = "lowercase character";
        [RALLARIO.Winform.Translations.Translatable]
        private static string rsUppercaseCharacterRequired = "uppercase character";
        [RALLARIO.Winform.Translations.Translatable]
        private static string rsRequired = "required";
        [RALLARIO.Winform.Translations.Translatable]
        private static string rsNotRequired = "not required";

        /// <summary>
        /// The parameterless constructor leaves these defaults: length 4, one unique character, and
        /// no character class required.
        /// </summary>
        public int Length { get; set; } = 4;
        public int UniqueCharacters { get; set; } = 1;
        public bool Special { get; set; }
        public bool Lowercase { get; set; }
        public bool Uppercase { get; set; }
        public bool Digit { get; set; }

        public PasswordRequirements()
        {

        }

        /// <summary>
        /// nonAlphaNumeric sets Special; the other arguments set the properties of the same name.
        /// </summary>
        public PasswordRequirements(int length, int uniqueCharacters, bool nonAlphaNumeric, bool lowercase, bool uppercase, bool digit) : this()
        {
            Length = length;
            UniqueCharacters = uniqueCharacters;
            Special = nonAlphaNumeric;
            Lowercase = lowercase;
            Uppercase = uppercase;
            Digit = digit;
        }

        public override string ToString()
        {
            // Produces six lines of the form "- label: value", joined by Environment.NewLine with
            // none after the last. Flags print the required or not-required label. The order is
            // length, unique, special, digit, lowercase, uppercase, so with defaults the first
            // line is "- minimum length: 4".
            return
                $"- {rsMinPasswordLength}: {Length}{System.Environment.NewLine}" +
                $"- {rsMinUniqueCharacters}: {UniqueCharacters}{System.Environment.NewLine}" +
                $"- {rsSpecialCharacterRequired}: {(Special ? rsRequired : rsNotRequired)}{System.Environment.NewLine}" +
                $"- {rsDigitRequired}: {(Digit ? rsRequired : rsNotRequired)}{System.Environment.NewLine}" +
                $"- {rsLowercaseCharacterRequired}: {(Lowercase ? rsRequired : rsNotRequired)}{System.Environment.NewLine}" +
                $"- {rsUppercaseCharacterRequired}: {(Uppercase ? rsRequired : rsNotRequired)}";
        }

        public NameValueCollection GetNames() => TranslationManager.GetNames(this);

        public void LoadStrings() => TranslationManager.LoadStrings(this);
    }
}
