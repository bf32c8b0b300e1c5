/*
 * Tests attribute relations on a product, and the type and look-up services the business module
 * binds. Open registers the dependencies and the business module before opening a unit of work on
 * a new local database, so services resolve only after it has run. The relation test builds one
 * relation step by step and takes it apart again; the other tests check refusals, type changes of
 * attributes in use, and deleting look-up values. The InUse interceptor backs interface proxies
 * that report InUse as true.
 */
using System;
using System.Collections.Generic;
using Castle.DynamicProxy;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Utils.IoC;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class AttributeRelationTests
    {
        private static UnitOfWork Open()
        {
            DependencyContainer.Instance.SetupDependencies(false, true);
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
            // Each call opens a database named with a new Guid, created with its schema.
            return new UnitOfWork(XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "Ar" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema));
        }

        [Fact]
        public void SelectedAttributesJoinOneRelationWhoseValueAMemberOfItsTypeHoldsAndALoneMemberDissolvesIt()
        {
            using (var uow = Open())
            {
                var product = new Product(uow) { Id = "P" };
                var a = new AttributeText(uow);
                var b = new AttributeText(uow);
                var n = new AttributeNumeric(uow);
                foreach (var attribute in new AttributeBase[] { a, b, n })
                    product.Attributes.Add(attribute);
                var ab = new List<IAttributeRelatable> { a, b };

                // Two attributes of one type pass validation and are not marked as different
                // types.
                Assert.True(product.ValidateRelationCreation(ab, out _));
                Assert.False(product.AreDifferentTypesOfAttributesHighlighted(ab));
                product.CreateNewAttributeRelation(ab);
                var relation = a.AttributeRelation;
                Assert.Same(relation, b.AttributeRelation);
                // a and b now share one relation, numbered 1, and the first attribute holds its
                // value.
                Assert.Equal(1, relation.RelationId);
                Assert.Same(a, relation.ValueAttribute);

                var an = new List<IAttributeRelatable> { a, n };
                Assert.True(an.AreDifferentTypesOfAttributesHighlighted());
                // Because a is already in a relation, adding the numeric attribute n with the
                // NumericWithUnit type puts n into that same relation. n then holds the value, and
                // the relation type becomes Numeric.
                product.CreateNewAttributeRelation(an, new AttributeDefinitionTypeDto(AttributeMainType.NumericWithUnit));
                Assert.Same(relation, n.AttributeRelation);
                Assert.Same(n, relation.ValueAttribute);
                Assert.Equal(AttributeRelationType.Numeric, relation.Type);

                n.SetSourceAttribute(an);
                Assert.Same(n, relation.SourceAttribute);
                // Once n is the relation's source, changing its type to Text throws, and so does
                // making an attribute outside the relation its source.
                Assert.Throws<FunctionalException>(() => product.ChangeAttributeRelationType(n, new AttributeDefinitionTypeDto(AttributeMainType.Text)));
                Assert.Throws<FunctionalException>(() => new AttributeText(uow).SetSourceAttribute(an));

                // Taking a and b out leaves n alone, which dissolves the relation: n loses both
                // its relation and its relation value, and the relation is deleted.
                ab.RemoveAttributesFromRelation();
                Assert.Null(n.AttributeRelation);
                Assert.Null(n.AttributeRelationValue);
                Assert.True(relation.IsDeleted);
            }
        }

        [Fact]
        public void ARelationIsRefusedOnADerivedProductAndWithTwoTakeOvers()
        {
            using (var uow = Open())
            {
                var product = new Product(uow) { Id = "P" };
                var takeOvers = new List<IAttributeRelatable> { new AttributeTakeOverProduct(uow), new AttributeTakeOverProduct(uow) };
                // Two take-over attributes are refused, and a message says why.
                Assert.False(product.ValidateRelationCreation(takeOvers, out var message));
                Assert.NotNull(message);
                // Once the product is not a root, even two text attributes are refused.
                product.IsRoot = false;
                Assert.False(product.ValidateRelationCreation(new List<IAttributeRelatable> { new AttributeText(uow), new AttributeText(uow) }, out _));
            }
        }

        [Fact]
        public void AnAttributeInUseMayOnlyChangeItsTypeWhenItIsATakeOver()
        {
            // Open is called only to register the services; its unit of work is disposed at once.
            Open().Dispose();
            var service = ServiceLocator.Resolve<IAttributeTypeService>();
            var generator = new ProxyGenerator();
            var inUse = new InUse();
            // An attribute in use may not change its subtype within its use but may when copied. A
            // take-over in use may change its type when edited.
            Assert.False(service.CanChangeSubtype(generator.CreateInterfaceProxyWithoutTarget<IAttributeBase>(inUse), AttributeMutation.WithinInUse));
            Assert.True(service.CanChangeSubtype(generator.CreateInterfaceProxyWithoutTarget<IAttributeBase>(inUse), AttributeMutation.Copy));
            Assert.True(service.AttributeTypeCanBeChanged(generator.CreateInterfaceProxyWithoutTarget<IAttributeTakeOverLibrary>(inUse), AttributeMutation.Edit));
        }

        [Fact]
        public void ASelectionListValueInUseMayNotBeDeleted()
        {
            using (var uow = Open())
            {
                var service = ServiceLocator.Resolve<IAttributeLookUpService>();
                var list = new AttributeLookUpItemListNumeric(uow);
                var used = new AttributeLookUpItemValueNumeric(uow);
                var free = new AttributeLookUpItemValueNumeric(uow);
                service.AddValueToAttributeLookUp(list, used);
                service.AddValueToAttributeLookUp(list, free);
                // This entry refers to the used value, and nothing refers to the free one.
                new AllowedLookUpValue(uow) { AttributeLookUp = new AttributeLookUp(uow), LookUpListItem = used };

                Assert.Equal(new[] { used, free }, service.GetAttributeLookUpItemValueNumericModel(list));
                Assert.Equal(CanDelete.Yes, service.CanDelete(new ILookUpListItem[] { free }, out _));
                // Asking about both items gives No and returns only the one in use.
                Assert.Equal(CanDelete.No, service.LookUpItemsInUse(new ILookUpListItem[] { used, free }, out var usedItems));
                Assert.Single(usedItems);
            }
        }

        /// <summary>
        /// Interceptor for proxies with no target: the InUse getter returns true, and every other
        /// member returns a default.
        /// </summary>
        private sealed class InUse : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                var type = invocation.Method.ReturnType;
                // A value-type result gets the default from Activator (false, 0), not null. Void
                // and reference-type results get null.
                invocation.ReturnValue = invocation.Method.Name == "get_InUse" ? true : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }
    }
}
