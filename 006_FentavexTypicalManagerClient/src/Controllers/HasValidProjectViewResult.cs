/*
 * Three-way outcome of a project view check; a default value is Valid.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    public enum HasValidProjectViewResult{Valid, Invalid, Ignored}
}
