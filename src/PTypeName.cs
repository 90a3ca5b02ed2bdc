/*
 * Host-implemented type name that creates typed objects for a variable name.
 */
namespace Produire
{
    /// <summary>
    /// プロデールの型名
    /// </summary>
    public abstract class PTypeName
    {
        public abstract T CreateObject<T>(PVariableName 名前);

        public abstract string Name { get; }
    }
}
