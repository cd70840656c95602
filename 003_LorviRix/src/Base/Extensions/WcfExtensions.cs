/*
 * Runs a call on a proxy through Castle's WCF begin/end async pattern as an awaitable Task and
 * raises any error the returned result carries.
 */
#region using

using System;
using System.Threading.Tasks;
using Castle.Facilities.WcfIntegration;
using LorviRix.Contract.Results;

#endregion

namespace LorviRix.Base.Extensions;

public static class WcfExtensions
{
	public static async Task<TResult> StartWcfCall<TProxy, TResult>(this TProxy proxy, Func<TProxy, TResult> call)
		where TResult : ResultBase
	{
		var result = await Task.Factory.FromAsync(WcfAsync.BeginWcfCall(proxy, call), x => ((IWcfAsyncCall<TResult>)x).End())
		                       .ConfigureAwait(false);

		// A null result is returned as is; otherwise Throw is called on a non-null Error.
		if (result is not null)
			result.Error?.Throw();

		return result;
	}
}
