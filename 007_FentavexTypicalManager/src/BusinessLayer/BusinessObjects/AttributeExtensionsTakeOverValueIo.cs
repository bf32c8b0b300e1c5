/*
 * Resolves the value and the attribute name of an IO take-over attribute, reading its
 * ReferenceType as an AttributeIoType. GetTakeOverIoMainType sorts each reference type into one of
 * five groups: channel, module IO, IO unit, IO station or product. GetTakeOverIoValue uses that
 * group to pick a getter. Each getter first locates its object through the Find helpers, which
 * start from the channel number on the attribute or from the container passed in, and then reads
 * one property chosen by the reference type. A lookup that finds nothing gives an empty string,
 * while a missing part below a found object gives null.
 */
using System;
using System.Linq;
using Fentavex.TypicalManager.Const;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

internal static class AttributeExtensionsTakeOverValueIo
{
	/// <summary>
	/// Maps the reference type to the attribute name constant it is shown under. Several reference
	/// types share a constant: IoTextItem uses the IoSymbolicTextId one, and the module and station
	/// Name, Position, ProductId and product entries reuse the generic constants, so the text alone
	/// cannot tell them apart. Any value not listed, including numbers outside the enum, gives an
	/// empty string.
	/// </summary>
	internal static string GetTakeOverIoText(this IAttributeTakeOverIo @this) => (AttributeIoType)@this.ReferenceType switch
	{
		AttributeIoType.IoTerminal => AttributeConst.IoTerminal,
		AttributeIoType.Address => AttributeConst.Address,
		AttributeIoType.Channel => AttributeConst.Channel,
		AttributeIoType.IoType => AttributeConst.IoType,
		AttributeIoType.Position => AttributeConst.Position,
		AttributeIoType.IsLocked => AttributeConst.IsLocked,
		AttributeIoType.Priority => AttributeConst.Priority,
		AttributeIoType.IoSignalType => AttributeConst.IoSignalTypeId,
		AttributeIoType.IoSymbolicName => AttributeConst.IoSymbolicName,
		AttributeIoType.IoSymbolicTextId => AttributeConst.IoSymbolicTextId,
		AttributeIoType.IoTextItem => AttributeConst.IoSymbolicTextId,
		AttributeIoType.IoAdditionalValue01 => AttributeConst.IoAdditionalValue01,
		AttributeIoType.IoAdditionalValue02 => AttributeConst.IoAdditionalValue02,
		AttributeIoType.IoAdditionalValue03 => AttributeConst.IoAdditionalValue03,
		AttributeIoType.IoAdditionalValue04 => AttributeConst.IoAdditionalValue04,
		AttributeIoType.IoAdditionalValue05 => AttributeConst.IoAdditionalValue05,
		AttributeIoType.IoAdditionalValue06 => AttributeConst.IoAdditionalValue06,
		AttributeIoType.IoAdditionalValue07 => AttributeConst.IoAdditionalValue07,
		AttributeIoType.IoAdditionalValue08 => AttributeConst.IoAdditionalValue08,
		AttributeIoType.IoAdditionalValue09 => AttributeConst.IoAdditionalValue09,
		AttributeIoType.IoAdditionalValue10 => AttributeConst.IoAdditionalValue10,
		AttributeIoType.IsSpare => AttributeConst.IsSpare,
		AttributeIoType.ProductName => AttributeConst.ProductName,
		AttributeIoType.ProductNameExtra => AttributeConst.ProductNameExtra,
		AttributeIoType.ProductFullName => AttributeConst.ProductFullName,
		AttributeIoType.ProductId => AttributeConst.ProductId,
		AttributeIoType.ProductDescription => AttributeConst.ProductDescription,
		AttributeIoType.IoModuleTextId => AttributeConst.IoModuleTextId,
		AttributeIoType.StructurePath => AttributeConst.StructurePath,
		AttributeIoType.StructureId => AttributeConst.StructureId,
		AttributeIoType.Tag01 => AttributeConst.Tag01,
		AttributeIoType.Tag02 => AttributeConst.Tag02,
		AttributeIoType.Tag03 => AttributeConst.Tag03,
		AttributeIoType.Tag04 => AttributeConst.Tag04,
		AttributeIoType.Tag05 => AttributeConst.Tag05,
		AttributeIoType.Tag06 => AttributeConst.Tag06,
		AttributeIoType.Tag07 => AttributeConst.Tag07,
		AttributeIoType.Tag08 => AttributeConst.Tag08,
		AttributeIoType.Tag09 => AttributeConst.Tag09,
		AttributeIoType.Tag10 => AttributeConst.Tag10,
		AttributeIoType.ModuleChannelConfiguration => AttributeConst.ModuleChannelConfiguration,
		AttributeIoType.IoModuleName => AttributeConst.Name,
		AttributeIoType.IoModulePosition => AttributeConst.Position,
		AttributeIoType.IoModuleCoding => AttributeConst.Coding,
		AttributeIoType.IoModuleProductTagId => AttributeConst.ProductTagId,
		AttributeIoType.IoModuleProductId => AttributeConst.ProductId,
		AttributeIoType.IoModuleProductStructureId => AttributeConst.ProductStructureId,
		AttributeIoType.IoModuleProductName => AttributeConst.ProductName,
		AttributeIoType.IoModuleProductNameExtra => AttributeConst.ProductNameExtra,
		AttributeIoType.IoStationName => AttributeConst.Name,
		AttributeIoType.IoStationPosition => AttributeConst.Position,
		AttributeIoType.IoStationCoding => AttributeConst.Coding,
		AttributeIoType.IoStationProductTagId => AttributeConst.ProductTagId,
		AttributeIoType.IoStationProductId => AttributeConst.ProductId,
		AttributeIoType.IoStationProductStructureId => AttributeConst.ProductStructureId,
		AttributeIoType.IoStationProductName => AttributeConst.ProductName,
		AttributeIoType.IoStationProductNameExtra => AttributeConst.ProductNameExtra,
		_ => string.Empty,
	};

