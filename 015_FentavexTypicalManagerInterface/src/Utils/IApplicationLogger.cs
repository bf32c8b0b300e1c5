using System;

namespace Fentavex.TypicalManager.Interface.Utils
{
	/// <summary>
	/// Responsible for making log of all unhandled exceptions, outcome of exceptions and basic log activities.
	/// </summary>
	public interface IApplicationLogger
	{
		void Info(string message);
		/// <summary>
		/// Title is optional and may be null.
		/// </summary>
		void TotalMemoryUsage(string title = null);
		void Warning(string message);
		void Error(string message);
		/// <summary>
		/// Error and Fatal overloads take the exception so its details reach the log.
		/// </summary>
		void Error(string message, Exception exception);
		void Fatal(Exception exception);
		void Fatal(string message, Exception exception);
	}
}
