// Stand-in for the C++ standard library types that the native module (src/Module1*.cs) names:
// opaque native structs of the 32-bit sizes that the module's offsets imply. The module reads
// and writes them only through byte offsets, so no field is declared.
using System.Runtime.InteropServices;

namespace std
{
  internal struct _Any_tag { }
  internal struct _Container_base0 { }
  internal struct _Iterator_base0 { }
  internal struct _Nil { }
  internal struct _One_then_variadic_args_t { }
  internal struct _Really_trivial_ptr_iterator_tag { }
  internal struct _Trivially_copyable_ptr_iterator_tag { }
  internal struct _Zero_then_variadic_args_t { }
  internal struct FalseType { }
  internal struct TrueType { }
  internal struct EmptyBase { }
  internal struct EmptyTag { }
  internal struct ImageAllocator { }
  internal struct TemplateAllocator { }
  internal struct PartsAllocator { }
  internal struct ImageAllocTraits { }
  internal struct TemplateAllocTraits { }
  internal struct PartsAllocTraits { }
  internal struct ValueAllocator { }
  internal struct ValueAllocTraits { }
  internal struct DataIndexAllocator { }
  internal struct DataIndexAllocTraits { }
  internal struct ByteAllocator { }
  internal struct ByteAllocTraits { }
  internal struct CharAllocator { }
  internal struct CharAllocTraits { }
  internal struct KeyLess { }
  internal struct NodeAllocator { }
  internal struct NodeAllocTraits { }
  internal struct InputStream { }
  internal struct Ios { }
  internal struct locale { }
  internal struct codecvt_base { }
  internal struct Codecvt { }
  /// <summary>
  /// Unlike the C++ library types, which have members, constructors and destructors, these carry
  /// only a size: a new value is all zero bytes, and nothing is built or freed when one is created
  /// or dropped.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Container_base12 { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct PartsConstIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct PartsIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct TemplateConstIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct TemplateIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct DataIndexConstIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct DataIndexIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ByteStringIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ByteStringConstIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CharStringConstIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CharStringIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct TreeUncheckedIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct MapIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct MapConstIterator { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Iterator_base12 { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ValueTable { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TreeCompressedPair { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TreeVal { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TreeKeyPair { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TreePair { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct exception_ptr { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ImageVector { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct TemplateVector { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct PartsVector { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ValueVector { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct DataIndexVector { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ImageStorage { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct TemplateStorage { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct PartsStorage { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ValueVectorAlloc { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct DataIndexStorage { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ImagePair { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct TemplatePair { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct PartsPair { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ValueVectorPair { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct DataIndexPair { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ImageWrappedAllocator { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct TemplateWrappedAllocator { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct PartsWrappedAllocator { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ValueStorage { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct DataIndexVectorBase { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ByteString { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CharString { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ByteStringValue { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ByteStringData { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CharStringData { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CharStringValue { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct FilePosition { }
  [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct KeyValuePair { }
  [StructLayout(LayoutKind.Sequential, Size = 56)] internal struct TreeNode { }
  [StructLayout(LayoutKind.Sequential, Size = 56)] internal struct StreamBuffer { }
  [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct StringStreamBuffer { }
  [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct ios_base { }
  [StructLayout(LayoutKind.Sequential, Size = 176)] internal struct OutputFileStream { }
  [StructLayout(LayoutKind.Sequential, Size = 176)] internal struct FileStream { }
  [StructLayout(LayoutKind.Sequential, Size = 168)] internal struct StringStream { }
  [StructLayout(LayoutKind.Sequential, Size = 184)] internal struct InputFileStream { }
  // vector<toml::Value>::const_iterator, passed by value
  internal struct ValueConstIterator { internal int _Ptr; }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ByteStringStorage { [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _Bxty { } }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CharStringStorage { [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _Bxty { } }
  [StructLayout(LayoutKind.Sequential, Size = 88)] internal struct FileBuffer { internal enum _Initfl { _Newfl, _Openfl, _Closefl } }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Tree { internal struct _Copy_tag { } }
  namespace chrono
  {
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TimePoint { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Duration { }
  }
}