	/// <summary>
	/// IoType and IoSignalType are the only entries whose group depends on the attribute. With a
	/// channel number they count as channel values and are read from the channel's selected types;
	/// without one they are read from the module IO. Unlisted values throw NotSupportedException,
	/// whose message is the name of ReferenceType's runtime type.
	/// </summary>
	internal static TakeOverIoMainType GetTakeOverIoMainType(this IAttributeTakeOverIo @this) => (AttributeIoType)@this.ReferenceType switch
	{
		AttributeIoType.Position or AttributeIoType.Address or AttributeIoType.IoTerminal or AttributeIoType.IoAdditionalValue01 or AttributeIoType.IoAdditionalValue02 or AttributeIoType.IoAdditionalValue03 or AttributeIoType.IoAdditionalValue04 or AttributeIoType.IoAdditionalValue05 or AttributeIoType.IoAdditionalValue06 or AttributeIoType.IoAdditionalValue07 or AttributeIoType.IoAdditionalValue08 or AttributeIoType.IoAdditionalValue09 or AttributeIoType.IoAdditionalValue10 or AttributeIoType.Channel or AttributeIoType.ModuleChannelConfiguration => TakeOverIoMainType.IoChannel,
		AttributeIoType.IoType => (@this.ChannelNumber.HasValue ? TakeOverIoMainType.IoChannel : TakeOverIoMainType.IoModule),
		AttributeIoType.IoSignalType => (@this.ChannelNumber.HasValue ? TakeOverIoMainType.IoChannel : TakeOverIoMainType.IoModule),
		AttributeIoType.IoSymbolicName or AttributeIoType.IoTextItem or AttributeIoType.IsSpare or AttributeIoType.IsLocked or AttributeIoType.Priority or AttributeIoType.IoSymbolicTextId or AttributeIoType.IoModuleTextId => TakeOverIoMainType.IoModule,
		AttributeIoType.IoModuleName or AttributeIoType.IoModulePosition or AttributeIoType.IoModuleCoding or AttributeIoType.IoModuleProductTagId or AttributeIoType.IoModuleProductId or AttributeIoType.IoModuleProductStructureId or AttributeIoType.IoModuleProductName or AttributeIoType.IoModuleProductNameExtra => TakeOverIoMainType.IoUnit,
		AttributeIoType.IoStationName or AttributeIoType.IoStationPosition or AttributeIoType.IoStationCoding or AttributeIoType.IoStationProductTagId or AttributeIoType.IoStationProductId or AttributeIoType.IoStationProductStructureId or AttributeIoType.IoStationProductName or AttributeIoType.IoStationProductNameExtra => TakeOverIoMainType.IoStation,
		AttributeIoType.ProductName or AttributeIoType.ProductNameExtra or AttributeIoType.ProductFullName or AttributeIoType.ProductId or AttributeIoType.ProductDescription or AttributeIoType.StructurePath or AttributeIoType.StructureId or AttributeIoType.Tag01 or AttributeIoType.Tag02 or AttributeIoType.Tag03 or AttributeIoType.Tag04 or AttributeIoType.Tag05 or AttributeIoType.Tag06 or AttributeIoType.Tag07 or AttributeIoType.Tag08 or AttributeIoType.Tag09 or AttributeIoType.Tag10 => TakeOverIoMainType.Product,
		_ => throw new NotSupportedException(@this.ReferenceType.GetType().ToString()),
	};

