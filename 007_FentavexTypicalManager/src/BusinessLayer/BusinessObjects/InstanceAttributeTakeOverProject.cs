/*
 * Connects project take-over attributes to the project of the instance product they belong to. The
 * value path checks each step from InstanceProduct to Project, lets the project resolve the value
 * for this attribute, and turns any gap into an empty string. The ProjectAttribute property
 * instead returns the project's attribute with the same definition id, or null when there is no
 * instance product.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal sealed class InstanceAttributeTakeOverProject : InstanceAttributeTakeOver<AttributeTakeOverProject>,
        IAttributeTakeOverProject
    {
        internal InstanceAttributeTakeOverProject(AttributeTakeOverProject definition, InstanceProduct instanceProduct) : base(definition, instanceProduct)
        {
        }

        IAttributeBase IAttributeTakeOverProject.ProjectAttribute
        {
            get
            {
                InstanceProduct abstractBusinessObject = InstanceProduct;
                if (abstractBusinessObject == null)
                {
                    return null;
                }

                return abstractBusinessObject.Project.GetAttribute(AttributeDefinitionId);
            }
        }

        /// <summary>
        /// The owner argument is not consulted, because the project is always reached through
        /// InstanceProduct.
        /// </summary>
        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            InstanceProduct abstractBusinessObject = InstanceProduct;
            object value;
            if (abstractBusinessObject == null)
            {
                value = null;
            }
            else
            {
                Project project = abstractBusinessObject.Project;
                if (project == null)
                {
                    value = null;
                }
                else
                {
                    value = project.GetOriginalTakeOverValue(this);
                }
            }

            // A null returned by the project is replaced as well, so this override never returns
            // null.
            if (value == null)
            {
                value = string.Empty;
            }

            return value;
        }
    }
}
