/*
 * Routes link and unlink requests to strategies. Each source is matched to the first registered
 * strategy that fits its owner and type, sources sharing a strategy are handled as one group, and
 * FailMessage holds the reason for the last refusal. Linking always runs the acceptance check
 * first. A link option is registered on a strategy only for one group's call and cleared right
 * after. The many overloads all narrow to Accepts, LinkCore or UnLinkCore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Links sources to an owner through the first bound strategy whose owner and link types fit
    /// the pair; a pair that no strategy takes is refused with a message.
    /// </summary>
    internal sealed class LinkerService : ILinkerService
    {
        /// <summary>
        /// Copied once; registration order decides which strategy wins when several fit.
        /// </summary>
        private readonly IList<ILinkedEntityStrategy> fStrategies;

        public LinkerService(IEnumerable<ILinkedEntityStrategy> strategies)
        {
            fStrategies = strategies.ToList();
        }

        public string FailMessage { get; private set; }

        public bool Accepts(ILinkedOwner owner, ILinked source) => Accepts(owner, new List<ILinked> { source }, null);

        public bool Accepts(ILinkedOwner owner, IEnumerable<IFentavexBase> sources) => Accepts(owner, ToLinked(sources), null);

        public bool Accepts(ILinkedOwner owner, IList<ILinked> sources) => Accepts(owner, sources, null);

        public bool Accepts(ILinkedOwner owner, IList<ILinked> sources, ILinkOption linkOption)
        {
            // Cleared first so a success leaves no message from an earlier call.
            FailMessage = null;
            if (sources == null || sources.Count == 0) return Refuse();
            // A group with a null key holds sources no strategy fits, and the first such group
            // refuses the whole set.
            foreach (var group in sources.GroupBy(s => Find(owner, s)))
            {
                var strategy = group.Key;
                if (strategy == null) return Refuse();
                Register(strategy, linkOption);
                // A list strategy judges the whole group at once; any other strategy judges each
                // source alone, and all must pass.
                var accepted = strategy is ILinkedListOperations list ? list.CanLinkAll(owner, group.ToList()) : group.All(s => strategy.CanLink(owner, s));
                // The option is cleared before the result is acted on, so a refusal does not leave
                // it registered.
                strategy.LinkOption.ClearLinkOption();
                // Uses the strategy's own failure message when the strategy is a LinkRuleBase and
                // has one; otherwise the default message.
                if (!accepted) return Refuse((strategy as LinkRuleBase)?.FailureMessage);
            }
            return true;
        }

        public bool CheckUnLinkPermitted(ILinkedOwner owner, ILinked source)
        {
            FailMessage = null;
            // Unlinking is permitted whenever some strategy fits the pair; nothing else is
            // checked.
            return Find(owner, source) != null || Refuse();
        }

        public IList<ILinked> Link(ILinkedOwner owner, IEnumerable<IFentavexBase> sources, int sequenceNumber) => Link(owner, ToLinked(sources), sequenceNumber);

        /// <summary>
        /// The as-cast gives null both when linking fails and when the link has another type.
        /// </summary>
        public TResult Link<TResult>(ILinkedOwner owner, ILinked source) where TResult : class, ILinked => Link(owner, source) as TResult;

        public TResult Link<TResult>(ILinkedOwner owner, ILinked source, int sequenceNumber) where TResult : class, ILinked => Link(owner, source, sequenceNumber) as TResult;

        public IList<ILinked> Link(ILinkedOwner owner, IEnumerable<IFentavexBase> sources) => Link(owner, ToLinked(sources), -1);

        public ILinked Link(ILinkedOwner owner, ILinked source) => Link(owner, source, -1);

        public IList<ILinked> Link(ILinkedOwner owner, IList<ILinked> sources) => Link(owner, sources, -1);

        public IEnumerable<TLinkedSource> Link<TLinkedSource>(ILinkedOwner owner, IList<TLinkedSource> sources, int sequenceNumber) where TLinkedSource : ILinked
            => Link(owner, sources.Cast<ILinked>().ToList(), sequenceNumber).OfType<TLinkedSource>().ToList();

        public IList<ILinked> Link(ILinkedOwner owner, IList<IFentavexBase> sources, int sequenceNumber) => Link(owner, ToLinked(sources), sequenceNumber);

        /// <summary>
        /// Links one source with the option; -1 is what every overload without a sequence number
        /// passes.
        /// </summary>
        public IList<ILinked> Link(ILinkedOwner owner, ILinked sources, ILinkOption linkOption) => LinkCore(owner, new List<ILinked> { sources }, -1, linkOption);

        public ILinked Link(ILinkedOwner owner, ILinked sources, int sequenceNumber) => LinkCore(owner, new List<ILinked> { sources }, sequenceNumber, null).FirstOrDefault();

        public IList<ILinked> Link(ILinkedOwner owner, IList<ILinked> sources, int sequenceNumber) => LinkCore(owner, sources, sequenceNumber, null);

        public IList<ILinked> Link(ILinkedOwner owner, IList<ILinked> sources, ILinkOption linkOption) => LinkCore(owner, sources, -1, linkOption);

        public IList<ILinked> Link(ILinkedOwner owner, IList<ILinked> sources, bool multipleSourceTypes)
        {
            // Sources of more than one runtime type are refused unless mixing is allowed; null
            // entries count as one further type.
            if (!multipleSourceTypes && sources != null && sources.Select(s => s?.GetType()).Distinct().Count() > 1)
            {
                Refuse(MessageCatalog.Lookup("Elemente haben unterschiedliche Ursprünge."));
                return new List<ILinked>();
            }
            return LinkCore(owner, sources, -1, null);
        }

        public ILinked UnLink(ILinkedOwner owner, ILinked linkedObject) => UnLinkCore(owner, new List<ILinked> { linkedObject }, null).FirstOrDefault();

        public ILinked UnLink(ILinkedOwner owner, ILinked linkedObject, ILinkOption linkOption) => UnLinkCore(owner, new List<ILinked> { linkedObject }, linkOption).FirstOrDefault();

        public IList<ILinked> UnLink(ILinkedOwner owner, IList<ILinked> linkedObjects) => UnLinkCore(owner, linkedObjects, null);

        public IList<ILinked> UnLink(ILinkedOwner owner, IList<ILinked> linkedObjects, ILinkOption linkOption) => UnLinkCore(owner, linkedObjects, linkOption);

        public ILinked InternalUnLink(ILinkedOwner owner, ILinked linkedObject) => UnLink(owner, linkedObject);

        public IList<ILinked> InternalUnLink(ILinkedOwner owner, IList<ILinked> sources) => UnLinkCore(owner, sources, null);

        private IList<ILinked> LinkCore(ILinkedOwner owner, IList<ILinked> sources, int sequenceNumber, ILinkOption linkOption)
        {
            var results = new List<ILinked>();
            // Accepts registers and clears the option itself, so the option is registered again
            // below for the actual link; a refusal returns an empty list and leaves FailMessage
            // set.
            if (!Accepts(owner, sources, linkOption)) return results;
            foreach (var group in sources.GroupBy(s => Find(owner, s)))
            {
                var strategy = group.Key;
                Register(strategy, linkOption);
                // A list strategy links the group at the sequence number; any other strategy links
                // source by source, ignoring the number and dropping null results.
                results.AddRange(strategy is ILinkedListStrategy list ? list.LinkAt(owner, group.ToList(), sequenceNumber) : group.Select(s => strategy.Link(owner, s)).Where(l => l != null));
                strategy.LinkOption.ClearLinkOption();
            }
            return results;
        }

        private IList<ILinked> UnLinkCore(ILinkedOwner owner, IList<ILinked> linkedObjects, ILinkOption linkOption)
        {
            FailMessage = null;
            var results = new List<ILinked>();
            // Sources no strategy fits are skipped here rather than refused; a null list is
            // treated as empty.
            foreach (var group in (linkedObjects ?? new List<ILinked>()).GroupBy(s => Find(owner, s)).Where(g => g.Key != null))
            {
                var strategy = group.Key;
                Register(strategy, linkOption);
                results.AddRange(strategy is ILinkedListOperations list ? list.UnlinkAll(owner, group.ToList()) : group.Select(s => strategy.Unlink(owner, s)).Where(l => l != null));
                strategy.LinkOption.ClearLinkOption();
            }
            // Only a run that unlinks nothing at all is refused; partial success sets no message.
            if (results.Count == 0) Refuse();
            return results;
        }

        private ILinkedEntityStrategy Find(ILinkedOwner owner, ILinked source)
            => owner == null || source == null ? null : fStrategies.FirstOrDefault(s => Fits(s.GetType(), owner, source));

        /// <summary>
        /// A strategy fits when the pair has the owner type of its typed base and its link type, or
        /// the type of the links it makes (so that what it made can be unlinked through it), or of the items its dialog
        /// rows are made of; a many-to-many strategy fits its pair either way round, a nesting strategy every link of its type.
        /// </summary>
        private static bool Fits(Type strategyType, ILinkedOwner owner, ILinked source)
        {
            // Walks from the strategy type up through its base types; the first generic base of a
            // known kind decides, so a nearer match hides any farther one. Example: a strategy
            // deriving from TypedLinkStrategy<Owner, A, B> fits an Owner with a source of type A
            // or B.
            for (var type = strategyType; type != null; type = type.BaseType)
            {
                if (!type.IsGenericType) continue;
                var definition = type.GetGenericTypeDefinition();
                var arguments = type.GetGenericArguments();
                if (definition == typeof(NestableLinkStrategy<>))
                    return arguments[0].IsInstanceOfType(source);
                if (definition == typeof(ManyToManyLinker<,>))
                    return arguments[0].IsInstanceOfType(owner) && arguments[1].IsInstanceOfType(source) || arguments[1].IsInstanceOfType(owner) && arguments[0].IsInstanceOfType(source);
                if (definition != typeof(TypedLinkStrategy<,,>) && definition != typeof(TypedLinkBase<,>)) continue;
                return arguments[0].IsInstanceOfType(owner) && arguments.Skip(1).Any(a => a.IsInstanceOfType(source) || IsRowOf(a, source));
            }
            return false;
        }

        /// <summary>
        /// The product link dialog makes its rows from the items dropped on a product: a strategy of rows of a kind fits
        /// such an item too.
        /// </summary>
        private static bool IsRowOf(Type linkType, ILinked source)
            => linkType.IsGenericType && linkType.GetGenericTypeDefinition() == typeof(ILinkFentavexBaseToProductDto<>) && linkType.GetGenericArguments()[0].IsInstanceOfType(source);

        private static void Register(ILinkStrategy strategy, ILinkOption linkOption)
        {
            if (linkOption != null) strategy.LinkOption.RegisterLinkOption(linkOption);
        }

        /// <summary>
        /// Null gives an empty list, and entries that are not ILinked are dropped without notice.
        /// </summary>
        private static IList<ILinked> ToLinked(IEnumerable<IFentavexBase> sources) => (sources ?? Enumerable.Empty<IFentavexBase>()).OfType<ILinked>().ToList();

        private bool Refuse(string message = null)
        {
            // A null or empty message falls back to the default text looked up in the message
            // catalog.
            FailMessage = string.IsNullOrEmpty(message) ? MessageCatalog.Lookup("Keine Zuordnung möglich, Objekt ungültig!") : message;
            return false;
        }
    }
}
