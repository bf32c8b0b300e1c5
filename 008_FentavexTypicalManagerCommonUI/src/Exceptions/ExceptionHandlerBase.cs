/*
 * Routes an exception to a warning, error or license message chosen by its type, and leaves the
 * actual display to subclasses through the abstract Show methods. DoManageException logs the
 * exception, builds the text with GetErrorMessage, and for concurrency conflicts raises
 * ReloadData; for technical exceptions flagged for rollback it raises CancelChanges. A reentrancy
 * flag drops any exception that arrives while another is being handled.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using DevExpress.Xpo.DB.Exceptions;
using Fentavex.TypicalManager.Common.UI.Resources.Translations;
using Fentavex.TypicalManager.Interface.ExceptionHandling;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Common.UI.Exceptions
{
	public abstract class ExceptionHandlerBase
	{
		/// <summary>
		/// Set for the whole of DoManageException; a call made meanwhile returns at once, and its
		/// exception is neither logged nor shown.
		/// </summary>
		private bool fShowExceptionLocked;

		public event EventHandler ReloadData;
		public event EventHandler CancelChanges;

		protected abstract void ShowWarning(string message);

		protected abstract void ShowError(string message);

		protected abstract void ShowLicenseError(string message);

		/// <summary>
		/// Returning true means the subclass dealt with the violation, and the default message
		/// handling below is skipped.
		/// </summary>
		protected abstract bool HandleConstraintViolationException();

		protected void DoManageException(Exception ex)
		{
			if (fShowExceptionLocked)
			{
				return;
			}

			fShowExceptionLocked = true;
			try
			{
				ExceptionManager.Instance?.Error(ex.Message, ex);

				switch (ex)
				{
					case FunctionalException _:
						ShowWarning(GetErrorMessage(ex));
						break;

					case LicenseException _:
						ShowLicenseError(GetErrorMessage(ex));
						break;

					case TechnicalException technicalException:
						ManageTechnicalException(technicalException);
						break;

					case LockingException _:
						ShowWarning(Language.Error_Concurrency_Error);
						ReloadData?.Invoke(EventArgs.Empty, EventArgs.Empty);
						break;

					case ConstraintViolationException _:
						if (HandleConstraintViolationException())
						{
							break;
						}

						// A unique key violation whose text mentions Instance is handled like a
						// locking conflict: a concurrency warning, then a reload.
						if (ex.Message.Contains("Violation of UNIQUE KEY") && ex.Message.Contains("Instance"))
						{
							ShowWarning(Language.Error_Concurrency_Error);
							ReloadData?.Invoke(EventArgs.Empty, EventArgs.Empty);
						}
						else
						{
							ShowError(GetErrorMessage(ex));
						}

						break;

					case SqlException sqlException:
						ShowSqlErrorMessage(sqlException);
						break;

					default:
						ShowError(GetErrorMessage(ex));
						break;
				}
			}
			catch (Exception exceptionException)
			{
				// If classifying or showing fails, the failure's own message is shown, and the
				// finally block still clears the lock.
				ShowError(exceptionException.Message);
			}
			finally
			{
				fShowExceptionLocked = false;
			}
		}

		private void ManageTechnicalException(TechnicalException exception)
		{
			if (exception.RollbackAction)
			{
				CancelChanges?.Invoke(this, EventArgs.Empty);
			}

			ShowError(GetErrorMessage(exception));
		}

		public string GetErrorMessage(Exception ex)
		{
			switch (ex)
			{
				case FileNotFoundException fileNotFound:
					return string.Format(Language.Error_File_Not_Found, fileNotFound.FileName);

				case FunctionalException _:
				case LicenseException _:
				case TechnicalException _:
				case IOException _:
				case UnauthorizedAccessException _:
					return ex.Message;

				case System.ComponentModel.WarningException _:
					return ex.Message ?? Language.Input_ValueIsInvalid;

				case LockingException _:
					return Language.Error_Concurrency_Error;

				default:
					// Matched by type name only, so an exception class with one of these names
					// from any namespace gets the database-open message.
					switch (ex.GetType().Name)
					{
						case "ConnectionFailureException":
						case "CryptographicException":
						case "UnableToOpenDatabaseException":
							return ConstructErrorMessage(Language.Error_UnableToOpenDBError, ex);

						default:
							return ConstructErrorMessage(Language.Error_Unknown, ex);
					}
			}
		}

		private void ShowSqlErrorMessage(SqlException exception)
		{
			if (exception == null)
			{
				return;
			}

			// SQL Server error 1205 marks a deadlock victim, so it is shown as a retryable warning
			// rather than an error.
			if (exception.Number == 1205)
			{
				ShowWarning(Language.ErrorDeadlockPleaseTryAgain);
				return;
			}

			ShowError(GetErrorMessage(exception));
		}

		private static string ConstructErrorMessage(string message, Exception ex)
		{
			var exceptionMessage = ex.Message;

			// A non-empty inner message replaces the outer one; for example, a wrapper around a
			// SqlException shows the SQL text.
			if (ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message))
			{
				exceptionMessage = ex.InnerException.Message;
			}

			return $@"{message}

{exceptionMessage}

Please contact your system administrator!";
		}
	}
}