	/// <summary>
	/// Root attributes give null without any lookup. Otherwise the group from GetTakeOverIoMainType
	/// picks the getter, so a reference type missing from that classification throws there before
	/// anything is searched.
	/// </summary>
	internal static object? GetTakeOverIoValue(this IAttributeTakeOverIo @this, IAttributeContainer module) => (!@this.IsRoot) ? (@this.GetTakeOverIoMainType() switch
	{
		TakeOverIoMainType.IoModule => GetModuleIoValue(@this, module),
		TakeOverIoMainType.IoChannel => GetIoChannelValue(@this, module),
		TakeOverIoMainType.IoUnit => GetIoUnitValue(@this, module),
		TakeOverIoMainType.IoStation => GetIoStationValue(@this, module),
		TakeOverIoMainType.Product => GetProductValue(@this, module),
		_ => throw new TechnicalException(ErrorCode.UnknownValue),
	}) : null;

	private static object? GetModuleIoValue(this IAttributeTakeOverIo @this, IAttributeContainer module)
	{
		// With a channel number the module IO is taken from the numbered channel; without one it
		// comes from the container.
		IModuleIo ioModule = FindModuleIo(@this, module);
		if (ioModule == null)
		{
			// A missing module IO gives an empty string, while a found module whose symbolic, text
			// item or type part is absent gives null for that entry.
			return string.Empty;
		}
		// IoType and IoSignalType reach this switch only when no channel number is set, so they
		// read the module IO's own types rather than a channel's selected ones. Both text id
		// entries always give an empty string.
		return (AttributeIoType)@this.ReferenceType switch
		{
			AttributeIoType.IoSymbolicName => GetIoSymbolicName(ioModule),
			AttributeIoType.IoTextItem => GetIoTextItemValue(ioModule),
			AttributeIoType.IoType => GetIoTypeName(ioModule.IoType),
			AttributeIoType.IoSignalType => GetIoSignalTypeName(ioModule.IoSignalType),
			AttributeIoType.IsLocked => ioModule.IsLocked,
			AttributeIoType.Priority => ioModule.IoSymbolic?.Priority,
			AttributeIoType.IsSpare => ioModule.IsSpare,
			AttributeIoType.IoSymbolicTextId or AttributeIoType.IoModuleTextId => string.Empty,
			_ => throw new TechnicalException(ErrorCode.UnknownValue),
		};
	}

	private static string? GetIoSymbolicName(this IModuleIo @this)
	{
		IIoSymbolic? ioSymbolic = @this.IoSymbolic;
		if (ioSymbolic == null)
		{
			return null;
		}
		return ioSymbolic.Name;
	}

	private static string? GetIoTextItemValue(this IModuleIo @this)
	{
		ITextItem? ioTextItem = @this.IoTextItem;
		if (ioTextItem == null)
		{
			return null;
		}
		return ioTextItem.LanguageValue;
	}

