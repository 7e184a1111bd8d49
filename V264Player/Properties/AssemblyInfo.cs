using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("V264Player.Tests")]
[assembly: System.Reflection.AssemblyProduct("V264Player")]
[assembly: System.Reflection.AssemblyCompany("Melledor")]
[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]
[assembly: System.Runtime.InteropServices.Guid("5d0f6f5e-2b7a-4c3e-9a57-0c1f2d7e8b64")]
