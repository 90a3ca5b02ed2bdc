/*
 * Keeps a variable name fixed at construction, while subclasses read and write the host's value
 * for it. The implicit conversion and ToString both return the name, and the conversion gives null
 * for a null reference.
 */
namespace Produire
{
    /// <summary>
    /// プロデールの変数名
    /// </summary>
    public abstract class PVariableName
    {
        readonly string variableName;
        /// <summary>
        /// ホストで保持している変数の値を取得します。
        /// </summary>
        public abstract T GetValue<T>();

        /// <summary>
        /// ホストの変数へ値を設定します。
        /// </summary>
        public abstract void SetValue<T>(T value);

        public PVariableName(string variableName)
        {
            this.variableName = variableName;
        }
        public static implicit operator string(PVariableName own) { if (own == null) return null; else return own.variableName; }
        public override string ToString() { return variableName; }
    }
}