	/// <summary>
	/// Accepts null so a missing type from a module IO or a channel can be passed straight in,
	/// giving null instead of throwing.
	/// </summary>
	private static string? GetIoTypeName(this IIoType? @this)
	{
		if (@this == null)
		{
			return null;
		}
		return @this.Name;
	}

	private static string? GetIoSignalTypeName(this IIoSignalType? @this)
	{
		if (@this == null)
		{
			return null;
		}
		return @this.Name;
	}

	private static object? GetIoChannelValue(this IAttributeTakeOverIo @this, IAttributeContainer module)
	{
		// Without a channel number this is the channel owned by the module IO found from the
		// container; with one, it is searched for in the library of the attribute's own module.
		IIoChannel ioChannel = FindIoChannel(@this, module);
		if (ioChannel == null)
		{
			return string.Empty;
		}
		// ModuleChannelConfiguration counts as a channel value but always gives an empty string
		// once a channel is found.
		return (AttributeIoType)@this.ReferenceType switch
		{
			AttributeIoType.IoType => GetIoTypeName(ioChannel.SelectedIoType),
			AttributeIoType.IoSignalType => GetIoSignalTypeName(ioChannel.SelectedIoSignalType),
			AttributeIoType.Position => ioChannel.Position,
			AttributeIoType.Address => ioChannel.Address,
			AttributeIoType.IoTerminal => ioChannel.IoTerminal,
			AttributeIoType.IoAdditionalValue01 => ioChannel.IoAdditionalValue01,
			AttributeIoType.IoAdditionalValue02 => ioChannel.IoAdditionalValue02,
			AttributeIoType.IoAdditionalValue03 => ioChannel.IoAdditionalValue03,
			AttributeIoType.IoAdditionalValue04 => ioChannel.IoAdditionalValue04,
			AttributeIoType.IoAdditionalValue05 => ioChannel.IoAdditionalValue05,
			AttributeIoType.IoAdditionalValue06 => ioChannel.IoAdditionalValue06,
			AttributeIoType.IoAdditionalValue07 => ioChannel.IoAdditionalValue07,
			AttributeIoType.IoAdditionalValue08 => ioChannel.IoAdditionalValue08,
			AttributeIoType.IoAdditionalValue09 => ioChannel.IoAdditionalValue09,
			AttributeIoType.IoAdditionalValue10 => ioChannel.IoAdditionalValue10,
			AttributeIoType.Channel => ioChannel.Channel,
			AttributeIoType.ModuleChannelConfiguration => string.Empty,
			_ => throw new TechnicalException(ErrorCode.UnknownValue),
		};
	}

	private static object? GetProductValue(this IAttributeTakeOverIo @this, IAttributeContainer module)
	{
		// The product is reached through the channel's module IO, so if no channel is found the
		// result is an empty string.
		IProduct moduleProduct = FindModuleProduct(@this, module);
		if (moduleProduct == null)
		{
			return string.Empty;
		}
		// Tag01 to Tag10 all read the one tag of the product structure and differ only in the tag
		// property the selector takes; for example Tag02 gives the tag's Id and Tag07 its
		// CodeAsPath.
		return (AttributeIoType)@this.ReferenceType switch
		{
			AttributeIoType.ProductName => moduleProduct.Name,
			AttributeIoType.ProductNameExtra => moduleProduct.ProductStructureBase?.ProductNameExtra,
			AttributeIoType.ProductFullName => moduleProduct.ProductStructureBase?.ProductFullName,
			AttributeIoType.ProductId => moduleProduct.Id,
			AttributeIoType.ProductDescription => moduleProduct.Description,
			AttributeIoType.StructurePath => moduleProduct.ProductStructureBase?.StructureCode,
			AttributeIoType.StructureId => moduleProduct.ProductStructureBase?.StructureId,
			AttributeIoType.Tag01 => GetTagValue(moduleProduct, (ITag e) => e.Code),
			AttributeIoType.Tag02 => GetTagValue(moduleProduct, (ITag e) => e.Id),
			AttributeIoType.Tag03 => GetTagValue(moduleProduct, (ITag e) => e.CodeDescription),
			AttributeIoType.Tag04 => GetTagValue(moduleProduct, (ITag e) => e.CodeDescriptionExtra),
			AttributeIoType.Tag05 => GetTagValue(moduleProduct, (ITag e) => e.FullCodeDescription),
			AttributeIoType.Tag06 => GetTagValue(moduleProduct, (ITag e) => e.IdAsPath),
			AttributeIoType.Tag07 => GetTagValue(moduleProduct, (ITag e) => e.CodeAsPath),
			AttributeIoType.Tag08 => GetTagValue(moduleProduct, (ITag e) => e.CodeDescriptionAsPath),
			AttributeIoType.Tag09 => GetTagValue(moduleProduct, (ITag e) => e.CodeDescriptionExtraAsPath),
			AttributeIoType.Tag10 => GetTagValue(moduleProduct, (ITag e) => e.FullCodeDescriptionAsPath),
			_ => throw new TechnicalException(ErrorCode.UnknownValue),
		};
	}

