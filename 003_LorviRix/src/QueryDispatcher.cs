/*
 * Query-side counterpart of the command dispatcher, plus the exception it throws when no handler
 * exists. Dispatch checks the query for null, asks the factory to create a handler for the query
 * and result types, and fails with NoHandlerForQueryException on a null handler. Otherwise it
 * returns the handler's result. A ComponentNotFoundException from creating or running the handler
 * is logged and rethrown as a globalized QueryNotImplemented error. Any handler obtained is
 * released in the finally block.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Castle.MicroKernel;
using log4net;
using LorviRix.Contract.Queries.Interfaces;
using LorviRix.Contract.Results;
using LorviRix.Contract.Results.Interfaces;
using LorviRix.Handlers.Exceptions;
using LorviRix.Handlers.Interfaces;
using LorviRix.Handlers.Queries.Interfaces;
using LorviRix.Interfaces;
using LorviRix.Resources;

namespace LorviRix
{
    public class QueryDispatcher : IQueryDispatcher
    {
        protected static readonly ILog Log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public QueryDispatcher(IQueryHandlerFactory commandHandlerFactory)
        {
            QueryHandlerFactory = commandHandlerFactory;
        }

        private IQueryHandlerFactory QueryHandlerFactory { get; set; }

        public TResult Dispatch<T, TResult>(T query)
            where T : class, IQuery
            where TResult : class, IResult, new()
        {
            Base.Guard.ArgumentNotNull(query, nameof(query));
            // Declared outside the try and set to null so the finally block can tell whether
            // Create returned a handler before anything failed.
            IQueryHandler<T, TResult> handler = null;

            try
            {
                // Creation sits inside the try, so a handler type that was never registered in the
                // container surfaces through the catch below instead of escaping raw.
                handler = QueryHandlerFactory.Create<T, TResult>();

                ErrorIfNoHandlerForQueryFound(handler, query);

                return handler.Handle(query);
            }
            catch (ComponentNotFoundException ex)
            {
                Log.Error("Component Not Found", ex);
                throw GlobalizedErrorException.Create(ErrorMessageId.QueryNotImplemented, 
                    new RequestNotImplementedErrorCategory { Request = query.GetType().Name });
            }
            finally
            {
                if (handler != null)
                {
                    QueryHandlerFactory.Release(handler);
                }
            }
        }

        private static void ErrorIfNoHandlerForQueryFound(Handlers.Interfaces.IHandler handler, IQuery query)
        {
            if (handler == null)
            {
                throw new NoHandlerForQueryException(query.GetType());
            }
        }
    }

    [Serializable]
    public class NoHandlerForQueryException : Exception
    {
        /// <summary>
        /// Runtime type of the query that had no handler.
        /// </summary>
        public Type Type { get; private set; }

        public NoHandlerForQueryException(Type type)
        {
            Type = type;
        }

        protected NoHandlerForQueryException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
