/*
 * Two public string constants, compiled into each assembly that uses them.
 */
namespace App
{
	public static class AdminTabNames
	{
		public const string DatabasesTab = "Databases";

		public const string UsersTab = "Users";
	}
}
