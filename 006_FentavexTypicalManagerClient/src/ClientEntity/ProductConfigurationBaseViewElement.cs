/*
 * Base for view nodes that wrap a product configuration element and link into a tree through
 * parent and child references. A node is built in one of two ways. It can come from an element,
 * taking its id from the element's global id and its name from the value attribute's string. Or it
 * can come from a bare id and name with no element behind it. The interface members are
 * implemented explicitly and forward to protected members, so subclasses change selection,
 * read-only and indirect-select behaviour by overriding those.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.ClientEntity
{
    public abstract class ProductConfigurationBaseViewElement : IProductConfigurationViewElement
    {
        protected abstract bool IndirectSelect { get; }

        private readonly IList<IProductConfigurationViewElement> fChildren = new List<IProductConfigurationViewElement>();

        /// <summary>
        /// Rejects a null element before reading it; Initialize then rejects a null name, so an
        /// element whose value attribute string is null is also refused here.
        /// </summary>
        protected ProductConfigurationBaseViewElement(IProductConfigurationElement productConfigurationElement)
        {
            fChildren = new List<IProductConfigurationViewElement>();
            Guard.IsNotNull<IProductConfigurationElement>(productConfigurationElement, nameof(IProductConfigurationElement));
            ProductConfigurationElement = productConfigurationElement;
            Initialize(productConfigurationElement.GlobalId, productConfigurationElement.ValueAttribute.GetAttributeValueString());
        }

        /// <summary>
        /// Leaves ProductConfigurationElement null, so AttributeName returns null for nodes built
        /// this way.
        /// </summary>
        protected ProductConfigurationBaseViewElement(Guid id, string name)
        {
            Initialize(id, name);
        }

        public Guid Id { get; private set; }
        public string Name { get; private set; }

        public string AttributeName => ProductConfigurationElement?.ValueAttribute?.Name;

        bool IProductConfigurationViewElement.Selected
        {
            get => Selected;
            set => Selected = value;
        }

        bool IProductConfigurationViewElement.IndirectSelect => IndirectSelect;

        bool IProductConfigurationViewElement.ReadOnly => ReadOnly;


        protected virtual bool Selected { get; set; }

        protected virtual bool ReadOnly => false;

        IProductConfigurationElement IProductConfigurationViewElement.ProductConfigurationElement => ProductConfigurationElement;

        protected IProductConfigurationElement ProductConfigurationElement { get; }

        IProductConfigurationViewElement IProductConfigurationViewElement.Parent
        {
            get => Parent;
            set => Parent = value;
        }

        protected IProductConfigurationViewElement Parent { get; set; }

        IEnumerable<IProductConfigurationViewElement> IProductConfigurationViewElement.Children => fChildren;

        protected IEnumerable<IProductConfigurationViewElement> Children => fChildren;

        private void Initialize(Guid id, string name)
        {
            Guard.IsNotNull(id, nameof(Id));
            Guard.IsNotNull(name, nameof(Name));
            Id = id;
            Name = name;
        }

        void IProductConfigurationViewElement.AddChild(IProductConfigurationViewElement child)
        {
            AddChild(child);
        }

        /// <summary>
        /// Appends without a duplicate check and does not set the child's Parent; callers set that
        /// link themselves.
        /// </summary>
        protected void AddChild(IProductConfigurationViewElement child)
        {
            fChildren.Add(child);
        }
    }
}
