using System;
using App;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
	/// <summary>
	/// Defines an I/O channel configuration.
	/// </summary>
	public class IoChannelConfigurationDto : ILinked, ISequenceNumber
	{
		/// <summary>
		/// Leaves the signal type null; such a setup equals only another with the same I/O type and
		/// no signal type.
		/// </summary>
		public IoChannelConfigurationDto(IIoType ioType)
			: this(ioType, (IIoSignalType)null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="ioType">I/O type.</param>
		/// <param name="ioSignalType">Signal type.</param>
		public IoChannelConfigurationDto(IIoType ioType, IIoSignalType ioSignalType)
		{
			IoType = ioType;
			IoSignalType = ioSignalType;
		}

		/// <summary>
		/// I/O type.
		/// </summary>
		public IIoType IoType { get; }

		/// <summary>
		/// Signal type.
		/// </summary>
		public IIoSignalType IoSignalType { get; }

		/// <summary>
		/// Gets the Guid of the DataSourceManageable in which
		/// this IoChannelConfigurationDto is defined.
		/// </summary>
		public Guid OwnerDefinitionId => Guid.Empty;

		/// <summary>
		/// Gets the sequence number that defines the order in which
		/// ILinkedOwner and ISequenceNumber objects are persisted.
		/// </summary>
		public int SequenceNumber => -1;

		public ILinkedOwner GetOwner() => null;

		public override int GetHashCode()
		{
			// Hashes the same two fields that Equals compares, so equal setups always share a hash
			// code.
			return HashCodeHelper.Combine<IIoType, IIoSignalType>(IoType, IoSignalType);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is IoChannelConfigurationDto other))
			{
				return false;
			}
			return Matches(other.IoType, other.IoSignalType);
		}

		/// <summary>
		/// Other must not be null.
		/// </summary>
		public bool MatchesConfiguration(IoChannelConfiguration other)
		{
			return Matches(other.IoType, other.IoSignalType);
		}

		private bool Matches(IIoType ioType, IIoSignalType ioSignalType)
		{
			// Both comparisons use == on interface types, so they test reference identity: equal
			// only when both setups hold the very same instances.
			if (ioType == IoType)
			{
				return ioSignalType == IoSignalType;
			}
			return false;
		}
	}
}
