/*
 * Declares a factory for sync and async command handlers, with a Release overload paired to each.
 * It also defines holders that tie one handler's lifetime to a using block. A holder asks the
 * factory for a handler in its constructor, exposes it as Handler, and hands it back to the same
 * factory's Release when disposed.
 */
using System.Diagnostics.CodeAnalysis;
using LorviRix.Contract.Commands.Interfaces;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Commands.Interfaces;
using LorviRix.Lifecycle;

namespace LorviRix.Interfaces
{
	public interface ICommandHandlerFactory : IRelease
	{
		ICommandHandler<TCommand, TResult> Create<TCommand, TResult>()
			where TCommand : class, ICommand
			where TResult : class, IResult, new();

		IAsyncCommandHandler<TCommand, TResult> AsyncCreate<TCommand, TResult>()
			where TCommand : class, ICommand
			where TResult : class, IResult, new();

		/// <summary>
		/// Handlers from Create go back through this overload and those from AsyncCreate through
		/// the next, each to the factory that made it.
		/// </summary>
		void Release<TCommand, TResult>(ICommandHandler<TCommand, TResult> handler)
			where TCommand : class, ICommand
			where TResult : class, IResult, new();

		void Release<TCommand, TResult>(IAsyncCommandHandler<TCommand, TResult> handler)
			where TCommand : class, ICommand
			where TResult : class, IResult, new();
	}

	/// <summary>
	/// The handler is created during construction, so a factory failure throws before any holder
	/// exists to dispose.
	/// </summary>
	public class CommandHandlerHolder<TCommand, TResult>
		: ScopedObjectHolder<ICommandHandlerFactory, ICommandHandler<TCommand, TResult>>
		where TCommand : class, ICommand
		where TResult : class, IResult, new()
	{
		public ICommandHandler<TCommand, TResult> Handler => ScopedObject;

		public CommandHandlerHolder(ICommandHandlerFactory factory)
			: base(factory, factory.Create<TCommand, TResult>())
		{
		}

		// ReSharper disable once RedundantOverriddenMember
		protected override void Release(ICommandHandlerFactory factory,
			ICommandHandler<TCommand, TResult> scopedObject)
		{
			factory.Release(scopedObject);
		}
	}

	/// <summary>
	/// The same pattern for async handlers: created by AsyncCreate and released through the async
	/// Release overload.
	/// </summary>
	public class AsyncCommandHandlerHolder<TCommand, TResult>
		: ScopedObjectHolder<ICommandHandlerFactory, IAsyncCommandHandler<TCommand, TResult>>
		where TCommand : class, ICommand
		where TResult : class, IResult, new()
	{
		public IAsyncCommandHandler<TCommand, TResult> Handler => ScopedObject;

		public AsyncCommandHandlerHolder(ICommandHandlerFactory factory)
			: base(factory, factory.AsyncCreate<TCommand, TResult>())
		{
		}

		// ReSharper disable once RedundantOverriddenMember
		protected override void Release(ICommandHandlerFactory factory,
			IAsyncCommandHandler<TCommand, TResult> scopedObject)
		{
			factory.Release(scopedObject);
		}
	}
}
