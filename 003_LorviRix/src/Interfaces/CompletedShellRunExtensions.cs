/*
 * Turns a finished shell command into a thrown globalized error when a test on it holds; the error
 * carries the command, arguments, exit code and both output streams. The If methods return the
 * same run so calls can chain, e.g. run.ThrowExternalToolFailureIfNotZero().StdOut.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using LorviRix.Base;
using LorviRix.Base.Extensions;
using LorviRix.Contract.Results;
using LorviRix.Handlers.Exceptions;
using LorviRix.Interfaces;
using LorviRix.Resources;

namespace LorviRix.Interfaces
{
	public static class CompletedShellRunExtensions
	{
		public static ICompletedShellRun ThrowExternalToolFailureIf(
			this ICompletedShellRun execution,
			Func<ICompletedShellRun, bool> condition,
			ErrorMessageId errorMessage = ErrorMessageId.ExternalToolFailure)
		{
			if (condition(execution))
				ThrowExternalToolFailure(execution, errorMessage);

			return execution;
		}

		public static ICompletedShellRun ThrowExternalToolFailureIfNotZero(
			this ICompletedShellRun execution,
			ErrorMessageId errorMessage = ErrorMessageId.ExternalToolFailure)
		{
			// Any nonzero code throws, negative ones included: exit code 2 throws with ErrorCode
			// 2, while exit code 0 returns the run.
			ThrowExternalToolFailureIf(execution, e => e.ExitCode != 0, errorMessage);
			return execution;
		}

		public static void ThrowExternalToolFailure(this ICompletedShellRun execution, ErrorMessageId errorMessage)
		{
			// Never returns normally; StdErr and StdOut are passed "\n" as separator.
			throw GlobalizedErrorException.Create(errorMessage, new ExternalToolFailure
			{
				Args = execution.CommandArgs,
				Call = execution.Command,
				Error = execution.StdErr.ToStringWithSeparator("\n"),
				ErrorCode = execution.ExitCode,
				Output = execution.StdOut.ToStringWithSeparator("\n"),
			});
		}
	}
}
