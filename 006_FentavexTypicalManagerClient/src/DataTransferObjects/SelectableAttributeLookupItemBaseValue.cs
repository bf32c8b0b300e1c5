/*
 * Abstract base for a lookup item that can be selected and allowed, leaving its description,
 * value, identity and removal to derived classes. The two flags are kept coupled: selecting an
 * item also allows it, disallowing it clears the selection, and an item used as configuration
 * always reads as selected.
 */
using System;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.DataTransferObjects
    {
    public abstract class SelectableAttributeLookupItemBaseValue : ISelectableAttributeLookupItemBaseValue, IRemovable
        {
        private bool fIsSelected;
        private bool fIsAllowed;
        public abstract String Description { get; set; }
        public abstract object Value { get; set; }
        public abstract bool IsDeleted { get; }
        public abstract Guid GlobalId { get; }
        public abstract int SequenceNumber { get; }
        public abstract IAttributeLookUpItemValue AttributeLookUpItemValue { get; set; }

        public abstract void Remove ();
        public abstract string ValidateRemove ();

        /// <summary>
        /// Order matters here: new(true, false, false) first selects, which sets fIsAllowed to
        /// true, then IsAllowed = false clears both flags, so the item ends unselected and not
        /// allowed.
        /// </summary>
        protected SelectableAttributeLookupItemBaseValue (bool isSelected, bool isUsedAsConfiguration, bool isAllowed)
            {
            IsSelected = isSelected;
            IsUsedAsConfiguration = isUsedAsConfiguration;
            IsAllowed = isAllowed;
            }

        public bool IsSelected
            {
            // IsUsedAsConfiguration overrides fIsSelected, so assigning false to such an item
            // clears the field but the getter still returns true.
            get => IsUsedAsConfiguration || fIsSelected;
            set
                {
                if (IsSelected != value)
                    {
                    fIsSelected = value;
        }

                if (value)
                    {
                    fIsAllowed = true;
                    }
        }
    }
        public bool IsAllowed
            {
            get => fIsAllowed;
            set
                {
                if (IsAllowed == value) { return; }
                fIsAllowed = value;
                if (!value)
                    {
                    fIsSelected = false;
                    }
                }
    }
        public bool IsUsedAsConfiguration { get; set; }
        }
    }
