/*
 * Ties an object taken from a factory to a disposable holder, so that Dispose returns the object
 * to that factory and raises Disposed. Subclasses choose how to release it:
 * ReleaseScopedObjectHolder uses the factory's IRelease, and ServiceHolder builds its service from
 * the factory.
 */
using System;
using LorviRix.Base;

namespace LorviRix.Lifecycle
{
	public abstract class ScopedObjectHolder<TFactory, TScopedObject> : IDisposable
		where TScopedObject : class
	{
		private readonly TFactory _factory;
		private readonly TScopedObject _scopedObject;
		private bool _disposed;

		protected TScopedObject ScopedObject => _scopedObject;

		protected ScopedObjectHolder(TFactory factory, TScopedObject scopedObject)
		{
			_factory = factory;
			_scopedObject = scopedObject;
		}

		protected abstract void Release(TFactory factory, TScopedObject scopedObject);

		public event EventHandler Disposed;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					// A null object is never passed to Release and raises no Disposed event. Once
					// the flag is set, later calls do nothing.
					if (_scopedObject == null) return;
					Release(_factory, _scopedObject);
					// Copying the handler first means a subscriber removed meanwhile cannot turn
					// the call into a null invocation.
					var handler = Disposed;
					handler?.Invoke(this, EventArgs.Empty);
				}
			}

			_disposed = true;
		}
	}

	public class ReleaseScopedObjectHolder<TFactory, TScopedObject> : ScopedObjectHolder<TFactory, TScopedObject>
		where TFactory : IRelease
		where TScopedObject : class
	{
		protected ReleaseScopedObjectHolder(TFactory factory, TScopedObject scopedObject) : base(factory, scopedObject)
		{
		}

		protected sealed override void Release(TFactory factory, TScopedObject scopedObject)
		{
			factory.Release(scopedObject);
		}
	}

	public class ServiceHolder<TFactory, TService> : ReleaseScopedObjectHolder<TFactory, TService>
		where TFactory : class, IRelease
		where TService : class
	{
		public TService Service => ScopedObject;

		/// <summary>
		/// createService runs during base construction, so the service exists before the holder
		/// does.
		/// </summary>
		public ServiceHolder(TFactory factory, Func<TFactory, TService> createService)
			: base(factory, createService.Invoke(factory))
		{
		}

		protected ServiceHolder(TFactory factory, TService service) : base(factory, service)
		{
		}
	}
}
