#pragma warning disable 1591

using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe std.li* TreePairGetAllocator(std.lu* self)
    {
        return (std.li*)self;
    }

    internal static unsafe std.jc* TreeIteratorInit(std.jc* self, std.lg* _Pnode, std.lh* _Plist)
    {
        *(std.lg**)self = _Pnode;
        return self;
    }

    internal static unsafe std.ke* TreeNodeValue(std.lg* _Pnode)
    {
        // Tree node layout (56 bytes): left pointer at 0, parent at 4, right at 8, color byte at
        // 12, nil byte at 13, stored pair from 16. Every Tree* accessor below must stay consistent
        // with these offsets and with the 56 used on allocate and free.
        return (std.ke*)((byte*)_Pnode + 16);
    }

    internal static unsafe std.lw* NodeAllocatorCopy(std.lw* self, std.lw* _Al)
    {
        return self;
    }

    internal static unsafe std.lg** TreeCompAllocHead(std.lj* self)
    {
        return (std.lg**)self;
    }

    internal static unsafe std.lh* TreeCompAllocVal(std.lj* self)
    {
        return (std.lh*)self;
    }

    internal static unsafe std.li* TreeCompAllocGetAllocator(std.lj* self)
    {
        return (std.li*)self;
    }

    /// <summary>
    /// Frees exactly one node of 56 bytes. The size must match the one used in
    /// NodeAllocatorAllocate.
    /// </summary>
    internal static unsafe void TreeFreeNode(std.lj* self, std.lg* _Pnode)
    {
        Module1.DeallocateBlock((void*)_Pnode, 1U, 56U);
    }

    internal static unsafe std.ke* TreeNodeMyval(std.lg* _Pnode)
    {
        return (std.ke*)((byte*)_Pnode + 16);
    }

    internal static unsafe std.lg** TreeNodeLeft(std.lg* _Pnode)
    {
        return (std.lg**)_Pnode;
    }

    internal static unsafe std.lk* TreeGetComparator(std.jh* self, std.lk* result)
    {
        return result;
    }

    internal static unsafe std.lq* VectorPairGetVal(std.lx* self)
    {
        return (std.lq*)self;
    }

    internal static unsafe std.ln* VectorPairGetAllocator(std.lx* self)
    {
        return (std.ln*)self;
    }

    internal static unsafe std.ln* VectorPairGetAllocatorConst(std.lx* self)
    {
        return (std.ln*)self;
    }

    internal static unsafe std.lz* ValueAllocatorCopy(std.lz* self, std.lz* _Al)
    {
        return self;
    }

    internal static unsafe void ValueAllocatorDeallocate(std.ln* self, toml.Value* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 16U);
    }

    internal static unsafe toml.Value* ValueAllocatorAllocate(std.ln* self, uint _Count)
    {
        return (toml.Value*)Module1.AllocateBlock(_Count, 16U, true);
    }

    internal static unsafe std.lq* VectorAllocGetVal(std.lp* self)
    {
        return (std.lq*)self;
    }

    internal static unsafe void VectorAllocDestroy(std.lp* self)
    {
    }

    /// <summary>
    /// Steps through the range in 16-byte elements, calling DestroyValue on each. An empty range (_First ==
    /// _Last) makes no calls. _Last must be reachable from _First by whole 16-byte steps, or the
    /// loop never stops.
    /// </summary>
    internal static unsafe void VectorDestroyRange(std.ka* self, toml.Value* _First, toml.Value* _Last)
    {
        toml.Value* current = _First;
        if (_First != _Last)
        {
            do
            {
                Module1.DestroyValue(current);
                current = (toml.Value*)((byte*)current + 16);
            }
            while (current != _Last);
        }
    }

    internal static unsafe uint VectorMaxSize(std.ka* self)
    {
        // A 16-byte element limit: 4294967295 / 16 = 268435455, so the byte count of a full
        // request still fits in 32 bits.
        return 268435455U;
    }

    internal static unsafe void CharAllocatorDeallocate(std.fa* self, char* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 2U);
    }

    internal static unsafe std.fa* CharAllocatorSelectOnCopy(std.fa* self, std.fa* result, std._Nil nil)
    {
        return result;
    }

    internal static unsafe uint* StringAllocReserved(std.el* self)
    {
        return (uint*)self + 5;
    }

    internal static unsafe uint* StringAllocSize(std.el* self)
    {
        return (uint*)self + 4;
    }

    internal static unsafe uint* StringAllocSizeConst(std.el* self)
    {
        return (uint*)self + 4;
    }

    internal static unsafe std.en._Bxty* StringAllocBuffer(std.el* self)
    {
        return (std.en._Bxty*)self;
    }

    internal static unsafe std.en* StringAllocVal(std.el* self)
    {
        return (std.en*)self;
    }

    internal static unsafe std.en* StringAllocValConst(std.el* self)
    {
        return (std.en*)self;
    }

    internal static unsafe std.fa* StringAllocGetAllocator(std.el* self)
    {
        return (std.fa*)self;
    }

    internal static unsafe std.fa* StringAllocGetAllocatorConst(std.el* self)
    {
        return (std.fa*)self;
    }

    /// <summary>
    /// Sets the length at byte 16, then writes the terminating zero char at byte offset _Newsize *
    /// 2 of the active buffer. For example, _Newsize 5 puts the zero at byte 10. Both writes are
    /// needed so the stored size and the terminator agree.
    /// </summary>
    internal static unsafe void StringEos(std.cq* self, uint _Newsize)
    {
        *((int*)self + 4) = (int)_Newsize;
        char* obj = default;
        // The capacity is the uint at byte 20. At 8 or more, the first four bytes hold a pointer
        // to heap characters. Below 8, the characters sit inline in the object's first 16 bytes (8
        // chars, terminator included).
        if (8U <= *((uint*)self + 5))
        {
            obj = *(char**)self;
        }
        else
        {
            obj = (char*)self;
        }
        *(short*)((_Newsize << 1) + (byte*)obj) = 0;
    }

    internal static unsafe std.jl* TreeConstIteratorInit(std.jl* self, std.lg* _Pnode, std.lh* _Plist)
    {
        *(std.lg**)self = _Pnode;
        return self;
    }

    internal static unsafe std.lh* TreePairGetVal(std.lu* self)
    {
        return (std.lh*)self;
    }

    internal static unsafe std.li* TreePairGetAllocatorConst(std.lu* self)
    {
        return (std.li*)self;
    }

    internal static unsafe std.lg** TreeNodeRight(std.lg* _Pnode)
    {
        return (std.lg**)((byte*)_Pnode + 8);
    }

    internal static unsafe std.lg** TreeNodeParent(std.lg* _Pnode)
    {
        return (std.lg**)((byte*)_Pnode + 4);
    }

    internal static unsafe std.lg** TreeNodeLeftRef(std.lg* _Pnode)
    {
        return (std.lg**)_Pnode;
    }

    internal static unsafe sbyte* TreeNodeIsNil(std.lg* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 13);
    }

    internal static unsafe void NodeAllocatorDeallocate(std.li* self, std.lg* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 56U);
    }

    internal static unsafe std.lw* NodeAllocatorAssign(std.lw* self, std.lw* other)
    {
        return self;
    }

    /// <summary>
    /// The tree keeps its head pointer at byte 0 and its element count at byte 4.
    /// </summary>
    internal static unsafe uint* TreeCompAllocSize(std.lj* self)
    {
        return (uint*)self + 1;
    }

    internal static unsafe std.lk* TreeCompAllocComparator(std.lj* self)
    {
        return (std.lk*)self;
    }

    internal static unsafe void TreeCompAllocInitHead(std.lj* self)
    {
        *(std.lg**)self = Module1.TreeBuyHeadNode(self);
    }

    internal static unsafe std.lg** TreeNodeRightRef(std.lg* _Pnode)
    {
        return (std.lg**)((byte*)_Pnode + 8);
    }

    internal static unsafe std.lg** TreeNodeParentRef(std.lg* _Pnode)
    {
        return (std.lg**)((byte*)_Pnode + 4);
    }

    internal static unsafe sbyte* TreeNodeIsNilRef(std.lg* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 13);
    }

    internal static unsafe sbyte* TreeNodeColor(std.lg* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// The tree's first field points to the head node. The root is the head's parent link (offset
    /// 4), and the rightmost node is the head's right link (offset 8).
    /// </summary>
    internal static unsafe std.lg** TreeRootRef(std.jh* self)
    {
        return (std.lg**)(*(byte**)self + 4);
    }

    internal static unsafe std.lg** TreeRightmostRef(std.jh* self)
    {
        return (std.lg**)(*(byte**)self + 8);
    }

    internal static unsafe std.lq* VectorPairGetValConst(std.lx* self)
    {
        return (std.lq*)self;
    }

    internal static unsafe uint ValueAllocatorMaxSize(std.ln* self, std._Nil nil)
    {
        return 268435455U;
    }

    internal static unsafe toml.Value* ValueAllocatorAllocate(std.lz* self, uint _Count)
    {
        return (toml.Value*)Module1.AllocateBlock(_Count, 16U, true);
    }

    internal static unsafe void ValueAllocatorDeallocate(std.lz* self, toml.Value* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 16U);
    }

    internal static unsafe std.lz* ValueAllocatorAssign(std.lz* self, std.lz* other)
    {
        return self;
    }

    internal static unsafe std.en* StringAllocVal(std.em* self)
    {
        return (std.en*)self;
    }

    internal static unsafe std.en* StringAllocValConst(std.em* self)
    {
        return (std.en*)self;
    }

    internal static unsafe std.fa* StringAllocGetAllocator(std.em* self)
    {
        return (std.fa*)self;
    }

    internal static unsafe std.fa* StringAllocGetAllocatorConst(std.em* self)
    {
        return (std.fa*)self;
    }

    internal static unsafe std.ew* CharAllocatorCopy(std.ew* self, std.ew* _Al)
    {
        return self;
    }

    /// <summary>
    /// Precondition: _Off must not exceed the current size (int at byte 16). Otherwise the unsigned
    /// subtraction wraps and the clamp has no effect. Example: size 10, _Off 4, _Size 20 returns 6.
    /// </summary>
    internal static unsafe uint StringClampSuffixSize(std.cq* self, uint _Off, uint _Size)
    {
        uint remaining = (uint)(*((int*)self + 4)) - _Off;
        uint result = default;
        if (_Size > remaining)
        {
            result = remaining;
        }
        else
        {
            result = _Size;
        }
        return result;
    }

    /// <summary>
    /// One less than the char allocator limit of 2147483647, which leaves room for the terminating
    /// zero char.
    /// </summary>
    internal static unsafe uint StringMaxSize(std.cq* self)
    {
        return 2147483646U;
    }

    internal static unsafe void CharAllocatorDeallocate(std.ew* self, char* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 2U);
    }

    internal static unsafe std.lk* CompPairGetComparator(std.lt* self)
    {
        return (std.lk*)self;
    }

    internal static unsafe sbyte* TreeNodeColorRef(std.lg* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 12);
    }

    internal static unsafe void NodeAllocatorDeallocate(std.lw* self, std.lg* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 56U);
    }

    internal static unsafe uint ValueAllocTraitsMaxSize(std.lz* _Al)
    {
        return 268435455U;
    }

    /// <summary>
    /// Two-byte chars: 2147483647 * 2 stays below 2^32.
    /// </summary>
    internal static unsafe uint CharAllocatorMaxSize(std.fa* self, std._Nil nil)
    {
        return 2147483647U;
    }

    internal static unsafe char* CharAllocatorAllocate(std.fa* self, uint _Count)
    {
        return (char*)Module1.AllocateBlock(_Count, 2U, true);
    }

    internal static unsafe std.lg* NodeAllocatorAllocate(std.li* self, uint _Count)
    {
        return (std.lg*)Module1.AllocateBlock(_Count, 56U, true);
    }

    internal static unsafe uint ValueAllocatorMaxSize(std.lz* self)
    {
        return 268435455U;
    }

    internal static unsafe uint CharAllocTraitsMaxSize(std.ew* _Al)
    {
        return 2147483647U;
    }

    internal static unsafe char* CharAllocatorAllocate(std.ew* self, uint _Count)
    {
        return (char*)Module1.AllocateBlock(_Count, 2U, true);
    }

    internal static unsafe std.lg* NodeAllocatorAllocate(std.lw* self, uint _Count)
    {
        return (std.lg*)Module1.AllocateBlock(_Count, 56U, true);
    }

    internal static unsafe uint CharAllocatorMaxSize(std.ew* self)
    {
        return 2147483647U;
    }

    internal static unsafe toml.Value* ValueAddressOf(toml.Value* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// A null destination is skipped silently, and no copy is made.
    /// </summary>
    internal static unsafe void ValueAllocatorConstruct(std.ln* self, toml.Value* _Ptr, toml.Value* source)
    {
        if (_Ptr != null)
        {
            Module1.CopyConstructValue(_Ptr, source);
        }
    }

    internal static unsafe std.ln* ValueAllocatorForward(std.ln* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.lp* VectorAllocInit(std.lp* self, std.ln* _Al)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *((int*)self + 2) = 0;
        return self;
    }

    internal static unsafe toml.Value* VectorUninitializedCopy(std.ka* self, std.jd _First, std.jd _Last, toml.Value* _Ptr)
    {
        return Module1.UninitializedCopyValues(_First, _Last, _Ptr, (std.ln*)self);
    }

    internal static unsafe std.ke* PairForward(std.ke* _Val)
    {
        return _Val;
    }

    internal static unsafe std.li* NodeAllocatorConvert(std.li* self, std.lw* _Right)
    {
        return self;
    }

    internal static unsafe std.li* NodeAllocatorForward(std.li* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The head pointer and count are zeroed before the head node is obtained from TreeBuyHeadNode, so the
    /// object is never left with stale fields.
    /// </summary>
    internal static unsafe std.lj* TreeCompAllocInit(std.lj* self, std.lk* _Parg, std.li* _Al)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *(std.lg**)self = Module1.TreeBuyHeadNode(self);
        return self;
    }

    internal static unsafe std.ln* ValueAllocatorConvert(std.ln* self, std.lz* _Right)
    {
        return self;
    }

    internal static unsafe char** CharPointerForward(char** _Val)
    {
        return _Val;
    }

    internal static unsafe void CharPointerDestroy(std.fa* self, char** _Ptr)
    {
    }

    internal static unsafe char* CharPointerToAddress(char* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.lg** NodePointerForward(std.lg** _Val)
    {
        return _Val;
    }

    internal static unsafe void NodePointerDestroy(std.li* self, std.lg** _Ptr)
    {
    }

    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte value = *_Left;
        *_Left = *_Right;
        *_Right = value;
    }

    internal static unsafe void DestroyValueRange(toml.Value* _First, toml.Value* _Last, std.ln* _Al)
    {
        toml.Value* value = _First;
        if (_First != _Last)
        {
            do
            {
                Module1.DestroyValue(value);
                value = (toml.Value*)((byte*)value + 16);
            }
            while (value != _Last);
        }
    }

    internal static unsafe std.fa* CharAllocatorConvert(std.fa* self, std.ew* _Right)
    {
        return self;
    }

    /// <summary>
    /// Copies one 32-bit pointer value. A null destination is skipped.
    /// </summary>
    internal static unsafe void CharPointerConstruct(std.fa* self, char** _Ptr, char** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    internal static unsafe std.fa* CharAllocatorForward(std.fa* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NodePointerConstruct(std.li* self, std.lg** _Ptr, std.lg** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    internal static unsafe std.lq* VectorValInit(std.lq* self)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *((int*)self + 2) = 0;
        return self;
    }

    internal static unsafe std.en._Bxty* StringBufferInit(std.en._Bxty* self)
    {
        return self;
    }

    internal static unsafe std.li* NodeAllocatorMove(std.li* _Arg)
    {
        return _Arg;
    }

    internal static unsafe toml.Value* ValueForward(toml.Value* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ValueAllocTraitsConstruct(std.lz* _Al, toml.Value* _Ptr, toml.Value* source)
    {
        if (_Ptr != null)
        {
            Module1.CopyConstructValue(_Ptr, source);
        }
    }

    internal static unsafe std.ln* ValueAllocatorMove(std.ln* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.lx* VectorPairInit(std.lx* self, std._One_then_variadic_args_t _, std.ln* _Val1)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *((int*)self + 2) = 0;
        return self;
    }

    internal static unsafe std.lw* NodeAllocatorForward(std.lw* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.lt* CompPairInit(std.lt* self, std._One_then_variadic_args_t _, std.lk* _Val1, std._One_then_variadic_args_t* tag, std.li* allocator)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        return self;
    }

    internal static unsafe std.lz* ValueAllocatorForward(std.lz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CharAllocTraitsDestroy(std.ew* _Al, char** _Ptr)
    {
    }

    internal static unsafe std.fa* CharAllocatorMove(std.fa* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NodeAllocTraitsDestroy(std.lw* _Al, std.lg** _Ptr)
    {
    }

    internal static unsafe std.lk* ComparatorForward(std.lk* _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte* BytePointerForward(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyValueRange(toml.Value* _First, toml.Value* _Last, std.ln* _Al, std.au _)
    {
        if (_First != _Last)
        {
            do
            {
                Module1.DestroyValue(_First);
                _First = (toml.Value*)((byte*)_First + 16);
            }
            while (_First != _Last);
        }
    }

    internal static unsafe std.ew* CharAllocatorForward(std.ew* _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** CharPointerMove(char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CharAllocTraitsConstruct(std.ew* _Al, char** _Ptr, char** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    internal static unsafe std.lg** NodePointerMove(std.lg** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NodeAllocTraitsConstruct(std.lw* _Al, std.lg** _Ptr, std.lg** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    internal static unsafe std.lh* TreeValInit(std.lh* self)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        return self;
    }

    internal static unsafe std.ln* ValueAllocatorCopy(std.ln* self, std.ln* _Right)
    {
        return self;
    }

    internal static unsafe std.fa* CharAllocatorCopy(std.fa* self, std.fa* _Right)
    {
        return self;
    }

    internal static unsafe void ValueAllocatorConstruct(std.lz* self, toml.Value* _Ptr, toml.Value* source)
    {
        if (_Ptr != null)
        {
            Module1.CopyConstructValue(_Ptr, source);
        }
    }

    internal static unsafe toml.Value* ValueMove(toml.Value* _Src)
    {
        return _Src;
    }

    internal static unsafe toml.Value** StoreValuePointer(toml.Value** _Dest, toml.Value* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    internal static unsafe std._One_then_variadic_args_t* TagForward(std._One_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.lu* TreePairInit(std.lu* self, std._One_then_variadic_args_t _, std.li* _Val1)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        return self;
    }

    internal static unsafe void CharPointerDestroy(std.ew* self, char** _Ptr)
    {
    }

    internal static unsafe void NodePointerDestroy(std.lw* self, std.lg** _Ptr)
    {
    }

    internal static unsafe void ValueAllocatorDestroy(std.ln* self, toml.Value* _Ptr)
    {
        Module1.DestroyValue(_Ptr);
    }

    internal static unsafe void CharPointerConstruct(std.ew* self, char** _Ptr, char** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    internal static unsafe void NodePointerConstruct(std.lw* self, std.lg** _Ptr, std.lg** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    internal static unsafe std.li* NodeAllocatorCopy(std.li* self, std.li* _Right)
    {
        return self;
    }

    internal static unsafe toml.Value* VectorIteratorPointer(std.jd* self)
    {
        return *(toml.Value**)self;
    }

    internal static unsafe std.lg* TreeCopyOrMoveNode(std.jh* self, std.ke* _Val, std.jh._Copy_tag _, std.au __3)
    {
        return Module1.TreeBuyNode((std.lj*)self, _Val);
    }

    internal static unsafe void ValueAllocTraitsDestroy(std.lz* _Al, toml.Value* _Ptr)
    {
        Module1.DestroyValue(_Ptr);
    }

    internal static unsafe void TreeFreeHeadNode(std.lj* self, std.lg* _Pnode)
    {
        Module1.DeallocateBlock((void*)_Pnode, 1U, 56U);
    }

    internal static unsafe std.ke* PairMove(std.ke* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ValueAllocatorDestroy(std.lz* self, toml.Value* _Ptr)
    {
        Module1.DestroyValue(_Ptr);
    }

    internal static unsafe void PairConstruct(std.li* self, std.ke* _Ptr, std.ke* source)
    {
        if (_Ptr != null)
        {
            Module1.ConstructPairCopy(_Ptr, source);
        }
    }

    internal static unsafe void NodeAllocTraitsConstructPair(std.lw* _Al, std.ke* _Ptr, std.ke* source)
    {
        if (_Ptr != null)
        {
            Module1.ConstructPairCopy(_Ptr, source);
        }
    }

    internal static unsafe void PairConstruct(std.lw* self, std.ke* _Ptr, std.ke* source)
    {
        if (_Ptr != null)
        {
            Module1.ConstructPairCopy(_Ptr, source);
        }
    }

    internal static System.Drawing.Image LoadImage(string filename)
    {
        // ReadAllBytes requires that the file already exists, opens it read-only and closes it
        // again. The image keeps the memory stream, which GDI+ may read for as long as the image
        // lives, so the stream is not closed here.
        var fileStream = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filename));
        var returnImage = System.Drawing.Image.FromStream(stream: (System.IO.Stream)fileStream);
        return returnImage;
    }

    internal static System.Drawing.Bitmap LoadBitmap(string filename)
    {
        var fileStream = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filename));
        System.Drawing.Bitmap returnImage = (System.Drawing.Bitmap)System.Drawing.Image.FromStream((System.IO.Stream)fileStream);
        return returnImage;
    }

    /// <summary>
    /// CAssetData layout (bytes): name 0 (64 chars, 128 bytes), priority 128, major version 132,
    /// minor 136, asset number 140, revision 144, display name 148 (64 chars, ends 276), owner id
    /// 276, owner name 280, product name 408, product version 536, description 664 (1024 chars,
    /// ends 2712), terms of use 2712 (2048 chars, ends 6808), label 6808, key code 12060 (64 chars,
    /// ends 12188), flag bytes from 12188.
    /// </summary>
    internal static unsafe char* GetAssetName(CAssetData* self)
    {
        return (char*)self;
    }

    internal static unsafe uint GetVersionMajor(CAssetData* self)
    {
        return (uint)(*((int*)self + 33));
    }

    internal static unsafe uint GetVersionMinor(CAssetData* self)
    {
        return (uint)(*((int*)self + 34));
    }

    internal static unsafe uint GetAssetNumber(CAssetData* self)
    {
        return (uint)(*((int*)self + 35));
    }

    internal static unsafe char* GetDisplayName(CAssetData* self)
    {
        return (char*)((byte*)self + 148);
    }

    internal static unsafe char* GetLabel(CAssetData* self)
    {
        return (char*)((byte*)self + 6808);
    }

    internal static unsafe uint GetOwnerId(CAssetData* self)
    {
        return (uint)(*((int*)self + 69));
    }

    internal static unsafe char* GetOwnerName(CAssetData* self)
    {
        return (char*)((byte*)self + 280);
    }

    internal static unsafe char* GetProductName(CAssetData* self)
    {
        return (char*)((byte*)self + 408);
    }

    internal static unsafe char* GetProductVersion(CAssetData* self)
    {
        return (char*)((byte*)self + 536);
    }

    internal static unsafe char* GetDescription(CAssetData* self)
    {
        return (char*)((byte*)self + 664);
    }

    internal static unsafe char* GetTermsOfService(CAssetData* self)
    {
        return (char*)((byte*)self + 2712);
    }

    internal static unsafe char* GetKeyCode(CAssetData* self)
    {
        return (char*)((byte*)self + 12060);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetFlag(CAssetData* self, int number)
    {
        // One byte per flag at 12188 + number. The caller must keep number inside the flag area.
        // Any nonzero byte reads as true.
        return *((byte*)self + number + 12188) != 0;
    }

    internal static unsafe void SetAssetName(CAssetData* self, char* name)
    {
        // The 64 passed here is a count of chars, not bytes, so the field spans 128 bytes and ends
        // exactly where priority starts at byte 128.
        Module1.swprintf_s((char*)self, 64U, name);
    }

    internal static unsafe void SetPriority(CAssetData* self, int priority)
    {
        *((int*)self + 32) = priority;
    }

    internal static unsafe void SetVersionMajor(CAssetData* self, uint version)
    {
        *((int*)self + 33) = (int)version;
    }

    internal static unsafe void SetVersionMinor(CAssetData* self, uint version)
    {
        *((int*)self + 34) = (int)version;
    }

    internal static unsafe void SetAssetNumber(CAssetData* self, uint number)
    {
        *((int*)self + 35) = (int)number;
    }

    internal static unsafe void SetRevision(CAssetData* self, uint revision)
    {
        *((int*)self + 36) = (int)revision;
    }

    internal static unsafe void SetDisplayName(CAssetData* self, char* name)
    {
        Module1.swprintf_s((char*)((byte*)self + 148), 64U, name);
    }

    internal static unsafe void SetLabel(CAssetData* self, char* label)
    {
        Module1.swprintf_s((char*)((byte*)self + 6808), 64U, label);
    }

    internal static unsafe void SetOwnerId(CAssetData* self, uint id)
    {
        *((int*)self + 69) = (int)id;
    }

    internal static unsafe void SetOwnerName(CAssetData* self, char* name)
    {
        Module1.swprintf_s((char*)((byte*)self + 280), 64U, name);
    }

    internal static unsafe void SetProductName(CAssetData* self, char* name)
    {
        Module1.swprintf_s((char*)((byte*)self + 408), 64U, name);
    }

    internal static unsafe void SetProductVersion(CAssetData* self, char* version)
    {
        Module1.swprintf_s((char*)((byte*)self + 536), 64U, version);
    }

    internal static unsafe void SetDescription(CAssetData* self, char* desc)
    {
        // 1024 chars is 2048 bytes, so the field runs from 664 to 2712, where the terms of use
        // begin.
        Module1.swprintf_s((char*)((byte*)self + 664), 1024U, desc);
    }

    internal static unsafe void SetTermsOfService(CAssetData* self, char* tos)
    {
        // 2048 chars is 4096 bytes, so the field runs from 2712 to 6808, where the label begins.
        Module1.swprintf_s((char*)((byte*)self + 2712), 2048U, tos);
    }

    internal static unsafe void SetKeyCode(CAssetData* self, char* key_code)
    {
        // 64 chars is 128 bytes, ending at 12188, where the flag bytes begin.
        Module1.swprintf_s((char*)((byte*)self + 12060), 64U, key_code);
    }

    internal static unsafe void SetFlag(CAssetData* self, int number, [MarshalAs(UnmanagedType.U1)] bool flag)
    {
        *(bool*)((byte*)self + number + 12188) = flag;
    }

    /// <summary>
    /// CPartsData int fields: scope at byte 132, then region id, number, three type fields and two
    /// draw priorities at 4-byte steps up to byte 160.
    /// </summary>
    internal static unsafe void SetScope(CPartsData* self, int scope)
    {
        *((int*)self + 33) = scope;
    }

    internal static unsafe void SetRegionId(CPartsData* self, uint region_id)
    {
        *((int*)self + 34) = (int)region_id;
    }

    internal static unsafe void SetNumber(CPartsData* self, int num)
    {
        *((int*)self + 35) = num;
    }

    internal static unsafe void SetPrimaryType(CPartsData* self, int type)
    {
        *((int*)self + 36) = type;
    }

    internal static unsafe void SetSecondaryType(CPartsData* self, int type)
    {
        *((int*)self + 37) = type;
    }

    internal static unsafe void SetTertiaryType(CPartsData* self, int type)
    {
        *((int*)self + 38) = type;
    }

    internal static unsafe void SetDrawPriority(CPartsData* self, int draw_priority)
    {
        *((int*)self + 39) = draw_priority;
    }

    internal static unsafe void SetSubDrawPriority(CPartsData* self, int draw_priority)
    {
        *((int*)self + 40) = draw_priority;
    }

    /// <summary>
    /// Int index 298 is byte 1192.
    /// </summary>
    internal static unsafe void SetLayerImageCount(CPartsData* self, int layer_image_num)
    {
        *((int*)self + 298) = layer_image_num;
    }

    /// <summary>
    /// Image rectangle at int indices 363 to 366 (bytes 1452 to 1464), followed by the area
    /// rectangle at 367 to 370.
    /// </summary>
    internal static unsafe void SetImageWidth(CPartsData* self, int width)
    {
        *((int*)self + 363) = width;
    }

    internal static unsafe void SetImageHeight(CPartsData* self, int height)
    {
        *((int*)self + 364) = height;
    }

    internal static unsafe void SetImageX(CPartsData* self, int x)
    {
        *((int*)self + 365) = x;
    }

    internal static unsafe void SetImageY(CPartsData* self, int y)
    {
        *((int*)self + 366) = y;
    }

    internal static unsafe void SetAreaWidth(CPartsData* self, int width)
    {
        *((int*)self + 367) = width;
    }

    internal static unsafe void SetAreaHeight(CPartsData* self, int height)
    {
        *((int*)self + 368) = height;
    }

    internal static unsafe void SetAreaX(CPartsData* self, int x)
    {
        *((int*)self + 369) = x;
    }

    internal static unsafe void SetAreaY(CPartsData* self, int y)
    {
        *((int*)self + 370) = y;
    }

    /// <summary>
    /// Int index 2788 is byte 11152, and Y follows at 11156.
    /// </summary>
    internal static unsafe void SetOffsetX(CTemplateData* self, int x)
    {
        *((int*)self + 2788) = x;
    }

    internal static unsafe void SetOffsetY(CTemplateData* self, int y)
    {
        *((int*)self + 2789) = y;
    }

    internal static unsafe uint GetEntryCount(CDataIndex* self)
    {
        // Entries are 544 bytes each. The count is (last - first) / 544, so a span of 1088 bytes
        // gives 2. A default-constructed index has both pointers zero and returns 0.
        return (uint)((*(int*)((byte*)self + 4 + 4) - *(int*)((byte*)self + 4)) / 544);
    }

    internal static unsafe uint VectorSize(std.og* self)
    {
        return (uint)((*(int*)((byte*)self + 4) - *(int*)self) / 544);
    }

    internal static unsafe DataIndex** VectorValLast(std.oh* self)
    {
        return (DataIndex**)((byte*)self + 4);
    }

    internal static unsafe DataIndex** VectorValFirst(std.oh* self)
    {
        return (DataIndex**)self;
    }

    internal static unsafe std.oi* VectorValGetBase(std.oh* self)
    {
        return (std.oi*)self;
    }

    internal static unsafe std.oi* VectorAllocGetBase(std.oj* self)
    {
        return (std.oi*)self;
    }

    internal static unsafe CDataExporter* CDataExporterConstruct(CDataExporter* self)
    {
        return self;
    }

    internal static unsafe void CDataExporterDestroy(CDataExporter* self)
    {
    }

    internal static void Nop()
    {
    }

    /// <summary>
    /// Counts chars up to the first zero char. An empty string returns 0, and "abc" returns 3. The
    /// input must be zero-terminated.
    /// </summary>
    internal static unsafe uint WideStringLength(char* _First)
    {
        char* obj = default;
        uint length = default;
        if (*_First == 0)
        {
            length = 0U;
        }
        else
        {
            obj = _First;
            do
            {
                obj += 1;
            }
            while (*(short*)obj != 0);
            length = (uint)(obj - _First);
        }
        return length;
    }

    /// <summary>
    /// Layout: category int at byte 0, then the entry vector's first, last and end pointers at 4, 8
    /// and 12, all zeroed here so the index starts empty.
    /// </summary>
    internal static unsafe CDataIndex* CDataIndexConstruct(CDataIndex* self, int category)
    {
        *(int*)self = category;
        std.og* ptr = (std.og*)((byte*)self + 4);
        *(int*)ptr = 0;
        *((int*)ptr + 1) = 0;
        *((int*)ptr + 2) = 0;
        return self;
    }

    internal static unsafe void CDataIndexDestroy(CDataIndex* self)
    {
        Module1.VectorTidy((std.og*)((byte*)self + 4));
    }

    /// <summary>
    /// Moves the last pointer back to first. No entry is destroyed and the storage is kept for
    /// reuse.
    /// </summary>
    internal static unsafe void CDataIndexClear(CDataIndex* self)
    {
        *(int*)((byte*)self + 4 + 4) = *(int*)((byte*)self + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorNotEquals(std.pe* self, std.pe* _Right)
    {
        return *(int*)self != *(int*)_Right;
    }

    internal static unsafe DataIndex* IteratorDeref(std.pj* self)
    {
        return *(DataIndex**)self;
    }

    internal static unsafe std.pj* IteratorInit(std.pj* self)
    {
        *(int*)self = 0;
        return self;
    }

    internal static unsafe void VectorClear(std.og* self)
    {
        *((int*)self + 1) = *(int*)self;
    }

    internal static unsafe std.pj* VectorEnd(std.og* self, std.pj* result)
    {
        *(int*)result = *((int*)self + 1);
        return result;
    }

    internal static unsafe std.pj* VectorBegin(std.og* self, std.pj* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    internal static unsafe void VectorDestroy(std.og* self)
    {
        Module1.VectorTidy(self);
    }

    internal static unsafe std.og* VectorInit(std.og* self)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *((int*)self + 2) = 0;
        return self;
    }

    internal static unsafe std.cq* StringAssign(std.cq* self, std.cq* _Right)
    {
        // The self-assignment guard matters because self goes to StringTidy before _Right is read. If
        // both were the same object, StringAssignRvalue would read from a string that StringTidy has already handled.
        if (self != _Right)
        {
            Module1.StringTidy(self, true, 0U);
            Module1.StringAssignRvalue(self, _Right);
        }
        return self;
    }

    internal static unsafe void FileBufferOpen(std.ch* self, std.cq* _Str, int _Mode, int _Prot)
    {
        char* obj = default;
        // Same capacity test as StringEos: capacity 8 or more means the text is behind a pointer,
        // otherwise it is stored inline. Passing the wrong one would hand FileBufferOpen the pointer bytes as
        // the path.
        if (8U <= *((uint*)_Str + 5))
        {
            obj = *(char**)_Str;
        }
        else
        {
            obj = (char*)_Str;
        }
        Module1.FileBufferOpen(self, obj, _Mode, _Prot);
    }

    internal static unsafe DataIndex* DataIndexAddressOf(DataIndex* _Val)
    {
        return _Val;
    }

    internal static unsafe void StringAllocInit(std.el* self, std.fa* _Al)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorEquals(std.pe* self, std.pe* _Right)
    {
        return *(int*)self == *(int*)_Right;
    }

    internal static unsafe std.pe* ConstIteratorInit(std.pe* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Advances by one 544-byte entry, the same stride GetEntryCount divides by.
    /// </summary>
    internal static unsafe std.pj* IteratorIncrement(std.pj* self)
    {
        *(byte**)self = *(byte**)self + 544;
        return self;
    }

    internal static unsafe DataIndex* IteratorArrow(std.pj* self)
    {
        return *(DataIndex**)self;
    }

    internal static unsafe std.pj* IteratorInit(std.pj* self, DataIndex* _Parg, std._Container_base0* _Pvector)
    {
        *(DataIndex**)self = _Parg;
        return self;
    }

    internal static unsafe DataIndex** VectorValEnd(std.oh* self)
    {
        return (DataIndex**)((byte*)self + 8);
    }

    internal static unsafe DataIndex** VectorValLastConst(std.oh* self)
    {
        return (DataIndex**)((byte*)self + 4);
    }

    internal static unsafe DataIndex** VectorValFirstConst(std.oh* self)
    {
        return (DataIndex**)self;
    }

    internal static unsafe std.oi* VectorValGetBaseConst(std.oh* self)
    {
        return (std.oi*)self;
    }

    internal static unsafe std.pl* VectorValGetPair(std.oh* self)
    {
        return (std.pl*)self;
    }

    internal static unsafe void VectorValDestroy(std.oh* self)
    {
    }

    internal static unsafe std.oh* VectorValInit(std.oh* self)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *((int*)self + 2) = 0;
        return self;
    }

    internal static unsafe void VectorOrphanRange(std.og* self, DataIndex* first, DataIndex* last)
    {
    }
}
