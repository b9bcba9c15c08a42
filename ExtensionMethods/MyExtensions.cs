using System;
using System.Data;

namespace ExtensionMethods
{
    /// <summary>Extension methods the site's markup calls (the server log's table aligns numeric columns to the right).</summary>
    public static class MyExtensions
    {
        public static bool IsNumeric(this DataColumn column)
        {
            switch (Type.GetTypeCode(column.DataType))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32: case TypeCode.UInt32:
                case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
