/*
 * Pairs a name with an integer value and a description, with the strings defaulting to empty.
 */
namespace Mailer.Core {
    public class Variable {
        public string Name { get; set; } = string.Empty;
        public int Value { get; set; }
        public string Description { get; set; } = string.Empty;
        public Variable() {
            return;
        }
        public Variable(string name, int value, string description) : this() {
            Name = name;
            Value = value;
            Description = description;
        }
        /// <summary>
        /// Formats all three values unquoted, so empty strings leave nothing after the equals
        /// signs.
        /// </summary>
        public override string ToString() {
            return $"Name = {Name}, Value = {Value}, Description = {Description}";
        }
    }
}
