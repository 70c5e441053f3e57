// Replacement for the C++ standard library members that the native module (src/Module1*.cs)
// calls and that were never part of it: string and wstring growth, the template and value
// vectors' copy, move and reserve, the map<string, toml::Value> node routines, and the
// streambuf accessors. They keep the module's 32-bit layouts: pointers in 4-byte slots.
// The fstream, filebuf and locale members (DestroyOutputFileStream, DestroyInputFileStream,
// DestroyFileStream, DestroyStringStream, UseCodecvtFacet, FileBufInit, FileBufferOpen, DestroyIos,
// StreamPeek, StreamGet) are plain stand-ins: no file is opened through them and an input stream
// reads as empty.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
  /// <summary>
  /// Throws a managed OutOfMemoryException, whereas the C++ library reports a failed allocation
  /// with std::bad_alloc.
  /// </summary>
  internal static void ThrowBadAlloc() => throw new OutOfMemoryException();

  // ---- basic_string<char> (std.ByteString) and basic_string<wchar_t> (std.CharString): text inline at +0 while
  // the capacity at +20 is below 16 bytes' worth, else a heap pointer at +0; length at +16.

  internal static unsafe byte* StringData(void* self, int unit) => *(uint*) ((byte*) self + 20) * unit >= 16 ? (byte*) *(int*) self : (byte*) self;

  internal static unsafe byte[] StringBytes(void* self, int unit)
  {
    byte[] data = new byte[*(uint*) ((byte*) self + 16) * unit];
    Marshal.Copy((IntPtr) StringData(self, unit), data, 0, data.Length);
    return data;
  }

  /// <summary>
  /// Replaces the text, freeing a heap buffer the string held.
  /// </summary>
  internal static unsafe void StringStore(void* self, byte[] data, int unit)
  {
    if (*(uint*) ((byte*) self + 20) * unit >= 16)
      free((void*) *(int*) self);
    uint length = (uint) (data.Length / unit);
    uint capacity = (uint) (16 / unit - 1);
    byte* text = (byte*) self;
    if (length > capacity)
    {
      // Capacity becomes exactly the new length, leaving no spare room, so every append that
      // outgrows it reallocates; the library's string reserves extra room as it grows.
      capacity = length;
      text = (byte*) @new((length + 1) * (uint) unit);
      *(int*) self = (int) text;
    }
    Marshal.Copy(data, 0, (IntPtr) text, data.Length);
    for (int i = 0; i < unit; i++)
      text[data.Length + i] = 0;
    *(uint*) ((byte*) self + 16) = length;
    *(uint*) ((byte*) self + 20) = capacity;
  }

  internal static unsafe byte[] Slice(byte[] data, uint _Off, uint _Count, int unit)
  {
    uint length = (uint) data.Length / (uint) unit;
    // An offset past the end throws ArgumentOutOfRangeException here, where the library throws
    // std::out_of_range; a count that runs past the end is cut to the remaining length, as in the
    // library.
    if (_Off > length)
      throw new ArgumentOutOfRangeException(nameof(_Off));
    byte[] part = new byte[Math.Min(_Count, length - _Off) * unit];
    Array.Copy(data, _Off * unit, part, 0, part.Length);
    return part;
  }

  internal static unsafe byte[] Join(byte[] head, byte[] tail)
  {
    byte[] data = new byte[head.Length + tail.Length];
    head.CopyTo(data, 0);
    tail.CopyTo(data, head.Length);
    return data;
  }

  internal static unsafe byte[] Bytes(void* _Ptr, uint _Count, int unit)
  {
    byte[] data = new byte[_Count * unit];
    Marshal.Copy((IntPtr) _Ptr, data, 0, data.Length);
    return data;
  }

  internal static unsafe std.ByteString* ConstructString(std.ByteString* _This, sbyte* _Ptr)
  {
    *(uint*) ((byte*) _This + 20) = 15U;
    StringStore(_This, Bytes(_Ptr, StringLength(_Ptr), 1), 1);
    return _This;
  }

  internal static unsafe std.ByteString* StringAppend(std.ByteString* _This, sbyte* _Ptr, uint _Count)
  {
    StringStore(_This, Join(StringBytes(_This, 1), Bytes(_Ptr, _Count, 1)), 1);
    return _This;
  }

  internal static unsafe std.ByteString* StringAppend(std.ByteString* _This, std.ByteString* _Right, uint _Roff, uint _Count)
  {
    StringStore(_This, Join(StringBytes(_This, 1), Slice(StringBytes(_Right, 1), _Roff, _Count, 1)), 1);
    return _This;
  }

  internal static unsafe std.ByteString* StringAppend(std.ByteString* _This, uint _Count, sbyte _Ch)
  {
    byte[] fill = new byte[_Count];
    for (int i = 0; i < fill.Length; i++)
      fill[i] = (byte) _Ch;
    StringStore(_This, Join(StringBytes(_This, 1), fill), 1);
    return _This;
  }

  internal static unsafe std.ByteString* StringAssign(std.ByteString* _This, std.ByteString* _Right, uint _Roff, uint _Count)
  {
    StringStore(_This, Slice(StringBytes(_Right, 1), _Roff, _Count, 1), 1);
    return _This;
  }

  /// <summary>
  /// _Tidy: when built, keeps the first _Newsize characters and gives the heap buffer back.
  /// </summary>
  internal static unsafe void StringTidy(std.ByteString* _This, bool _Built, uint _Newsize) => Tidy(_This, _Built, _Newsize, 1);

  internal static unsafe void StringTidy(std.CharString* self, bool _Built, uint _Newsize) => Tidy(self, _Built, _Newsize, 2);

  internal static unsafe void Tidy(void* self, bool _Built, uint _Newsize, int unit)
  {
    byte[] kept = _Built ? Slice(StringBytes(self, unit), 0, _Newsize, unit) : new byte[0];
    if (!_Built)
      *(uint*) ((byte*) self + 20) = 0;
    StringStore(self, kept, unit);
  }

  /// <summary>
  /// _Assign_rv: takes _Right's text and leaves _Right empty.
  /// </summary>
  internal static unsafe void StringAssignRvalue(std.ByteString* _This, std.ByteString* _Right)
  {
    memmove(_This, _Right, 24U);
    *(uint*) ((byte*) _Right + 16) = 0;
    *(uint*) ((byte*) _Right + 20) = 15U;
    *(byte*) _Right = 0;
  }

  internal static unsafe std.CharString* StringAssign(std.CharString* self, char* _Ptr, uint _Count)
  {
    StringStore(self, Bytes(_Ptr, _Count, 2), 2);
    return self;
  }

  internal static unsafe std.CharString* StringAppend(std.CharString* self, char* _Ptr, uint _Count)
  {
    StringStore(self, Join(StringBytes(self, 2), Bytes(_Ptr, _Count, 2)), 2);
    return self;
  }

  // ---- vector<tTemplate> (1044-byte records, vector<tParts> of 1328-byte records at +1032)

  internal static unsafe tTemplate* CopyConstructTemplate(tTemplate* self, tTemplate* _Right)
  {
    memmove(self, _Right, 1032U);
    int* parts = (int*) ((byte*) self + 1032);
    int* source = (int*) ((byte*) _Right + 1032);
    uint count = (uint) (source[1] - source[0]) / 1328U;
    parts[0] = (int) AllocateBlock(count, 1328U, true);
    if (count != 0U)
      memmove((void*) parts[0], (void*) source[0], count * 1328U);
    parts[1] = parts[0] + (int) (count * 1328U);
    parts[2] = parts[1];
    return self;
  }

  internal static unsafe tTemplate* MoveConstructTemplate(tTemplate* self, tTemplate* _Right)
  {
    memmove(self, _Right, 1032U);
    ConstructPartsVectorMove((std.PartsVector*) ((byte*) self + 1032), (std.PartsVector*) ((byte*) _Right + 1032));
    return self;
  }

  internal static unsafe tTemplate* UninitializedMoveTemplates(tTemplate* _First, tTemplate* _Last, tTemplate* _Dest, std.TemplateAllocator* _Al)
  {
    for (; _First != _Last; _First = (tTemplate*) ((byte*) _First + 1044))
    {
      MoveConstructTemplate(_Dest, _First);
      _Dest = (tTemplate*) ((byte*) _Dest + 1044);
    }
    return _Dest;
  }

  /// <summary>
  /// _Reserve: makes room for _Count more templates, moving them to a larger block.
  /// </summary>
  internal static unsafe void ReserveTemplates(std.TemplateVector* self, uint _Count)
  {
    if (TemplateUnusedCapacity(self) >= _Count)
      return;
    int* slots = (int*) self;
    uint size = (uint) (slots[1] - slots[0]) / 1044U;
    uint capacity = TemplateGrowTo(self, size + _Count);
    tTemplate* storage = AllocateTemplates((std.TemplateAllocator*) self, capacity);
    TemplateVectorMoveRange(self, (tTemplate*) slots[0], (tTemplate*) slots[1], storage);
    if (slots[0] != 0)
    {
      DestroyTemplateRange(self, (tTemplate*) slots[0], (tTemplate*) slots[1]);
      DeallocateTemplates((std.TemplateAllocator*) self, (tTemplate*) slots[0], (uint) (slots[2] - slots[0]) / 1044U);
    }
    slots[0] = (int) storage;
    slots[1] = (int) storage + (int) (size * 1044U);
    slots[2] = (int) storage + (int) (capacity * 1044U);
  }

  // ---- vector<toml::Value> (16-byte values)

  internal static unsafe void ReserveValues(std.ValueVector* _This, uint _Count)
  {
    int* slots = (int*) _This;
    uint size = (uint) (slots[1] - slots[0]) >> 4;
    uint capacity = (uint) (slots[2] - slots[0]) >> 4;
    if (capacity - size >= _Count)
      return;
    uint grown = Math.Max(capacity + capacity / 2U, size + _Count);
    byte* storage = (byte*) AllocateBlock(grown, 16U, true);
    for (uint i = 0; i < size; i++)
      MoveConstructValue((toml.Value*) (storage + i * 16U), (toml.Value*) (slots[0] + (int) (i * 16U)));
    TidyValueVector(_This);
    slots[0] = (int) storage;
    slots[1] = (int) storage + (int) (size * 16U);
    slots[2] = (int) storage + (int) (grown * 16U);
  }

  internal static unsafe toml.Value* UninitializedCopyValues(std.ValueConstIterator _First, std.ValueConstIterator _Last, toml.Value* _Dest, std.ValueAllocator* _Al)
  {
    for (int p = _First._Ptr; p != _Last._Ptr; p += 16)
    {
      CopyConstructValue(_Dest, (toml.Value*) p);
      _Dest = (toml.Value*) ((byte*) _Dest + 16);
    }
    return _Dest;
  }

  // ---- map<string, toml::Value>: head pointer +0 and size +4; 56-byte nodes: left 0, parent 4,
  // right 8, color 12 (1 black), isnil 13, key string 16, value 40.

  internal static unsafe std.TreeNode* TreeBuyHeadNode(std.TreeCompressedPair* self)
  {
    int* node = (int*) @new(56U);
    node[0] = node[1] = node[2] = (int) node;
    ((byte*) node)[12] = 1;
    ((byte*) node)[13] = 1;
    return (std.TreeNode*) node;
  }

  internal static unsafe std.MapConstIterator* TreeConstIteratorIncrement(std.MapConstIterator* self)
  {
    byte* node = (byte*) *(int*) self;
    if (node[13] != 0)
      return self;
    byte* right = (byte*) *(int*) (node + 8);
    if (right[13] == 0)
    {
      node = right;
      while (((byte*) *(int*) node)[13] == 0)
        node = (byte*) *(int*) node;
    }
    else
    {
      byte* parent;
      while ((parent = (byte*) *(int*) (node + 4))[13] == 0 && node == (byte*) *(int*) (parent + 8))
        node = parent;
      node = parent;
    }
    *(int*) self = (int) node;
    return self;
  }

  internal static unsafe std.TreeNode* TreeBuyNode(std.TreeCompressedPair* self, std.KeyValuePair* _Val)
  {
    int* node = (int*) @new(56U);
    node[0] = node[1] = node[2] = *(int*) self;
    ((byte*) node)[12] = 0;
    ((byte*) node)[13] = 0;
    ConstructPairCopy((std.KeyValuePair*) ((byte*) node + 16), _Val);
    return (std.TreeNode*) node;
  }

  internal static unsafe std.KeyValuePair* ConstructPairCopy(std.KeyValuePair* self, std.KeyValuePair* _Right)
  {
    *(uint*) ((byte*) self + 20) = 15U;
    *(uint*) ((byte*) self + 16) = 0;
    *(byte*) self = 0;
    StringAssign((std.ByteString*) self, (std.ByteString*) _Right, 0U, uint.MaxValue);
    CopyConstructValue((toml.Value*) ((byte*) self + 24), (toml.Value*) ((byte*) _Right + 24));
    return self;
  }

  internal static unsafe std.Tree* TreeMoveConstruct(std.Tree* self, std.Tree* _Right)
  {
    int* slots = (int*) self;
    int* right = (int*) _Right;
    slots[0] = (int) TreeBuyHeadNode((std.TreeCompressedPair*) self);
    slots[1] = 0;
    int head = slots[0];
    slots[0] = right[0];
    right[0] = head;
    slots[1] = right[1];
    right[1] = 0;
    return self;
  }

  // ---- basic_streambuf<char>: _IGfirst +12, _IPfirst +16, _IGnext +28, _IPnext +32,
  // _IGcount +44, _IPcount +48, each pointing at the buffer's own field.

  internal static unsafe int* StreamField(std.StreamBuffer* self, int offset) => (int*) *(int*) ((byte*) self + offset);

  internal static unsafe sbyte* StreamGetNext(std.StreamBuffer* self) => (sbyte*) *StreamField(self, 28);

  internal static unsafe sbyte* StreamGetFirst(std.StreamBuffer* self) => (sbyte*) *StreamField(self, 12);

  internal static unsafe sbyte* StreamGetEnd(std.StreamBuffer* self) => StreamGetNext(self) + *StreamField(self, 44);

  internal static unsafe sbyte* StreamPutNext(std.StreamBuffer* self) => (sbyte*) *StreamField(self, 32);

  internal static unsafe sbyte* StreamGetDecrement(std.StreamBuffer* self)
  {
    ++*StreamField(self, 44);
    return (sbyte*) --*StreamField(self, 28);
  }

  internal static unsafe void StreamSetGet(std.StreamBuffer* self, sbyte* _First, sbyte* _Next, sbyte* _Last)
  {
    *StreamField(self, 12) = (int) _First;
    *StreamField(self, 28) = (int) _Next;
    *StreamField(self, 44) = (int) (_Last - _Next);
  }

  /// <summary>
  /// _Init: points the indirect fields at the buffer's own pointers and counts, all zero.
  /// </summary>
  internal static unsafe void StreamInit(std.StreamBuffer* self)
  {
    int* fields = (int*) self;
    fields[3] = (int) &fields[1];
    fields[4] = (int) &fields[2];
    fields[7] = (int) &fields[5];
    fields[8] = (int) &fields[6];
    fields[11] = (int) &fields[9];
    fields[12] = (int) &fields[10];
    fields[1] = fields[2] = fields[5] = fields[6] = fields[9] = fields[10] = 0;
  }

  /// <summary>
  /// setf: the format flags are the int at +16.
  /// </summary>
  internal static unsafe int SetFlags(std.ios_base* self, int _Newfmtflags, int _Mask)
  {
    int* flags = (int*) ((byte*) self + 16);
    int old = *flags;
    *flags = (old & ~_Mask) | (_Newfmtflags & _Mask);
    return old;
  }

  internal static unsafe int SetFlags(std.ios_base* self, int _Newfmtflags)
  {
    int* flags = (int*) ((byte*) self + 16);
    int old = *flags;
    *flags = old | _Newfmtflags;
    return old;
  }

  internal static unsafe bool CodecvtAlwaysNoconv(std.codecvt_base* self) => true;

  /// <summary>
  /// Always gives null here, whereas use_facet returns a reference to the locale's facet and throws
  /// std::bad_cast when the locale lacks one.
  /// </summary>
  internal static unsafe std.Codecvt* UseCodecvtFacet(std.locale* _Loc) => null;

  internal static unsafe void FileBufInit(std.FileBuffer* self, int _File, std.FileBuffer._Initfl _Which)
  {
  }

  internal static unsafe void FileBufferOpen(std.OutputFileStream* self, char* _Filename, int _Mode, int _Prot)
  {
  }

  internal static unsafe void DestroyOutputFileStream(std.OutputFileStream* self)
  {
  }

  internal static unsafe void DestroyInputFileStream(std.InputFileStream* self)
  {
  }

  internal static unsafe void DestroyFileStream(std.FileStream* self)
  {
  }

  internal static unsafe void DestroyStringStream(std.StringStream* self)
  {
  }

  internal static unsafe void DestroyIos(std.Ios* self)
  {
  }

  /// <summary>
  /// Always -1 whatever stream is passed, where peek returns the next character while input
  /// remains.
  /// </summary>
  internal static int StreamPeek(int _Istream) => -1;

  internal static int StreamGet(int _Istream) => -1;
}
