/*
 * Carries a library product for an action event; the product is read-only once the args are
 * constructed.
 */
using BusinessObject = Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using System;

namespace Fentavex.TypicalManager.Client.Events
{
    public class LibraryProductActionEventArgs : EventArgs
    {
        public LibraryProductActionEventArgs(BusinessObject.LibraryProduct libraryProduct)
        {
            LibraryProduct = libraryProduct;
        }

        public BusinessObject.LibraryProduct LibraryProduct { get; }
    }
}
