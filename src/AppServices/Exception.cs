using System.Collections.ObjectModel;

namespace Bralerio.AppServices.Exception
{
	/// <summary>
	/// What kind of fault an error reports.
	/// </summary>
	public enum ErrorTypes
	{
		OData,
		Validation,
		Application
	}

	/// <summary>
	/// How grave an error is.
	/// </summary>
	public enum SeverityTypes
	{
		Critical,
		Master,
		Error,
		Exclamation
	}

	/// <summary>
	/// How ProcessError handles an exception.
	/// </summary>
	public enum HandlerBahaviourType
	{
		Default
	}

	/// <summary>
	/// One error: its type, severity and number, the field or part it comes from and its message.
	/// </summary>
	public class Error
	{
		/// <summary>
		/// Creates the error
		/// </summary>
		public Error(ErrorTypes errorType, SeverityTypes severity, int errorNumber, string errorSource, string errorMessage)
		{
			this.ErrorType = errorType;
			this.Severity = severity;
			this.ErrorNumber = errorNumber;
			this.ErrorSource = errorSource;
			this.ErrorMessage = errorMessage;
		}

		/// <summary>
		/// The kind of fault.
		/// </summary>
		public ErrorTypes ErrorType { get; private set; }

		/// <summary>
		/// How grave it is.
		/// </summary>
		public SeverityTypes Severity { get; private set; }

		/// <summary>
		/// The error's number.
		/// </summary>
		public int ErrorNumber { get; private set; }

		/// <summary>
		/// The field or part the error comes from.
		/// </summary>
		public string ErrorSource { get; private set; }

		/// <summary>
		/// The text shown to the user.
		/// </summary>
		public string ErrorMessage { get; private set; }
	}

	/// <summary>
	/// The errors one operation found.
	/// </summary>
	public class ErrorCollection : Collection<Error>
	{
		/// <summary>
		/// Gives the errors of one type.
		/// </summary>
		/// <param name="errorType">The type wanted</param>
		public ErrorCollection Filter(ErrorTypes errorType)
		{
			ErrorCollection filtered = new ErrorCollection();
			foreach (Error error in this)
			{
				if (error.ErrorType == errorType)
					filtered.Add(error);
			}
			return filtered;
		}
	}

	/// <summary>
	/// An exception that carries the errors an operation found; its message tells them.
	/// </summary>
	public class Exception : System.Exception
	{
		/// <summary>
		/// Creates the exception for a set of errors
		/// </summary>
		public Exception(ErrorCollection errors) : base(Describe(errors))
		{
			this.Errors = errors;
		}

		/// <summary>
		/// The errors found.
		/// </summary>
		public ErrorCollection Errors { get; private set; }

		private static string Describe(ErrorCollection errors)
		{
			string message = "";
			foreach (Error error in errors)
				message += (message == "" ? "" : "\n") + error.ErrorMessage;
			return message;
		}
	}
}
