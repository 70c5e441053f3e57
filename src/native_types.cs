// The program's own native records that the module (Module1*.cs) reads and writes through byte
// offsets, at their 32-bit sizes.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 1044)] internal struct tTemplate { }
[StructLayout(LayoutKind.Sequential, Size = 1328)] internal struct tParts { }
[StructLayout(LayoutKind.Sequential, Size = 540)] internal struct tImage { }
[StructLayout(LayoutKind.Sequential, Size = 544)] internal struct DataIndex { }
[StructLayout(LayoutKind.Sequential, Size = 12276)] internal struct CAssetData { }
[StructLayout(LayoutKind.Sequential, Size = 1484)] internal struct CPartsData { }
[StructLayout(LayoutKind.Sequential, Size = 11160)] internal struct CTemplateData { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDataIndex { }
internal struct CDataExporter { }
