using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.DataLayer.Support;
using Fentavex.Logging;
using Ninject;

namespace Fentavex.TypicalManager.DataLayer.Services
{
    /// <summary>
    /// This service reads products, modules and templates per project over a single connection per
    /// call. It attaches paths and attributes to the results and logs the duration of each step.
    /// </summary>
    internal class DatEngineeringReaderService
      : IDatEngineeringReaderService
    {
      /// <summary>
      /// One builder is kept per service instance and is shared by every query method.
      /// </summary>
      private readonly Fentavex.TypicalManager.DataLayer.Services.QueryBuilder.EngineeringQueryBuilder fBuilder = new Fentavex.TypicalManager.DataLayer.Services.QueryBuilder.EngineeringQueryBuilder();

      #region Construction
      public DatEngineeringReaderService()
      {
        // This sets Dapper's process-wide default command timeout to 600 seconds. It affects every
        // Dapper query in the process, not just this service, and is applied again each time an
        // instance is created.
        SqlMapper.Settings.CommandTimeout = 600;
      }
      #endregion

      #region IDatEngineeringReaderService

      /// <inheritdoc cref="IDatEngineeringReaderService.UseConfigurableAttributes"/>
      public bool UseConfigurableAttributes { get; set; }

      /// <inheritdoc cref="IDatEngineeringReaderService.GetProducts"/>
      List<EngineeringDto> IDatEngineeringReaderService.GetProducts(int projectId, int? languageId, int? attributeFilterId) => ExecuteQueryAndLog(connection => this.GetProducts(connection, projectId, languageId, attributeFilterId), nameof(IDatEngineeringReaderService.GetProducts));

      /// <inheritdoc cref="IDatEngineeringReaderService.GetIoModules"/>
      List<EngineeringDto> IDatEngineeringReaderService.GetIoModules(int projectId, int? attributeFilterId) => ExecuteQueryAndLog(connection => this.GetIoModules(connection, projectId, attributeFilterId),
                                                                                                                                                              nameof(IDatEngineeringReaderService.GetIoModules),
                                                                                                                                                              GuiPresentationType.ModuleIo);

      /// <inheritdoc cref="IDatEngineeringReaderService.GetDocumentModules"/>
      List<EngineeringDto> IDatEngineeringReaderService.GetDocumentModules(int projectId, int? attributeFilterId) => ExecuteQueryAndLog(connection => this.GetDocumentModules(connection, projectId, attributeFilterId),
                                                                                                                                                                             nameof(IDatEngineeringReaderService.GetDocumentModules),
                                                                                                                                                                             GuiPresentationType.ModuleDocument);

      /// <inheritdoc cref="IDatEngineeringReaderService.GetLogicalModules"/>
      List<EngineeringDto> IDatEngineeringReaderService.GetLogicalModules(int projectId, int? attributeFilterId) => ExecuteQueryAndLog(connection => this.GetLogicalModules(connection, projectId, attributeFilterId),
                                                                                                                                                                            nameof(IDatEngineeringReaderService.GetLogicalModules),
                                                                                                                                                                            GuiPresentationType.ModuleLogical);

      /// <inheritdoc cref="IDatEngineeringReaderService.GetScadaModules"/>
      List<EngineeringDto> IDatEngineeringReaderService.GetScadaModules(int projectId, int? attributeFilterId) => ExecuteQueryAndLog(connection => this.GetScadaModules(connection, projectId, attributeFilterId),
                                                                                                                                                                         nameof(IDatEngineeringReaderService.GetScadaModules),
                                                                                                                                                                         GuiPresentationType.ModuleScada);

      /// <inheritdoc cref="IDatEngineeringReaderService.GetElectricalModules"/>
      List<EngineeringDto> IDatEngineeringReaderService.GetElectricalModules(int projectId, int? attributeFilterId) => ExecuteQueryAndLog(connection => this.GetElectricalModules(connection, projectId, attributeFilterId),
                                                                                                                                                                               nameof(IDatEngineeringReaderService.GetElectricalModules),
                                                                                                                                                                               GuiPresentationType.ModuleElectrical);

      /// <inheritdoc cref="IDatEngineeringReaderService.GetElectricalTemplates"/>
      List<EngineeringDto> IDatEngineeringReaderService.GetElectricalTemplates(int projectId, int? attributeFilterId) => ExecuteQueryAndLog(connection => this.GetElectricalTemplates(connection, projectId, attributeFilterId),
                                                                                                                                                                                  nameof(IDatEngineeringReaderService.GetElectricalTemplates),
                                                                                                                                                                                  GuiPresentationType.TemplateElectrical);

      /// <inheritdoc cref="IDatEngineeringReaderService.GetScadaTemplates"/>
      List<EngineeringDto> IDatEngineeringReaderService.GetScadaTemplates(int projectId, int? attributeFilterId) => ExecuteQueryAndLog(connection => this.GetScadaTemplates(connection, projectId, attributeFilterId),
                                                                                                                                                                          nameof(IDatEngineeringReaderService.GetScadaTemplates),
                                                                                                                                                                          GuiPresentationType.TemplateScada);

      /// <inheritdoc cref="IDatEngineeringReaderService.GetLogicalTemplates"/>
      List<EngineeringDto> IDatEngineeringReaderService.GetLogicalTemplates(int projectId, int? attributeFilterId) => ExecuteQueryAndLog(connection => this.GetLogicalTemplates(connection, projectId, attributeFilterId),
                                                                                                                                                                              nameof(IDatEngineeringReaderService.GetLogicalTemplates),
                                                                                                                                                                              GuiPresentationType.TemplateLogical);

      /// <inheritdoc cref="IDatEngineeringReaderService.GetDocumentTemplates"/>
      List<EngineeringDto> IDatEngineeringReaderService.GetDocumentTemplates(int projectId, int? attributeFilterId) => ExecuteQueryAndLog(connection => this.GetDocumentTemplates(connection, projectId, attributeFilterId),
                                                                                                                                                                                nameof(IDatEngineeringReaderService.GetDocumentTemplates),
                                                                                                                                                                                GuiPresentationType.TemplateDocument);

      /// <inheritdoc cref="GetAllowedIoSignalTypes"/>
      Dictionary<Guid, String> IDatEngineeringReaderService.GetAllowedIoSignalTypes()
      {
        string query = this.fBuilder.CreateAllowedIoSignalTypes();

        using SqlConnection connection = SqlConnectionBuilder.Instance.Create();
        // ToDictionary throws if the query returns the same Guid twice. An empty result gives an
        // empty dictionary.
        return connection.Query<(Guid, String)>(query).ToDictionary(k => k.Item1, v => v.Item2);
      }

      /// <summary>
      /// Execute the fetch function with a single sql connection (without Transaction) and log with original caller info.
      /// </summary>
      /// <param name="func">Function to execute to fetch the content.</param>
      /// <param name="actionMethodName">Name of the fetch method to use for monitor.</param>
      /// <param name="guiPresentationType">Optional presentation type to use for Active data records; required for attributes.</param>
      private static List<EngineeringDto> ExecuteQueryAndLog(Func<SqlConnection, List<EngineeringDto>> func,
                                                             String actionMethodName,
                                                             GuiPresentationType? guiPresentationType = null)
      {
        var logger = new WatchLogger.Logger(InfraWatcherLayer.DLBE.Component, $"{nameof(DatEngineeringReaderService)}-{actionMethodName}");
        logger.LogStart();
        using SqlConnection connection = SqlConnectionBuilder.Instance.Create();
        // The connection stays open for every query inside func, and all the follow-up queries
        // share it. It is disposed only when this method returns, including when func throws.
        var values = func(connection);
        // LogEnd is reached only when func returns normally. If func throws, the start entry has
        // no end entry.
        logger.LogEnd();
        // The presentation type is applied only after the fetch, so it overwrites any value mapped
        // from the query. GetProducts passes none, so products keep whatever the query mapped.
        if (guiPresentationType is not null)
        {
          foreach (var value in values)
          {
            value.GuiPresentationType = guiPresentationType.Value;
          }
        }

        return values;
      }

      /// <summary>
      /// Fetch the products (using the <paramref name="connection"/>) depending the filters (<paramref name="attributeFilterId"/> or
      /// by selected at <c>Configuration</c> -Tab - so <see cref="UseConfigurableAttributes"/> should be set).
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="languageId">Language to fetch the products in.</param>
      /// <param name="attributeFilterId">Filter the products attributes.</param>
      private List<EngineeringDto> GetProducts(SqlConnection connection, int projectId, int? languageId, int? attributeFilterId)
      {
        List<EngineeringDto> productsInfo = GetFilteredProductInfo(connection, projectId, attributeFilterId);
        // When nothing is found, no path or attribute queries are run.
        if (productsInfo.IsEmpty())
        {
          return productsInfo.ToList();
        }

        // Paths are filled before attributes. The two steps touch separate properties, so this
        // order carries no data dependency.
        AddProductsAsPathProperties(connection, projectId, productsInfo);
        AddSelectedAttributesToProducts(connection, projectId, languageId, attributeFilterId, productsInfo);

        return productsInfo.ToList();
      }

      /// <summary>
      /// Fetch the products (using the <paramref name="connection"/>) depending the filters (<paramref name="projectId"/>
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the products attributes.</param>
      private List<EngineeringDto> GetFilteredProductInfo(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        var logger = new WatchLogger.Logger(InfraWatcherLayer.DLBE.Component, $"{nameof(DatEngineeringReaderService)}-{nameof(this.GetFilteredProductInfo)}-\"Select Products\"");
        logger.LogStart();
        string query = this.fBuilder.CreateSelectProjectProducts(attributeFilterId);
        // Both projectId and attributeFilterId are passed as parameters. The builder decides which
        // of them the SQL actually uses, and Dapper ignores any that the SQL does not reference.
        var products = connection.Query<EngineeringDto>(query, new { projectId, attributeFilterId }).ToList();
        logger.LogEnd();
        return products.ToList();
      }

      /// <summary>
      /// Add the attributes selected on <c>Configuration -Tab</c>.
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">ProjectId of Products.</param>
      /// <param name="languageId">Selected Language of project.</param>
      /// <param name="attributeFilterId">Attribute filter of project.</param>
      /// <param name="products">Products to attach the attributes.</param>
      private void AddSelectedAttributesToProducts(SqlConnection connection, int projectId, int? languageId, int? attributeFilterId, List<EngineeringDto> products)
      {
        var logger = new WatchLogger.Logger(InfraWatcherLayer.DLBE.Component);

        const String TextInfoSelectAttributes = $"{nameof(DatEngineeringReaderService)}-{nameof(this.AddSelectedAttributesToProducts)}-\"Select Attributes\"";
        logger.LogStart(TextInfoSelectAttributes);
        var attributeConfigResults = this.GetSelectedAttributesToProducts(connection, projectId, languageId, attributeFilterId);
        logger.LogEnd(TextInfoSelectAttributes);

        if (attributeConfigResults.IsEmpty())
        {
          // Here the start entry of the constructor-less logger gets an end entry on the early
          // return. The normal path ends only the named entries.
          logger.LogEnd();
          return;
        }

        const String TextAddAttributes = $"{nameof(DatEngineeringReaderService)}-{nameof(this.AddSelectedAttributesToProducts)}-\"Add Attributes\"";
        logger.LogStart(TextAddAttributes);
        this.AddSelectedAttributesToProducts(products, attributeConfigResults);
        logger.LogEnd(TextAddAttributes);
      }

      /// <summary>
      /// Fetch all Products (localized) and all corresponding attributes of active data records depending the (<paramref name="attributeFilterId"/>, <paramref name="languageId"/>)
      /// to build the final <c>Selected Products</c>.
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="languageId">Language to fetch the products in.</param>
      /// <param name="attributeFilterId">Filter of attributes, e.g. "Optimize attributes of Latest Design".</param>
      private List<AttributeItemSelection> GetSelectedAttributesToProducts(SqlConnection connection, int projectId, int? languageId, int? attributeFilterId)
      {
        // Products always take the filter-or-configuration query from
        // SelectQueryForAttributesByFilter, even when attributeFilterId is null. Modules switch
        // queries on attributeFilterId instead.
        string query = SelectQueryForAttributesByFilter("Product");
        // We assuming that always languageId is given, if not a query wrong result - the attributes needs localization.
        return connection.Query<AttributeItemSelection>(query, new { projectId, languageId = languageId ?? -1, attributeFilterId })?.ToList()
               ?? new List<AttributeItemSelection>();
      }

      /// <summary>
      /// Add the attributes to the given <paramref name="products"/>.
      /// </summary>
      private void AddSelectedAttributesToProducts(List<EngineeringDto> products, List<AttributeItemSelection> attributeConfigResults)
      {
        // Grouping gathers every attribute row of one product instance under a single key. Each
        // product can therefore take all of its rows in one AddRange, whatever order the query
        // returned them in.
        var attributeByProductInstances = attributeConfigResults.GroupBy(x => x.InstanceProductId)
                                                                .ToDictionary(x => x.Key, y => y);

        foreach (var product in products)
        {
          // Products without an instance product id never receive attributes, because attributes
          // are grouped only by a non-null instance id.
          if (!product.InstanceProductGlobalId.HasValue)
          {
            continue;
          }

          if (attributeByProductInstances.TryGetValue(product.InstanceProductGlobalId.Value, out var attributeByProductInstance))
          {
            // AddRange appends to SelectedAttributes. It does not replace the contents, so any
            // attributes already on the dto are kept.
            product.SelectedAttributes.AddRange(attributeByProductInstance);
          }
        }
      }

      /// <summary>
      /// Add the product paths to the given <paramref name="dtos"/> which have appropriate <see cref="EngineeringDto.ProductStructureBaseOid"/>.
      /// </summary>
      private void AddProductsAsPathProperties(SqlConnection connection, int projectId, List<EngineeringDto> dtos)
      {
        // Returns before any query when no dto carries a ProductStructureBaseOid. In that case the
        // fallback names in AddProjectProductsAsPaths are not applied either.
        if (dtos.IsEmpty(x => x.ProductStructureBaseOid.HasValue))
        {
          return;
        }

        var logger = new WatchLogger.Logger(InfraWatcherLayer.DLBE.Component);
        const String TextInfoSelectPaths = "DatEngineeringReaderService-AddProjectProductsAsPaths";

        logger.LogStart(TextInfoSelectPaths);
        var paths = this.GetProjectProductsAsPath(connection, projectId);
        logger.LogEnd(TextInfoSelectPaths);

        // When the project has no paths, the method returns before AddProjectProductsAsPaths. The
        // fallback names are then not set for any dto.
        if (paths.IsEmpty())
        {
          // This matches the unnamed LogEnd used in the product attributes step for the
          // empty-result return.
          logger.LogEnd();
          return;
        }

        const String TextInfoAddPaths = "DatEngineeringReaderService-AddProjectProductsAsPaths";
        logger.LogStart(TextInfoAddPaths);
        this.AddProjectProductsAsPaths(dtos, paths);
        logger.LogEnd(TextInfoAddPaths);
      }

      /// <summary>
      /// Add the product paths to the given <paramref name="dtos"/> which have appropriate <see cref="EngineeringDto.ProductStructureBaseOid"/>.
      /// </summary>
      private void AddProjectProductsAsPaths(List<EngineeringDto> dtos, List<ProjectProductAsPathDto> paths)
      {
        // ToDictionary throws ArgumentException if the path query returns the same
        // ProjectProductOid twice. The query must therefore yield at most one path per project
        // product.
        var pathByProjectProductId = paths.ToDictionary(x => x.ProjectProductOid);
        foreach (var dto in dtos)
        {
          if (dto.ProductStructureBaseOid.HasValue)
          {
            if (pathByProjectProductId.TryGetValue(dto.ProductStructureBaseOid.Value, out var path))
            {
              dto.FullProductNameTranslation = path.FullProductNameTranslation;
              dto.FullTagCodeDescription = path.FullTagCodeDescription;
              dto.ProductSequenceNumberAsPath = path.ProductSequenceNumberAsPath;
              continue;
            }
          }

          // In case (unexpected) of missing values, we provide a reasonable backup value.
          dto.FullProductNameTranslation = (dto.ProductNameTranslated + " " + dto.ProductNameExtra).Trim();
          dto.FullTagCodeDescription = (dto.TagCodeDescription + " " + dto.TagCodeDescriptionExtra).Trim();
        }
      }

      /// <summary>
      /// Fetch all the product paths.
      /// </summary>
      private List<ProjectProductAsPathDto> GetProjectProductsAsPath(SqlConnection connection, int projectId)
      {
        string query = this.fBuilder.CreateSelectProjectProductAsPath();
        return connection.Query<ProjectProductAsPathDto>(query, new { projectId })
                         .ToList()
                         .ToList();
      }

      /// <summary>
      /// Fetch the content (using the <paramref name="connection"/>) for <c>IO-Modules</c> depending the filters 
      /// (<paramref name="attributeFilterId"/> or by selected at <c>Configuration</c> -Tab - so <see cref="UseConfigurableAttributes"/> should be set).
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the attributes.</param>
      private List<EngineeringDto> GetIoModules(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        // The last argument is the module type name passed to the attribute queries. It has to
        // match the name used by the query builder for IO modules.
        return this.GetModules(connection, this.fBuilder.CreateSelectIoModules(attributeFilterId), projectId, attributeFilterId, "ModuleIo");
      }

      /// <summary>
      /// Fetch the content (using the <paramref name="connection"/>) for <c>DOC-Modules</c> depending the filters 
      /// (<paramref name="attributeFilterId"/> or by selected at <c>Configuration</c> -Tab - so <see cref="UseConfigurableAttributes"/> should be set).
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the attributes.</param>
      private List<EngineeringDto> GetDocumentModules(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        string query = this.fBuilder.CreateSelectDocumentModules(attributeFilterId);
        // This passes "ModuleDocument" as the module type name for the attribute queries.
        return this.GetModules(connection, query, projectId, attributeFilterId, "ModuleDocument");
      }

      /// <summary>
      /// Fetch the content (using the <paramref name="connection"/>) for <c>LOG-Modules</c> depending the filters 
      /// (<paramref name="attributeFilterId"/> or by selected at <c>Configuration</c> -Tab - so <see cref="UseConfigurableAttributes"/> should be set).
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the attributes.</param>
      private List<EngineeringDto> GetLogicalModules(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        // This passes "ModuleLogical" as the module type name for the attribute queries.
        return this.GetModules(connection, this.fBuilder.CreateSelectLogicalModules(attributeFilterId), projectId, attributeFilterId, "ModuleLogical");
      }

      /// <summary>
      /// Fetch the content (using the <paramref name="connection"/>) for <c>SCADA-Modules</c> depending the filters 
      /// (<paramref name="attributeFilterId"/> or by selected at <c>Configuration</c> -Tab - so <see cref="UseConfigurableAttributes"/> should be set).
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the attributes.</param>
      private List<EngineeringDto> GetScadaModules(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        // This passes "ModuleScada" as the module type name for the attribute queries.
        return this.GetModules(connection, this.fBuilder.CreateSelectScadaModules(attributeFilterId), projectId, attributeFilterId, "ModuleScada");
      }

      /// <summary>
      /// Fetch the content (using the <paramref name="connection"/>) for <c>ELE-Modules</c> depending the filters 
      /// (<paramref name="attributeFilterId"/> or by selected at <c>Configuration</c> -Tab - so <see cref="UseConfigurableAttributes"/> should be set).
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the attributes.</param>
      private List<EngineeringDto> GetElectricalModules(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        // This passes "ModuleElectrical" as the module type name for the attribute queries.
        return this.GetModules(connection, this.fBuilder.CreateSelectElectricalModules(attributeFilterId), projectId, attributeFilterId, "ModuleElectrical");
      }

      /// <summary>
      /// Get the attributes around the <c>Module</c> content itself.
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="query">The query of the selected Module.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the attributes.</param>
      /// <param name="moduleTable">The selected <c>Module</c> e.g. "ModuleIo".</param>
      private List<EngineeringDto> GetModules(SqlConnection connection, String query, int projectId, int? attributeFilterId, String moduleTable)
      {
        var logger = new WatchLogger.Logger(InfraWatcherLayer.DLBE.Component, $"{nameof(DatEngineeringReaderService)}-{nameof(this.GetModules)}-\"Select Modules\"");
        logger.LogStart();
        var modules = GetFilteredModules(connection, query, projectId, attributeFilterId);
        logger.LogEnd();
        // When no modules are found, no path or attribute queries are run, and the empty list is
        // returned directly.
        if (modules.IsEmpty())
        {
          return modules;
        }

        // Modules share the product path step. Any module that has no path receives the fallback
        // names built from its own name fields.
        AddProductsAsPathProperties(connection, projectId, modules);
        this.AddSelectedAttributesToModules(connection, projectId, attributeFilterId, moduleTable, modules);


        return modules.ToList();
      }

      /// <summary>
      /// The query text comes from the caller. The parameters are always projectId and
      /// attributeFilterId.
      /// </summary>
      private List<EngineeringDto> GetFilteredModules(SqlConnection connection, String query, int projectId, int? attributeFilterId)
      {
        return connection.Query<EngineeringDto>(query, new { projectId, attributeFilterId })
                         .ToList();
      }

      /// <inheritdoc cref="AddSelectedAttributesToModules(System.Collections.Generic.List{Fentavex.TypicalManager.Interface.DataLayer.EngineeringDto},System.Collections.Generic.IEnumerable{Fentavex.TypicalManager.Interface.DataLayer.AttributeItemSelection})"/>
      private void AddSelectedAttributesToModules(SqlConnection connection, int projectId, int? attributeFilterId, String moduleTable, List<EngineeringDto> modules)
      {
        var logger = new WatchLogger.Logger(InfraWatcherLayer.DLBE.Component);
        const String TextInfoSelectAttributes = $"{nameof(DatEngineeringReaderService)}-{nameof(this.GetModules)}-\"Select Attributes\"";
        logger.LogStart(TextInfoSelectAttributes);
        var results = this.GetSelectedAttributesOfModules(connection, projectId, attributeFilterId, moduleTable);
        logger.LogEnd(TextInfoSelectAttributes);

        // When no attributes are found, modules are returned without touching SelectedAttributes.
        if (results.IsEmpty())
        {
          return;
        }

        const String TextInfoAddAttributes = $"{nameof(DatEngineeringReaderService)}-{nameof(this.GetModules)}-\"Add Attributes\"";
        logger.LogStart(TextInfoAddAttributes);
        AddSelectedAttributesToModules(modules, results);
        logger.LogEnd(TextInfoAddAttributes);
      }

      /// <summary>
      /// Fetch the content for <c>ELE-Templates</c> with the attributes of each template.
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the projects attributes, if <c>null</c> the attributes are taking from selected attributes at <c>Configuration</c> -Tab.</param>
      private List<EngineeringDto> GetElectricalTemplates(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        string query = this.fBuilder.CreateSelectElectricalTemplates(attributeFilterId);
        var templates = connection.Query<EngineeringDto>(query, new { projectId, attributeFilterId }).ToList();

        // When no templates are found, the attribute query for the template kind is skipped.
        if (templates.IsEmpty())
        {
          return templates;
        }

        // The templates' attribute query receives the same attributeFilterId that was used to
        // select the templates. The two results therefore follow one filter.
        var attributes = this.GetAttributesOfElectricalTemplates(connection, projectId, attributeFilterId);
        AddSelectedAttributesToTemplates(templates, attributes);

        return templates.ToList();
      }

      /// <summary>
      /// Fetch the content for <c>SCADA-Templates</c> with the attributes of each template.
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the projects attributes, if <c>null</c> the attributes are taking from selected attributes at <c>Configuration</c> -Tab.</param>
      private List<EngineeringDto> GetScadaTemplates(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        string query = this.fBuilder.CreateSelectScadaTemplates(attributeFilterId);
        var templates = connection.Query<EngineeringDto>(query, new { projectId, attributeFilterId }).ToList();

        if (templates.IsEmpty())
        {
          return templates;
        }

        var attributes = this.GetAttributesOfScadaTemplates(connection, projectId, attributeFilterId);
        AddSelectedAttributesToTemplates(templates, attributes);

        return templates.ToList();
      }

      /// <summary>
      /// Fetch the content for <c>LOG-Templates</c> with the attributes of each template.
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the projects attributes, if <c>null</c> the attributes are taking from selected attributes at <c>Configuration</c> -Tab.</param>
      private List<EngineeringDto> GetLogicalTemplates(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        string query = this.fBuilder.CreateSelectLogicalTemplates(attributeFilterId);

        var templates = connection.Query<EngineeringDto>(query, new { projectId, attributeFilterId }).ToList();

        if (templates.IsEmpty())
        {
          return templates;
        }

        var attributes = this.GetAttributesOfLogicalTemplates(connection, projectId, attributeFilterId);
        AddSelectedAttributesToTemplates(templates, attributes);

        return templates.ToList();
      }

      /// <summary>
      /// Fetch the content for <c>DOC-Templates</c> with the attributes of each template
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the projects attributes, if <c>null</c> the attributes are taking from selected attributes at <c>Configuration</c> -Tab.</param>
      private List<EngineeringDto> GetDocumentTemplates(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        string query = this.fBuilder.CreateSelectDocumentTemplates(attributeFilterId);

        var templates = connection.Query<EngineeringDto>(query, new { projectId, attributeFilterId }).ToList();

        if (templates.IsEmpty())
        {
          return templates;
        }

        var attributes = this.GetAttributesOfDocumentTemplates(connection, projectId, attributeFilterId);
        AddSelectedAttributesToTemplates(templates, attributes);

        return templates;
      }

      /// <summary>
      /// Get the modules attributes without module.
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the attributes, if <c>null</c> the attributes are taking from selected attributes at <c>Configuration</c> -Tab.</param>
      private List<AttributeItemSelection> GetSelectedAttributesOfModules(SqlConnection connection, int projectId, int? attributeFilterId, String moduleTypeName)
      {
        string query;

        // With a filter, the attribute selection or module selection query is chosen through
        // UseConfigurableAttributes. Without a filter, the attributes selected for the module type
        // are read.
        if (attributeFilterId is not null)
        {
          query = this.SelectQueryForAttributesByFilter(moduleTypeName);
        }
        else
        {
          query = this.fBuilder.CreateSelectSelectedAttributesOfModule(moduleTypeName);
        }

        return GetSelectedAttributesOf<AttributeItemSelection>(connection, query, projectId, attributeFilterId);
      }

      private String SelectQueryForAttributesByFilter(String moduleTypeName)
      {
        // UseConfigurableAttributes is read at call time. Changing it between calls switches which
        // query later product and module reads use.
        if (this.UseConfigurableAttributes)
        {
          return this.fBuilder.CreateSelectAttributesByAttributeSelection(moduleTypeName);
        }

        return this.fBuilder.CreateSelectAttributesByModuleSelection(moduleTypeName);
      }

      /// <summary>
      /// Get the attributes for <c>ELE-Templates</c>.
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the attributes, if <c>null</c> the attributes are taking from selected attributes at <c>Configuration</c> -Tab.</param>
      private List<EngineeringDto.SelectedTemplateAttributeDto> GetAttributesOfElectricalTemplates(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        string query = this.fBuilder.CreateSelectTemplateElectricalAttributes(attributeFilterId);

        return GetSelectedAttributesOf<EngineeringDto.SelectedTemplateAttributeDto>(connection, query, projectId, attributeFilterId);
      }

      /// <summary>
      /// Get the attributes for <c>SCADA-Templates</c>.
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the attributes, if <c>null</c> the attributes are taking from selected attributes at <c>Configuration</c> -Tab.</param>
      private List<EngineeringDto.SelectedTemplateAttributeDto> GetAttributesOfScadaTemplates(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        string query = this.fBuilder.CreateSelectTemplateScadaAttributes(attributeFilterId);

        return GetSelectedAttributesOf<EngineeringDto.SelectedTemplateAttributeDto>(connection, query, projectId, attributeFilterId);
      }

      /// <summary>
      /// Get the attributes for <c>LOG-Templates</c>.
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the attributes, if <c>null</c> the attributes are taking from selected attributes at <c>Configuration</c> -Tab.</param>
      private List<EngineeringDto.SelectedTemplateAttributeDto> GetAttributesOfLogicalTemplates(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        string query = this.fBuilder.CreateSelectTemplateLogicalAttributes(attributeFilterId);

        return GetSelectedAttributesOf<EngineeringDto.SelectedTemplateAttributeDto>(connection, query, projectId, attributeFilterId);
      }

      /// <summary>
      /// Get the attributes for <c>DOC-Templates</c>.
      /// </summary>
      /// <param name="connection">SqlConnection to be used to fetch.</param>
      /// <param name="projectId">Seek the products of a project.</param>
      /// <param name="attributeFilterId">Filter the attributes, if <c>null</c> the attributes are taking from selected attributes at <c>Configuration</c> -Tab.</param>
      private List<EngineeringDto.SelectedTemplateAttributeDto> GetAttributesOfDocumentTemplates(SqlConnection connection, int projectId, int? attributeFilterId)
      {
        string query = this.fBuilder.CreateSelectTemplateDocumentAttributes(attributeFilterId);

        return GetSelectedAttributesOf<EngineeringDto.SelectedTemplateAttributeDto>(connection, query, projectId, attributeFilterId);
      }

      private static List<T> GetSelectedAttributesOf<T>(SqlConnection connection, String query, int projectId, int? attributeFilterId)
      {
        // The null-coalescing means callers always get a list, which may be empty, and never null.
        return connection.Query<T>(query, new { projectId, attributeFilterId })?.ToList()
               ?? new List<T>(0);
      }

      /// <summary>
      /// Map the attributes to modules.
      /// </summary>
      private static void AddSelectedAttributesToModules(List<EngineeringDto> modules, IEnumerable<AttributeItemSelection> results)
      {
        // Attributes are keyed by the concatenated text of the instance product id and the module
        // id, with no separator between them. The module side uses the same concatenation, so the
        // two keys must keep the same format and order. Two different id pairs can form the same
        // text. An example is ids 1 and 23 against ids 12 and 3, which both give "123". In that
        // case the two pairs share one group.
        var attributesByModuleInstanceAndModuleId = results.GroupBy(x => $"{x.InstanceProductId}{x.ProductModuleId}")
                                                           .ToDictionary(x => x.Key, y => y);

        foreach (var module in modules)
        {
          // A null InstanceProductGlobalId or ModuleGlobalId interpolates as empty text. Such a
          // module can still match a group whose ids format to the same remaining text.
          if (attributesByModuleInstanceAndModuleId.TryGetValue($"{module.InstanceProductGlobalId}{module.ModuleGlobalId}", out var attributesByModule))
          {
            module.SelectedAttributes.AddRange(attributesByModule);
          }
        }
      }

      /// <summary>
      /// Map the attributes to templates.
      /// </summary>
      /// <param name="templates">Given templates to be completed with attributes.</param>
      /// <param name="results">Results of attribute of given templates.</param>
      private static void AddSelectedAttributesToTemplates(List<EngineeringDto> templates, IEnumerable<EngineeringDto.SelectedTemplateAttributeDto> results)
      {
        // Attribute rows are grouped by TemplateOid, so all rows for one template end up together.
        // Templates that have no rows keep their SelectedTemplateAttributes unchanged.
        var attributesByTemplate = results.GroupBy(x => x.TemplateOid)
                                          .ToDictionary(x => x.Key, y => y);

        foreach (var template in templates)
        {
          if (attributesByTemplate.TryGetValue(template.TemplateOid, out var attributeByTemplate))
          {
            template.SelectedTemplateAttributes.AddRange(attributeByTemplate);
          }
        }
      }

      #endregion
    }
}
