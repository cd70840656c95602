/*
 * Sets and clears a 64-bit operation id; a factory creates and releases these contexts.
 */
using System;
using LorviRix.Lifecycle;

namespace LorviRix.Interfaces
{
    public interface IStatusNotificationContext
    {
        void Set(Int64 operationId);
        void Clear();
    }
    
    public interface IStatusNotificationContextFactory : IRelease
    {
        IStatusNotificationContext Create();
    }
}
