/*
 * Event arguments and delegates the login form uses to ask its handlers for SQL Server names and
 * to have values and connections checked. The value and connection arguments each carry a Message
 * that a handler can fill in.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    public partial class LoginForm
    {
        private List<DatabaseConnectionLogin> fLoginInfoList;

        public class GetSqlServerNamesEventArgs : EventArgs
        {
            /// <summary>
            /// Created empty with the arguments and never replaced; handlers add names to this
            /// list.
            /// </summary>
            public List<string> Collection { get; } = new List<string>();
        }

        private sealed class ServerCollection : GetSqlServerNamesEventArgs
        {
        }
    }

    internal delegate void GetServerNamesEventHandler(object sender, LoginForm.GetSqlServerNamesEventArgs e);

    internal delegate void ValidateTextTextEdit(object sender, ValidationEventArgs e);

    /// <summary>
    /// A value to check; a handler that finds it wrong sets the message.
    /// </summary>
    public class ValidationEventArgs : EventArgs
    {
        public ValidationEventArgs(object value)
        {
            // Kept as text; a null value stays null instead of becoming a string.
            Value = value?.ToString();
        }

        public string Value { get; }

        public string Message { get; set; }
    }

    public class ValidateTextTextEditEventArgs : ValidationEventArgs
    {
        public ValidateTextTextEditEventArgs(object value) : base(value)
        {
        }
    }

    public class DatabaseConnectionEventArgs : EventArgs
    {
        public DatabaseConnectionEventArgs(DatabaseConnectionLogin loginInfo)
        {
            // The login to check, fixed at construction; only Message can be changed by a handler.
            LoginInfo = loginInfo;
        }

        public DatabaseConnectionLogin LoginInfo { get; }

        public string Message { get; set; }
    }
}
