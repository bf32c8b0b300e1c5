/*
 * Names the five columns of the InternalProjectProductPath view as enum members.
 */
namespace Fentavex.TypicalManager.DataLayer.Definition.Views
{
    internal enum InternalProjectProductPath
    {
        FullProductNameTranslation,
        FullTagCodeDescription,
        ProductSequenceNumberAsPath,
        ProjectOid,
        ProjectProductOid
    }
}
