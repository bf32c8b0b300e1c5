namespace Fentavex.TypicalManager.Services
{
}