	/// <summary>
	/// Gives null when the product has no structure base or the structure has no tag; the selector
	/// runs only on a non-null tag.
	/// </summary>
	private static object? GetTagValue(IProduct @this, Func<ITag, object?> selector)
	{
		ITag? tag = @this.ProductStructureBase?.Tag;
		if (tag != null)
		{
			return selector(tag);
		}
		return null;
	}

	private static object? GetIoUnitValue(this IAttributeTakeOverIo @this, IAttributeContainer module)
	{
		// The unit is the found channel's IoUnit, or, with no channel, the attribute's module
		// library when that library is an IIoUnitBase.
		IIoUnitBase ioUnitBase = FindIoUnit(@this, module);
		if (ioUnitBase == null)
		{
			return string.Empty;
		}
		// Name and Position are read through IIoUnitBase. The coding and product entries need the
		// unit to also be an IIoModuleLibrary, and the cast throws InvalidCastException otherwise.
		return (AttributeIoType)@this.ReferenceType switch
		{
			AttributeIoType.IoModuleName => ioUnitBase.Name,
			AttributeIoType.IoModuleCoding => ((IIoModuleLibrary)ioUnitBase).Coding,
			AttributeIoType.IoModulePosition => ioUnitBase.Position,
			AttributeIoType.IoModuleProductTagId => ((IIoModuleLibrary)ioUnitBase).HardwareProduct.Tag?.Id,
			AttributeIoType.IoModuleProductId => ((IIoModuleLibrary)ioUnitBase).HardwareProduct.Product?.Id,
			AttributeIoType.IoModuleProductStructureId => ((IIoModuleLibrary)ioUnitBase).HardwareProduct.StructureId,
			AttributeIoType.IoModuleProductName => ((IIoModuleLibrary)ioUnitBase).HardwareProduct.ProductName?.LanguageValue,
			AttributeIoType.IoModuleProductNameExtra => ((IIoModuleLibrary)ioUnitBase).HardwareProduct.ProductNameExtra,
			_ => throw new TechnicalException(ErrorCode.UnknownValue),
		};
	}

	private static object? GetIoStationValue(this IAttributeTakeOverIo @this, IAttributeContainer module)
	{
		// The station is the found unit's IoStation, or, when no unit is found, the attribute's
		// module library if it is an IIoStation.
		IIoStation ioStation = FindIoStation(@this, module);
		if (ioStation == null)
		{
			return string.Empty;
		}
		// Same entries as the unit getter, with the same need for the station to be an
		// IIoModuleLibrary for coding and product fields.
		return (AttributeIoType)@this.ReferenceType switch
		{
			AttributeIoType.IoStationName => ioStation.Name,
			AttributeIoType.IoStationCoding => ((IIoModuleLibrary)ioStation).Coding,
			AttributeIoType.IoStationPosition => ioStation.Position,
			AttributeIoType.IoStationProductTagId => ((IIoModuleLibrary)ioStation).HardwareProduct.Tag?.Id,
			AttributeIoType.IoStationProductId => ((IIoModuleLibrary)ioStation).HardwareProduct.Product?.Id,
			AttributeIoType.IoStationProductStructureId => ((IIoModuleLibrary)ioStation).HardwareProduct.StructureId,
			AttributeIoType.IoStationProductName => ((IIoModuleLibrary)ioStation).HardwareProduct.ProductName?.LanguageValue,
			AttributeIoType.IoStationProductNameExtra => ((IIoModuleLibrary)ioStation).HardwareProduct.ProductNameExtra,
			_ => throw new TechnicalException(ErrorCode.UnknownValue),
		};
	}

