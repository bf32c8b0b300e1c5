/*
 * Per-instance value store keyed by Guid for attribute values, module I/O values, electrical
 * offsets, product interface values and default module states; every dictionary starts empty.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Fentavex.TypicalManager.Services
{
    internal partial class AttributeValueSet : IInstanceValues
    {
        public Dictionary<Guid, AttributeValue> AttributeValues { get; set; } = new Dictionary<Guid, AttributeValue>();
        public Dictionary<Guid, ModuleIoValue> ModuleIoValues { get; set; } = new Dictionary<Guid, ModuleIoValue>();
        public Dictionary<Guid, TypicalElectricalValue> TypicalElectricalValues { get; set; } = new Dictionary<Guid, TypicalElectricalValue>();

        /// <summary>
        /// JsonIgnore keeps this and DefaultModuleValues out of Newtonsoft.Json output, so neither
        /// survives a serialize and deserialize round trip.
        /// </summary>
        [JsonIgnore]
        public Dictionary<Guid, ProductInterfaceValue> ProductInterfaceValues { get; set; } = new Dictionary<Guid, ProductInterfaceValue>();

        [JsonIgnore]
        public Dictionary<Guid, DefaultModuleValue> DefaultModuleValues { get; set; } = new Dictionary<Guid, DefaultModuleValue>();
    }
}
