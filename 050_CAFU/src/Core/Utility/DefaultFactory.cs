namespace CAFU.Core.Utility
{
    /// <summary>
    /// The base of every Default*Factory: Create makes a new T and runs Initialize on it; an ISingleton T
    /// is made once, on first use, and shared through Factory&lt;T&gt; until Factory&lt;T&gt;.Destroy.
    /// </summary>
    public abstract class DefaultFactory<T> : Factory<T> where T : new()
    {
        public override T Create()
        {
            return Factory.IsSingleton(typeof(T)) ? Factory<T>.GetOrCreate(CreateNew) : CreateNew();
        }

        protected virtual void Initialize(T instance)
        {
        }

        private T CreateNew()
        {
            var instance = new T();
            Initialize(instance);
            return instance;
        }
    }
}
