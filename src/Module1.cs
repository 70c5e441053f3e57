// Module1
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
  internal static unsafe void DestroyExceptionPtr(std.exception_ptr* self) { __ExceptionPtrDestroy((void*) self); }
  [SpecialName]
  internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
  {
    // __ExceptionPtrCopy copies the right-hand value into self's storage. Self is then returned so
    // assignments can chain.
    __ExceptionPtrCopy((void*) self, (void*) _Rhs);
    return self;
  }

  /// <summary>
  /// This is the placement form, so no memory is obtained. The size is ignored and the caller's
  /// address is returned as the object's location.
  /// </summary>
  internal static unsafe void* @new(uint _Size, void* _Where) => _Where;

  /// <summary>
  /// This is the matching placement release and frees nothing. Storage handed out by AllocateBlock
  /// therefore stays owned by the vector that holds it.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* place)
  {
  }

  /// <summary>
  /// A zero count returns _First1 without calling memmove, so nothing is read or written. Otherwise
  /// memmove copies the range, overlap included, and its returned destination is passed back.
  /// </summary>
  internal static unsafe sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count) => _Count != 0U ? (sbyte*) memmove((void*) _First1, (void*) _First2, _Count) : _First1;

  /// <summary>
  /// Copies a single byte from _Right to _Left.
  /// </summary>
  internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right) => *_Left = *_Right;

  /// <summary>
  /// Keeps only the low byte of the int. For example, 200 becomes sbyte -56.
  /// </summary>
  internal static unsafe sbyte ToChar(int* _Meta) => (sbyte) *_Meta;

  /// <summary>
  /// The cast goes through byte first, so a negative char maps into 0..255 and never matches the -1
  /// end-of-file value. For example, sbyte -1 gives 255.
  /// </summary>
  internal static unsafe int ToMeta(sbyte* _Ch) => (int) (byte) *_Ch;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool MetaEquals(int* _Left, int* _Right) => *_Left == *_Right;

  /// <summary>
  /// Maps -1 to 0 and passes every other value through unchanged, so the result is never the
  /// end-of-file marker.
  /// </summary>
  internal static unsafe int NotEof(int* _Meta) => *_Meta != -1 ? *_Meta : 0;

  /// <summary>
  /// -1 is the end-of-file value that GetByte, PutByte, UngetByte and the file-buffer put-back code
  /// compare against.
  /// </summary>
  internal static int Eof() => -1;

  internal static unsafe void OrphanAllBase0(std._Container_base0* self)
  {
  }

  internal static unsafe void SwapBase0(std._Container_base0* self, std._Container_base0* other)
  {
  }

  internal static unsafe void AdoptBase0(std._Iterator_base0* self, void* parent)
  {
  }

  /// <summary>
  /// Nothing is read from other. The target's first word is set to zero, and self is returned for
  /// chaining.
  /// </summary>
  [SpecialName]
  internal static unsafe std._Container_base12* AssignContainerBase12(std._Container_base12* self, std._Container_base12* other)
  {
    *(int*) self = 0;
    return self;
  }

  /// <summary>
  /// Copies the parent's first word into the iterator. A null parent leaves the iterator as it was.
  /// </summary>
  internal static unsafe void AdoptIteratorBase12(std._Iterator_base12* self, std._Container_base12* _Parent)
  {
    if (_Parent == null)
      return;
    *(int*) self = *(int*) _Parent;
  }

  /// <summary>
  /// Allocates _Count elements of _Sz bytes and returns null for a zero count. When aligned
  /// allocation is requested and the block is 4096 bytes or more, it is over-allocated and aligned
  /// to 32 bytes. The raw address is stored just below the returned pointer so DeallocateBlock can
  /// recover it.
  /// </summary>
  internal static unsafe void* AllocateBlock(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
  {
    if (_Count == 0U)
      return (void*) null;
    // The division test runs before the multiply. If _Count * _Sz would pass uint.MaxValue,
    // ThrowBadAlloc runs instead of the size wrapping to a small value.
    if (uint.MaxValue / _Sz < _Count)
      ThrowBadAlloc();
    uint size = _Count * _Sz;
    if (_Try_aligned_allocation && 4096U <= size)
    {
      // The 35 extra bytes cover up to 31 bytes of alignment slack plus the 4-byte slot for the
      // raw pointer. The next test catches the addition wrapping past uint.MaxValue.
      uint padded = size + 35U;
      if (padded <= size)
        ThrowBadAlloc();
      uint raw = (uint) @new(padded);
      if (raw == 0U)
        _invalid_parameter_noinfo_noreturn();
      // Rounds raw+35 down to a multiple of 32, which always leaves at least 4 bytes below it.
      // Example: raw 0x1004 gives 0x1027 & ~31 = 0x1020, the raw address goes to 0x101C, and the
      // gap is 28 bytes.
      uint aligned = raw + 35U & 4294967264U;
      *(int*) (aligned - 4U) = (int) raw;
      return (void*) aligned;
    }
    // Small blocks, and blocks without aligned allocation requested, come straight from @new with
    // no header in front.
    void* block = @new(size);
    if (block == null)
      _invalid_parameter_noinfo_noreturn();
    return block;
  }

  /// <summary>
  /// Undoes AllocateBlock. _Count and _Sz must match the allocation, because the same 4096-byte
  /// threshold decides whether the pointer carries the aligned header.
  /// </summary>
  internal static unsafe void DeallocateBlock(void* _Ptr, uint _Count, uint _Sz)
  {
    if (_Count > uint.MaxValue / _Sz)
      _invalid_parameter_noinfo_noreturn();
    if (4096U <= _Count * _Sz)
    {
      // A pointer from the aligned path is always a multiple of 32. Any other pointer sends
      // control to the invalid-parameter handler.
      if (((uint) _Ptr & 31U) != 0U)
        _invalid_parameter_noinfo_noreturn();
      // Reads the raw address stored in the 4 bytes below _Ptr. It must lie below _Ptr, and 4 to
      // 35 bytes away, which is the range AllocateBlock can produce.
      uint raw = (uint) *(int*) ((uint) _Ptr - 4U);
      if (raw >= (uint) _Ptr)
        _invalid_parameter_noinfo_noreturn();
      uint gap = (uint) _Ptr - raw;
      if (4U > gap)
        _invalid_parameter_noinfo_noreturn();
      if (gap > 35U)
        _invalid_parameter_noinfo_noreturn();
      // The recovered raw address replaces _Ptr, so the release below frees the whole padded
      // block.
      _Ptr = (void*) raw;
    }
    delete(_Ptr);
  }

  [SpecialName]
  internal static unsafe std.EmptyBase* AssignEmptyBase(std.EmptyBase* self, std.EmptyBase* other) => self;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool GetByte(sbyte* _Byte, _iobuf* _File)
  {
    // fgetc returns -1 on end-of-file or error. In that case *_Byte is left unchanged and false is
    // returned.
    int num = fgetc(_File);
    if (num == -1)
      return false;
    *_Byte = (sbyte) num;
    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool PutByte(sbyte _Byte, _iobuf* _File) => fputc((int) _Byte, _File) != -1;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool UngetByte(sbyte* _Byte, _iobuf* _File) => ungetc((int) (byte) *_Byte, _File) != -1;

  [SpecialName]
  internal static unsafe D3DXFLOAT16* AssignHalf(D3DXFLOAT16* self, D3DXFLOAT16* other)
  {
    *(ushort*) self = *(ushort*) other;
    return self;
  }

  internal static unsafe void DestroyStreamA(std.OutputFileStream* self)
  {
    // The stream object sits 104 bytes into self. Its own destructor runs before the Ios part, the
    // reverse of construction order.
    std.OutputFileStream* stream = (std.OutputFileStream*) ((IntPtr) self + 104);
    DestroyOutputFileStream(stream);
    DestroyIos((std.Ios*) stream);
  }

  internal static unsafe void DestroyStreamB(std.InputFileStream* self)
  {
    // Same pattern as DestroyStreamA, with the stream 112 bytes into self.
    std.InputFileStream* stream = (std.InputFileStream*) ((IntPtr) self + 112);
    DestroyInputFileStream(stream);
    DestroyIos((std.Ios*) stream);
  }

  internal static unsafe tTemplate* ConstructTemplate(tTemplate* self)
  {
    // Only the parts vector at offset 1032 is set up: its first, last and end pointers are zeroed,
    // which makes it empty. The rest of the 1044-byte template is left as found.
    std.PartsVector* coPtr = (std.PartsVector*) ((IntPtr) self + 1032);
    *(int*) coPtr = 0;
    *(int*) ((IntPtr) coPtr + 4) = 0;
    *(int*) ((IntPtr) coPtr + 8) = 0;
    return self;
  }

  /// <summary>
  /// The parts vector is the only part of a template that is released here.
  /// </summary>
  internal static unsafe void DestroyTemplate(tTemplate* self) => TidyPartsVector((std.PartsVector*) ((IntPtr) self + 1032));

  /// <summary>
  /// The template vector's first and last pointers sit at offsets 12252 and 12256 of CAssetData.
  /// The count is their byte distance divided by the 1044-byte element size; for example, a
  /// distance of 3132 gives 3.
  /// </summary>
  internal static unsafe uint GetTemplateCount(CAssetData* self) => (uint) (*(int*) ((IntPtr) self + 12252 + 4) - *(int*) ((IntPtr) self + 12252)) / 1044U;

  /// <summary>
  /// Returns the name field 8 bytes into the chosen template, or null for a negative or
  /// out-of-range index. The pointer points into vector storage and is valid only while that block
  /// is neither reallocated nor tidied.
  /// </summary>
  internal static unsafe char* GetTemplateName(CAssetData* self, int template_num)
  {
    if (template_num < 0)
      return (char*) null;
    CAssetData* templates = (CAssetData*) ((IntPtr) self + 12252);
    std.TemplateVector* cmPtr = (std.TemplateVector*) templates;
    return template_num >= (*(int*) ((IntPtr) cmPtr + 4) - *(int*) cmPtr) / 1044 ? (char*) null : (char*) (*(int*) templates + template_num * 1044 + 8);
  }

  /// <summary>
  /// Tag slots start 136 bytes into a template and are 64 bytes apart, for tag_num 0 to 9. Example:
  /// template 2, tag 3 is at 2*1044 + 3*64 + 136 = 2416 bytes past the first template.
  /// </summary>
  internal static unsafe char* GetTemplateTag(CAssetData* self, int template_num, int tag_num)
  {
    if (template_num < 0)
      return (char*) null;
    CAssetData* templates = (CAssetData*) ((IntPtr) self + 12252);
    std.TemplateVector* cmPtr = (std.TemplateVector*) templates;
    if (template_num >= (*(int*) ((IntPtr) cmPtr + 4) - *(int*) cmPtr) / 1044)
      return (char*) null;
    return tag_num < 0 ? (char*) null : (tag_num >= 10 ? (char*) null : (char*) (*(int*) templates + (template_num * 1044 + tag_num * 64) + 136));
  }

  /// <summary>
  /// Out-of-range indexes are ignored without any signal to the caller.
  /// </summary>
  internal static unsafe void SetTemplateName(CAssetData* self, int template_num, char* name)
  {
    if (template_num < 0)
      return;
    CAssetData* templates = (CAssetData*) ((IntPtr) self + 12252);
    std.TemplateVector* cmPtr = (std.TemplateVector*) templates;
    if (template_num >= (*(int*) ((IntPtr) cmPtr + 4) - *(int*) cmPtr) / 1044)
      return;
    // swprintf_s is given a limit of 64 wide characters, terminator included. That is the 128-byte
    // name slot, which ends at offset 136 where the tag slots begin.
    swprintf_s((char*) (*(int*) templates + template_num * 1044 + 8), 64U, "%ls", __arglist(name));
  }

  internal static unsafe void SetTemplateTag(CAssetData* self, int template_num, int tag_num, char* tag)
  {
    if (template_num < 0)
      return;
    CAssetData* templates = (CAssetData*) ((IntPtr) self + 12252);
    std.TemplateVector* cmPtr = (std.TemplateVector*) templates;
    // Casting tag_num to uint also rejects negative values, since they become large. Valid tags
    // are 0 to 9.
    if (template_num >= (*(int*) ((IntPtr) cmPtr + 4) - *(int*) cmPtr) / 1044 || (uint) tag_num > 9U)
      return;
    // 32 wide characters fill exactly one 64-byte tag slot.
    swprintf_s((char*) (*(int*) templates + (template_num * 1044 + tag_num * 64) + 136), 32U, "%ls", __arglist(tag));
  }

  /// <summary>
  /// A bad index returns 0, the same result as a template with no parts. Each template holds its
  /// own parts vector at offset 1032, and each part is 1328 bytes.
  /// </summary>
  internal static unsafe uint GetPartsCount(CAssetData* self, int template_num)
  {
    if (template_num < 0)
      return 0;
    CAssetData* templates = (CAssetData*) ((IntPtr) self + 12252);
    std.TemplateVector* cmPtr = (std.TemplateVector*) templates;
    if (template_num >= (*(int*) ((IntPtr) cmPtr + 4) - *(int*) cmPtr) / 1044)
      return 0;
    std.PartsVector* coPtr = (std.PartsVector*) (*(int*) templates + template_num * 1044 + 1032);
    return (uint) (*(int*) ((IntPtr) coPtr + 4) - *(int*) coPtr) / 1328U;
  }

  /// <summary>
  /// The image vector sits at offset 12264 of CAssetData, with 540-byte elements.
  /// </summary>
  internal static unsafe uint GetImageCount(CAssetData* self) => (uint) (*(int*) ((IntPtr) self + 12264 + 4) - *(int*) ((IntPtr) self + 12264)) / 540U;

  /// <summary>
  /// The path field is 4 bytes into each image. Null is returned for a negative or out-of-range
  /// index.
  /// </summary>
  internal static unsafe char* GetImagePath(CAssetData* self, int image_num)
  {
    if (image_num < 0)
      return (char*) null;
    CAssetData* images = (CAssetData*) ((IntPtr) self + 12264);
    std.ImageVector* cjPtr = (std.ImageVector*) images;
    return image_num >= (*(int*) ((IntPtr) cjPtr + 4) - *(int*) cjPtr) / 540 ? (char*) null : (char*) (*(int*) images + image_num * 540 + 4);
  }

  internal static unsafe void SetImagePath(CAssetData* self, int image_num, char* path)
  {
    if (image_num < 0)
      return;
    CAssetData* images = (CAssetData*) ((IntPtr) self + 12264);
    std.ImageVector* cjPtr = (std.ImageVector*) images;
    if (image_num >= (*(int*) ((IntPtr) cjPtr + 4) - *(int*) cjPtr) / 540)
      return;
    // The path slot holds 260 wide characters, terminator included.
    swprintf_s((char*) (*(int*) images + image_num * 540 + 4), 260U, "%ls", __arglist(path));
  }

  /// <summary>
  /// There is no range check, so _Pos must be below ImageVectorSize.
  /// </summary>
  internal static unsafe tImage* ImageAt(std.ImageVector* self, uint _Pos) => (tImage*) ((int) (_Pos * 540U) + *(int*) self);

  internal static unsafe uint ImageVectorSize(std.ImageVector* self) => (uint) (*(int*) ((IntPtr) self + 4) - *(int*) self) / 540U;

  internal static unsafe void DestroyImageVector(std.ImageVector* self) => TidyImageVector(self);

  /// <summary>
  /// All three pointers null is the empty state. Tidy tests for it, and size and capacity read it
  /// as 0.
  /// </summary>
  internal static unsafe std.ImageVector* ConstructImageVector(std.ImageVector* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
    return self;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool TemplateConstIteratorNotEqual(std.TemplateConstIterator* self, std.TemplateConstIterator* _Right) => *(int*) self != *(int*) _Right;

  internal static unsafe tTemplate* TemplateIteratorDeref(std.TemplateIterator* self) => (tTemplate*) *(int*) self;

  /// <summary>
  /// Appends a copy of *_Val. If _Val points inside this vector, its index is taken first, because
  /// ReserveTemplates may move the storage. The source is then found again by index after
  /// reserving, so the copy reads from the current block.
  /// </summary>
  internal static unsafe void PushBackTemplate(std.TemplateVector* self, tTemplate* _Val)
  {
    int last = *(int*) ((IntPtr) self + 4);
    if ((uint) _Val < (uint) last && (uint) *(int*) self <= (uint) _Val)
    {
      int index = ((int) _Val - *(int*) self) / 1044;
      // When last equals end there is no spare slot, so capacity is grown before a new element is
      // constructed.
      if (last == *(int*) ((IntPtr) self + 8))
        ReserveTemplates(self, 1U);
      tTemplate* pObj = (tTemplate*) *(int*) ((IntPtr) self + 4);
      tTemplate* p = (tTemplate*) (index * 1044 + *(int*) self);
      // If CopyConstructTemplate throws, the finally block runs the placement delete, which frees
      // nothing. Last is not advanced in that case, so the size is unchanged.
      bool constructed = false;
      try
      {
        if (pObj != null)
          CopyConstructTemplate(pObj, p);
        constructed = true;
      }
      finally
      {
        if (!constructed)
          delete((void*) pObj, (void*) pObj);
      }
      *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) self + 4) + 1044;
    }
    else
    {
      // This branch handles a _Val that lies outside the vector. It stays valid across a
      // reallocation, so it is copied directly.
      if (last == *(int*) ((IntPtr) self + 8))
        ReserveTemplates(self, 1U);
      tTemplate* pObj = (tTemplate*) *(int*) ((IntPtr) self + 4);
      bool constructed = false;
      try
      {
        if (pObj != null)
          CopyConstructTemplate(pObj, _Val);
        constructed = true;
      }
      finally
      {
        if (!constructed)
          delete((void*) pObj, (void*) pObj);
      }
      *(int*) ((IntPtr) self + 4) = *(int*) ((IntPtr) self + 4) + 1044;
    }
  }

  /// <summary>
  /// Like ImageAt, this does no bounds check.
  /// </summary>
  internal static unsafe tTemplate* TemplateAt(std.TemplateVector* self, uint _Pos) => (tTemplate*) ((int) (_Pos * 1044U) + *(int*) self);

  internal static unsafe uint TemplateVectorSize(std.TemplateVector* self) => (uint) (*(int*) ((IntPtr) self + 4) - *(int*) self) / 1044U;

  /// <summary>
  /// An iterator is a bare element address. End is the last pointer, one element past the final
  /// template.
  /// </summary>
  internal static unsafe std.TemplateIterator* TemplateVectorEnd(std.TemplateVector* self, std.TemplateIterator* result)
  {
    *(int*) result = *(int*) ((IntPtr) self + 4);
    return result;
  }

  internal static unsafe std.TemplateIterator* TemplateVectorBegin(std.TemplateVector* self, std.TemplateIterator* result)
  {
    *(int*) result = *(int*) self;
    return result;
  }

  internal static unsafe void DestroyTemplateVector(std.TemplateVector* self) => TidyTemplateVector(self);

  /// <summary>
  /// Zeroing all three pointers gives an empty vector that needs no storage.
  /// </summary>
  internal static unsafe std.TemplateVector* ConstructTemplateVector(std.TemplateVector* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
    return self;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool PartsConstIteratorNotEqual(std.PartsConstIterator* self, std.PartsConstIterator* _Right) => *(int*) self != *(int*) _Right;

  internal static unsafe tParts* PartsIteratorDeref(std.PartsIterator* self) => (tParts*) *(int*) self;

  internal static unsafe tParts* PartsAt(std.PartsVector* self, uint _Pos) => (tParts*) ((int) (_Pos * 1328U) + *(int*) self);

  /// <summary>
  /// Counts elements from the byte distance between first and last. For example, 2656 bytes gives 2
  /// parts.
  /// </summary>
  internal static unsafe uint PartsVectorSize(std.PartsVector* self) => (uint) (*(int*) ((IntPtr) self + 4) - *(int*) self) / 1328U;

  internal static unsafe std.PartsIterator* PartsVectorEnd(std.PartsVector* self, std.PartsIterator* result)
  {
    *(int*) result = *(int*) ((IntPtr) self + 4);
    return result;
  }

  internal static unsafe std.PartsIterator* PartsVectorBegin(std.PartsVector* self, std.PartsIterator* result)
  {
    *(int*) result = *(int*) self;
    return result;
  }

  internal static unsafe void DestroyPartsVector(std.PartsVector* self) => TidyPartsVector(self);

  internal static unsafe std.PartsVector* ConstructPartsVector(std.PartsVector* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
    return self;
  }

  /// <summary>
  /// The facet is stored at offset 56 only when it does real conversion. A facet that always
  /// reports no conversion leaves the field null, which lets FileBufPutBackFail use ungetc on the
  /// file. With conversion on, StreamInit resets the stream-buffer pointers.
  /// </summary>
  internal static unsafe void InitConversionFromLocale(std.FileBuffer* self, std.locale* _Loc)
  {
    std.Codecvt* _Newpcvt = UseCodecvtFacet(_Loc);
    if (CodecvtAlwaysNoconv((std.codecvt_base*) _Newpcvt))
    {
      *(int*) ((IntPtr) self + 56) = 0;
    }
    else
    {
      *(int*) ((IntPtr) self + 56) = (int) _Newpcvt;
      StreamInit((std.StreamBuffer*) self);
    }
  }

  internal static unsafe std.StreamBuffer* FileBufSetBuffer(std.FileBuffer* self, sbyte* _Buffer, long _Count)
  {
    // This works only when a FILE is attached at offset 76. setvbuf gets mode 4 when _Buffer is
    // null and _Count is zero, otherwise mode 0.
    if (*(int*) ((IntPtr) self + 76) != 0 && setvbuf((_iobuf*) *(int*) ((IntPtr) self + 76), _Buffer, _Buffer == null && _Count == 0L ? 4 : 0, (uint) _Count) == 0)
    {
      // After setvbuf succeeds, the buffer is reinitialized over the same file and self is
      // returned. Any failure returns null.
      FileBufInit(self, *(int*) ((IntPtr) self + 76), std.FileBuffer._Initfl._Openfl);
      return (std.StreamBuffer*) self;
    }
    return (std.StreamBuffer*) null;
  }

  /// <summary>
  /// Tries three ways to put _Meta back, in order: step back in the current get area, ungetc on the
  /// file, then the one-character buffer at offset 60.
  /// </summary>
  internal static unsafe int FileBufPutBackFail(std.FileBuffer* self, int _Meta)
  {
    // Stepping back is allowed only when a character precedes the get pointer and it equals _Meta,
    // or _Meta is -1. For -1 the result is 0, so success is never reported as end-of-file.
    if (StreamGetNext((std.StreamBuffer*) self) != null && (uint) StreamGetFirst((std.StreamBuffer*) self) < (uint) StreamGetNext((std.StreamBuffer*) self) && (-1 == _Meta || (int) (byte) *(sbyte*) ((uint) StreamGetNext((std.StreamBuffer*) self) - 1U) == _Meta))
    {
      StreamGetDecrement((std.StreamBuffer*) self);
      return _Meta == -1 ? 0 : _Meta;
    }
    // With no file attached, or when end-of-file is being put back, no other route is taken.
    if (*(int*) ((IntPtr) self + 76) == 0 || -1 == _Meta)
      return -1;
    // ungetc is tried only when offset 56 holds no conversion facet.
    if (*(int*) ((IntPtr) self + 56) == 0 && ungetc((int) (byte) _Meta, (_iobuf*) *(int*) ((IntPtr) self + 76)) != -1)
      return _Meta;
    sbyte* mychar = (sbyte*) ((IntPtr) self + 60);
    // If reading is already from the one-byte buffer, it is full and -1 is returned. Otherwise
    // _Meta is stored there and FileBufSetBack switches reading to it.
    if ((uint) StreamGetNext((std.StreamBuffer*) self) != (uint) mychar)
    {
      *mychar = (sbyte) _Meta;
      FileBufSetBack(self);
      return _Meta;
    }
    return -1;
  }

  /// <summary>
  /// Does nothing when no file is attached. FileBufLock and FileBufUnlock must be paired on the
  /// same file.
  /// </summary>
  internal static unsafe void FileBufUnlock(std.FileBuffer* self)
  {
    if (*(int*) ((IntPtr) self + 76) == 0)
      return;
    _unlock_file((_iobuf*) *(int*) ((IntPtr) self + 76));
  }

  internal static unsafe void FileBufLock(std.FileBuffer* self)
  {
    if (*(int*) ((IntPtr) self + 76) == 0)
      return;
    _lock_file((_iobuf*) *(int*) ((IntPtr) self + 76));
  }

  internal static unsafe void DestroyStringValue(std.ByteStringValue* self)
  {
  }

  internal static unsafe void DestroyStringData(std.ByteStringData* self)
  {
  }

  internal static unsafe void DestroyStringStorage(std.ByteStringStorage* self)
  {
  }

  internal static unsafe tParts* PartsAddress(tParts* _Val) => _Val;

  internal static unsafe tTemplate* TemplateAddress(tTemplate* _Val) => _Val;

  /// <summary>
  /// The storage uses the same layout as the vector: first at offset 0, last at 4, end at 8.
  /// </summary>
  internal static unsafe tImage** ImageStorageEnd(std.ImageStorage* self) => (tImage**) ((IntPtr) self + 8);

  internal static unsafe tImage** ImageStorageLast(std.ImageStorage* self) => (tImage**) ((IntPtr) self + 4);

  internal static unsafe tImage** ImageStorageLastConst(std.ImageStorage* self) => (tImage**) ((IntPtr) self + 4);

  internal static unsafe tImage** ImageStorageFirst(std.ImageStorage* self) => (tImage**) self;

  internal static unsafe tImage** ImageStorageFirstConst(std.ImageStorage* self) => (tImage**) self;

  internal static unsafe std.ImageAllocator* ImageStorageAllocator(std.ImageStorage* self) => (std.ImageAllocator*) self;

  internal static unsafe std.ImageStorage* ConstructImageStorage(std.ImageStorage* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
    return self;
  }

  internal static unsafe void OrphanImageRange(std.ImageVector* self, tImage* first, tImage* last)
  {
  }

  /// <summary>
  /// Frees the whole allocation. The count comes from end minus first, so it matches what was
  /// allocated rather than the current size. The pointers are zeroed afterwards, so a second call
  /// stops at the null check.
  /// </summary>
  internal static unsafe void TidyImageVector(std.ImageVector* self)
  {
    uint num = (uint) *(int*) self;
    if (num == 0U)
      return;
    DeallocateBlock((void*) num, (uint) (*(int*) ((IntPtr) self + 8) - (int) num) / 540U, 540U);
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
  }

  /// <summary>
  /// True only for addresses in [first, last). This is the same test PushBackTemplate performs
  /// inline.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ImageInside(std.ImageVector* self, tImage* _Ptr) => (uint) _Ptr < (uint) *(int*) ((IntPtr) self + 4) && (uint) *(int*) self <= (uint) _Ptr;

  /// <summary>
  /// This fixed cap is also used by ImageAllocatorMaxSize and ImageGrowTo.
  /// </summary>
  internal static unsafe uint ImageMaxSize(std.ImageVector* self) => 7953643;

  /// <summary>
  /// Capacity counts every allocated slot, built or not, from end minus first.
  /// </summary>
  internal static unsafe uint ImageCapacity(std.ImageVector* self) => (uint) (*(int*) ((IntPtr) self + 8) - *(int*) self) / 540U;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool TemplateConstIteratorEquals(std.TemplateConstIterator* self, std.TemplateConstIterator* _Right) => *(int*) self == *(int*) _Right;

  /// <summary>
  /// Advances by one 1044-byte template, with no bounds check.
  /// </summary>
  internal static unsafe std.TemplateIterator* TemplateIteratorIncrement(std.TemplateIterator* self)
  {
    *(int*) self = *(int*) self + 1044;
    return self;
  }

  internal static unsafe tTemplate* TemplateIteratorArrow(std.TemplateIterator* self) => (tTemplate*) *(int*) self;

  /// <summary>
  /// _Pvector is not recorded; the iterator holds only the element address.
  /// </summary>
  internal static unsafe std.TemplateIterator* ConstructTemplateIterator(std.TemplateIterator* self, tTemplate* _Parg, std._Container_base0* _Pvector)
  {
    *(int*) self = (int) _Parg;
    return self;
  }

  internal static unsafe tTemplate** TemplateStorageEnd(std.TemplateStorage* self) => (tTemplate**) ((IntPtr) self + 8);

  internal static unsafe tTemplate** TemplateStorageLast(std.TemplateStorage* self) => (tTemplate**) ((IntPtr) self + 4);

  internal static unsafe tTemplate** TemplateStorageLastConst(std.TemplateStorage* self) => (tTemplate**) ((IntPtr) self + 4);

  internal static unsafe tTemplate** TemplateStorageFirst(std.TemplateStorage* self) => (tTemplate**) self;

  internal static unsafe tTemplate** TemplateStorageFirstConst(std.TemplateStorage* self) => (tTemplate**) self;

  internal static unsafe std.TemplateWrappedAllocator* TemplateStorageWrappedAllocator(std.TemplateStorage* self) => (std.TemplateWrappedAllocator*) self;

  internal static unsafe std.TemplateAllocator* TemplateStorageAllocator(std.TemplateStorage* self) => (std.TemplateAllocator*) self;

  internal static unsafe std.TemplateStorage* ConstructTemplateStorage(std.TemplateStorage* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
    return self;
  }

  internal static unsafe void OrphanTemplateRange(std.TemplateVector* self, tTemplate* first, tTemplate* last)
  {
  }

  /// <summary>
  /// Each template from first up to last has its parts vector tidied before the template block
  /// itself is freed. Slots between last and end were never constructed and are skipped.
  /// </summary>
  internal static unsafe void TidyTemplateVector(std.TemplateVector* self)
  {
    uint num = (uint) *(int*) self;
    if (num == 0U)
      return;
    tTemplate* pTemplate = (tTemplate*) *(int*) ((IntPtr) self + 4);
    tTemplate* n;
    for (tTemplate* co = (tTemplate*) num; co != pTemplate; co = n)
    {
      n = (tTemplate*) ((IntPtr) co + 1044);
      TidyPartsVector((std.PartsVector*) ((IntPtr) co + 1032));
    }
    uint first = (uint) *(int*) self;
    DeallocateBlock((void*) first, (uint) (*(int*) ((IntPtr) self + 8) - (int) first) / 1044U, 1044U);
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool TemplateInside(std.TemplateVector* self, tTemplate* _Ptr) => (uint) _Ptr < (uint) *(int*) ((IntPtr) self + 4) && (uint) *(int*) self <= (uint) _Ptr;

  /// <summary>
  /// This fixed cap is also used by TemplateAllocatorMaxSize and TemplateGrowTo.
  /// </summary>
  internal static unsafe uint TemplateMaxSize(std.TemplateVector* self) => 4113953;

  internal static unsafe uint TemplateCapacity(std.TemplateVector* self) => (uint) (*(int*) ((IntPtr) self + 8) - *(int*) self) / 1044U;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool PartsConstIteratorEquals(std.PartsConstIterator* self, std.PartsConstIterator* _Right) => *(int*) self == *(int*) _Right;

  /// <summary>
  /// Advances by one 1328-byte part, with no bounds check.
  /// </summary>
  internal static unsafe std.PartsIterator* PartsIteratorIncrement(std.PartsIterator* self)
  {
    *(int*) self = *(int*) self + 1328;
    return self;
  }

  internal static unsafe tParts* PartsIteratorArrow(std.PartsIterator* self) => (tParts*) *(int*) self;

  internal static unsafe std.PartsIterator* ConstructPartsIterator(std.PartsIterator* self, tParts* _Parg, std._Container_base0* _Pvector)
  {
    *(int*) self = (int) _Parg;
    return self;
  }

  internal static unsafe tParts** PartsStorageEnd(std.PartsStorage* self) => (tParts**) ((IntPtr) self + 8);

  internal static unsafe tParts** PartsStorageLast(std.PartsStorage* self) => (tParts**) ((IntPtr) self + 4);

  internal static unsafe tParts** PartsStorageLastConst(std.PartsStorage* self) => (tParts**) ((IntPtr) self + 4);

  internal static unsafe tParts** PartsStorageFirst(std.PartsStorage* self) => (tParts**) self;

  internal static unsafe tParts** PartsStorageFirstConst(std.PartsStorage* self) => (tParts**) self;

  internal static unsafe std.PartsWrappedAllocator* PartsStorageWrappedAllocator(std.PartsStorage* self) => (std.PartsWrappedAllocator*) self;

  internal static unsafe std.PartsAllocator* PartsStorageAllocator(std.PartsStorage* self) => (std.PartsAllocator*) self;

  internal static unsafe std.PartsStorage* ConstructPartsStorage(std.PartsStorage* self)
  {
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
    return self;
  }

  internal static unsafe void OrphanPartsRange(std.PartsVector* self, tParts* first, tParts* last)
  {
  }

  /// <summary>
  /// Parts get no per-element cleanup here. Only the block is freed, and the pointers are reset to
  /// the empty state.
  /// </summary>
  internal static unsafe void TidyPartsVector(std.PartsVector* self)
  {
    uint num = (uint) *(int*) self;
    if (num == 0U)
      return;
    DeallocateBlock((void*) num, (uint) (*(int*) ((IntPtr) self + 8) - (int) num) / 1328U, 1328U);
    *(int*) self = 0;
    *(int*) ((IntPtr) self + 4) = 0;
    *(int*) ((IntPtr) self + 8) = 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool PartsInside(std.PartsVector* self, tParts* _Ptr) => (uint) _Ptr < (uint) *(int*) ((IntPtr) self + 4) && (uint) *(int*) self <= (uint) _Ptr;

  internal static unsafe uint PartsMaxSize(std.PartsVector* self) => 3234162;

  internal static unsafe uint PartsCapacity(std.PartsVector* self) => (uint) (*(int*) ((IntPtr) self + 8) - *(int*) self) / 1328U;

  internal static unsafe void DestroyStringBuffer(std.ByteStringStorage._Bxty* self)
  {
  }

  /// <summary>
  /// The iterator's only word is the character address.
  /// </summary>
  internal static unsafe sbyte* StringPointerValue(std.ByteStringIterator* self) => (sbyte*) *(int*) self;

  internal static unsafe std.ByteAllocator* SelectStringAllocator(std.ByteAllocator* self, std.ByteAllocator* result, std._Nil nil) => result;

  /// <summary>
  /// The length field is at offset 16. StringBufferPointer reads the capacity at offset 20.
  /// </summary>
  internal static unsafe uint* StringSizeField(std.ByteStringValue* self) => (uint*) ((IntPtr) self + 16);

  internal static unsafe std.ByteAllocator* StringValueAllocator(std.ByteStringValue* self) => (std.ByteAllocator*) self;

  internal static unsafe std.ByteAllocator* StringValueAllocatorConst(std.ByteStringValue* self) => (std.ByteAllocator*) self;

  internal static unsafe uint StringLength(std.ByteString* self) => (uint) *(int*) ((IntPtr) self + 16);

  internal static unsafe std.ByteStringIterator* StringBufferPointer(std.ByteString* self, std.ByteStringIterator* result)
  {
    // A capacity of 16 or more means the characters are on the heap and offset 0 holds their
    // pointer. Below that, they are stored inline starting at self.
    sbyte* num = 16U <= (uint) *(int*) ((IntPtr) self + 20) ? (sbyte*) *(int*) self : (sbyte*) self;
    *(int*) result = (int) num;
    return result;
  }

  /// <summary>
  /// Switches the get area to the single byte at offset 60, ending at 61. The current get area is
  /// saved at offsets 80 and 84 only if it isn't already that byte, so a second put-back doesn't
  /// overwrite the saved area.
  /// </summary>
  internal static unsafe void FileBufSetBack(std.FileBuffer* self)
  {
    std.FileBuffer* mychar = (std.FileBuffer*) ((IntPtr) self + 60);
    if (StreamGetFirst((std.StreamBuffer*) self) != mychar)
    {
      *(int*) ((IntPtr) self + 80) = (int) StreamGetFirst((std.StreamBuffer*) self);
      *(int*) ((IntPtr) self + 84) = (int) StreamGetEnd((std.StreamBuffer*) self);
    }
    StreamSetGet((std.StreamBuffer*) self, (sbyte*) mychar, (sbyte*) mychar, (sbyte*) ((IntPtr) self + 61));
  }

  internal static unsafe void FileBufResetBack(std.FileBuffer* self)
  {
    // The saved area is restored only while reading from the put-back byte. Next is set to the
    // saved first, so reading resumes at the start of the saved area.
    if (StreamGetFirst((std.StreamBuffer*) self) != (std.FileBuffer*) ((IntPtr) self + 60))
      return;
    int num = *(int*) ((IntPtr) self + 80);
    StreamSetGet((std.StreamBuffer*) self, (sbyte*) num, (sbyte*) num, (sbyte*) *(int*) ((IntPtr) self + 84));
  }

  internal static unsafe void InitConversion(std.FileBuffer* self, std.Codecvt* _Newpcvt)
  {
    // Same rule as InitConversionFromLocale, but the facet is passed in directly instead of taken
    // from a locale.
    if (CodecvtAlwaysNoconv((std.codecvt_base*) _Newpcvt))
    {
      *(int*) ((IntPtr) self + 56) = 0;
    }
    else
    {
      *(int*) ((IntPtr) self + 56) = (int) _Newpcvt;
      StreamInit((std.StreamBuffer*) self);
    }
  }

  /// <summary>
  /// Adds the two 64-bit fields at offsets 0 and 8. FilePositionSeek returns only the one at 8.
  /// </summary>
  internal static unsafe long FilePositionOffset(std.FilePosition* self) => *(long*) ((IntPtr) self + 8) + *(long*) self;

  internal static unsafe long FilePositionSeek(std.FilePosition* self) => *(long*) ((IntPtr) self + 8);

  internal static unsafe std.ImageAllocator* ImageAllocatorFromWrap(std.ImagePair* self) => (std.ImageAllocator*) self;

  internal static unsafe uint ImageAllocatorMaxSize(std.ImageAllocator* self, std._Nil nil) => 7953643;

  /// <summary>
  /// _Count must be the count given to AllocateImages, so that DeallocateBlock takes the same
  /// aligned or plain path.
  /// </summary>
  internal static unsafe void DeallocateImages(std.ImageAllocator* self, tImage* _Ptr, uint _Count) => DeallocateBlock((void*) _Ptr, _Count, 540U);

  /// <summary>
  /// Aligned allocation is requested, so blocks of 8 or more images (8*540 = 4320 bytes, at least
  /// 4096) carry the 32-byte-aligned header. 7 images (3780 bytes) do not.
  /// </summary>
  internal static unsafe tImage* AllocateImages(std.ImageAllocator* self, uint _Count) => (tImage*) AllocateBlock(_Count, 540U, true);

  internal static unsafe tImage** ImageStorageEndConst(std.ImageStorage* self) => (tImage**) ((IntPtr) self + 8);

  internal static unsafe std.ImageWrappedAllocator* ImageStorageWrappedAllocator(std.ImageStorage* self) => (std.ImageWrappedAllocator*) self;

  internal static unsafe std.ImageWrappedAllocator* ImageStorageWrappedAllocatorConst(std.ImageStorage* self) => (std.ImageWrappedAllocator*) self;

  internal static unsafe std.ImageAllocator* ImageStorageAllocatorConst(std.ImageStorage* self) => (std.ImageAllocator*) self;

  internal static unsafe void DestroyImageStorage(std.ImageStorage* self)
  {
  }

  /// <summary>
  /// Proposes a new capacity: the current capacity plus half of it, or _Count if that is larger.
  /// Example: capacity 10 gives 15, but a request for 20 gives 20. If adding half would pass the
  /// cap, grown becomes 0 and _Count is returned.
  /// </summary>
  internal static unsafe uint ImageGrowTo(std.ImageVector* self, uint _Count)
  {
    uint num = (uint) (*(int*) ((IntPtr) self + 8) - *(int*) self) / 540U;
    uint half = num >> 1;
    uint grown = 7953643U - half < num ? 0U : half + num;
    return grown >= _Count ? grown : _Count;
  }

  internal static unsafe void DestroyImageRange(std.ImageVector* self, tImage* _First, tImage* _Last)
  {
  }

  /// <summary>
  /// Counts the slots between last and end, which are free for appends without reallocating.
  /// </summary>
  internal static unsafe uint ImageUnusedCapacity(std.ImageVector* self) => (uint) (*(int*) ((IntPtr) self + 8) - *(int*) ((IntPtr) self + 4)) / 540U;

  internal static unsafe std.TemplateWrappedAllocator* TemplateWrappedAllocatorFromPair(std.TemplatePair* self) => (std.TemplateWrappedAllocator*) self;

  internal static unsafe std.TemplateAllocator* TemplateAllocatorFromPair(std.TemplatePair* self) => (std.TemplateAllocator*) self;

  internal static unsafe void CopyTemplateConstIteratorBase(std.TemplateConstIterator* self, std.TemplateConstIterator* other)
  {
  }

  internal static unsafe std.TemplateConstIterator* TemplateConstIteratorIncrement(std.TemplateConstIterator* self)
  {
    *(int*) self = *(int*) self + 1044;
    return self;
  }

  internal static unsafe tTemplate* TemplateConstIteratorDeref(std.TemplateConstIterator* self) => (tTemplate*) *(int*) self;

  internal static unsafe std.TemplateConstIterator* ConstructTemplateConstIterator(std.TemplateConstIterator* self, tTemplate* _Parg, std._Container_base0* _Pvector)
  {
    *(int*) self = (int) _Parg;
    return self;
  }

  internal static unsafe uint TemplateAllocatorMaxSize(std.TemplateAllocator* self, std._Nil nil) => 4113953;

  internal static unsafe void DeallocateTemplates(std.TemplateAllocator* self, tTemplate* _Ptr, uint _Count) => DeallocateBlock((void*) _Ptr, _Count, 1044U);

  /// <summary>
  /// Blocks of 4 or more templates (4176 bytes) take the aligned path. 3 templates (3132 bytes) do
  /// not.
  /// </summary>
  internal static unsafe tTemplate* AllocateTemplates(std.TemplateAllocator* self, uint _Count) => (tTemplate*) AllocateBlock(_Count, 1044U, true);

  internal static unsafe tTemplate** TemplateStorageEndConst(std.TemplateStorage* self) => (tTemplate**) ((IntPtr) self + 8);

  internal static unsafe std.TemplateWrappedAllocator* TemplateStorageWrappedAllocatorConst(std.TemplateStorage* self) => (std.TemplateWrappedAllocator*) self;

  internal static unsafe std.TemplateAllocator* TemplateStorageAllocatorConst(std.TemplateStorage* self) => (std.TemplateAllocator*) self;

  internal static unsafe void DestroyTemplateStorage(std.TemplateStorage* self)
  {
  }

  /// <summary>
  /// Same growth rule as ImageGrowTo. Example: capacity 1 has half 0, so grown is 1, and a request
  /// for 2 returns 2.
  /// </summary>
  internal static unsafe uint TemplateGrowTo(std.TemplateVector* self, uint _Count)
  {
    uint num = (uint) (*(int*) ((IntPtr) self + 8) - *(int*) self) / 1044U;
    uint half = num >> 1;
    uint grown = 4113953U - half < num ? 0U : half + num;
    return grown >= _Count ? grown : _Count;
  }

  /// <summary>
  /// Tidies the parts vector of each template in [_First, _Last). The template storage itself is
  /// not freed.
  /// </summary>
  internal static unsafe void DestroyTemplateRange(std.TemplateVector* self, tTemplate* _First, tTemplate* _Last)
  {
    tTemplate* n;
    for (tTemplate* co = _First; co != _Last; co = n)
    {
      n = (tTemplate*) ((IntPtr) co + 1044);
      TidyPartsVector((std.PartsVector*) ((IntPtr) co + 1032));
    }
  }

  /// <summary>
  /// Counts the spare template slots between last and end.
  /// </summary>
  internal static unsafe uint TemplateUnusedCapacity(std.TemplateVector* self) => (uint) (*(int*) ((IntPtr) self + 8) - *(int*) ((IntPtr) self + 4)) / 1044U;

  internal static unsafe std.PartsWrappedAllocator* PartsWrappedAllocatorFromPair(std.PartsPair* self) => (std.PartsWrappedAllocator*) self;

  internal static unsafe std.PartsAllocator* PartsAllocatorFromPair(std.PartsPair* self) => (std.PartsAllocator*) self;

  internal static unsafe void CopyPartsConstIteratorBase(std.PartsConstIterator* self, std.PartsConstIterator* other)
  {
  }

  /// <summary>
  /// Advances by one 1328-byte part, the same step as PartsIteratorIncrement.
  /// </summary>
  internal static unsafe std.PartsConstIterator* PartsConstIteratorIncrement(std.PartsConstIterator* self)
  {
    *(int*) self = *(int*) self + 1328;
    return self;
  }

  internal static unsafe tParts* PartsConstIteratorDeref(std.PartsConstIterator* self) => (tParts*) *(int*) self;
}
