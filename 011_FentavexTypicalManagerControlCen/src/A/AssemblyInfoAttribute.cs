/*
 * Declares an attribute whose constructor takes one string and keeps nothing from it.
 */
using System;

namespace A
{
    class AssemblyInfoAttribute : System.Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
