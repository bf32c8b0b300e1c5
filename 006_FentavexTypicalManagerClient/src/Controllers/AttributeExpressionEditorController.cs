namespace Fentavex.TypicalManager.Client.Controllers
{
	using Fentavex.TypicalManager.Client.Interfaces;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
	using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
	using System;
	using Fentavex.TypicalManager.Client.Components.ExpressionEditor;
	
	#region << Class AttributeExpressionEditorController >>

	/// <summary>
	/// Controller to compute Attribute expressions using the AttributeExpressionEditor.
	/// </summary>
	internal class AttributeExpressionEditorController : CustomExpressionEditorController, IAttributeExpressionEditorController
	{
		#region << Fields >>

		private readonly IAttributeService fAttributeService;

		private Lazy<ICompanyStandardService> CompanyStandardService { get; }
		#endregion

		#region << Constructors >>

		/// <summary>
		/// Instantiates a new instance of the <see cref="AttributeExpressionEditorController"/> type with the specified services.
		/// </summary>
		/// <param name="attributeService">Needed to compute the attributes and their values.</param>
		/// <param name="companyStandardService">Needed to load Company Standards.</param>
		/// <exception cref="ArgumentNullException">attributeService <c>null</c></exception>
		public AttributeExpressionEditorController(IAttributeService attributeService, Lazy<ICompanyStandardService> companyStandardService) 
		{
			// Both services are required, so a missing binding fails here at construction rather
			// than later when the editor opens.
			attributeService.CheckForNull("IAttributeService");
			companyStandardService.CheckForNull("ICompanyStandardService");
			
			fAttributeService = attributeService;
			CompanyStandardService = companyStandardService;
		}

		#endregion

		#region << IAttributeExpressionEditorController Members >>

		/// <summary>
		/// Gets the Attribute Expression editor view parameterized with an attribute.
		/// </summary>
		/// <param name="attribute">The attribute for which expression editor must be shown.</param>
		/// <returns>AttributeExpressionEditorView instance otherwise null.</returns>
		AttributeExpressionEditorView IAttributeExpressionEditorController.GetExpressionEditorView(IAttributeDefinitionBase attribute)
		{
			// A null attribute gives null instead of throwing, so callers must handle a null view.
			if (attribute == null)
			{
				return null;
			}
			// The candidate attributes are looked up relative to the given attribute, unlike the
			// DTO overload, which has no attribute to relate to.
			var attributes = fAttributeService.GetAttributesByObject(attribute);
			// The view gets a DTO with a copy of the attribute's values rather than the attribute
			// object itself.
			var attributeDto = GetAttributeFormInfoValuesDto(attribute);

			return new AttributeExpressionEditorView(
				CreateExpressionEditorControl(), 
				attributeDto, 
				attributes, 
				attribute.GetOwner(),
				CompanyStandardService);
		}

		AttributeExpressionEditorView IAttributeExpressionEditorController.GetExpressionEditorView(IAttributeFormInfoValuesDto attributeValues, ILinkedOwner owner)
		{
			if (attributeValues == null)
			{
				return null;
			}

			// With only a DTO and an owner there is no attribute to look up from, so the general
			// attribute list is loaded instead.
			var attributes = fAttributeService.GetAttributes(false);
			return new AttributeExpressionEditorView(CreateExpressionEditorControl(), attributeValues, attributes, owner, CompanyStandardService);
		}

		/// <summary>
		/// Only these eight properties reach the editor, so any other attribute property has to be
		/// added here before the view can use it.
		/// </summary>
		private IAttributeFormInfoValuesDto GetAttributeFormInfoValuesDto(IAttributeDefinitionBase attribute)
		{
			var dto = new DataTransferObjects.AttributeFormInfoValuesDto
			{
				ReadOnly = attribute.ReadOnly,
				CadFieldName = attribute.CadFieldName,
				Description = attribute.Description,
				Enabled = attribute.Enabled,
				GroupName = attribute.Group,
				Name = attribute.Name,
				IsRoot = attribute.IsRoot,
				Expression = attribute.Expression
			};

			return dto;
		}

		#endregion
	}

	#endregion
}
