/*
 * Removes duplicate instance-level rows for every instance product of a company standard's
 * projects by sending batched SQL DELETE statements through the standard's session. The public
 * entry point stores the session and the flattened product list in fields, then runs one pass per
 * item kind. Each pass groups a product's items by the definition they point to, keeps the first
 * of each group and collects the GlobalIds of the rest. Product interfaces get a richer choice of
 * which duplicate survives, based on source links within the product's structure, and links to
 * removed interfaces are set to NULL before those deletes. All statements are chunked into blocks
 * of at most 1000 and guarded by a table-existence check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters
{
    public class InstanceItemUpdater
    {
        /// <summary>
        /// Set by UpdateInstanceItems and used by every SQL batch, so the private passes depend on
        /// it being assigned first.
        /// </summary>
        private Session fSession;
        /// <summary>
        /// All instance products across every project of the standard, materialized once with
        /// ToList so each pass enumerates the same list.
        /// </summary>
        private List<InstanceProductDE> fInstanceProducts;

        /// <summary>
        /// Remove invalid items on instance level
        /// </summary>
        public void UpdateInstanceItems(CompanyStandard companyStandard)
        {
            // Both fields must be assigned before any pass runs, since the passes take the session
            // and products only from them.
            fSession = companyStandard.Session;
            fInstanceProducts = companyStandard.Projects.SelectMany(p => p.InstanceProducts).ToList();

	        // Each pass targets its own table and sends its own batches; the passes run one after
	        // another.
	        UpdateInstanceAttributes();

	        UpdateInstanceElectricalModules();

	        UpdateInstanceIOModules();

	        UpdateInstanceProductInterfaces();

			UpdateInstanceDocumentTypicals();

			UpdateInstanceElectricalTypicals();

			UpdateInstanceSoftwareTypicals();
		}

	    private void UpdateInstanceAttributes()
	    {
		    var removedAttributeGuids = new List<Guid>();
		    foreach (var instanceProductDE in fInstanceProducts)
		    {
			    // Items are grouped by the attribute they refer to, and Skip(1) keeps the first
			    // item in collection order and marks the rest, so a group of three yields two
			    // GlobalIds and a single-item group yields none.
			    foreach (var group in instanceProductDE.InstanceAttributes.GroupBy(x => x.AttributeBase))
			    {
				    removedAttributeGuids.AddRange(group.Skip(1).Select(attribute => attribute.GlobalId));
				}
		    }

		    // An empty list makes DeleteInstanceItems return without running any SQL.
		    DeleteInstanceItems(removedAttributeGuids, InstanceType.Attribute);
	    }

	    private void UpdateInstanceElectricalModules()
	    {
		    var removedModuleGuids = new List<Guid>();
		    foreach (var instanceProductDE in fInstanceProducts)
		    {
			    // Same keep-first rule as for attributes, keyed by the electrical module.
			    foreach (var group in instanceProductDE.InstanceModuleElectricals.GroupBy(m => m.ModuleElectrical))
			    {
				    removedModuleGuids.AddRange(group.Skip(1).Select(module => module.GlobalId));
				}
		    }

		    DeleteInstanceItems(removedModuleGuids, InstanceType.ModuleElectrical);
	    }

	    private void UpdateInstanceIOModules()
	    {
		    var removedModuleGuids = new List<Guid>();
		    foreach (var instanceProductDE in fInstanceProducts)
		    {
			    foreach (var group in instanceProductDE.InstanceModuleIos.GroupBy(m => m.ModuleIo))
			    {
				    removedModuleGuids.AddRange(group.Skip(1).Select(module => module.GlobalId));
				}
		    }

		    DeleteInstanceItems(removedModuleGuids, InstanceType.ModuleIo);
	    }

	    private void UpdateInstanceProductInterfaces()
	    {
		    var removedInterfacesGuids = new List<Guid>();
		    var removedInterfacesSourceGuids = new List<Guid>();

			foreach (var instanceProductDE in fInstanceProducts)
		    {
			    // Interfaces of one product are grouped by the selection interface they
			    // instantiate, and each group is resolved separately against the products of the
			    // same structure.
			    var productInterfacesPerSelectionInterfaceGuid =
				    instanceProductDE.InstanceSelectionProductInterfaces.GroupBy(i => i.SelectionProductInterface);
			    var productStructures = GetAllProductsInSingleStructure( instanceProductDE.ProductStructureBase);

			    foreach (var interfacesPerProduct in productInterfacesPerSelectionInterfaceGuid)
			    {
				    // ToList fixes the lazy result so it is enumerated once for both the delete
				    // list and the source-link search below.
				    var interfaceToRemove = GetInterfaceToRemove(interfacesPerProduct, productStructures).ToList();
				    removedInterfacesGuids.AddRange(interfaceToRemove);

				    foreach (var interfaceGuid in interfaceToRemove)
				    {
					    // Collects the GlobalIds of interfaces anywhere in the structure whose
					    // source is the removed interface, so their link can be set to NULL before
					    // the delete.
					    removedInterfacesSourceGuids.AddRange(productStructures
						    .SelectMany(p => p.SelectionProductInterfaces.Where(s => s.SourceSelectionProductInterface != null).Where(s => s.SourceSelectionProductInterface.GlobalId == interfaceGuid)).Select(s => s.GlobalId));
				    }
			    }
		    }

		    DeleteInstanceInterfaces(removedInterfacesGuids, removedInterfacesSourceGuids);
	    }

	    /// <summary>
	    /// Returns the business instance products sharing a structure with the given one. For a
	    /// project product, these are every node of the tree reached from its root, dropping nodes
	    /// without a business instance product. For a hardware product, these are the products on
	    /// its instance product's panel, or an empty list when the instance product or panel is
	    /// null. Any other subtype throws a TechnicalException.
	    /// </summary>
	    private List<InstanceProduct> GetAllProductsInSingleStructure(ProductStructureBase productStructureBase)
	    {
		    switch (productStructureBase)
		    {
				case ProjectProduct projectProduct:
					return projectProduct.GetRoot().Flatten().Select(p => p.BusinessInstanceProduct).Where(p => p != null).ToList();
				case HardwareProduct hardwareProduct:
					return hardwareProduct.InstanceProduct?.Panel?.Products.OfType<InstanceProduct>().ToList() ?? new List<InstanceProduct>();
		    }

		    throw new TechnicalException($"Unhandled ProductStructureBase type: {productStructureBase.GetType()}");
	    }

	    /// <summary>
	    /// Remove all interface that are not connected to the connected interface for a single product
	    /// </summary>
	    private IEnumerable<Guid> GetInterfaceToRemove(IGrouping<SelectionProductInterface, InstanceSelectionProductInterfaceDE> interfacesPerProduct, IReadOnlyCollection<InstanceProduct> allProductsInSingleStructure)
	    {
		    // A group of fewer than two has no duplicates, and an empty structure also yields
		    // nothing, so the keep-first fallback at the end is not reached in that case either.
		    if (interfacesPerProduct == null || interfacesPerProduct.Count() < 2 || !allProductsInSingleStructure.Any())
			    return Enumerable.Empty<Guid>();

		    // The survivor is chosen in three tiers: first an interface some product uses as
		    // source, then one that itself has a source, then simply the first. For A, B, C with
		    // only B used as source, A and C are returned.
		    var interfacesAsSource = GetAllInterfacesUsedAsSource(interfacesPerProduct, allProductsInSingleStructure);

		    if (interfacesAsSource.Any())
		    {
			    return GetInterfacesToRemoveUsedAsSource(interfacesPerProduct, interfacesAsSource);
		    }

		    // Get interfaces with a connected interface
			var interfacesWithSource = interfacesPerProduct.Where(i => i.SourceInstanceSelectionProductInterface != null).ToList();
		    if (interfacesWithSource.Any())
		    {
				return GetInterfacesToRemoveWithASource(interfacesPerProduct, interfacesWithSource);
		    }

			// remove all but one without a connected interface
		    return interfacesPerProduct.Select(i=> i.GlobalId).Skip(1); 
		}

	    /// <summary>
	    /// Gathers the GlobalIds of every source link in the structure and returns the group
	    /// members whose GlobalId is among them, in group order.
	    /// </summary>
	    private List<InstanceSelectionProductInterfaceDE> GetAllInterfacesUsedAsSource(IEnumerable<InstanceSelectionProductInterfaceDE> interfacesPerProduct, IEnumerable<InstanceProduct> allProductsInSingleStructure)
	    {
		    // Get all interfaces already saved, use as source interface
		    var savedSourceInterfaces = allProductsInSingleStructure.SelectMany(p => p.SelectionProductInterfaces.Where(i => i.SourceSelectionProductInterface != null).Select(i => i.SourceSelectionProductInterface.GlobalId)).ToList();

		    // save all interfaces that are used as source interface
		    return interfacesPerProduct.Where(i => savedSourceInterfaces.Contains(i.GlobalId)).ToList();
	    }

	    /// <summary>
	    /// With one source interface, every other member is removed. With several, only the first
	    /// of them survives, so for A, B, C where B and C are both sources, A and C are removed.
	    /// </summary>
	    private IEnumerable<Guid> GetInterfacesToRemoveUsedAsSource(IEnumerable<InstanceSelectionProductInterfaceDE> interfacesPerProduct, IReadOnlyCollection<InstanceSelectionProductInterfaceDE> interfacesAsSource)
	    {
		    // Remove all interfaces that are not used as source instance
		    return interfacesAsSource.Count == 1 ? interfacesPerProduct.Except(interfacesAsSource).Select(i => i.GlobalId) : interfacesPerProduct.Select(i => i.GlobalId).Where(g => g != interfacesAsSource.First().GlobalId);
	    }

	    /// <summary>
	    /// Keeps the first member that has a source, in group order, and returns every other
	    /// GlobalId, including other members that also have a source.
	    /// </summary>
	    private IEnumerable<Guid> GetInterfacesToRemoveWithASource(IEnumerable<InstanceSelectionProductInterfaceDE> interfacesPerProduct, IReadOnlyCollection<InstanceSelectionProductInterfaceDE> interfacesWithSource)
	    {
		    // Remove all interfaces that are not the first connected instance
		    return interfacesPerProduct.Select(i => i.GlobalId).Where(g => g != interfacesWithSource.First().GlobalId);
	    }

	    private void UpdateInstanceDocumentTypicals()
	    {
		    var removedTypicalDocumentGuids = new List<Guid>();
		    foreach (var instanceProductDE in fInstanceProducts)
		    {
			    // Same keep-first rule, keyed by the selection document typical.
			    foreach (var group in instanceProductDE.InstanceSelectionTypicalDocuments.GroupBy(i => i.SelectionTypicalDocument))
			    {
				    removedTypicalDocumentGuids.AddRange(group.Skip(1).Select(i => i.GlobalId));
				}
		    }

		    DeleteInstanceItems(removedTypicalDocumentGuids, InstanceType.TypicalDocument);
	    }

	    private void UpdateInstanceElectricalTypicals()
	    {
		    var removedTypicalElectricalGuids = new List<Guid>();
		    foreach (var instanceProductDE in fInstanceProducts)
		    {
			    foreach (var group in instanceProductDE.InstanceSelectionTypicalElectricals.GroupBy(i => i.SelectionTypicalElectrical))
			    {
				    removedTypicalElectricalGuids.AddRange(group.Skip(1).Select(i => i.GlobalId));
				}
		    }

		    DeleteInstanceItems(removedTypicalElectricalGuids, InstanceType.TypicalElectrical);
	    }

	    private void UpdateInstanceSoftwareTypicals()
	    {
		    var removedTypicalSoftwareGuids = new List<Guid>();
		    foreach (var instanceProductDE in fInstanceProducts)
		    {
			    foreach (var group in instanceProductDE.InstanceSelectionTypicalSoftwares.GroupBy(i => i.SelectionTypicalSoftware))
			    {
				    removedTypicalSoftwareGuids.AddRange(group.Skip(1).Select(i => i.GlobalId));
				}
		    }

		    DeleteInstanceItems(removedTypicalSoftwareGuids, InstanceType.TypicalSoftware);
	    }

        /// <summary>
        /// Builds T-SQL batches, each opening with an IF EXISTS check on INFORMATION_SCHEMA.TABLES
        /// so the block is skipped when the table is absent, then one DELETE per id. tableLimiter
        /// holds the next statement's position, so a block closes after its 1000th DELETE or at the
        /// last id; 2500 ids give three calls with 1000, 1000 and 500 statements.
        /// </summary>
        private void DeleteInstanceItems(List<Guid> ids, InstanceType instanceType)
        {
            if (ids.Any() == false)
                return;

            var tableLimiter = 1;
            var queryExecutor = new QueryExecutor();
            var stringBuilder = new StringBuilder();

            var lastAttribute = ids.Last();
            var tableName = GetTableName(instanceType);
            foreach (var id in ids)
            {
                if (tableLimiter == 1)
                {
                    stringBuilder.Append($"IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'{tableName}')");
                    stringBuilder.AppendLine(" BEGIN ");
                }

                stringBuilder.AppendLine($"DELETE FROM [{tableName}] WHERE GlobalId = '{id}'");
                tableLimiter++;

                // The check compares GUID values, so an earlier id equal to the last one also
                // closes a block, and the next id then opens a new one.
                if (tableLimiter > 1_000 || id == lastAttribute)
                {
                    stringBuilder.AppendLine("END");
                    queryExecutor.ExecuteQuery(fSession, stringBuilder.ToString());
                    tableLimiter = 1;
                    stringBuilder.Clear();
                }
            }
        }

        /// <summary>
        /// Returns early when there is nothing to delete, in which case any links passed in are not
        /// cleared either.
        /// </summary>
        private void DeleteInstanceInterfaces(List<Guid> interfacesToRemove, List<Guid> interfacesWithSourceToRemove)
        {
            if (interfacesToRemove.Any() == false)
                return;

            var tableLimiter = 1;
            var queryExecutor = new QueryExecutor();
            var stringBuilder = new StringBuilder();

	        // Links are cleared in their own batches first, so rows naming a removed interface as
	        // source no longer point at it when the deletes run.
	        var lastElement = interfacesWithSourceToRemove.LastOrDefault();
	        if (interfacesWithSourceToRemove.Any())
	        {
		        foreach (var interfaceId in interfacesWithSourceToRemove)
		        {
			        if (tableLimiter == 1)
			        {
				        stringBuilder.Append(
					        $"IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'InstanceSelectionProductInterface')");
				        stringBuilder.AppendLine(" BEGIN ");
			        }

			        stringBuilder.AppendLine(
				        $"UPDATE [InstanceSelectionProductInterface] SET SourceInstanceSelectionProductInterface = NULL WHERE GlobalId = '{interfaceId}'");
			        tableLimiter++;

			        // The final UPDATE batch resets tableLimiter to 1, so the delete phase below
			        // starts a fresh block with its own IF EXISTS header.
			        if (tableLimiter > 1_000 || interfaceId == lastElement)
			        {
				        stringBuilder.AppendLine("END");
				        queryExecutor.ExecuteQuery(fSession, stringBuilder.ToString());
				        tableLimiter = 1;
				        stringBuilder.Clear();
			        }
		        }
	        }

	        // Last is used here because the early return at the top ensures the list is non-empty.
	        lastElement = interfacesToRemove.Last();
	        foreach (var id in interfacesToRemove)
            {

	            if (tableLimiter == 1)
	            {
		            stringBuilder.Append($"IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'InstanceSelectionProductInterface')");
		            stringBuilder.AppendLine(" BEGIN ");
	            }

	            stringBuilder.AppendLine($"DELETE FROM [InstanceSelectionProductInterface] WHERE GlobalId = '{id}'");
	            tableLimiter++;

	            if (tableLimiter > 1_000 || id == lastElement)
	            {
		            stringBuilder.AppendLine("END");
		            queryExecutor.ExecuteQuery(fSession, stringBuilder.ToString());
		            tableLimiter = 1;
		            stringBuilder.Clear();
	            }
            }

		}

	    /// <summary>
	    /// Maps each kind to the table its instance rows live in, and an unmapped value throws
	    /// ArgumentOutOfRangeException instead of producing SQL for an unknown table.
	    /// </summary>
	    private string GetTableName(InstanceType instanceType)
	    {
		    switch (instanceType)
		    {
			    case InstanceType.Attribute:
					return "InstanceAttribute";
			    case InstanceType.ModuleElectrical:
					return "InstanceModuleElectrical";
			    case InstanceType.ModuleIo:
				    return "InstanceModuleIo";
			    case InstanceType.TypicalDocument:
					return "InstanceSelectionTypicalDocument";
			    case InstanceType.TypicalElectrical:
					return "InstanceSelectionTypicalElectrical";
			    case InstanceType.TypicalSoftware:
					return "InstanceSelectionTypicalSoftware";
				default:
					throw new ArgumentOutOfRangeException(nameof(instanceType), instanceType, "Unhandled instance type");
		    }
	    }

	    /// <summary>
	    /// Selector for GetTableName; product interfaces have no member because
	    /// DeleteInstanceInterfaces uses its own fixed table name.
	    /// </summary>
	    private enum InstanceType
	    {
		    Attribute,
			ModuleElectrical,
			ModuleIo,
		    TypicalDocument,
			TypicalElectrical,
			TypicalSoftware
	    }
	}
}
