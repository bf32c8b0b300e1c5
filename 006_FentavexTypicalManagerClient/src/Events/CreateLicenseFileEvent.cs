/*
 * Handler type taking a sender and the args for creating a license file.
 */
namespace Fentavex.TypicalManager.Client.Events
{
    public delegate void CreateLicenseFileHandler(
        object sender,
        CreateLicenseFileEventArgs e);
}
