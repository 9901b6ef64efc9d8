/*
 * Five static hashtables, shared process-wide by any code in the assembly.
 */
using System.Collections;

internal class LookupTables
{
    /// <summary>
    /// None is created here, so each table stays null until assigned, and calling a member on it
    /// before then throws NullReferenceException.
    /// </summary>
    internal static System.Collections.Hashtable Table1;
    internal static System.Collections.Hashtable Table2;
    internal static System.Collections.Hashtable Table3;
    internal static System.Collections.Hashtable Table4;
    internal static System.Collections.Hashtable Table5;
}
