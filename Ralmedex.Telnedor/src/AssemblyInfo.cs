using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

//
// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
//
[assembly: AssemblyTitle("Ralmedex.Telnedor.ObjectModel")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("Renrinor")]
[assembly: AssemblyProduct("Ralmedex.Telnedor.ObjectModel")]
[assembly: AssemblyCopyright("Copyright © Renrinor 2016")]
[assembly: AssemblyTrademark("")]
[assembly: CLSCompliant(true)]
[assembly: ComVisible(false)]  // Remove if intending to use COM
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCulture("")]
[assembly: Guid("3552a198-982f-4b33-be5d-a93d6a5be88e")]
[assembly: AssemblyVersion("2.1.1.450")]
[assembly: AssemblyDelaySign(false)]
[assembly: AssemblyKeyFile("")]
