/*
 * Declares a factory for sync and async query handlers, with a matching Release overload for each.
 * It also defines holders that create one handler when built and release it to the same factory
 * when disposed.
 */
using LorviRix.Contract.Queries.Interfaces;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Queries.Interfaces;
using LorviRix.Lifecycle;

namespace LorviRix.Interfaces
{
	public interface IQueryHandlerFactory : IRelease
	{
		IQueryHandler<TQuery, TResult> Create<TQuery, TResult>()
			where TQuery : class, IQuery
			where TResult : class, IResult, new();

		IAsyncQueryHandler<TQuery, TResult> AsyncCreate<TQuery, TResult>()
			where TQuery : class, IQuery
			where TResult : class, IResult, new();

		/// <summary>
		/// This Release pairs with Create and the next overload with AsyncCreate; a handler goes
		/// back to the factory that made it.
		/// </summary>
		void Release<TQuery, TResult>(IQueryHandler<TQuery, TResult> handler)
			where TQuery : class, IQuery
			where TResult : class, IResult, new();

		void Release<TQuery, TResult>(IAsyncQueryHandler<TQuery, TResult> handler)
			where TQuery : class, IQuery
			where TResult : class, IResult, new();
	}

	/// <summary>
	/// Create runs inside the constructor, so Handler is ready right after construction, and a
	/// failing Create leaves no holder.
	/// </summary>
	public class QueryHandlerHolder<TQuery, TResult>
		: ScopedObjectHolder<IQueryHandlerFactory, IQueryHandler<TQuery, TResult>>
		where TQuery : class, IQuery
		where TResult : class, IResult, new()
	{
		public IQueryHandler<TQuery, TResult> Handler => ScopedObject;

		public QueryHandlerHolder(IQueryHandlerFactory factory)
			: base(factory, factory.Create<TQuery, TResult>())
		{
		}

		// ReSharper disable once RedundantOverriddenMember
		protected override void Release(IQueryHandlerFactory factory,
			IQueryHandler<TQuery, TResult> scopedObject)
		{
			// A null handler, as when Create returns null, is not handed to the factory.
			if (scopedObject != null)
			{
				factory.Release(scopedObject);
			}
		}
	}

	/// <summary>
	/// Async counterpart, built through AsyncCreate.
	/// </summary>
	public class AsyncQueryHandlerHolder<TQuery, TResult>
		: ScopedObjectHolder<IQueryHandlerFactory, IAsyncQueryHandler<TQuery, TResult>>
		where TQuery : class, IQuery
		where TResult : class, IResult, new()
	{
		public IAsyncQueryHandler<TQuery, TResult> Handler => ScopedObject;

		public AsyncQueryHandlerHolder(IQueryHandlerFactory factory)
			: base(factory, factory.AsyncCreate<TQuery, TResult>())
		{
		}

		// ReSharper disable once RedundantOverriddenMember
		protected override void Release(IQueryHandlerFactory factory,
			IAsyncQueryHandler<TQuery, TResult> scopedObject)
		{
			factory.Release(scopedObject);
		}
	}
}
