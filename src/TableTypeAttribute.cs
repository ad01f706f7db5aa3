/*
 * Declares a parameterless, memberless attribute class that carries no data.
 */
using System;
using System.Runtime.InteropServices;

namespace Dorlevel.EFatura.DataObjects
{
    [ComVisible(false)]
    public class TableTypeAttribute : Attribute
    {
        public TableTypeAttribute()
        {
        }
    }
}
