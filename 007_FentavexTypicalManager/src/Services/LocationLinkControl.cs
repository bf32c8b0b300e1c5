/*
 * Link rules for location hierarchies: software locations (scada and logical) under projects or
 * other locations, and electrical locations under electrical locations. A drop passes through
 * FilterLinks, which accepts the whole batch or nothing. CreateLink then turns a dropped level
 * into a new location in the parent's XPO session and passes a dropped location through unchanged.
 * Two generic bases carry this logic, and the concrete rules only choose parent and child types
 * and labels. ProjectLinkRuleBase widens the owner to Project or SoftwareLocation and records its
 * labels as a side effect of looking up children and owners.
 */
using System;
using System.Collections.Generic;

using DevExpress.Xpo;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Services
{
	/// <summary>
	/// Base for software-location rules. It turns sequencing on, lets CanLink2 accept every child,
	/// and requires each child to sit strictly deeper than a location parent.
	/// </summary>
	internal abstract class LinkRuleBase2<TParent, TChild> : LinkedOwnerStrategy<TParent, TChild>
		where TParent : ILinkedOwner
		where TChild : ILinked
	{
		#region Properties

		public override bool SequenceEnabled
		{
			get { return true; }
		}

		#endregion

		#region Validation

		protected override bool CanLink2(TParent entity, ILinked child)
		{
			return true;
		}

		/// <summary>
		/// Reads the level from a SoftwareLocation and otherwise casts the child to
		/// LocationLevelDto, so a child of any other type throws InvalidCastException.
		/// </summary>
		private static LocationLevel GetLevel(ILinked child)
		{
			var softwareLocation = child as SoftwareLocation;
			if (softwareLocation == null)
			{
				return ((LocationLevelDto)child).Level;
			}
			return softwareLocation.Level;
		}

		/// <summary>
		/// A Project parent accepts any level. Any other parent is cast to SoftwareLocation and
		/// must have a strictly smaller level: with levels comparing as 2 and 3, a level-2 parent
		/// takes a level-3 child but refuses another level-2 child.
		/// </summary>
		private static bool IsDeeperLevel(ILinkedOwner parent, ILinked child)
		{
			if (parent is Project)
			{
				return true;
			}
			var level = GetLevel(child);
			return ((SoftwareLocation)parent).Level < level;
		}

		/// <summary>
		/// Tests each child in turn for typed link, then depth, then access. The first failure sets
		/// FailureMessage and returns an empty list, discarding children already accepted, so a
		/// batch links fully or not at all. An empty input returns an empty list and leaves
		/// FailureMessage untouched.
		/// </summary>
		protected override IList<ILinked> FilterLinks(TParent entity, IList<TChild> children)
		{
			IList<ILinked> linkages = new List<ILinked>();
			foreach (var child in children)
			{
				if (!TypedLinkStrategy<TParent, TChild, TChild>.IsTypedLink(child))
				{
					FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(31442));
					return new List<ILinked>();
				}
				if (!IsDeeperLevel(entity, child))
				{
					FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(31442));
					return new List<ILinked>();
				}
				if (!LinkAccessRules.CanLink(entity, child))
				{
					FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(33510));
					return new List<ILinked>();
				}
				linkages.Add(child);
			}
			return linkages;
		}

		/// <summary>
		/// Only an existing SoftwareLocation has a removal check; a level, which has no location
		/// yet, yields null.
		/// </summary>
		public override string GetLinkDescription(TParent entity, TChild child)
		{
			var softwareLocation = child as SoftwareLocation;
			if (softwareLocation == null)
			{
				return null;
			}
			return softwareLocation.ValidateRemove();
		}

		#endregion

		#region Creation Methods

		/// <summary>
		/// A level makes a new logical or scada location of that level and plug-in in the parent's
		/// session; a location is linked as it is.
		/// </summary>
		protected override ILinked CreateLink(TParent entity, TChild child)
		{
			if (!(child is SoftwareLocationLevel level))
				return child;
			// The parent is reached through object because TParent is only constrained to
			// ILinkedOwner. A parent that is not a PersistentBase throws InvalidCastException.
			// Using the parent's session puts the new location in the same session as its parent.
			var session = ((PersistentBase)(object)entity).Session;
			// LocationLevelScada gives a ScadaLocation; every other SoftwareLocationLevel gives a
			// LogicalLocation.
			SoftwareLocation location = level is LocationLevelScada ? new ScadaLocation(session) : (SoftwareLocation)new LogicalLocation(session);
			location.SetLocationLevel(level.Level);
			location.SetPluginModuleSetting(level.PluginModuleSetting);
			return location;
		}

		/// <summary>
		/// Assumes the owner is a SoftwareLocation. ProjectLinkRuleBase, whose owner is a Project,
		/// seals this overload so that it throws.
		/// </summary>
		protected override XPBaseCollection GetChildCollection(TParent entity)
		{
			return ((SoftwareLocation)(object)entity).SubLocations;
		}

		/// <summary>
		/// Returns the child's owner only when it is a TParent, otherwise default, which is null
		/// for a class type.
		/// </summary>
		protected override TParent GetOwner22222222(TChild child)
		{
			return child.GetOwner() is TParent owner ? owner : default;
		}

		#endregion
	}

	/// <summary>
	/// Lets a software location hang under either a Project or another SoftwareLocation by
	/// overriding the ILinkedOwner-typed overloads. The Project-typed overloads inherited from
	/// LinkRuleBase2 are sealed to throw NotSupportedException.
	/// </summary>
	internal abstract class ProjectLinkRuleBase<T> : LinkRuleBase2<Project, T> where T : ILinked 
	{
		#region Constructors

		protected ProjectLinkRuleBase()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// CategoryLabel and TypeLabel stay null until GetChildCollection and GetOwner22222222 have
		/// run. After that they reflect the most recent parent or child seen, so they are
		/// meaningful only after those calls.
		/// </summary>
		protected override string CategoryLabel
		{
			get { return _removeBusinessRuleDescription; }
		}
		private string _removeBusinessRuleDescription;

		#endregion

		#region Creation Methods

		/// <summary>
		/// Chooses the collection by parent kind and records the matching category label. Any other
		/// parent gets a new empty XPCollection and leaves the label as it was.
		/// </summary>
		protected sealed override XPBaseCollection GetChildCollection(ILinkedOwner parent)
		{
			if (parent is Project project)
			{
				_removeBusinessRuleDescription = ResourceStrings.GetMessage(39699);
				return project.SoftwareLocations;
			}
			if (parent is SoftwareLocation softwareLocation)
			{
				_removeBusinessRuleDescription = ResourceStrings.GetMessage(33986);
				return softwareLocation.SubLocations;
			}
			return new XPCollection();
		}

		protected sealed override XPBaseCollection GetChildCollection(Project entity)
		{
			throw new NotSupportedException(ResourceStrings.GetMessage(38688));
		}

		protected override string TypeLabel
		{
			get { return _createLinkBusinessRuleDescription; }
		}
		private string _createLinkBusinessRuleDescription;

		/// <summary>
		/// A location with a RootProject reports that project; otherwise its TopLocation is the
		/// owner. Each branch stores its own type label. A child that is not a SoftwareLocation
		/// returns null and leaves the label unchanged.
		/// </summary>
		protected sealed override ILinkedOwner GetOwner22222222(ILinked child)
		{
			if (child is SoftwareLocation softwareLocation)
			{
				if (softwareLocation.RootProject != null)
				{
					_createLinkBusinessRuleDescription = ResourceStrings.GetMessage(38878);
					return softwareLocation.RootProject;
				}

				var root = softwareLocation.TopLocation;
				_createLinkBusinessRuleDescription = ResourceStrings.GetMessage(34011);
				return root;
			}

			return null;
		}

		protected sealed override Project GetOwner22222222(T entity)
		{
			throw new NotSupportedException(ResourceStrings.GetMessage(38996));
		}

		#endregion
	}

	/// <summary>
	/// Unlike the location rules around it, this one is neither generic nor sequenced; it only
	/// supplies labels.
	/// </summary>
	internal class ProjectLocationLinkRule : LinkStrategyBase
	{
		#region Contructors

		public ProjectLocationLinkRule()
		{
		}

		#endregion
		#region Properties

		public override bool SequenceEnabled
		{
			get { return false; }
		}

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(39734); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(39791); }
		}

		#endregion

	}

	/// <summary>
	/// Links a scada level to a scada location. CreateLink turns the level into a new ScadaLocation
	/// at that level.
	/// </summary>
	internal sealed class ScadaLevelLinkRule : LinkRuleBase2<ScadaLocation, LocationLevelScada>
	{
		#region Properties

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(33986); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(34011); }
		}

		#endregion
	}

	/// <summary>
	/// Moves an existing ScadaLocation under another one; CreateLink returns the child as it is.
	/// </summary>
	internal sealed class ScadaLocationLinkRule : LinkRuleBase2<ScadaLocation, ScadaLocation>
	{
		#region Properties

		protected override string CategoryLabel
		{
			get { return ResourceStrings.GetMessage(33986); }
		}

		protected override string TypeLabel
		{
			get { return ResourceStrings.GetMessage(34011); }
		}

		#endregion
	}

	/// <summary>
	/// The logical twins of the scada rules: a level or a location dropped on a logical location.
	/// </summary>
	internal sealed class LogicalLevelLinkRule : LinkRuleBase2<LogicalLocation, LocationLevelLogical>
	{
		protected override string CategoryLabel => ResourceStrings.GetMessage(33986);

		protected override string TypeLabel => ResourceStrings.GetMessage(34011);
	}

	internal sealed class LogicalLocationLinkRule : LinkRuleBase2<LogicalLocation, LogicalLocation>
	{
		protected override string CategoryLabel => ResourceStrings.GetMessage(33986);

		protected override string TypeLabel => ResourceStrings.GetMessage(34011);
	}

	/// <summary>
	/// Electrical counterpart of LinkRuleBase2, with the same all-or-nothing filtering and strict
	/// level rule. An unsupported parent or child type throws NotSupportedException rather than
	/// failing a cast.
	/// </summary>
	abstract class LocationLinkerBase<TOwner, TLinked> : LinkedOwnerStrategy<TOwner, TLinked> where TOwner : ILinkedOwner where TLinked : ILinked
	{
		protected LocationLinkerBase()
		{
		}

		public override bool SequenceEnabled => true;

		protected override bool CanLink2(TOwner parent, ILinked child) => true;

		private static LocationLevel GetChildLevel(TLinked child)
		{
			if (child is ElectricalLocation location)
				return location.Level;
			if (child is LocationLevelElectrical levelElectrical)
				return levelElectrical.Level;
			throw new NotSupportedException(ResourceStrings.GetMessage(33973));
		}

		/// <summary>
		/// Reached only for parents that are not a Project, because IsHigherLevel returns early for
		/// a Project.
		/// </summary>
		private static LocationLevel GetParentLevel(TOwner parent)
		{
			if (parent is ElectricalLocation location)
				return location.Level;
			throw new NotSupportedException(ResourceStrings.GetMessage(4746));
		}

		private static bool IsHigherLevel(TOwner parent, TLinked child)
		{
			if (parent is Project)
				return true;
			LocationLevel childLevel = GetChildLevel(child);
			return GetParentLevel(parent) < childLevel;
		}

		/// <summary>
		/// For a parent that is not a Project, a child that passes IsTypedLink but is neither an
		/// ElectricalLocation nor a LocationLevelElectrical throws from GetChildLevel instead of
		/// setting FailureMessage.
		/// </summary>
		protected override IList<ILinked> FilterLinks(TOwner parent, IList<TLinked> children)
		{
			IList<ILinked> result = new List<ILinked>();
			foreach (var item in children)
			{
				if (!TypedLinkStrategy<TOwner, TLinked, TLinked>.IsTypedLink(item))
				{
					FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(31442));
					return new List<ILinked>(0);
				}
				if (!IsHigherLevel(parent, item))
				{
					FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(31442));
					return new List<ILinked>(0);
				}
				if (!LinkAccessRules.CanLink(parent, item))
				{
					FailureMessage = MessageCatalog.Lookup(ResourceStrings.GetMessage(33510));
					return new List<ILinked>(0);
				}

				result.Add(item);
			}
			return result;
		}

		/// <summary>
		/// A level makes a new location of that level and drawing tool in the parent's session; a
		/// location is linked as it is.
		/// </summary>
		protected override ILinked CreateLink(TOwner parent, TLinked child)
		{
			if (!(child is LocationLevelElectrical level))
				return child;
			// Requires the parent to derive from PersistentBase; the new location is created in
			// its session.
			var location = new ElectricalLocation(((PersistentBase)(object)parent).Session);
			location.SetLevel(level.Level);
			location.SetPluginModuleSetting(level.PluginModuleSetting);
			return location;
		}

		/// <summary>
		/// Requires the owner to be an ElectricalLocation.
		/// </summary>
		protected override XPBaseCollection GetChildCollection(TOwner parent) => ((ElectricalLocation)(object)parent).SubLocations;

		protected override TOwner GetOwner22222222(TLinked child) => child.GetOwner() is TOwner owner ? owner : default;

		/// <summary>
		/// Gives null for a level and the location's ValidateRemove result otherwise.
		/// </summary>
		public override string GetLinkDescription(TOwner parent, TLinked child) => (child as ElectricalLocation)?.ValidateRemove();
	}

	sealed class ElectricalLocationLinker : LocationLinkerBase<ElectricalLocation, ElectricalLocation>
	{
		public ElectricalLocationLinker()
		{
		}

		protected override string CategoryLabel => ResourceStrings.GetMessage(33986);
		protected override string TypeLabel => ResourceStrings.GetMessage(34011);
	}

	/// <summary>
	/// Handles levels dropped on an electrical location. Its TypeLabel is the empty string rather
	/// than a resource message.
	/// </summary>
	sealed class ElectricalLocationDtoLinker : LocationLinkerBase<ElectricalLocation, LocationLevelElectrical>
	{
		public ElectricalLocationDtoLinker()
		{
		}

		protected override string CategoryLabel => ResourceStrings.GetMessage(33986);

		protected override string TypeLabel => string.Empty;
	}
}
