#region Using Directives

using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#endregion

#region Assembly Attributes

[assembly: AssemblyProduct("http://www.sample-vendor.example - Cloud Toolkit 0.5.0")]
[assembly: AssemblyCopyright("Copyright © 2008 Sample Vendor")]
[assembly: AssemblyTrademark("Sample Vendor // http://www.sample-vendor.example")]
[assembly: AssemblyVersion("0.5.0.0")]
[assembly: AssemblyFileVersion("0.5.0.0")]
[assembly: ComVisible(false)]
[assembly: CLSCompliant(true)]

#endregion	
