/*
 * Holds the SQL text for reading an application setting, fixed SQL Server message texts, a SHA-256
 * text hasher reached through NetBase.Instance, and the build version read from DatabaseRelease.
 */
using System.Security.Cryptography;
using System.Text;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer
{
    internal static class DatabaseDescriptor
    {
        /// <summary>
        /// The stored value of one application setting; the key is the enum's number, as the object store keeps it.
        /// </summary>
        public static string GetApplicationSettingValueCommand(ApplicationSettingKey key) =>
            $"SELECT [Value] FROM [ApplicationSettings] WHERE [Key] = {(int)key} AND [GCRecord] IS NULL";
    }

    /// <summary>
    /// SQL Server's messages for errors 15063 and 15247.
    /// </summary>
    internal static class DatabaseErrorMessages
    {
        public const string UserKnowUnderADifferentName = "The login already has an account under a different user name.";
        public const string UserHasNoPermission = "User does not have permission to perform this action.";
    }

    internal sealed class NetBase
    {
        /// <summary>
        /// One shared instance for the whole process.
        /// </summary>
        public static NetBase Instance { get; } = new NetBase();

        public HashCreator HashCreator { get; } = new HashCreator();
    }

    internal sealed class HashCreator
    {
        /// <summary>
        /// The hash is the SHA-256 of the text's UTF-8 bytes, written as 64 lowercase hex digits.
        /// Null hashes the same as the empty string.
        /// </summary>
        public string Generate(string plainText)
        {
            using (var sha = SHA256.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in sha.ComputeHash(Encoding.UTF8.GetBytes(plainText ?? string.Empty)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }

    internal sealed class TypicalManagerBuild
    {
        public TypicalManagerBuild(System.Version version)
        {
            Version = version;
        }

        public System.Version Version { get; }
    }

    internal static class BuildFactory
    {
        /// <summary>
        /// System.Version needs two to four dot-separated numbers. For example, "2.3.1" gives major
        /// 2, minor 3 and build 1, and a malformed string throws.
        /// </summary>
        public static TypicalManagerBuild GetNextBuildInfo() => new TypicalManagerBuild(new System.Version(DatabaseRelease.Version));
    }
}
