/*
 * Low-level helpers for an archive reader and writer that work on raw 32-bit memory layouts
 * through fixed byte offsets: a growable vector of 544-byte index records, a UTF-16 string that
 * keeps short text in an inline buffer, and the archive object itself. File data passes through
 * paired transforms, either bit inversion or a repeating 12-byte XOR key, which are applied before
 * a write and undone after it, and applied after a read. An archive object is zeroed by
 * ArchiveConstruct and may be opened there. It is released by CloseArchive and ArchiveDestroy.
 * When the byte flag at offset 40 is set, the archive lives in memory and its directory tree is
 * walked recursively to XOR each file's bytes in place. A reusable buffer, sized by a first
 * size-only load, holds the last file loaded through ArchiveLoadFileToCache. Path helpers split
 * and compare names while stepping over two-byte characters, and the image loaders read a whole
 * file into memory before decoding it.
 */
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;

internal partial class Module1
{
    /// <summary>
    /// Frees the vector's storage and resets its three pointers. The layout is first at offset 0,
    /// last at 4 and end of capacity at 8. The element count passed to DeallocateBlock is the
    /// capacity, not the used size: for example, end − first = 1088 bytes gives 2 slots of 544
    /// bytes. An empty vector, whose first pointer is 0, is left untouched.
    /// </summary>
    internal static unsafe void VectorTidy(std.DataIndexVector* self)
    {
        var num = (uint)*(int*)self;
        if (num != 0)
        {
            var count = (uint)((*(int*)((byte*)self + 8) - (int)num) / 544);
            DeallocateBlock((void*)num, count, 544u);
            *(int*)self = 0;
            *(int*)((byte*)self + 4) = 0;
            *(int*)((byte*)self + 8) = 0;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool VectorInside(std.DataIndexVector* self, DataIndex* _Ptr)
    {
        int num;
        // Inside means first ≤ _Ptr < last, compared as unsigned 32-bit addresses. A pointer equal
        // to last, or any pointer into an empty vector, gives false.
        if (!((uint)_Ptr >= (uint)*(int*)((byte*)self + 4)) && !((uint)*(int*)self > (uint)_Ptr))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// Does nothing. Records are moved and copied as raw bytes, so they need no per-element
    /// teardown, and their memory goes back only when the whole block is freed.
    /// </summary>
    internal static unsafe void VectorDestroyRange(std.DataIndexVector* self, DataIndex* _First, DataIndex* _Last)
    {
    }

    internal static unsafe std.CharStringIterator* StringEnd(std.CharString* self, std.CharStringIterator* result)
    {
        char* ptr;
        // A capacity at offset 20 of 8 or more means the characters live on the heap, with the
        // pointer at offset 0. Below 8, the characters sit inline in the string object itself.
        if (8u <= (uint)*(int*)((byte*)self + 20))
        {
            ptr = (char*)*(int*)self;
        }
        else
        {
            ptr = (char*)self;
        }
        *(int*)result = (int)(ptr + *(int*)((byte*)self + 16));
        return result;
    }

    internal static unsafe std.CharStringIterator* StringBegin(std.CharString* self, std.CharStringIterator* result)
    {
        char* ptr;
        if (8u <= (uint)*(int*)((byte*)self + 20))
        {
            ptr = (char*)*(int*)self;
        }
        else
        {
            ptr = (char*)self;
        }
        *(int*)result = (int)ptr;
        return result;
    }

    internal static unsafe std.CharString* StringAssign(std.CharString* self, char* _Ptr)
    {
        char* ptr;
        uint num;
        // Measures the zero-terminated UTF-16 text, then hands the length to the counted overload.
        // For "ab" the pointer stops on the terminator 4 bytes in, and shifting by 1 turns 4 bytes
        // into 2 chars.
        if (_Ptr[0u] == '\0')
        {
            num = 0u;
        }
        else
        {
            ptr = _Ptr;
            do
            {
                ptr += 1;
            }
            while (*(ushort*)ptr != 0);
            num = (uint)(int)(nint)((ulong)((long)ptr - (nint)_Ptr) >> 1);
        }
        return StringAssign(self, _Ptr, num);
    }

    internal static unsafe void StringAssignRvalue(std.CharString* self, std.CharString* _Right)
    {
        // A short source, with capacity below 8, is copied inline. The copy takes length + 1 chars
        // so the terminator comes along, and the shift by 1 turns chars into bytes.
        if ((uint)*(int*)((byte*)_Right + 20) < 8u)
        {
            var count = (uint)(*(int*)((byte*)_Right + 16) + 1);
            if (count != 0)
            {
                memmove(self, _Right, count << 1);
            }
        }
        else
        {
            // A heap source hands its buffer over. Clearing the source pointer afterwards keeps
            // the later StringTidy from freeing the buffer that now belongs to self.
            if (self != null)
            {
                *(int*)self = *(int*)_Right;
            }
            *(int*)_Right = 0;
        }
        *(int*)((byte*)self + 16) = *(int*)((byte*)_Right + 16);
        *(int*)((byte*)self + 20) = *(int*)((byte*)_Right + 20);
        // The source is tidied only after its length and capacity have been copied, so the values
        // self receives are the source's old ones.
        StringTidy(_Right, false, 0u);
    }

    internal static unsafe std.CharStringIterator* StringIteratorInit(std.CharStringIterator* self, char* _Parg, std._Container_base0* _Pstring)
    {
        *(uint*)self = (uint)_Parg;
        return self;
    }

    internal static unsafe char* CharAllocatorAddress(std.CharAllocator* self, char* _Val)
    {
        return _Val;
    }

    internal static unsafe std.DataIndexVectorBase* VectorAllocGetBaseConst(std.DataIndexPair* self)
    {
        return (std.DataIndexVectorBase*)self;
    }

    internal static unsafe std.DataIndexAllocator* VectorAllocGetAllocator(std.DataIndexPair* self)
    {
        return (std.DataIndexAllocator*)self;
    }

    internal static unsafe void CopyConstIteratorBase(std.DataIndexConstIterator* _Al, std.DataIndexConstIterator* other)
    {
    }

    internal static unsafe std.DataIndexConstIterator* ConstIteratorIncrement(std.DataIndexConstIterator* _Al)
    {
        *(int*)_Al = *(int*)_Al + 544;
        return _Al;
    }

    internal static unsafe DataIndex* ConstIteratorDeref(std.DataIndexConstIterator* self)
    {
        return (DataIndex*)*(int*)self;
    }

    internal static unsafe std.DataIndexConstIterator* ConstIteratorInit(std.DataIndexConstIterator* alValue, DataIndex* _Parg, std._Container_base0* _Pvector)
    {
        *(uint*)alValue = (uint)_Parg;
        return alValue;
    }

    internal static unsafe void DataIndexAllocatorDeallocate(std.DataIndexAllocator* self, DataIndex* _Ptr, uint _Count)
    {
        DeallocateBlock(_Ptr, _Count, 544u);
    }

    internal static unsafe uint VectorCalculateGrowth(std.DataIndexVector* _Vec, uint _Count)
    {
        uint result;
        uint grown;
        var capacity = (uint)((*(int*)((byte*)_Vec + 8) - *(int*)_Vec) / 544);
        var half = capacity >> 1;
        // Growth is 1.5 times the current capacity, unless that would pass the maximum of 7895160
        // records. 7895160 × 544 = 4,294,967,040 bytes, which still fits in 32 bits. In the
        // overflow case grown becomes 0, so the requested count is used instead.
        if (7895160u - half < capacity)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }
        result = grown;
        uint chosen;
        // The larger of the grown size and _Count wins. For example, capacity 10 gives half 5 and
        // grown 15: a request for 12 yields 15, and a request for 20 yields 20.
        if (grown >= _Count)
        {
            chosen = result;
        }
        else
        {
            chosen = _Count;
        }
        result = chosen;
        return result;
    }

    internal static unsafe uint VectorMaxSize(std.DataIndexVector* self)
    {
        return 7895160u;
    }

    internal static unsafe uint VectorUnusedCapacity(std.DataIndexVector* self)
    {
        // Free slots are counted from last (offset 4) to end of capacity (offset 8), in whole
        // 544-byte records.
        return (uint)((*(int*)((byte*)self + 8) - *(int*)((byte*)self + 4)) / 544);
    }

    internal static unsafe char* CharAddressOf(char* _Val)
    {
        return _Val;
    }

    internal static unsafe std.CharStringConstIterator* StringConstIteratorInit(std.CharStringConstIterator* self, char* _Parg, std._Container_base0* _Pstring)
    {
        *(uint*)self = (uint)_Parg;
        return self;
    }

    internal static unsafe uint DataIndexAllocatorMaxSize(std.DataIndexAllocator* alSrc, std._Nil alIter)
    {
        return 7895160u;
    }

    internal static unsafe DataIndex* DataIndexAllocatorAllocate(std.DataIndexAllocator* alDest, uint _Count)
    {
        return (DataIndex*)AllocateBlock(_Count, 544u, true);
    }

    internal static unsafe DataIndex** VectorValEndConst(std.DataIndexStorage* self)
    {
        return (DataIndex**)((byte*)self + 8);
    }

    internal static unsafe std.DataIndexAllocator* VectorValGetPairConst(std.DataIndexStorage* self)
    {
        return (std.DataIndexAllocator*)self;
    }

    internal static unsafe uint VectorCapacity(std.DataIndexVector* self)
    {
        return (uint)((*(int*)((byte*)self + 8) - *(int*)self) / 544);
    }

    internal static unsafe void DataIndexAllocTraitsDeallocate(std.DataIndexAllocTraits* self, DataIndex* _Ptr, uint _Count)
    {
        DeallocateBlock(_Ptr, _Count, 544u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringInside(std.CharString* self, char* _Ptr)
    {
        // A null pointer is never inside. Otherwise _Ptr must lie in [data start, data start +
        // length). The terminator slot and any unused capacity count as outside.
        if (_Ptr != null)
        {
            char* ptr;
            var num = (uint)*(int*)((byte*)self + 20);
            if (8u <= num)
            {
                ptr = (char*)*(int*)self;
            }
            else
            {
                ptr = (char*)self;
            }
            if ((uint)_Ptr >= (uint)ptr)
            {
                if (8u <= num)
                {
                    ptr = (char*)*(int*)self;
                }
                else
                {
                    ptr = (char*)self;
                }
                if ((uint)(ptr + *(int*)((byte*)self + 16)) > (uint)_Ptr)
                {
                    return true;
                }
            }
        }
        return false;
    }

    internal static unsafe std.DataIndexAllocator* VectorAllocGetAllocatorConst(std.DataIndexPair* self)
    {
        return (std.DataIndexAllocator*)self;
    }

    internal static unsafe uint DataIndexAllocTraitsMaxSize(std.DataIndexAllocTraits* _Al)
    {
        return 7895160u;
    }

    internal static unsafe DataIndex* DataIndexAllocTraitsAllocate(std.DataIndexAllocTraits* _Galloc, uint _Count)
    {
        return (DataIndex*)AllocateBlock(_Count, 544u, true);
    }

    internal static unsafe uint DataIndexWrappedAllocatorMaxSize(std.DataIndexAllocTraits* self)
    {
        return 7895160u;
    }

    internal static unsafe DataIndex* CopyDataIndexMemmove(DataIndex* _First, DataIndex* _Last, DataIndex* _Dest)
    {
        // Byte count from the pointer difference. memmove copes with overlapping ranges, and the
        // return value is the destination just past the last copied byte, ready for the next
        // append.
        var num = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, num);
        return (DataIndex*)((byte*)_Dest + num);
    }

    internal static unsafe DataIndex* DataIndexToAddress(DataIndex* _Val)
    {
        return _Val;
    }

    internal static unsafe DataIndex* DataIndexUnfancy(DataIndex* _Ptr)
    {
        return _Ptr;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CharAllocatorNotEqual(std.CharAllocator* _Left, std.CharAllocator* _Right)
    {
        // The allocator here holds no state, so two instances are never unequal.
        return false;
    }

    internal static unsafe std.CharString* StringForward(std.CharString* _Arg)
    {
        return _Arg;
    }

    internal static unsafe DataIndex* DataIndexUnwrapped(DataIndex* _Val)
    {
        return _Val;
    }

    internal static unsafe void CharAllocatorPropagateOnSwap(std.CharAllocator* _Left, std.CharAllocator* _Right)
    {
    }

    /// <summary>
    /// Zeroes the first, last and end pointers, giving an empty vector with no storage.
    /// </summary>
    internal static unsafe std.DataIndexPair* VectorAllocInit(std.DataIndexPair* self, std._Zero_then_variadic_args_t tag)
    {
        *(uint*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe void DestroyDataIndexRange(DataIndex* _First, DataIndex* _Last, std.DataIndexAllocator* _Al)
    {
    }

    /// <summary>
    /// Relocates records by raw byte move and returns the new end. This is sound only because the
    /// records need no constructors or destructors.
    /// </summary>
    internal static unsafe DataIndex* VectorMoveRange(std.DataIndexVector* self, DataIndex* _First, DataIndex* _Last, DataIndex* _Ptr)
    {
        var num = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Ptr, _First, num);
        return (DataIndex*)((byte*)_Ptr + num);
    }

    internal static unsafe char* CharUnwrapped(char* _Val)
    {
        return _Val;
    }

    internal static unsafe std.CharAllocator* CharAllocatorPassThrough(std.CharAllocator* _Other)
    {
        return _Other;
    }

    internal static unsafe std.DataIndexVectorBase* VectorBaseInit(std.DataIndexVectorBase* self)
    {
        *(uint*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        return self;
    }

    internal static unsafe std.DataIndexAllocator* DataIndexAllocatorSelf(std.DataIndexAllocator* self)
    {
        return self;
    }

    internal static unsafe std.CharString* StringAppend(std.CharString* self, char* _Ptr)
    {
        char* ptr;
        uint num;
        if (_Ptr[0u] == '\0')
        {
            num = 0u;
        }
        else
        {
            ptr = _Ptr;
            do
            {
                ptr += 1;
            }
            while (*(ushort*)ptr != 0);
            // Same length scan as StringAssign: a terminator 6 bytes in gives 3 chars, which are
            // then appended by the counted overload.
            num = (uint)(int)(nint)((ulong)((long)ptr - (nint)_Ptr) >> 1);
        }
        return StringAppend(self, _Ptr, num);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringConstIteratorEquals(std.CharStringConstIterator* self, std.CharStringConstIterator* _Right)
    {
        return (byte)((*(uint*)self == *(uint*)_Right) ? 1u : 0u) != 0;
    }

    internal static unsafe int StringConstIteratorDifference(std.CharStringConstIterator* self, std.CharStringConstIterator* _Right)
    {
        // Pointer difference in bytes, halved to a count of 2-byte chars. Iterators 10 bytes apart
        // differ by 5.
        return (*(int*)self - *(int*)_Right) >> 1;
    }

    internal static unsafe int StringIteratorDifference(std.CharStringIterator* self, std.CharStringConstIterator* _Right)
    {
        return (*(int*)self - *(int*)_Right) >> 1;
    }

    internal static unsafe char* StringIteratorDeref(std.CharStringIterator* self)
    {
        return (char*)*(int*)self;
    }

    internal static unsafe std.DataIndexAllocTraits* DataIndexNodeAllocator(std.DataIndexAllocTraits* _Alnode)
    {
        return _Alnode;
    }

    internal static unsafe std.CharAllocTraits* CharAllocatorReference(std.CharAllocTraits* _Al)
    {
        return _Al;
    }

    internal static unsafe void CopyStringConstIteratorBase(std.CharStringConstIterator* self, std.CharStringConstIterator* other)
    {
    }

    internal static unsafe char* StringConstIteratorDeref(std.CharStringConstIterator* self)
    {
        return (char*)*(int*)self;
    }

    internal static unsafe std.CharString* StringMove(std.CharString* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* DataIndexPtrIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, DataIndex** first, DataIndex** last)
    {
        return self;
    }

    internal static unsafe DataIndex* CopyDataIndexMemmove(DataIndex* _First, DataIndex* _Last, DataIndex* _Dest, std._Trivially_copyable_ptr_iterator_tag tag)
    {
        var num = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, num);
        return (DataIndex*)((byte*)_Dest + num);
    }

    internal static unsafe DataIndex* DataIndexForward(DataIndex* _Arg)
    {
        return _Arg;
    }

    internal static unsafe DataIndex* DataIndexMove(DataIndex* _Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CharAllocatorEqual(std.CharAllocator* _Left, std.CharAllocator* _Right)
    {
        // Always true, because this allocator type holds no state.
        return true;
    }

    internal static unsafe void CharAllocatorPropagateOnSwap(std.CharAllocator* _Left, std.CharAllocator* _Right, std.TrueType tag)
    {
    }

    internal static unsafe void DestroyDataIndexRange(DataIndex* _First, DataIndex* _Last, std.DataIndexAllocator* _Al, std.TrueType tag)
    {
    }

    internal static unsafe DataIndex* UninitializedMoveDataIndex(DataIndex* _First, DataIndex* _Last, DataIndex* _Dest, std.DataIndexAllocator* _Al)
    {
        var num = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, num);
        return (DataIndex*)((byte*)_Dest + num);
    }

    internal static unsafe std.CharAllocator* CharAllocatorAssign(std.CharAllocator* self, std.CharAllocator* _Right)
    {
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CharAllocatorEqual(std.CharAllocTraits* _Left, std.CharAllocTraits* _Right)
    {
        return true;
    }

    internal static unsafe DataIndex* MoveDataIndexMemmove(DataIndex* _First, DataIndex* _Last, DataIndex* _Dest)
    {
        var num = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, num);
        return (DataIndex*)((byte*)_Dest + num);
    }

    internal static unsafe DataIndex* DataIndexMoveSource(DataIndex* _Src)
    {
        return _Src;
    }

    internal static unsafe DataIndex* UninitializedCopyDataIndex(DataIndex* _First, DataIndex* _Last, DataIndex* _Dest, std.DataIndexAllocator* _Al)
    {
        var num = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, num);
        return (DataIndex*)((byte*)_Dest + num);
    }

    internal static unsafe DataIndex** StoreDataIndexPointer(DataIndex** _Dest, DataIndex* _Src)
    {
        *(uint*)_Dest = (uint)_Src;
        return _Dest;
    }

    /// <summary>
    /// The tag arguments are not used. The records are byte-copied just like in the other
    /// overloads.
    /// </summary>
    internal static unsafe DataIndex* UninitializedMoveDataIndex(DataIndex* _First, DataIndex* _Last, DataIndex* _Dest, std.DataIndexAllocator* _Al, std._Really_trivial_ptr_iterator_tag iteratorTag, std.TrueType moveTag)
    {
        var num = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, num);
        return (DataIndex*)((byte*)_Dest + num);
    }

    internal static unsafe tagDARC_HEAD* ArchiveHead(DXArchive* self)
    {
        // The archive header is embedded at offset 68 of the archive object. The field at 70 (read
        // by XorDirectoryWithKey) and the base offset at 76 are read relative to this block.
        return (tagDARC_HEAD*)((byte*)self + 68);
    }

    internal static unsafe byte* ArchiveKey(DXArchive* self)
    {
        // The 12-byte XOR key used by XorWithKey starts at offset 56 of the archive object.
        return (byte*)self + 56;
    }

    internal static unsafe _iobuf* ArchiveFilePointer(DXArchive* self)
    {
        return (_iobuf*)*(int*)self;
    }

    internal static unsafe int IsLeadByte(sbyte* Buf)
    {
        byte ch = (byte)*Buf;
        int result;
        // Returns 1 for bytes in 129–159 or 224–252, which begin a two-byte character. Callers
        // then step over two bytes instead of one.
        if (ch >= 129u && ch <= 159u || ch >= 224u && ch <= 252u)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    internal static unsafe int SplitFileNameAndDirPath(sbyte* Src, sbyte* FilePath, sbyte* DirPath)
    {
        int i = 0;
        int last = -1;
        if (*Src != 0)
        {
            // Scans once and keeps the index of the last '\\', '/' or ':'. Two-byte characters are
            // skipped whole, so a trail byte equal to a separator is not mistaken for one. The
            // loop reads Src[i] only after the first character, which is why the empty string is
            // checked separately.
            do
            {
                if (IsLeadByte(Src + i) == 0)
                {
                    sbyte ch = Src[i];
                    if (ch == '\\' || ch == '/' || ch == 0 || ch == ':')
                    {
                        last = i;
                    }
                    i += 1;
                }
                else
                {
                    i += 2;
                }
            }
            while (Src[i] != 0);
        }
        if (FilePath != null)
        {
            if (last != -1)
            {
                // The file name is everything after the last separator. For "dir\\a.txt", last is
                // 3 and FilePath receives "a.txt". With no separator the whole input is the name.
                strcpy_s(FilePath, 260u, Src + last + 1);
            }
            else
            {
                strcpy_s(FilePath, 260u, Src);
            }
        }
        if (DirPath != null)
        {
            if (last != -1)
            {
                // The directory part is the first last bytes, with no trailing separator. For
                // "dir\\a.txt" that is "dir", and for "C:\\x" it is "C:". Both outputs assume
                // 260-byte buffers.
                strncpy_s(DirPath, 260u, Src, (uint)last);
                DirPath[last] = 0;
            }
            else
            {
                *DirPath = 0;
            }
        }
        return 0;
    }

    internal static unsafe tagDARC_DIRECTORY* ArchiveCurrentDirectory(DXArchive* self)
    {
        return (tagDARC_DIRECTORY*)*(int*)((byte*)self + 20);
    }

    internal static unsafe DXArchive.DATE_RESULT CompareFileDate(tagDARC_FILETIME* date1, tagDARC_FILETIME* date2)
    {
        // Only the 64-bit value at offset 16 of each record is compared. A larger value counts as
        // newer, and equal values give a draw.
        ulong time1 = *(ulong*)((byte*)date1 + 16);
        ulong time2 = *(ulong*)((byte*)date2 + 16);
        if (time1 == time2)
        {
            return DXArchive.DATE_RESULT.DATE_RESULT_DRAW;
        }
        if (time1 > time2)
        {
            return DXArchive.DATE_RESULT.DATE_RESULT_LEFTNEW;
        }
        return DXArchive.DATE_RESULT.DATE_RESULT_RIGHTNEW;
    }

    internal static unsafe int CompareFileNames(sbyte* Str1, sbyte* Str2)
    {
        // Returns 0 for a match and 1 for any difference, with no ordering. Single-byte 'A'–'Z'
        // are folded to lower case, so "ABC" and "abc" match. Two-byte characters must match
        // exactly.
        while (*Str1 != 0)
        {
            if (*Str2 == 0)
            {
                return 1;
            }
            if (IsLeadByte(Str1) == 0)
            {
                int ch1;
                int ch2;
                if (*Str1 >= 'A' && *Str1 <= 'Z')
                {
                    ch1 = *Str1 + 32;
                }
                else
                {
                    ch1 = *Str1;
                }
                if (*Str2 >= 'A' && *Str2 <= 'Z')
                {
                    ch2 = *Str2 + 32;
                }
                else
                {
                    ch2 = *Str2;
                }
                if (ch1 != ch2)
                {
                    return 1;
                }
                Str1 += 1;
                Str2 += 1;
            }
            else
            {
                if (*(ushort*)Str1 != *(ushort*)Str2)
                {
                    return 1;
                }
                Str1 += 2;
                Str2 += 2;
            }
        }
        // The first string has ended. A match requires the second to end at the same point,
        // otherwise 1 is returned.
        return *Str2 == 0 ? 0 : 1;
    }

    internal static unsafe sbyte* GetOriginalFileName(byte* FileNameTable)
    {
        // The table begins with a 16-bit count of 4-byte units. The name text follows a 4-byte
        // lead-in and that many units: a count of 3 puts the name 16 bytes in.
        return (sbyte*)(FileNameTable + *(ushort*)FileNameTable * 4 + 4);
    }

    internal static unsafe void WriteLarge(void* Data, long Size, _iobuf* fp)
    {
        long done = 0L;
        if (0L < Size)
        {
            do
            {
                int chunk;
                // Each fwrite gets at most int.MaxValue bytes, because its count parameter is
                // 32-bit. The byte offset grows by the chunk size until done reaches Size.
                if (Size > int.MaxValue)
                {
                    chunk = int.MaxValue;
                }
                else
                {
                    chunk = (int)Size;
                }
                fwrite((byte*)Data + (int)done, 1u, (uint)chunk, fp);
                done += chunk;
            }
            while (done < Size);
        }
    }

    internal static unsafe void ReadLarge(void* Buffer, long Size, _iobuf* fp)
    {
        long done = 0L;
        if (0L < Size)
        {
            do
            {
                int chunk;
                // Mirrors WriteLarge: each fread takes at most int.MaxValue bytes, placed at the
                // running offset done.
                if (Size > int.MaxValue)
                {
                    chunk = int.MaxValue;
                }
                else
                {
                    chunk = (int)Size;
                }
                fread((byte*)Buffer + (int)done, 1u, (uint)chunk, fp);
                done += chunk;
            }
            while (done < Size);
        }
    }

    internal static unsafe void InvertBits(void* Data, long Size)
    {
        uint* words = (uint*)Data;
        // Complements 4 bytes at a time, then finishes the leftover bytes one by one. A Size of 10
        // gives 2 words and 2 single bytes. Applying the function twice restores the data.
        long wordCount = Size / 4L;
        long rest = Size - wordCount * 4L;
        while (wordCount != 0L)
        {
            *words = ~*words;
            words += 1;
            wordCount -= 1L;
        }
        byte* bytes = (byte*)words;
        while (rest != 0L)
        {
            *bytes = (byte)~*bytes;
            bytes += 1;
            rest -= 1L;
        }
    }

    internal static unsafe void WriteInverted(void* Data, long Size, _iobuf* fp)
    {
        // Inverts in place, writes, then inverts again, so the caller's buffer is unchanged when
        // the call returns.
        InvertBits(Data, Size);
        WriteLarge(Data, Size, fp);
        InvertBits(Data, Size);
    }

    internal static unsafe void ReadInverted(void* Data, long Size, _iobuf* fp)
    {
        // Data on disk is stored inverted, so one inversion after reading restores it.
        ReadLarge(Data, Size, fp);
        InvertBits(Data, Size);
    }

    internal static unsafe void XorWithKey(void* Data, long Size, long Position, byte* Key)
    {
        byte* bytes = (byte*)Data;
        // The key phase follows the stream position, so any slice can be XORed independently.
        // Position 25 starts at key byte 1, then wraps from byte 11 back to 0.
        long keyIndex = Position % 12L;
        for (long i = 0L; i < Size; i++)
        {
            bytes[(int)i] = (byte)(Key[(int)keyIndex] ^ bytes[(int)i]);
            keyIndex += 1L;
            if (keyIndex == 12L)
            {
                keyIndex = 0L;
            }
        }
    }

    internal static unsafe void WriteWithKey(void* Data, long Size, _iobuf* fp, byte* Key, long Position)
    {
        long position;
        // A Position of -1 means the current file offset is used as the key phase, so the bytes
        // line up with where they land in the file.
        if (Position == -1L)
        {
            position = _ftelli64(fp);
        }
        else
        {
            position = Position;
        }
        // XOR before writing and XOR again after, leaving the caller's buffer as it was.
        XorWithKey(Data, Size, position, Key);
        WriteLarge(Data, Size, fp);
        XorWithKey(Data, Size, position, Key);
    }

    internal static unsafe void ReadWithKey(void* Data, long Size, _iobuf* fp, byte* Key, long Position)
    {
        long position;
        if (Position == -1L)
        {
            position = _ftelli64(fp);
        }
        else
        {
            position = Position;
        }
        // The position is taken before the read moves the file pointer, so the key phase matches
        // the offset the bytes came from.
        ReadLarge(Data, Size, fp);
        XorWithKey(Data, Size, position, Key);
    }

    internal static unsafe int EncodeArchiveFolder(sbyte* OutputFileName, sbyte* FolderPath, [MarshalAs(UnmanagedType.U1)] bool Press, sbyte* KeyString)
    {
        // The first call, with a null buffer, only counts the files. A negative count means
        // failure and stops here.
        int fileCount = ListFolderFiles(FolderPath, null);
        if (fileCount < 0)
        {
            return -1;
        }
        // One block holds fileCount 256-byte name slots followed by a pointer array of the same
        // length. On a 32-bit build 3 files need 3 × 260 = 780 bytes, with the pointers starting
        // at byte 768.
        sbyte* names = (sbyte*)malloc((uint)(fileCount * (256 + sizeof(sbyte*))));
        ListFolderFiles(FolderPath, names);
        sbyte** list = (sbyte**)(names + fileCount * 256);
        sbyte* name = names;
        for (int i = 0; i < fileCount; i++)
        {
            list[i] = name;
            name += 256;
        }
        // The single free() releases the names and the pointer array together, and runs after
        // EncodeArchive has finished with them.
        int result = EncodeArchive(OutputFileName, list, fileCount, Press, KeyString);
        free(names);
        return result;
    }

    internal static unsafe DXArchive* ArchiveConstruct(DXArchive* self, sbyte* ArchivePath)
    {
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        *(int*)((byte*)self + 12) = 0;
        *(int*)((byte*)self + 16) = 0;
        *(int*)((byte*)self + 20) = 0;
        *(int*)((byte*)self + 24) = 0;
        if (ArchivePath != null)
        {
            // Offsets 0–24 are already zero, so a failed open leaves the object empty rather than
            // holding stale pointers.
            OpenArchive(self, ArchivePath, null);
        }
        return self;
    }

    internal static unsafe void ArchiveDestroy(DXArchive* self)
    {
        if (*(int*)self != 0)
        {
            // CloseArchive releases the file or memory image and zeroes offset 0.
            CloseArchive(self);
            uint fp = (uint)*(int*)self;
            if (fp != 0u)
            {
                fclose((_iobuf*)fp);
            }
        }
        // Offset 4 holds the header memory, and offset 24 the buffer created by
        // ArchiveLoadFileToCache. Each is freed only if non-zero.
        uint header = (uint)*(int*)((byte*)self + 4);
        if (header != 0u)
        {
            free((void*)header);
        }
        uint buffer = (uint)*(int*)((byte*)self + 24);
        if (buffer != 0u)
        {
            free((void*)buffer);
        }
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        *(int*)((byte*)self + 12) = 0;
        *(int*)((byte*)self + 16) = 0;
        *(int*)((byte*)self + 20) = 0;
    }

    internal static unsafe int XorDirectoryWithKey(DXArchive* self, tagDARC_DIRECTORY* Dir)
    {
        // Works only when the archive is held in memory (flag at offset 40). Archives whose 16-bit
        // field at offset 70 is below 5 are left untouched and still return 0.
        if (*((byte*)self + 40) == 0)
        {
            return -1;
        }
        if (*(ushort*)((byte*)self + 70) < 5u)
        {
            return 0;
        }
        // The directory stores its file-head table as an offset, at Dir + 24, from the base at
        // offset 8. It stores the entry count at Dir + 16. Entries are 64 bytes apart, and field
        // points 40 bytes into each one.
        byte* fileHeads = (byte*)((int)*(long*)((byte*)Dir + 24) + *(int*)((byte*)self + 8));
        uint i = 0u;
        if (0ul < (ulong)*(long*)((byte*)Dir + 16))
        {
            byte* field = fileHeads + 40;
            do
            {
                // Bit 16 of the attribute word marks a subdirectory. Its value at field is an
                // offset from the directory base at offset 12, and the walk recurses into it.
                if ((*(long*)(field - 32) & 16L) != 0L)
                {
                    XorDirectoryWithKey(self, (tagDARC_DIRECTORY*)((int)*(long*)field + *(int*)((byte*)self + 12)));
                }
                else
                {
                    long dataSize = *(long*)(field + 8);
                    if (dataSize != 0L)
                    {
                        // The file's bytes sit at memory image (offset 0) + data start (offset 76)
                        // + the file's own offset. This is the same position sum
                        // ArchiveGetFileInfo reports.
                        byte* data = (byte*)((int)*(long*)((byte*)self + 76) + (int)*(long*)field + *(int*)self);
                        long pressSize = *(long*)(field + 16);
                        // A compressed size other than -1 means only that many stored bytes are
                        // XORed. The key phase starts at the file's data size modulo 12 in both
                        // cases.
                        if (pressSize != -1L)
                        {
                            XorWithKey(data, pressSize, dataSize, (byte*)self + 56);
                        }
                        else
                        {
                            XorWithKey(data, dataSize, dataSize, (byte*)self + 56);
                        }
                    }
                }
                i += 1u;
                field += 64;
            }
            while (i < (ulong)*(long*)((byte*)Dir + 16));
        }
        return 0;
    }

    internal static unsafe int CloseArchive(DXArchive* self)
    {
        uint handle = (uint)*(int*)self;
        if (handle == 0u)
        {
            return 0;
        }
        // For an in-memory archive with the flag at offset 41 set, the directory tree and the
        // header are XORed again, which returns the caller's buffer to its keyed form instead of
        // freeing it. Otherwise the image, which this object owns, is freed.
        if (*((byte*)self + 40) == 1)
        {
            if (*((byte*)self + 41) == 1)
            {
                XorDirectoryWithKey(self, (tagDARC_DIRECTORY*)*(int*)((byte*)self + 12));
                XorWithKey((void*)*(int*)((byte*)self + 4), (uint)*(int*)((byte*)self + 72), 0L, (byte*)self + 56);
            }
            else
            {
                free((void*)handle);
            }
        }
        else
        {
            // A file-backed archive closes its stream and frees the header memory at offset 4.
            fclose((_iobuf*)handle);
            free((void*)*(int*)((byte*)self + 4));
        }
        *(int*)self = 0;
        *(int*)((byte*)self + 4) = 0;
        *(int*)((byte*)self + 8) = 0;
        *(int*)((byte*)self + 12) = 0;
        *(int*)((byte*)self + 16) = 0;
        *(int*)((byte*)self + 20) = 0;
        return 0;
    }

    internal static unsafe int ArchiveChangeDirectory(DXArchive* self, sbyte* DirPath)
    {
        return ArchiveChangeDirectoryBase(self, DirPath, true, null);
    }

    internal static unsafe long GetArchiveFileSize(DXArchive* self, sbyte* FilePath)
    {
        // A null buffer turns the load into a size query. A negative result signals that the file
        // was not found.
        return ArchiveLoadFileToMemory(self, FilePath, null, 0ul);
    }

    internal static unsafe void* ArchiveMemoryImage(DXArchive* self)
    {
        if (*((byte*)self + 40) == 0)
        {
            return null;
        }
        // The memory image is exposed only for in-memory archives. File-backed ones return null.
        return (void*)*(int*)self;
    }

    internal static unsafe int ArchiveGetFileInfo(DXArchive* self, sbyte* FilePath, ulong* PositionP, ulong* SizeP)
    {
        tagDARC_FILEHEAD* fileHead = ArchiveGetFileHead(self, FilePath);
        if (fileHead == null)
        {
            return -1;
        }
        if (PositionP != null)
        {
            *(long*)PositionP = *(long*)((byte*)fileHead + 40) + *(long*)((byte*)self + 76);
        }
        if (SizeP != null)
        {
            *(long*)SizeP = *(long*)((byte*)fileHead + 48);
        }
        return 0;
    }

    internal static unsafe void* ArchiveLoadFileToCache(DXArchive* self, sbyte* FilePath)
    {
        // A first, size-only call decides whether the cached buffer at offset 24, whose capacity
        // is stored at offset 32, must grow.
        long size = ArchiveLoadFileToMemory(self, FilePath, null, 0ul);
        if (size < 0L)
        {
            return null;
        }
        // The buffer only grows. A capacity of 100 serves a 50-byte file without reallocating,
        // while a 150-byte file replaces it. The returned pointer is overwritten by the next call
        // and freed by ArchiveClearCache or ArchiveDestroy.
        if (size > *(long*)((byte*)self + 32))
        {
            uint buffer = (uint)*(int*)((byte*)self + 24);
            if (buffer != 0u)
            {
                free((void*)buffer);
                *(int*)((byte*)self + 24) = 0;
                *(long*)((byte*)self + 32) = 0L;
            }
            void* memory = malloc((uint)size);
            *(int*)((byte*)self + 24) = (int)memory;
            // If allocation fails the capacity stays 0, so the next call tries to allocate again.
            if (memory == null)
            {
                return null;
            }
            *(long*)((byte*)self + 32) = size;
        }
        ArchiveLoadFileToMemory(self, FilePath, (void*)*(int*)((byte*)self + 24), (ulong)size);
        return (void*)*(int*)((byte*)self + 24);
    }

    internal static unsafe int ArchiveClearCache(DXArchive* self)
    {
        uint buffer = (uint)*(int*)((byte*)self + 24);
        if (buffer != 0u)
        {
            free((void*)buffer);
            *(int*)((byte*)self + 24) = 0;
            *(long*)((byte*)self + 32) = 0L;
        }
        return 0;
    }

    internal static unsafe DXArchiveFile* ArchiveOpenFile(DXArchive* self, sbyte* FilePath)
    {
        // Per-file streams are unavailable for in-memory archives.
        if (*((byte*)self + 40) == 1)
        {
            return null;
        }
        tagDARC_FILEHEAD* fileHead = ArchiveGetFileHead(self, FilePath);
        if (fileHead == null)
        {
            return null;
        }
        DXArchiveFile* file = (DXArchiveFile*)@new(24u);
        DXArchiveFile* result;
        bool constructed = false;
        // If ArchiveFileInit throws, constructed stays false and the 24-byte block is deleted. On
        // success, ownership passes to the caller.
        try
        {
            if (file != null)
            {
                result = ArchiveFileInit(file, fileHead, self);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(file);
            }
        }
        return result;
    }

    internal static unsafe void ArchiveFileDestroy(DXArchiveFile* self)
    {
        // Frees the file's buffer at offset 8 and clears it, so a second call does nothing.
        uint data = (uint)*(int*)((byte*)self + 8);
        if (data != 0u)
        {
            free((void*)data);
            *(int*)((byte*)self + 8) = 0;
        }
    }

    internal static unsafe long ArchiveFilePosition(DXArchiveFile* self)
    {
        return *(long*)((byte*)self + 16);
    }

    internal static unsafe long ArchiveFileEof(DXArchiveFile* self)
    {
        return *(int*)((byte*)self + 12);
    }

    internal static Image LoadImageFile(string filename)
    {
        // The whole file is read first, so the image decodes from memory and no file handle stays
        // open. The stream is not disposed, because the image reads from it for as long as it is
        // in use.
        MemoryStream stream = new MemoryStream(File.ReadAllBytes(filename));
        Image image = Image.FromStream(stream);
        return image;
    }

    internal static Image OpenImageFile(string filename)
    {
        MemoryStream stream = new MemoryStream(File.ReadAllBytes(filename));
        Image image = Image.FromStream(stream);
        return image;
    }

    internal static Bitmap LoadBitmapFile(string filename)
    {
        MemoryStream stream = new MemoryStream(File.ReadAllBytes(filename));
        Bitmap bitmap = (Bitmap)Image.FromStream(stream);
        return bitmap;
    }

    /// <param name="_String"></param>
    /// <param name="_Ch"></param>
    internal static unsafe sbyte* strchr(sbyte* _String, int _Ch)
    {
        return FindChar(_String, _Ch);
    }

    /// <param name="_String"></param>
    /// <param name="_Ch"></param>
    internal static unsafe sbyte* strrchr(sbyte* _String, int _Ch)
    {
        return FindLastChar(_String, _Ch);
    }

    internal static unsafe int ReleaseFileInfo(tagFILE_INFO* FileInfo)
    {
        // Frees the buffer at offset 0, if any, and clears it. This makes repeated calls harmless.
        uint num = *(uint*)FileInfo;
        if (num != 0)
        {
            free((void*)num);
        }
        *(int*)FileInfo = 0;
        return 0;
    }
}
