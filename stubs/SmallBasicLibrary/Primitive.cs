// Stands in for the runtime library that the program calls: a value that holds a number or a
// text. A value never set holds neither: it counts as 0 and shows as empty text.
using System.Globalization;

namespace Microsoft.SmallBasic.Library {
#pragma warning disable CS0660, CS0661 // == compares values, as its callers ask; nothing calls Equals.
    public struct Primitive {
        private readonly string text;
        private readonly double? number;

        private Primitive(string text, double? number) {
            this.text = text;
            this.number = number;
        }

        internal double Number {
            get {
                double parsed;
                return number ?? (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed) ? parsed : 0);
            }
        }

        public static implicit operator Primitive(double value) => new Primitive(null, value);
        public static implicit operator Primitive(string value) => new Primitive(value, null);
        private static Primitive FromBoolean(bool value) => value ? "True" : "False";

        /// <summary>
        /// This stub always adds as numbers, so a text that is no number counts as 0; Small Basic
        /// instead joins such values as text.
        /// </summary>
        public static Primitive operator +(Primitive left, Primitive right) => left.Number + right.Number;
        public static Primitive operator -(Primitive left, Primitive right) => left.Number - right.Number;
        public static Primitive operator /(Primitive left, Primitive right) => left.Number / right.Number;

        public static Primitive operator ==(Primitive left, Primitive right) =>
            FromBoolean(left.number.HasValue && right.number.HasValue ? left.Number == right.Number : left.ToString() == right.ToString());
        public static Primitive operator !=(Primitive left, Primitive right) => FromBoolean(!ConvertToBoolean(left == right));
        public static Primitive operator >=(Primitive left, Primitive right) => FromBoolean(left.Number >= right.Number);
        public static Primitive operator <=(Primitive left, Primitive right) => FromBoolean(left.Number <= right.Number);
        public static Primitive operator <(Primitive left, Primitive right) => FromBoolean(left.Number < right.Number);
        public static Primitive operator >(Primitive left, Primitive right) => FromBoolean(left.Number > right.Number);

        public static Primitive op_And(Primitive left, Primitive right) => FromBoolean(ConvertToBoolean(left) && ConvertToBoolean(right));
        public static bool ConvertToBoolean(Primitive value) => value.text == "True";

        public override string ToString() => number?.ToString(CultureInfo.InvariantCulture) ?? text ?? "";
    }
}
