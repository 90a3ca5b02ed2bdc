namespace Produire
{
    /// <summary>
    /// プロデールの修飾目標
    /// </summary>
    public abstract class PTarget
    {
        /// <summary>
        /// ホストで保持している文脈事物を取得します。
        /// </summary>
        public abstract T GetTargetObject<T>();

        /// <summary>
        /// ホストで保持されている事物を取得します。
        /// </summary>
        public abstract T GetElement<T>();
    }
}
