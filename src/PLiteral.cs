/*
 * Wraps a literal string value. The implicit conversion lets it be used as a string, giving null
 * for a null literal.
 */
namespace Produire
{
    /// <summary>
    /// プロデールの値リテラル型
    /// </summary>
    public sealed class PLiteral
    {
        public readonly string Value;
        public PLiteral(string value)
        {
            this.Value = value;
        }
        public static implicit operator string(PLiteral own) { if (own == null) return null; else return own.Value; }
        public override string ToString() { return Value; }
    }
}
