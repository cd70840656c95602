/*
 * Gives a scope on the context. An existing context is reused and left in place on dispose. A new
 * one is set as current, and disposing the scope disposes the handle Set returned, so only the
 * outermost caller ends it.
 */
using LorviRix.Base;
using LorviRix.Base.Interfaces;

namespace LorviRix.Interfaces
{
	public static class ContextServiceExtensions
	{
		/// <summary>
		/// New current context or continue within current context.
		/// </summary>
		public static IDisposableValue<T> CurrentOrNew<T>(this IContextService<T> context)
			where T : class, new()
		{
			var current = context.Current;
			if (current != null)
				return ScopedAction.Create(current, _ => { });

			current = new T();
			var disposable = context.Set(current);
			return ScopedAction.Create(current, x => disposable.Dispose());
		}
	}
}
