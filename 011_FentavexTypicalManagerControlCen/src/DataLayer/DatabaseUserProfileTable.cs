/*
 * Adds a nullable Public BIT column to UserProfile when missing and sets it to 1 on existing rows;
 * the COL_LENGTH check makes repeated calls do nothing.
 */
using System.Data.SqlClient;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer
{
    public static class DatabaseUserProfileTable
	{
		public static void CreateUserProfilePublicColumn(string connectionString)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			{
				connection.Open();
				// The UPDATE runs through EXEC so it is compiled only after the new column exists.
				using (SqlCommand command = new SqlCommand(@"IF COL_LENGTH('UserProfile', 'Public') IS NULL
									BEGIN
										ALTER TABLE UserProfile
										ADD [Public] BIT

										EXEC('UPDATE UserProfile SET [Public] = 1')
									END", connection))
				{
					command.ExecuteNonQuery();
				}
			}
		}
	}
}
