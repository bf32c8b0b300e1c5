using System;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Exceptions;
using Xunit;

namespace TypicalManager.UnitTesting.BusinessLayer
{
    public class TestOwner : FentavexOid
    {
        [Persistent("Name")]
        private string fName;

        public TestOwner(Session session) : base(session) { }

        public TestOwner(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeId => "TESTOWNER";

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [Association("TestOwner-TestPart"), Aggregated]
        public XPCollection<TestPart> Parts => GetCollection<TestPart>(nameof(Parts));

        public override string GetValidationTextOnSave() => string.IsNullOrEmpty(Name) ? "Name required" : base.GetValidationTextOnSave();

        public override string ValidateDelete() => IsFixed ? "Fixed" : base.ValidateDelete();

        public void Remove() => PerformDelete();

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            ((TestOwner)copy).fName = ((TestOwner)source).fName;
        }
    }

    public class TestPart : FentavexGuid<TestPart>
    {
        [Persistent("Owner"), Association("TestOwner-TestPart")]
        private TestOwner fOwner;

        public TestPart(Session session) : base(session) { }

        public TestPart(Session session, Guid id, TestOwner owner) : base(session, id) { Owner = owner; }

        [PersistentAlias("fOwner")]
        public TestOwner Owner { get => fOwner; set => SetPropertyValue(nameof(Owner), ref fOwner, value); }
    }

    public class FentavexBaseTests
    {
        private readonly IDataLayer fLayer = XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P2" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema);

        [Fact]
        public void ObjectsAreFoundAgainByKeyAndCriteriaAndAnOwnerTakesItsPartsAlong()
        {
            var partId = Guid.NewGuid();
            int oid;
            Guid globalId;
            using (var uow = new UnitOfWork(fLayer))
            {
                var owner = new TestOwner(uow) { Name = "Plant" };
                owner.SetSequenceNumber(3);
                new TestPart(uow, partId, owner);
                new TestPart(uow, Guid.NewGuid(), owner);
                Assert.True(owner.IsNew);
                uow.CommitChanges();
                oid = owner.Oid;
                globalId = owner.GlobalId;
            }
            Assert.NotEqual(Guid.Empty, globalId);
            using (var uow = new UnitOfWork(fLayer))
            {
                var owner = uow.GetObjectByKey<TestOwner>(oid);
                Assert.False(owner.IsNew);
                Assert.Equal(globalId, owner.GlobalId);
                Assert.Equal(3, owner.SequenceNumber);
                Assert.Same(owner, uow.FindObject<TestOwner>(CriteriaOperator.Parse("Name = ?", "Plant")));
                var part = uow.GetObjectByKey<TestPart>(partId);
                Assert.Equal(partId, part.EntityKey);
                Assert.Same(owner, part.Owner);
                Assert.Equal(2, owner.Parts.Count);
                owner.Delete();
                uow.CommitChanges();
            }
            using (var uow = new UnitOfWork(fLayer))
            {
                Assert.Null(uow.GetObjectByKey<TestOwner>(oid));
                Assert.Null(uow.GetObjectByKey<TestPart>(partId));
            }
        }

        [Fact]
        public void ValidationAndDeleteRulesHoldOnTheGoodAndTheBadCase()
        {
            using (var uow = new UnitOfWork(fLayer))
            {
                var owner = new TestOwner(uow);
                Assert.Equal("Name required", owner.GetValidationTextOnSave());
                Assert.Throws<FunctionalException>(() => owner.ValidateMembers());
                owner.Name = "Plant";
                owner.ValidateMembers();

                owner.IsFixed = true;
                Assert.Throws<FunctionalException>(() => owner.Remove());
                Assert.False(owner.IsDeleted);
                owner.IsFixed = false;
                owner.Remove();
                Assert.True(owner.IsDeleted);
            }
        }

        [Fact]
        public void ACopyTakesTheValuesButGetsItsOwnIdentity()
        {
            using (var uow = new UnitOfWork(fLayer))
            {
                var source = new TestOwner(uow) { Name = "Plant" };
                source.SetSequenceNumber(7);
                var copy = new TestOwner(uow, source, null);
                Assert.Equal("Plant", copy.Name);
                Assert.Equal(7, copy.SequenceNumber);
                Assert.NotEqual(source.GlobalId, copy.GlobalId);
                Assert.NotEqual(source.Oid, copy.Oid);
                uow.CommitChanges();
                Assert.Equal("TESTOWNER", uow.FindObject<TestOwner>(CriteriaOperator.Parse("GlobalId = ?", copy.GlobalId)).TypeId);
            }
        }
    }
}
