/*
 * Defines a persistent rack and card pair and a LinkedOwnerStrategy rule for them, then binds that
 * rule into the linker service. The tests check Link, UnLink and Accepts on this rule and on
 * built-in owners. The rule filters the candidates, adds them to the owner's child collection and
 * numbers them. Both units of work in a test share one data layer, so the second sees what the
 * first committed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.IoC;
using Ninject;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// Owner side of the test link. Its DefinitionId is its GlobalId, which each linked card
    /// reports back as OwnerDefinitionId.
    /// </summary>
    public class LinkRack : FentavexOid, ILinkedOwner
    {
        [Persistent("Name")]
        private string fName;

        public LinkRack(Session session) : base(session) { }

        public override string TypeId => "LINKRACK";

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        /// <summary>
        /// Both ends name the same association, so adding a card here sets its Rack, and setting
        /// Rack adds it here.
        /// </summary>
        [Association("LinkRack-LinkCard")]
        public XPCollection<LinkCard> Cards => GetCollection<LinkCard>(nameof(Cards));

        public Guid DefinitionId => GlobalId;
    }

    public class LinkCard : FentavexOid, ILinked
    {
        [Persistent("Rack"), Association("LinkRack-LinkCard")]
        private LinkRack fRack;

        [Persistent("Name")]
        private string fName;

        public LinkCard(Session session) : base(session) { }

        public override string TypeId => "LINKCARD";

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fRack")]
        public LinkRack Rack { get => fRack; set => SetPropertyValue(nameof(Rack), ref fRack, value); }

        /// <summary>
        /// A card with no rack reports Guid.Empty.
        /// </summary>
        public Guid OwnerDefinitionId => Rack?.DefinitionId ?? Guid.Empty;

        public ILinkedOwner GetOwner() => Rack;
    }

    internal sealed class LinkCardRule : LinkedOwnerStrategy<LinkRack, LinkCard>
    {
        /// <summary>
        /// Turns on numbering, which gives the linked cards the SequenceNumber order the first test
        /// checks.
        /// </summary>
        public override bool SequenceEnabled => true;

        protected override string CategoryLabel => "Rack";

        protected override string TypeLabel => "Card";

        protected override bool CanLink2(LinkRack owner, ILinked link) => false;

        /// <summary>
        /// Drops fixed cards and cards already on this rack. As a result, the linker refuses a
        /// fixed card and returns an empty list when a rack's own card is linked again.
        /// </summary>
        protected override IList<ILinked> FilterLinks(LinkRack owner, IList<LinkCard> links) => links.Where(c => !c.IsFixed && c.Rack != owner).Cast<ILinked>().ToList();

        /// <summary>
        /// Linked cards are added to the rack's Cards collection.
        /// </summary>
        protected override XPBaseCollection GetChildCollection(LinkRack owner) => owner.Cards;

        /// <summary>
        /// The card itself is the link; no separate link object is made.
        /// </summary>
        protected override ILinked CreateLink(LinkRack owner, LinkCard link) => link;

        protected override LinkRack GetOwner22222222(LinkCard link) => link.Rack;

        /// <summary>
        /// Describes a link as rack name and card name, such as "R1/C1".
        /// </summary>
        public override string GetLinkDescription(LinkRack owner, LinkCard link) => $"{owner.Name}/{link.Name}";
    }

    public class LinkingTests
    {
        /// <summary>
        /// Each test instance gets its own local SQL Server database, created with its schema;
        /// every unit of work in the test opens on this layer.
        /// </summary>
        private readonly IDataLayer fLayer = XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P4d" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema);
        private readonly ILinkerService fLinker;

        public LinkingTests()
        {
            DependencyContainer.Instance.SetupDependencies(false, true);
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
            // Bind adds the rule next to any already bound for ILinkedEntityStrategy.
            ServiceLocator.Singleton.Bind<ILinkedEntityStrategy>().To<LinkCardRule>();
            // The linker is a singleton made from the rules bound when it is first resolved: made anew with this test's rule.
            ServiceLocator.Singleton.Rebind<ILinkerService>().To<LinkerService>().InSingletonScope();
            fLinker = ServiceLocator.Resolve<ILinkerService>();
        }

        [Fact]
        public void LinkedCardsHangUnderTheRackInOrderAndUnlinkingDetachesOne()
        {
            using (var uow = new UnitOfWork(fLayer))
            {
                var rack = new LinkRack(uow) { Name = "R1" };
                var cards = new List<ILinked> { new LinkCard(uow) { Name = "C1" }, new LinkCard(uow) { Name = "C2" } };

                Assert.True(fLinker.Accepts(rack, cards));
                // Two cards go in and both come back, numbered in the order given.
                var linked = fLinker.Link(rack, cards);

                Assert.Equal(2, linked.Count);
                Assert.Equal(new[] { "C1", "C2" }, rack.Cards.OrderBy(c => c.SequenceNumber).Select(c => c.Name));
                Assert.All(rack.Cards, c => Assert.Equal(rack.DefinitionId, c.OwnerDefinitionId));
                uow.CommitChanges();
            }

            using (var uow = new UnitOfWork(fLayer))
            {
                // A fresh unit of work reloads the rack by name from what the first one committed.
                var rack = uow.FindObject<LinkRack>(CriteriaOperator.Parse("Name = ?", "R1"));
                var first = rack.Cards.Single(c => c.Name == "C1");

                Assert.Same(first, fLinker.UnLink(rack, first));
                Assert.Null(first.Rack);
                Assert.Equal("C2", rack.Cards.Single().Name);
                // Relinking the remaining card yields nothing, as FilterLinks drops cards already
                // on the rack.
                Assert.Empty(fLinker.Link(rack, new List<ILinked> { rack.Cards.Single() }));
            }
        }

        [Fact]
        public void TypicalsDroppedOnAProductModuleBecomeItsSelectionsAndUnlinkingTakesOneOut()
        {
            using (var uow = new UnitOfWork(fLayer))
            {
                var product = new Product(uow) { Id = "PUMP" };
                var module = new ModuleLogical(uow);
                product.ModuleLogicals.Add(module);
                var typicals = new List<IFentavexBase> { new TypicalLogical(uow) { Name = "Motor" }, new TypicalLogical(uow) { Name = "Valve" } };

                // Each typical becomes a SelectionTypicalLogical under the module, numbered from
                // the given 0 in list order.
                var linked = fLinker.Link(module, typicals, 0).Cast<SelectionTypicalLogical>().ToList();

                Assert.Equal(typicals, linked.Select(s => (IFentavexBase)s.Typical));
                Assert.All(linked, s => Assert.Same(module, s.ModuleLogical));
                Assert.Equal(new[] { 0, 1 }, linked.Select(s => s.SequenceNumber));
                Assert.False(fLinker.Accepts(new ModuleScada(uow), linked[1]));

                Assert.Same(linked[0], fLinker.UnLink(module, linked[0]));
                // Unlinking clears the selection's ModuleSoftware reference, and the module keeps
                // only the other selection.
                Assert.Null(linked[0].ModuleSoftware);
                Assert.Same(linked[1], module.SelectionTypicalLogicals.Single());
            }
        }

        [Fact]
        public void AProductsElectricalModuleIsLinkedToItsIoModule()
        {
            using (var uow = new UnitOfWork(fLayer))
            {
                var product = new Product(uow) { Id = "PUMP" };
                var io = new ModuleIo(uow);
                var motor = new ModuleElectrical(uow);
                product.ModuleIos.Add(io);
                product.ModuleElectricals.Add(motor);

                // A one-to-one link: Link returns the electrical module itself, now pointing at
                // the I/O module.
                Assert.Same(motor, fLinker.Link(io, (ILinked)motor));
                Assert.Same(io, motor.ModuleIo);
                Assert.Same(motor, fLinker.UnLink(io, motor));
                Assert.Null(motor.ModuleIo);
            }
        }

        [Fact]
        public void ManyToManyLinksStandOnBothSidesAndUnlinkingDropsOnlyTheLinkEntry()
        {
            using (var uow = new UnitOfWork(fLayer))
            {
                var lookUp = new AttributeLookUp(uow);
                var values = new List<ILinked> { new AttributeLookUpItemValueText(uow), new AttributeLookUpItemValueText(uow) };
                var project = new Project(uow) { Name = "P1" };
                var format = new TagStructureFormat(uow);

                // The look-up keeps each allowed value through an entry in AllowedLookUpValues,
                // while project and format are linked directly on both sides.
                Assert.Equal(2, fLinker.Link(lookUp, values).Count);
                Assert.NotNull(fLinker.Link(project, (ILinked)format));
                Assert.Equal(values, lookUp.AllowedLookUpValues.Select(a => (ILinked)a.AttributeLookUpItemValueBase));
                Assert.Same(project, format.Projects.Single());

                var entry = lookUp.AllowedLookUpValues.First();
                // Unlinking deletes the entry, not the value; unlinking the format removes it from
                // the project without deleting it.
                fLinker.UnLink(lookUp, values[0]);
                fLinker.UnLink(project, format);
                Assert.True(entry.IsDeleted);
                Assert.Same(values[1], lookUp.AllowedLookUpValues.Single().AttributeLookUpItemValueBase);
                Assert.Empty(project.TagStructureFormats);
                Assert.False(format.IsDeleted);
            }
        }

        [Fact]
        public void ADocumentLocationHoldsOneTemplateAndANewOneTakesItsPlace()
        {
            using (var uow = new UnitOfWork(fLayer))
            {
                var location = new DocumentLocation(uow);
                var first = new TemplateDocument(uow);
                var second = new TemplateDocument(uow);

                fLinker.Link(location, (ILinked)first);
                Assert.Same(location, first.DocumentLocation);
                // A location holds one template, so linking the second takes the first's place and
                // clears the first's DocumentLocation.
                fLinker.Link(location, (ILinked)second);

                Assert.Same(second, location.TemplateDocument);
                Assert.Same(location, second.DocumentLocation);
                Assert.Null(first.DocumentLocation);
            }
        }

        [Fact]
        public void LinkerRefusesWhatNoRuleTakesOrTheRuleForbids()
        {
            using (var uow = new UnitOfWork(fLayer))
            {
                var rack = new LinkRack(uow) { Name = "R2" };
                var fixedCard = new LinkCard(uow) { Name = "F" };
                // A fixed card is filtered out by the rule, so it is not accepted, Link returns
                // null and the rack stays empty.
                fixedCard.IsFixed = true;

                Assert.False(fLinker.Accepts(rack, fixedCard));
                Assert.Null(fLinker.Link(rack, (ILinked)fixedCard));
                Assert.Empty(rack.Cards);

                // The rack has no cards, so OtherLinked is used: a type no bound rule handles,
                // which leaves a fail message.
                Assert.False(fLinker.Accepts(new LinkRack(uow), new List<ILinked> { rack.Cards.FirstOrDefault() ?? (ILinked)new OtherLinked() }));
                Assert.False(string.IsNullOrEmpty(fLinker.FailMessage));
                Assert.False(fLinker.CheckUnLinkPermitted(rack, new OtherLinked()));
            }
        }

        /// <summary>
        /// A bare ILinked with no owner, used only as a type no rule links.
        /// </summary>
        private sealed class OtherLinked : ILinked
        {
            public int SequenceNumber => 0;
            public Guid OwnerDefinitionId => Guid.Empty;
            public ILinkedOwner GetOwner() => null;
        }
    }
}
