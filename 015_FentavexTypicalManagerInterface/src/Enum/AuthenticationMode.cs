namespace Fentavex.TypicalManager.Interface.Enum
{
	/// <summary>
	/// Represents the possible authentication modes.
	/// </summary>
	public enum AuthenticationMode
	{
		/// <summary>
		/// Windows Authentication
		/// </summary>
		Windows,

		/// <summary>
		/// SQL Server Authentication
		/// </summary>
		SQL,

		/// <summary>
		/// The name the client's login form uses for SQL.
		/// </summary>
		Sqlserver = SQL
	}
}
