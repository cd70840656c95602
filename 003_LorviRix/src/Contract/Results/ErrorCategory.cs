/*
 * Base error category whose ToString returns ToDebugString(true) from the extensions namespace.
 */
using LorviRix.Base.Extensions;
using System;

namespace LorviRix.Contract.Results
{
    [Serializable, System.Runtime.Serialization.DataContract]
    public class ErrorCategory
	{
		public override string ToString()
		{
			return this.ToDebugString(true);
		}
	}
}
