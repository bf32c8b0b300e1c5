/*
 * Builds a flat item list and a link list that together describe a tree of product configuration
 * view elements, and orders configuration elements before they become view elements. Derived view
 * models call Clear, then AddItem for each element and AddConnection for each parent-child pair.
 * AddConnection also sets the child and parent references on the elements themselves.
 * OrderConfigurationElements groups elements by attribute definition, orders the groups by their
 * first element's sequence number, and sorts each group by its selected lookup item or by its
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Common.UI.Interfaces.ClientEntity;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.ClientEntity
{
    /// <inheritdoc />
    public class ProductConfigurationBaseViewModel : IProductConfigurationBaseViewModel
    {
        /// <summary>
        /// Holds every element added since the last Clear, in insertion order; the derived classes
        /// add a parent before its children.
        /// </summary>
        private readonly IList<IProductConfigurationViewElement> fItems = new List<IProductConfigurationViewElement>();
        /// <summary>
        /// Gets one link per AddConnection call, in call order; links are not checked against the
        /// item list.
        /// </summary>
        private readonly IList<IProductConfigurationLink> fConnections = new List<IProductConfigurationLink>();

        /// <inheritdoc />
        IEnumerable<IProductConfigurationViewElement> IProductConfigurationBaseViewModel.Items => Items;

        /// <inheritdoc cref="IProductConfigurationBaseViewModel.Items" />
        protected IEnumerable<IProductConfigurationViewElement> Items => fItems;

        /// <inheritdoc />
        IEnumerable<IProductConfigurationLink> IProductConfigurationBaseViewModel.Connections => Connections;

        /// <inheritdoc cref="IProductConfigurationBaseViewModel.Connections" />
        protected IEnumerable<IProductConfigurationLink> Connections => fConnections;

        /// <inheritdoc />
        public void AddItem(IProductConfigurationViewElement configurationViewElement)
        {
            fItems.Add(configurationViewElement);
        }

        /// <inheritdoc />
        public void AddConnection(IProductConfigurationViewElement startConfigurationViewElement,
            IProductConfigurationViewElement endConfigurationViewElement)
        {
            // The link is recorded in this model and the next two lines put the same relation into
            // the elements, so both forms of the tree match only when every edge goes through this
            // method.
            fConnections.Add(new ProductConfigurationLink(startConfigurationViewElement,
                endConfigurationViewElement));

            startConfigurationViewElement.AddChild(endConfigurationViewElement);
            endConfigurationViewElement.Parent = startConfigurationViewElement;
        }

        /// <inheritdoc />
        public void Clear()
        {
            // Only the two lists are emptied; removed elements keep the child and parent
            // references set by earlier AddConnection calls.
            fItems.Clear();
            fConnections.Clear();
        }


        /// <param name="elements">Konfigurationselemente die sortiert werden sollen.</param>
        /// <inheritdoc cref="IProductConfigurationBaseViewModel.Items" />
        /// <remarks>
        ///     In einer Gruppe können sich mehrere Attribute befinden mit der gleichen Attributdefinition als auch
        ///     unterschiedlichen. Das bedeutet das wir unterschiedliche Arten von Sortierkriterien haben können.
        ///     Zum einen sind es Reihenfolgenummer und zum anderen Attributwerte.
        /// </remarks>
        protected IReadOnlyList<IProductConfigurationElement> OrderConfigurationElements(
            IEnumerable<IProductConfigurationElement> elements)
        {
            // Die Elemente nach AttributeDefinition gruppieren.
            var groups = elements.GroupBy(x => x.ValueAttribute.DefinitionId);

            // Groups are appended one after another, so each definition's elements stay together
            // in the result.
            var result = new List<IProductConfigurationElement>();
            // Example: definition A whose first element has sequence number 2 and definition B
            // whose first has 1 give all B elements first, then all A elements.
            foreach (var group in OrderGroups(groups))
            {
                // Es haben alle Elemente der Gruppe die gleiche AttributeDefinition und somit den gleichen LookUpTyp.
                // Das erste Element kann deshalb repräsentativ für die ganze Gruppe genomen werden.
                if (group.First().ValueAttribute is IProductConfigurationAttributeLookUp attributeLookUp)
                    result.AddRange(OrderProductConfigurationAttributeLookUp(attributeLookUp, group));
                else
                    result.AddRange(group.OrderByDescending(x => x.ValueAttribute.ValueAsObject));
            }

            return result;
        }

        private IEnumerable<IGrouping<Guid, IProductConfigurationElement>> OrderGroups(
            IEnumerable<IGrouping<Guid, IProductConfigurationElement>> groups)
        {
            // OrderBy is stable, so groups whose first elements share a sequence number keep the
            // order in which GroupBy first met their definitions.
            return groups.OrderBy(x => x.First().ValueAttribute.SequenceNumber);
        }

        /// <remarks>
        ///     Entweder hat der LookUp Item-Liste den LookUpTyp Text oder Numeric.
        /// </remarks>
        /// <exception cref="NotSupportedException">Der LookUpTyp ist weder Text noch Numeric.</exception>
        private IEnumerable<IProductConfigurationElement> OrderProductConfigurationAttributeLookUp(
            IProductConfigurationAttributeLookUp attributeLookUp, IEnumerable<IProductConfigurationElement> elements)
        {
            // Only the type of the lookup list chooses the sort key: text lists sort by the
            // selected item's sequence number, numeric lists by its value.
            switch (attributeLookUp.LookUpList)
            {
                case IAttributeLookUpItemListText _:
                {
                    // An element whose selected item is missing or of another type gives a null
                    // key, which the default comparer puts before every non-null key.
                    return elements.OrderBy(x => GetSelectedTextLookupItem(x)?.SequenceNumber);
                }
                case IAttributeLookUpItemListNumeric _:
                {
                    return elements.OrderBy(x => GetSelectedNumericLookupItem(x)?.Value);
                }
                default:
                    // Any other list type ends the whole ordering with this exception.
                    throw new NotSupportedException($"Kann elemente mit dem LookUpTyp {attributeLookUp.LookUpList.GetType()} nicht sortieren.");
            }
        }

        private ITextAttributeLookUpItemValue GetSelectedTextLookupItem(IProductConfigurationElement configElement)
        {
            return GetLookUpValueAttribute(configElement).SelectedItem as ITextAttributeLookUpItemValue;
        }

        private INumericAttributeLookUpItemValue GetSelectedNumericLookupItem(IProductConfigurationElement configElement)
        {
            return GetLookUpValueAttribute(configElement).SelectedItem as INumericAttributeLookUpItemValue;
        }

        /// <summary>
        /// Casts with as, so a value attribute that is not a lookup attribute yields null instead
        /// of an exception.
        /// </summary>
        private IProductConfigurationAttributeLookUp GetLookUpValueAttribute(IProductConfigurationElement configElement)
        {
            return configElement.ValueAttribute as IProductConfigurationAttributeLookUp;
        }
    }
}
