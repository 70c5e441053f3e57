// Stand-ins for the outside libraries' types that the native module (src/Module1*.cs) names:
// tinytoml, the DXArchive archiver, the C runtime and D3DX. Opaque native structs of the 32-bit
// sizes that the module's offsets imply; enums where the module uses their members.
using System.Runtime.InteropServices;

namespace toml
{
  [StructLayout(LayoutKind.Sequential, Size = 16)]
  internal struct Value
  {
    internal enum Type { NULL_TYPE, BOOL_TYPE, INT_TYPE, DOUBLE_TYPE, STRING_TYPE, TIME_TYPE, ARRAY_TYPE, TABLE_TYPE }
    internal struct IntAccess { }
    internal struct DoubleAccess { }
    internal struct StringAccess { }
    internal struct ArrayAccess { }
    internal struct TableAccess { }
  }

  namespace @internal
  {
    internal enum TokenType { ERROR, END_OF_FILE, END_OF_LINE }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Lexer { }
    [StructLayout(LayoutKind.Sequential, Size = 56)] internal struct Token { }
    [StructLayout(LayoutKind.Sequential, Size = 88)] internal struct Parser { }
  }

  internal struct KeyCharPredicate { }
}

[StructLayout(LayoutKind.Sequential, Size = 256)] internal struct NameBuffer { }

[StructLayout(LayoutKind.Sequential, Size = 120)]
internal struct DXArchive
{
  internal enum DATE_RESULT { DATE_RESULT_LEFTNEW, DATE_RESULT_RIGHTNEW, DATE_RESULT_DRAW }
}
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct DXArchiveFile { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagDARC_HEAD { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct tagDARC_FILEHEAD { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct tagDARC_FILETIME { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct tagDARC_DIRECTORY { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagFILE_INFO { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct tm { }
internal struct _iobuf { }
[StructLayout(LayoutKind.Sequential, Size = 2)] internal struct D3DXFLOAT16 { }
