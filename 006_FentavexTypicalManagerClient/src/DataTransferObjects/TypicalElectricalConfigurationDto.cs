/*
 * Wraps one typical's configuration for the client, built either from an
 * ISelectionTypicalElectrical or from an ITypicalElectrical. Offsets read and write straight
 * through to the wrapped object. Width, height, placement direction, position-change permission
 * and stamp are read-only properties, and their Set methods write only when the wrapped object is
 * an ITypicalElectrical and otherwise do nothing. The name and the definition flag are fixed when
 * the object is built.
 */
using Fentavex.TypicalManager.Client.Constants;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
    {
    public class TypicalElectricalConfigurationDto
        {
        internal TypicalElectricalConfigurationDto(ISelectionTypicalElectrical typical)
            {
            TypicalConfiguration = typical;
            // A selection typical is never treated as a definition.
            IsDefinition = false;
            // Taken once here, so a later rename of the wrapped typical does not show in
            // TypicalName.
            TypicalName = typical.Name;
            }

        internal TypicalElectricalConfigurationDto(ITypicalElectrical typical)
            {
            TypicalConfiguration = typical;
            // True only when the typical is its own definition, that is when its DefinitionId
            // equals its GlobalId.
            IsDefinition = typical.DefinitionId == typical.GlobalId;
            TypicalName = typical.Name;
            }

        internal bool IsDefinition { get; }
        internal string TypicalName { get; }
        internal double OffSetX { get => TypicalConfiguration.OffSetX; set => TypicalConfiguration.OffSetX =value; }
        internal double OffSetY { get => TypicalConfiguration.OffSetY; set => TypicalConfiguration.OffSetY = value; }
        internal double Width => TypicalConfiguration.Width;
        internal double Height => TypicalConfiguration.Height;
        internal Direction PlacementDirection => TypicalConfiguration.PlacementDirection;
        internal bool AllowPositionChanges => TypicalConfiguration.AllowPositionChanges;
        internal bool Stamp => TypicalConfiguration.Stamp;
        private ITypicalConfiguration TypicalConfiguration { get; }

        internal void SetWidth(double width)
            {
            // The same type test guards each Set method; an ISelectionTypicalElectrical that is
            // not also an ITypicalElectrical leaves the value unchanged.
            if (TypicalConfiguration is ITypicalElectrical electrical)
                {
                electrical.Width = width;
                }
            }

        internal void SetHeight(double height)
            {
            if (TypicalConfiguration is ITypicalElectrical electrical)
                {
                electrical.Height = height;
                }
            }

        internal void SetPlacementDirection(Direction direction)
            {
            if (TypicalConfiguration is ITypicalElectrical electrical)
                {
                electrical.PlacementDirection = direction;
                }
            }

        internal void SetAllowPositionChanges(bool allowPositionChanges)
            {
            if (TypicalConfiguration is ITypicalElectrical electrical)
                {
                electrical.AllowPositionChanges = allowPositionChanges;
                }
            }

        internal void SetStamp(bool stamp)
            {
            if (TypicalConfiguration is ITypicalElectrical electrical)
                {
                electrical.Stamp = stamp;
                }
            }
        }
    }
