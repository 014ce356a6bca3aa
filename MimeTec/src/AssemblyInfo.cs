using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The following GUID is for the ID of the typelib if this project is exposed to COM.
[assembly: Guid("A54A26AC-176D-4740-BB29-55C3205CDA2C")]
