/*
 * Keeps host services keyed by Type. AddService registers or replaces one, and GetSerivce returns
 * the registered service, creating and caching a concrete one on first request.
 */
using System;
using System.Collections.Generic;

namespace Produire
{
    /// <summary>
    /// <see cref="Produire.IProductionBuilder"/>インターフェイスの実装を提供したクラスからの呼び出し手として動作するプロデールのホスト
    /// </summary>
    public abstract class IProduireHost
    {
        protected Dictionary<Type, IRdrHostService> services = new Dictionary<Type, IRdrHostService>();

        public IProduireHost() { }
        public abstract bool IsStoped { get; }

		public void AddService(Type serviceType, IRdrHostService service)
		{
			this.services[serviceType] = service;
		}

		public virtual T GetSerivce<T>() where T : IRdrHostService
		{
			Type tp = typeof(T);
			IRdrHostService svc;
			// An unregistered interface type yields default(T). Any other type is built with its
			// parameterless constructor and stored for later calls.
			if (!this.services.TryGetValue(tp, out svc))
			{
				if (tp.IsInterface)
					return default(T);
				svc = Activator.CreateInstance(tp) as IRdrHostService;
				this.services[tp] = svc;
			}
			return (T)svc;
		}
    }
}
