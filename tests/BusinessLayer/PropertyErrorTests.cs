/*
 * Checks a manufacturer's property error for its name. With no name set, GetPropertyError fills
 * the given ErrorInfo with some text and the Critical type. Once a name is set, the same call
 * leaves the text empty and the type None. The unit of work runs on a fresh database on the local
 * SQL Server, named with a new GUID and created with its schema on connect, so no run sees
 * another's rows.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraEditors.DXErrorProvider;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Xunit;

namespace TypicalManager.UnitTesting.BusinessLayer
{
    public class PropertyErrorTests
    {
        [Fact]
        public void AnInvalidPropertyGivesTheTreesCellItsCriticalErrorAndAValidOneLeavesItEmpty()
        {
            var layer = XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "PE" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema);
            using (var uow = new UnitOfWork(layer))
            {
                var manufacturer = new Manufacturer(uow);
                var info = new ErrorInfo();
                manufacturer.GetPropertyError(nameof(Manufacturer.Name), info);
                Assert.NotEmpty(info.ErrorText);
                Assert.Equal(ErrorType.Critical, info.ErrorType);

                manufacturer.Name = "Siemens";
                // A new ErrorInfo is made so the second assertions read only what the second call
                // wrote, not text left from the first.
                info = new ErrorInfo();
                manufacturer.GetPropertyError(nameof(Manufacturer.Name), info);
                Assert.Empty(info.ErrorText);
                Assert.Equal(ErrorType.None, info.ErrorType);
            }
        }
    }
}