	/// <summary>
	/// FindModuleIo and FindIoChannel call each other, but the recursion stops. With a channel
	/// number, FindModuleIo goes to FindIoChannel, which takes the by-number path. Without one,
	/// FindIoChannel goes to FindModuleIo, which reads the container.
	/// </summary>
	private static IModuleIo FindModuleIo(this IAttributeTakeOverIo @this, IAttributeContainer module)
	{
		if (@this.ChannelNumber.HasValue)
		{
			return FindIoChannel(@this, module)?.ModuleIo;
		}
		// A linked IO container gives its module IO. Otherwise the container itself is used if it
		// is a module IO, and any other container gives null.
		if (module is ILinkedIO linkedIo)
		{
			return linkedIo.ModuleIo;
		}
		return module as IModuleIo;
	}

	private static IIoChannel? FindIoChannel(this IAttributeTakeOverIo @this, IAttributeContainer module)
	{
		if (!@this.ChannelNumber.HasValue)
		{
			// Without a channel number the module IO's single IoChannel is taken, which is null
			// when no module IO is found.
			return FindModuleIo(@this, module)?.IoChannel;
		}
		return FindIoChannelByNumber(@this);
	}

	private static IProduct? FindModuleProduct(this IAttributeTakeOverIo @this, IAttributeContainer module)
	{
		IIoChannel ioChannel = FindIoChannel(@this, module);
		if (ioChannel == null)
		{
			return null;
		}
		// A found channel without a module IO also gives null, which the product getter turns into
		// an empty string.
		return ioChannel.ModuleIo?.Product;
	}

	private static IIoUnitBase? FindIoUnit(this IAttributeTakeOverIo @this, IAttributeContainer module)
	{
		IIoChannel ioChannel = FindIoChannel(@this, module);
		if (ioChannel == null)
		{
			// Used when no channel is found, for example when the container is neither a linked IO
			// nor a module IO.
			return FindIoModuleLibrary<IIoUnitBase>(@this);
		}
		return ioChannel.IoUnit;
	}

	private static IIoStation? FindIoStation(this IAttributeTakeOverIo @this, IAttributeContainer module)
	{
		IIoUnitBase ioUnitBase = @this.FindIoUnit(module);
		if (ioUnitBase == null)
		{
			// Falls back to the library itself only when no unit was found by either path.
			return FindIoModuleLibrary<IIoStation>(@this);
		}
		return ioUnitBase.IoStation;
	}

	private static IIoChannel? FindIoChannelByNumber(this IAttributeTakeOverIo @this)
	{
		if (!@this.ChannelNumber.HasValue)
		{
			return null;
		}
		// The library must be an IIoUnit, and the first of its channels whose Channel equals
		// ChannelNumber is returned. For example, ChannelNumber 3 returns the first channel
		// numbered 3. No match, a missing product or a library of another type gives null.
		return FindIoModuleLibrary<IIoUnit>(@this)?.IoChannels.FirstOrDefault((IIoChannel e) => e.Channel == @this.ChannelNumber.Value);
	}

	/// <summary>
	/// Looks up the product of the attribute's own Module rather than the container passed to the
	/// getters. Its IoModuleLibrary is returned only if it is a T; otherwise the result is null.
	/// </summary>
	private static T? FindIoModuleLibrary<T>(this IAttributeTakeOverIo @this) where T : class, IIoModuleLibrary => AttributeContainerExtensions.FindProduct(((IAttributeBase)@this).Module)?.IoModuleLibrary as T;
}
