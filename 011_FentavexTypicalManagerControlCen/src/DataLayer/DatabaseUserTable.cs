/*
 * Creates the WindowsUser and WindowsGroup tables in SQL Server if they are absent, with their
 * indexes and foreign keys, and adds a GCRecord column and index to each table in databases older
 * than 3.5. Each public Check method runs the table step first and then the column step. Every
 * step opens its own connection and runs IF NOT EXISTS batches, so calling it again leaves
 * existing objects as they are. CheckWindowsUserTables must run before CheckWindowsGroupTables,
 * because the group step adds a foreign key to the WindowsUser table.
 */
using System;
using System.Data.SqlClient;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer
{
    public class DatabaseUserTable
    {
        /// <summary>
        /// Connection string for the target database; each step opens and disposes its own
        /// connection with it, and the class holds no other state.
        /// </summary>
        private readonly string fConnectionString;

        public DatabaseUserTable(string connectionString)
        {
            fConnectionString = connectionString;
        }

        /// <summary>
        /// Run this before CheckWindowsGroupTables, because that method alters WindowsUser. The
        /// dbo.User table must already exist for the foreign key created here.
        /// </summary>
        public void CheckWindowsUserTables(Version databaseVersion)
        {
            EnsureWindowsUserTable();
            AddColumnMarkObjectsForDeletion("WindowsUser", databaseVersion);
        }

        private void EnsureWindowsUserTable()
        {
            using (var connection = new SqlConnection(fConnectionString))
            {
                connection.Open();
                // The sysobjects check matches on the name alone, whatever the schema or object
                // type, so any existing object named WindowsUser skips the CREATE TABLE.
                ExecuteNonQuery(connection, @"IF NOT EXISTS (select name from sysobjects where name = 'WindowsUser')
                    BEGIN
	                    CREATE TABLE [dbo].[WindowsUser](
		                    [OID] [int] IDENTITY(1,1) NOT NULL,
		                    [GlobalId] [uniqueidentifier] NULL,
		                    [IsFixed] [bit] NULL,
		                    [SequenceNumber] [int] NULL,
		                    [TypeId] [char](10) NULL,
		                    [User] [int] NULL,
		                    [WindowsGroup] [int] NULL,
		                    [Sid] [nvarchar](100) NULL,
		                    [OptimisticLockField] [int] NULL,
		                    CONSTRAINT [PK_WindowsUser] PRIMARY KEY CLUSTERED 
		                    (
			                    [OID] ASC
		                    )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
		                    ) ON [PRIMARY]
                    END;");
                // Each index and the foreign key has its own guard, so a run that stopped part way
                // through adds only what is still missing. The unique GlobalId index admits a
                // single NULL row. WITH NOCHECK leaves existing rows unvalidated, and ON DELETE
                // CASCADE removes WindowsUser rows when their User row is deleted.
                ExecuteNonQuery(connection, @"IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'iGlobalId_WindowsUser' AND object_id = OBJECT_ID('WindowsUser'))
                    BEGIN
	                    CREATE UNIQUE NONCLUSTERED INDEX [iGlobalId_WindowsUser] ON [dbo].[WindowsUser]
	                    (
		                    [GlobalId] ASC
	                    ) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY  = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)
                    END;

                    IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'iTypeId_WindowsUser' AND object_id = OBJECT_ID('WindowsUser'))
                    BEGIN
	                    CREATE NONCLUSTERED INDEX [iTypeId_WindowsUser] ON [dbo].[WindowsUser]
                    (
	                    [TypeId] ASC
                    ) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY  = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)
                    END;

                    IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'iUser_WindowsUser' AND object_id = OBJECT_ID('WindowsUser'))
                    BEGIN
	                    CREATE NONCLUSTERED INDEX [iUser_WindowsUser] ON [dbo].[WindowsUser]
                    (
	                    [User] ASC
                    ) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY  = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)
                    END;

                    IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'iWindowsGroup_WindowsUser' AND object_id = OBJECT_ID('WindowsUser'))
                    BEGIN
	                    CREATE NONCLUSTERED INDEX [iWindowsGroup_WindowsUser] ON [dbo].[WindowsUser]
                    (
	                    [WindowsGroup] ASC
                    ) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY  = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)
                    END;

                    IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS WHERE CONSTRAINT_NAME ='FK_WindowsUser_User')
                    BEGIN
	                    ALTER TABLE [dbo].[WindowsUser] WITH NOCHECK ADD CONSTRAINT [FK_WindowsUser_User] FOREIGN KEY
	                    (
		                    [User]
	                    )
	                    REFERENCES [dbo].[User]
	                    (
		                    [OID]
	                    )
                        ON DELETE CASCADE
                    END;");
            }
        }

        /// <summary>
        /// Depends on CheckWindowsUserTables having created WindowsUser, since
        /// EnsureWindowsGroupTable adds a constraint to that table.
        /// </summary>
        public void CheckWindowsGroupTables(Version databaseVersion)
        {
            EnsureWindowsGroupTable();
            AddColumnMarkObjectsForDeletion("WindowsGroup", databaseVersion);
        }

        private void AddColumnMarkObjectsForDeletion(String tableName, Version databaseVersion)
        {
            if (databaseVersion >= new Version(3, 5, 0, 0))
            {
                return;//GCRecord already inside
            }
            using (var connection = new SqlConnection(fConnectionString))
            {
                connection.Open();
                // The table name goes into both the OBJECT_ID lookup and the bracketed identifier.
                // The column is nullable, so existing rows get NULL and the ALTER succeeds on a
                // populated table.
                ExecuteNonQuery(connection, @"IF NOT EXISTS (SELECT * FROM sys.columns WHERE Name = N'GCRecord' AND Object_ID = Object_ID(N'"
                                             + tableName + @"'))
                                            BEGIN
                                            ALTER TABLE [dbo].[" + tableName + @"] ADD [GCRecord] [int] NULL;
                                            END");
                // The index name is derived from the table, for example iGCRecord_WindowsGroup, so
                // the existence check and the CREATE must use the same concatenation.
                ExecuteNonQuery(connection, @"IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'iGCRecord_" + tableName + @"' AND object_id = OBJECT_ID('" + tableName + @"'))
                                            BEGIN
	                                            CREATE NONCLUSTERED INDEX [iGCRecord_" + tableName + @"] ON [dbo].[" + tableName + @"]
                                                                    (
	                                                                    [GCRecord] ASC
                                                                    ) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY  = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON);
                                            END
                                            ");
            }
        }

        /// <summary>
        /// Creates WindowsGroup and its indexes, then links WindowsUser.WindowsGroup to it, which
        /// is why WindowsUser must already exist.
        /// </summary>
        private void EnsureWindowsGroupTable()
        {
            using (var connection = new SqlConnection(fConnectionString))
            {
                connection.Open();
                ExecuteNonQuery(connection, @"IF NOT EXISTS (select name from sysobjects where name = 'WindowsGroup') 
                        BEGIN
	                        CREATE TABLE [dbo].[WindowsGroup](
		                        [OID][int] IDENTITY(1, 1) NOT NULL,
		                        [GlobalId] [uniqueidentifier] NULL,
		                        [IsFixed] [bit] NULL,
		                        [SequenceNumber] [int] NULL,
		                        [TypeId] [char](10) NULL,
		                        [Group] [nvarchar] (100) NULL,
		                        [Sid] [nvarchar] (100) NULL,
		                        [OptimisticLockField] [int] NULL,
		                        CONSTRAINT[PK_WindowsGroup] PRIMARY KEY CLUSTERED
		                        (
		                        [OID] ASC
		                        )WITH(PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON[PRIMARY]
		                        ) ON[PRIMARY]
                        END");
                // The foreign key added here has no ON DELETE clause, so a WindowsGroup row that
                // is still referenced by WindowsUser rows cannot be deleted. NOCHECK skips
                // validation of the existing WindowsGroup values.
                ExecuteNonQuery(connection, @"IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'iGlobalId_WindowsGroup' AND object_id = OBJECT_ID('WindowsGroup'))
                        BEGIN
	                        CREATE UNIQUE NONCLUSTERED INDEX [iGlobalId_WindowsGroup] ON [dbo].[WindowsGroup]
	                        (
		                        [GlobalId] ASC
	                        ) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY  = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)
                        END

                        IF NOT EXISTS (SELECT * FROM sys.indexes WHERE name = 'iTypeId_WindowsGroup' AND object_id = OBJECT_ID('WindowsGroup'))
                        BEGIN
	                        CREATE NONCLUSTERED INDEX [iTypeId_WindowsGroup] ON [dbo].[WindowsGroup]
                        (
	                        [TypeId] ASC
                        ) WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY  = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON)
                        END

                        IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS WHERE CONSTRAINT_NAME ='FK_WindowsUser_WindowsGroup')
                        BEGIN
	                        ALTER TABLE [dbo].[WindowsUser] WITH NOCHECK ADD CONSTRAINT [FK_WindowsUser_WindowsGroup] FOREIGN KEY
	                        (
		                        [WindowsGroup]
	                        )
	                        REFERENCES [dbo].[WindowsGroup]
	                        (
		                        [OID]
	                        )
                        END");
            }
        }

        /// <summary>
        /// Disposes the command after each batch but leaves the caller's connection open, so one
        /// connection serves several sequential batches.
        /// </summary>
        private void ExecuteNonQuery(SqlConnection connection, string sql)
        {
            using (var command = new SqlCommand(sql, connection))
                command.ExecuteNonQuery();
        }
    }
}
