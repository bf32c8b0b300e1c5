using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Common.UI.Controller
{
    /// <summary>
    /// State of the progress dialog and its text helpers.
    /// </summary>
    public sealed partial class DialogProgressController
    {
        private Form fMainForm;
        private Type fWaitFormType;
        private int fShowWaitProgressLock;

        public bool KeepAlive { get; set; }

        /// <summary>
        /// The one controller, under the name the client's forms use.
        /// </summary>
        public static Interfaces.IDialogProgressController Current => Instance;

        private static string Get_Action_DoAction_For_Many_Of_Total(string action, int current, int total)
        {
            return string.Format("{0} {1} of {2}", action, current, total);
        }

        /// <summary>
        /// Shows the action on the current of total items that the text names.
        /// </summary>
        public void SetText(int current, int total, WaitAction action, string text)
        {
            SetText(Get_Action_DoAction_For_Many_Of_Total(action.ToText() + " " + text, current, total));
        }
    }

    internal static class DialogProgressExtensions
    {
        internal static T AssertArgumentNotNull<T>(this T value, string name) where T : class
        {
            return value ?? throw new ArgumentNullException(name);
        }

        /// <summary>
        /// A null value throws; allowNull true lets it through.
        /// </summary>
        internal static T AssertNotNull<T>(this T value, bool allowNull) where T : class
        {
            return value != null || allowNull ? value : throw new InvalidOperationException(typeof(T).Name + " is null");
        }

        internal static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        internal static string Truncate(this string value, int maxLength) => value.Length <= maxLength ? value : value.Substring(0, maxLength);

        internal static string ToText(this WaitAction action) => action.ToString();
    }
}
