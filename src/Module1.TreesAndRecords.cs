/*
 * Gives typed views into fixed byte layouts by casting and offsetting pointers. Pointers are
 * copied as 4-byte ints, so the layouts assume a 32-bit target. The tree-map helpers reach nodes
 * through a head node whose parent link is the root. Node, value and char storage goes through
 * AllocateBlock and DeallocateBlock at element sizes 56, 16 and 2, and each size must match
 * between allocate and free. Wide strings keep their size at byte 16 and capacity at byte 20, with
 * capacity 8 choosing between inline and heap text. Record setters write fixed offsets in
 * CAssetData, CPartsData and CTemplateData, and CDataIndex holds a category plus a vector of
 * 544-byte entries; two loaders read image files fully into memory streams.
 */
#pragma warning disable 1591

using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// No method here reads any allocator state, so the pair's own address is returned as the
    /// allocator pointer.
    /// </summary>
    internal static unsafe std.NodeAllocator* TreePairGetAllocator(std.TreePair* self)
    {
        return (std.NodeAllocator*)self;
    }

    /// <summary>
    /// Only the node pointer is stored, in the iterator's first field. _Plist is not read, so the
    /// iterator keeps no reference to its owning tree.
    /// </summary>
    internal static unsafe std.MapIterator* TreeIteratorInit(std.MapIterator* self, std.TreeNode* _Pnode, std.TreeVal* _Plist)
    {
        *(std.TreeNode**)self = _Pnode;
        return self;
    }

    /// <summary>
    /// Returns the address of the stored pair. TreeNodeMyval computes the same offset 16, and both
    /// must change together.
    /// </summary>
    internal static unsafe std.KeyValuePair* TreeNodeValue(std.TreeNode* _Pnode)
    {
        // Tree node layout (56 bytes): left pointer at 0, parent at 4, right at 8, color byte at
        // 12, nil byte at 13, stored pair from 16. Every Tree* accessor below must stay consistent
        // with these offsets and with the 56 used on allocate and free.
        return (std.KeyValuePair*)((byte*)_Pnode + 16);
    }

    /// <summary>
    /// Returns self without reading _Al, so a copy of the node allocator transfers nothing.
    /// </summary>
    internal static unsafe std.NodeAllocTraits* NodeAllocatorCopy(std.NodeAllocTraits* self, std.NodeAllocTraits* _Al)
    {
        return self;
    }

    /// <summary>
    /// The head pointer is the first field of the compressed pair, so the pair's address is also
    /// the address of the head field.
    /// </summary>
    internal static unsafe std.TreeNode** TreeCompAllocHead(std.TreeCompressedPair* self)
    {
        return (std.TreeNode**)self;
    }

    /// <summary>
    /// The tree value starts at byte 0 too, so the same address serves as the head field, the tree
    /// value and the allocator.
    /// </summary>
    internal static unsafe std.TreeVal* TreeCompAllocVal(std.TreeCompressedPair* self)
    {
        return (std.TreeVal*)self;
    }

    /// <summary>
    /// Same address as the pair, since the allocator occupies no bytes that any method here reads.
    /// </summary>
    internal static unsafe std.NodeAllocator* TreeCompAllocGetAllocator(std.TreeCompressedPair* self)
    {
        return (std.NodeAllocator*)self;
    }

    /// <summary>
    /// Frees exactly one node of 56 bytes. The size must match the one used in
    /// NodeAllocatorAllocate.
    /// </summary>
    internal static unsafe void TreeFreeNode(std.TreeCompressedPair* self, std.TreeNode* _Pnode)
    {
        // Only the 56-byte block is returned. The pair stored at byte 16 is not destroyed by this
        // call.
        Module1.DeallocateBlock((void*)_Pnode, 1U, 56U);
    }

    /// <summary>
    /// Same offset 16 as TreeNodeValue, pointing at the pair inside the node.
    /// </summary>
    internal static unsafe std.KeyValuePair* TreeNodeMyval(std.TreeNode* _Pnode)
    {
        return (std.KeyValuePair*)((byte*)_Pnode + 16);
    }

    /// <summary>
    /// The left link sits at offset 0, so the node address is also the address of its left field.
    /// </summary>
    internal static unsafe std.TreeNode** TreeNodeLeft(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)_Pnode;
    }

    /// <summary>
    /// Returns result without writing to it, because the comparator has no data to copy.
    /// </summary>
    internal static unsafe std.KeyLess* TreeGetComparator(std.Tree* self, std.KeyLess* result)
    {
        return result;
    }

    /// <summary>
    /// The element storage begins at byte 0 of the vector pair, so the pair pointer is
    /// reinterpreted directly.
    /// </summary>
    internal static unsafe std.ValueStorage* VectorPairGetVal(std.ValueVectorPair* self)
    {
        return (std.ValueStorage*)self;
    }

    /// <summary>
    /// The allocator shares the pair's address, consistent with the other zero-offset accessors.
    /// </summary>
    internal static unsafe std.ValueAllocator* VectorPairGetAllocator(std.ValueVectorPair* self)
    {
        return (std.ValueAllocator*)self;
    }

    internal static unsafe std.ValueAllocator* VectorPairGetAllocatorConst(std.ValueVectorPair* self)
    {
        return (std.ValueAllocator*)self;
    }

    /// <summary>
    /// Copy assignment does nothing and returns self, since the allocator has no fields that are
    /// read.
    /// </summary>
    internal static unsafe std.ValueAllocTraits* ValueAllocatorCopy(std.ValueAllocTraits* self, std.ValueAllocTraits* _Al)
    {
        return self;
    }

    /// <summary>
    /// Frees _Count elements of 16 bytes each. _Count should equal the count passed to
    /// ValueAllocatorAllocate for this block.
    /// </summary>
    internal static unsafe void ValueAllocatorDeallocate(std.ValueAllocator* self, toml.Value* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 16U);
    }

    /// <summary>
    /// Requests _Count elements of 16 bytes, the size of one toml.Value as stepped over by the
    /// destroy loops.
    /// </summary>
    internal static unsafe toml.Value* ValueAllocatorAllocate(std.ValueAllocator* self, uint _Count)
    {
        return (toml.Value*)Module1.AllocateBlock(_Count, 16U, true);
    }

    /// <summary>
    /// The value storage starts at byte 0 of the allocator wrapper.
    /// </summary>
    internal static unsafe std.ValueStorage* VectorAllocGetVal(std.ValueVectorAlloc* self)
    {
        return (std.ValueStorage*)self;
    }

    /// <summary>
    /// Does nothing; no element is destroyed and no block is freed here.
    /// </summary>
    internal static unsafe void VectorAllocDestroy(std.ValueVectorAlloc* self)
    {
    }

    /// <summary>
    /// Steps through the range in 16-byte elements, calling DestroyValue on each. An empty range (_First ==
    /// _Last) makes no calls. _Last must be reachable from _First by whole 16-byte steps, or the
    /// loop never stops.
    /// </summary>
    internal static unsafe void VectorDestroyRange(std.ValueVector* self, toml.Value* _First, toml.Value* _Last)
    {
        toml.Value* current = _First;
        if (_First != _Last)
        {
            do
            {
                Module1.DestroyValue(current);
                // Steps by 16 bytes, the same element size the value allocators request.
                current = (toml.Value*)((byte*)current + 16);
            }
            while (current != _Last);
        }
    }

    /// <summary>
    /// Returns the same constant as both ValueAllocatorMaxSize overloads and
    /// ValueAllocTraitsMaxSize, so a change to the element size affects all four.
    /// </summary>
    internal static unsafe uint VectorMaxSize(std.ValueVector* self)
    {
        // A 16-byte element limit: 4294967295 / 16 = 268435455, so the byte count of a full
        // request still fits in 32 bits.
        return 268435455U;
    }

    /// <summary>
    /// Frees _Count chars of 2 bytes each, matching CharAllocatorAllocate.
    /// </summary>
    internal static unsafe void CharAllocatorDeallocate(std.CharAllocator* self, char* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 2U);
    }

    /// <summary>
    /// Returns result untouched; there is no allocator state to select or copy.
    /// </summary>
    internal static unsafe std.CharAllocator* CharAllocatorSelectOnCopy(std.CharAllocator* self, std.CharAllocator* result, std._Nil nil)
    {
        return result;
    }

    /// <summary>
    /// Capacity is uint index 5, byte 20. StringEos and FileBufferOpen test it against 8 to choose
    /// inline or heap text.
    /// </summary>
    internal static unsafe uint* StringAllocReserved(std.CharStringData* self)
    {
        return (uint*)self + 5;
    }

    /// <summary>
    /// Size is uint index 4, byte 16, the same field StringEos writes and StringClampSuffixSize
    /// reads.
    /// </summary>
    internal static unsafe uint* StringAllocSize(std.CharStringData* self)
    {
        return (uint*)self + 4;
    }

    internal static unsafe uint* StringAllocSizeConst(std.CharStringData* self)
    {
        return (uint*)self + 4;
    }

    /// <summary>
    /// Byte 0 holds either the inline chars or the heap char pointer, depending on the capacity at
    /// byte 20.
    /// </summary>
    internal static unsafe std.CharStringStorage._Bxty* StringAllocBuffer(std.CharStringData* self)
    {
        return (std.CharStringStorage._Bxty*)self;
    }

    /// <summary>
    /// The string storage begins at the object's start, so no offset is applied.
    /// </summary>
    internal static unsafe std.CharStringStorage* StringAllocVal(std.CharStringData* self)
    {
        return (std.CharStringStorage*)self;
    }

    internal static unsafe std.CharStringStorage* StringAllocValConst(std.CharStringData* self)
    {
        return (std.CharStringStorage*)self;
    }

    /// <summary>
    /// The char allocator also maps to offset 0, since nothing reads data from it.
    /// </summary>
    internal static unsafe std.CharAllocator* StringAllocGetAllocator(std.CharStringData* self)
    {
        return (std.CharAllocator*)self;
    }

    internal static unsafe std.CharAllocator* StringAllocGetAllocatorConst(std.CharStringData* self)
    {
        return (std.CharAllocator*)self;
    }

    /// <summary>
    /// Sets the length at byte 16, then writes the terminating zero char at byte offset _Newsize *
    /// 2 of the active buffer. For example, _Newsize 5 puts the zero at byte 10. Both writes are
    /// needed so the stored size and the terminator agree.
    /// </summary>
    internal static unsafe void StringEos(std.CharString* self, uint _Newsize)
    {
        *((int*)self + 4) = (int)_Newsize;
        char* obj = default;
        // The capacity is the uint at byte 20. At 8 or more, the first four bytes hold a pointer
        // to heap characters. Below 8, the characters sit inline in the object's first 16 bytes (8
        // chars, terminator included).
        if (8U <= *((uint*)self + 5))
        {
            // Heap case: the first four bytes are taken as the address of the character buffer.
            obj = *(char**)self;
        }
        else
        {
            obj = (char*)self;
        }
        *(short*)((_Newsize << 1) + (byte*)obj) = 0;
    }

    /// <summary>
    /// Same as TreeIteratorInit: stores the node pointer and ignores _Plist.
    /// </summary>
    internal static unsafe std.MapConstIterator* TreeConstIteratorInit(std.MapConstIterator* self, std.TreeNode* _Pnode, std.TreeVal* _Plist)
    {
        *(std.TreeNode**)self = _Pnode;
        return self;
    }

    /// <summary>
    /// The tree value shares the pair's address.
    /// </summary>
    internal static unsafe std.TreeVal* TreePairGetVal(std.TreePair* self)
    {
        return (std.TreeVal*)self;
    }

    /// <summary>
    /// Const variant of TreePairGetAllocator with the same zero offset.
    /// </summary>
    internal static unsafe std.NodeAllocator* TreePairGetAllocatorConst(std.TreePair* self)
    {
        return (std.NodeAllocator*)self;
    }

    /// <summary>
    /// The right link sits at offset 8, after the left link at 0 and the parent at 4.
    /// </summary>
    internal static unsafe std.TreeNode** TreeNodeRight(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// The parent link is at offset 4. For the head node this field holds the root, as TreeRootRef
    /// reads.
    /// </summary>
    internal static unsafe std.TreeNode** TreeNodeParent(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)((byte*)_Pnode + 4);
    }

    /// <summary>
    /// Same as TreeNodeLeft: the left link is at offset 0.
    /// </summary>
    internal static unsafe std.TreeNode** TreeNodeLeftRef(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)_Pnode;
    }

    /// <summary>
    /// Returns the address of the nil byte at offset 13, so callers can read or write it in place.
    /// </summary>
    internal static unsafe sbyte* TreeNodeIsNil(std.TreeNode* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 13);
    }

    /// <summary>
    /// Frees _Count nodes of 56 bytes each, matching NodeAllocatorAllocate.
    /// </summary>
    internal static unsafe void NodeAllocatorDeallocate(std.NodeAllocator* self, std.TreeNode* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 56U);
    }

    /// <summary>
    /// Assignment copies nothing and returns self.
    /// </summary>
    internal static unsafe std.NodeAllocTraits* NodeAllocatorAssign(std.NodeAllocTraits* self, std.NodeAllocTraits* other)
    {
        return self;
    }

    /// <summary>
    /// The tree keeps its head pointer at byte 0 and its element count at byte 4.
    /// </summary>
    internal static unsafe uint* TreeCompAllocSize(std.TreeCompressedPair* self)
    {
        return (uint*)self + 1;
    }

    /// <summary>
    /// The comparator shares the pair's address, so it occupies no bytes of its own.
    /// </summary>
    internal static unsafe std.KeyLess* TreeCompAllocComparator(std.TreeCompressedPair* self)
    {
        return (std.KeyLess*)self;
    }

    /// <summary>
    /// Any head pointer already at byte 0 is overwritten, not freed.
    /// </summary>
    internal static unsafe void TreeCompAllocInitHead(std.TreeCompressedPair* self)
    {
        *(std.TreeNode**)self = Module1.TreeBuyHeadNode(self);
    }

    /// <summary>
    /// Same as TreeNodeRight: offset 8.
    /// </summary>
    internal static unsafe std.TreeNode** TreeNodeRightRef(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Same as TreeNodeParent: offset 4.
    /// </summary>
    internal static unsafe std.TreeNode** TreeNodeParentRef(std.TreeNode* _Pnode)
    {
        return (std.TreeNode**)((byte*)_Pnode + 4);
    }

    /// <summary>
    /// Same as TreeNodeIsNil: the byte at offset 13.
    /// </summary>
    internal static unsafe sbyte* TreeNodeIsNilRef(std.TreeNode* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 13);
    }

    /// <summary>
    /// The color byte at offset 12 sits between the three links and the nil byte.
    /// </summary>
    internal static unsafe sbyte* TreeNodeColor(std.TreeNode* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// The tree's first field points to the head node. The root is the head's parent link (offset
    /// 4), and the rightmost node is the head's right link (offset 8).
    /// </summary>
    internal static unsafe std.TreeNode** TreeRootRef(std.Tree* self)
    {
        return (std.TreeNode**)(*(byte**)self + 4);
    }

    /// <summary>
    /// Dereferences the head pointer first, so the head must already exist, for example after
    /// TreeCompAllocInit.
    /// </summary>
    internal static unsafe std.TreeNode** TreeRightmostRef(std.Tree* self)
    {
        return (std.TreeNode**)(*(byte**)self + 8);
    }

    /// <summary>
    /// Const variant of VectorPairGetVal, with the storage at offset 0.
    /// </summary>
    internal static unsafe std.ValueStorage* VectorPairGetValConst(std.ValueVectorPair* self)
    {
        return (std.ValueStorage*)self;
    }

    /// <summary>
    /// Same 16-byte element limit as VectorMaxSize.
    /// </summary>
    internal static unsafe uint ValueAllocatorMaxSize(std.ValueAllocator* self, std._Nil nil)
    {
        return 268435455U;
    }

    /// <summary>
    /// Overload on the traits type, with the same 16-byte element size as the allocator overload.
    /// </summary>
    internal static unsafe toml.Value* ValueAllocatorAllocate(std.ValueAllocTraits* self, uint _Count)
    {
        return (toml.Value*)Module1.AllocateBlock(_Count, 16U, true);
    }

    /// <summary>
    /// Frees _Count 16-byte elements; the count should match the allocation.
    /// </summary>
    internal static unsafe void ValueAllocatorDeallocate(std.ValueAllocTraits* self, toml.Value* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 16U);
    }

    /// <summary>
    /// Assignment copies nothing.
    /// </summary>
    internal static unsafe std.ValueAllocTraits* ValueAllocatorAssign(std.ValueAllocTraits* self, std.ValueAllocTraits* other)
    {
        return self;
    }

    /// <summary>
    /// CharStringValue overloads give the same zero-offset views as the CharStringData ones.
    /// </summary>
    internal static unsafe std.CharStringStorage* StringAllocVal(std.CharStringValue* self)
    {
        return (std.CharStringStorage*)self;
    }

    internal static unsafe std.CharStringStorage* StringAllocValConst(std.CharStringValue* self)
    {
        return (std.CharStringStorage*)self;
    }

    internal static unsafe std.CharAllocator* StringAllocGetAllocator(std.CharStringValue* self)
    {
        return (std.CharAllocator*)self;
    }

    internal static unsafe std.CharAllocator* StringAllocGetAllocatorConst(std.CharStringValue* self)
    {
        return (std.CharAllocator*)self;
    }

    /// <summary>
    /// Copying char allocator traits transfers nothing and returns self.
    /// </summary>
    internal static unsafe std.CharAllocTraits* CharAllocatorCopy(std.CharAllocTraits* self, std.CharAllocTraits* _Al)
    {
        return self;
    }

    /// <summary>
    /// Precondition: _Off must not exceed the current size (int at byte 16). Otherwise the unsigned
    /// subtraction wraps and the clamp has no effect. Example: size 10, _Off 4, _Size 20 returns 6.
    /// </summary>
    internal static unsafe uint StringClampSuffixSize(std.CharString* self, uint _Off, uint _Size)
    {
        uint remaining = (uint)(*((int*)self + 4)) - _Off;
        uint result = default;
        // A request larger than the remainder is cut down to it. With size 10, _Off 4 and _Size 3,
        // the result is 3 because 3 does not exceed 6.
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
    internal static unsafe uint StringMaxSize(std.CharString* self)
    {
        return 2147483646U;
    }

    /// <summary>
    /// Traits overload freeing _Count 2-byte chars.
    /// </summary>
    internal static unsafe void CharAllocatorDeallocate(std.CharAllocTraits* self, char* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 2U);
    }

    /// <summary>
    /// The comparator sits at the key pair's own address.
    /// </summary>
    internal static unsafe std.KeyLess* CompPairGetComparator(std.TreeKeyPair* self)
    {
        return (std.KeyLess*)self;
    }

    /// <summary>
    /// Same as TreeNodeColor: offset 12.
    /// </summary>
    internal static unsafe sbyte* TreeNodeColorRef(std.TreeNode* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Traits overload freeing _Count 56-byte nodes.
    /// </summary>
    internal static unsafe void NodeAllocatorDeallocate(std.NodeAllocTraits* self, std.TreeNode* _Ptr, uint _Count)
    {
        Module1.DeallocateBlock((void*)_Ptr, _Count, 56U);
    }

    /// <summary>
    /// Same 16-byte element limit as the other value max-size methods.
    /// </summary>
    internal static unsafe uint ValueAllocTraitsMaxSize(std.ValueAllocTraits* _Al)
    {
        return 268435455U;
    }

    /// <summary>
    /// Two-byte chars: 2147483647 * 2 stays below 2^32.
    /// </summary>
    internal static unsafe uint CharAllocatorMaxSize(std.CharAllocator* self, std._Nil nil)
    {
        return 2147483647U;
    }

    /// <summary>
    /// Requests _Count 2-byte chars. Callers size the buffer to include room for the terminator.
    /// </summary>
    internal static unsafe char* CharAllocatorAllocate(std.CharAllocator* self, uint _Count)
    {
        return (char*)Module1.AllocateBlock(_Count, 2U, true);
    }

    /// <summary>
    /// 56 bytes per node, the size TreeFreeNode, TreeFreeHeadNode and both NodeAllocatorDeallocate
    /// overloads release.
    /// </summary>
    internal static unsafe std.TreeNode* NodeAllocatorAllocate(std.NodeAllocator* self, uint _Count)
    {
        return (std.TreeNode*)Module1.AllocateBlock(_Count, 56U, true);
    }

    internal static unsafe uint ValueAllocatorMaxSize(std.ValueAllocTraits* self)
    {
        return 268435455U;
    }

    /// <summary>
    /// Same char limit as CharAllocatorMaxSize.
    /// </summary>
    internal static unsafe uint CharAllocTraitsMaxSize(std.CharAllocTraits* _Al)
    {
        return 2147483647U;
    }

    /// <summary>
    /// Traits overload, also 2 bytes per char.
    /// </summary>
    internal static unsafe char* CharAllocatorAllocate(std.CharAllocTraits* self, uint _Count)
    {
        return (char*)Module1.AllocateBlock(_Count, 2U, true);
    }

    /// <summary>
    /// Traits overload, also 56 bytes per node.
    /// </summary>
    internal static unsafe std.TreeNode* NodeAllocatorAllocate(std.NodeAllocTraits* self, uint _Count)
    {
        return (std.TreeNode*)Module1.AllocateBlock(_Count, 56U, true);
    }

    /// <summary>
    /// Same char limit as the other char max-size methods.
    /// </summary>
    internal static unsafe uint CharAllocatorMaxSize(std.CharAllocTraits* self)
    {
        return 2147483647U;
    }

    /// <summary>
    /// Returns the pointer unchanged.
    /// </summary>
    internal static unsafe toml.Value* ValueAddressOf(toml.Value* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// A null destination is skipped silently, and no copy is made.
    /// </summary>
    internal static unsafe void ValueAllocatorConstruct(std.ValueAllocator* self, toml.Value* _Ptr, toml.Value* source)
    {
        if (_Ptr != null)
        {
            Module1.CopyConstructValue(_Ptr, source);
        }
    }

    /// <summary>
    /// Forwarding returns the argument unchanged.
    /// </summary>
    internal static unsafe std.ValueAllocator* ValueAllocatorForward(std.ValueAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the first, last and end pointers so the vector starts empty. _Al is not read.
    /// </summary>
    internal static unsafe std.ValueVectorAlloc* VectorAllocInit(std.ValueVectorAlloc* self, std.ValueAllocator* _Al)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *((int*)self + 2) = 0;
        return self;
    }

    /// <summary>
    /// Passes the vector's own address as the allocator, since the allocator sits at offset 0. The
    /// result is the pointer returned by UninitializedCopyValues.
    /// </summary>
    internal static unsafe toml.Value* VectorUninitializedCopy(std.ValueVector* self, std.ValueConstIterator _First, std.ValueConstIterator _Last, toml.Value* _Ptr)
    {
        return Module1.UninitializedCopyValues(_First, _Last, _Ptr, (std.ValueAllocator*)self);
    }

    /// <summary>
    /// Returns the pair pointer unchanged.
    /// </summary>
    internal static unsafe std.KeyValuePair* PairForward(std.KeyValuePair* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Conversion from traits returns self with nothing copied.
    /// </summary>
    internal static unsafe std.NodeAllocator* NodeAllocatorConvert(std.NodeAllocator* self, std.NodeAllocTraits* _Right)
    {
        return self;
    }

    /// <summary>
    /// Returns the allocator pointer unchanged.
    /// </summary>
    internal static unsafe std.NodeAllocator* NodeAllocatorForward(std.NodeAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The head pointer and count are zeroed before the head node is obtained from TreeBuyHeadNode, so the
    /// object is never left with stale fields.
    /// </summary>
    internal static unsafe std.TreeCompressedPair* TreeCompAllocInit(std.TreeCompressedPair* self, std.KeyLess* _Parg, std.NodeAllocator* _Al)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *(std.TreeNode**)self = Module1.TreeBuyHeadNode(self);
        return self;
    }

    /// <summary>
    /// Conversion returns self; _Right is not read.
    /// </summary>
    internal static unsafe std.ValueAllocator* ValueAllocatorConvert(std.ValueAllocator* self, std.ValueAllocTraits* _Right)
    {
        return self;
    }

    /// <summary>
    /// Returns the pointer-to-pointer unchanged.
    /// </summary>
    internal static unsafe char** CharPointerForward(char** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// A stored char pointer needs no destruction, so nothing is done.
    /// </summary>
    internal static unsafe void CharPointerDestroy(std.CharAllocator* self, char** _Ptr)
    {
    }

    /// <summary>
    /// Returns the char pointer unchanged.
    /// </summary>
    internal static unsafe char* CharPointerToAddress(char* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Returns the node-pointer slot unchanged.
    /// </summary>
    internal static unsafe std.TreeNode** NodePointerForward(std.TreeNode** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// A stored node pointer needs no destruction.
    /// </summary>
    internal static unsafe void NodePointerDestroy(std.NodeAllocator* self, std.TreeNode** _Ptr)
    {
    }

    /// <summary>
    /// Swaps through a temporary. If both arguments point to the same byte, the value stays the
    /// same.
    /// </summary>
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte value = *_Left;
        *_Left = *_Right;
        *_Right = value;
    }

    /// <summary>
    /// _Al is not read. Like VectorDestroyRange, an empty range makes no calls, and _Last must be a
    /// whole number of 16-byte steps from _First.
    /// </summary>
    internal static unsafe void DestroyValueRange(toml.Value* _First, toml.Value* _Last, std.ValueAllocator* _Al)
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

    /// <summary>
    /// Conversion returns self unchanged.
    /// </summary>
    internal static unsafe std.CharAllocator* CharAllocatorConvert(std.CharAllocator* self, std.CharAllocTraits* _Right)
    {
        return self;
    }

    /// <summary>
    /// Copies one 32-bit pointer value. A null destination is skipped.
    /// </summary>
    internal static unsafe void CharPointerConstruct(std.CharAllocator* self, char** _Ptr, char** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    /// <summary>
    /// Returns the allocator pointer unchanged.
    /// </summary>
    internal static unsafe std.CharAllocator* CharAllocatorForward(std.CharAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies one 32-bit node pointer, and skips the copy when the destination is null.
    /// </summary>
    internal static unsafe void NodePointerConstruct(std.NodeAllocator* self, std.TreeNode** _Ptr, std.TreeNode** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    /// <summary>
    /// Zeroes the three pointers of the value storage, leaving an empty vector with no block.
    /// </summary>
    internal static unsafe std.ValueStorage* VectorValInit(std.ValueStorage* self)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *((int*)self + 2) = 0;
        return self;
    }

    /// <summary>
    /// Leaves the buffer bytes untouched. Its contents mean nothing until the size and terminator
    /// are written.
    /// </summary>
    internal static unsafe std.CharStringStorage._Bxty* StringBufferInit(std.CharStringStorage._Bxty* self)
    {
        return self;
    }

    /// <summary>
    /// Move returns the same pointer; nothing is cleared in the source.
    /// </summary>
    internal static unsafe std.NodeAllocator* NodeAllocatorMove(std.NodeAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the value pointer unchanged.
    /// </summary>
    internal static unsafe toml.Value* ValueForward(toml.Value* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copy-constructs into _Ptr only when it is non-null, like ValueAllocatorConstruct.
    /// </summary>
    internal static unsafe void ValueAllocTraitsConstruct(std.ValueAllocTraits* _Al, toml.Value* _Ptr, toml.Value* source)
    {
        if (_Ptr != null)
        {
            Module1.CopyConstructValue(_Ptr, source);
        }
    }

    /// <summary>
    /// Move returns the allocator pointer unchanged.
    /// </summary>
    internal static unsafe std.ValueAllocator* ValueAllocatorMove(std.ValueAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the three vector pointers. _Val1 is not read.
    /// </summary>
    internal static unsafe std.ValueVectorPair* VectorPairInit(std.ValueVectorPair* self, std._One_then_variadic_args_t _, std.ValueAllocator* _Val1)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *((int*)self + 2) = 0;
        return self;
    }

    /// <summary>
    /// Returns the traits pointer unchanged.
    /// </summary>
    internal static unsafe std.NodeAllocTraits* NodeAllocatorForward(std.NodeAllocTraits* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the head pointer and count, leaving the head null until a head node is bought. The
    /// comparator and allocator arguments are not read.
    /// </summary>
    internal static unsafe std.TreeKeyPair* CompPairInit(std.TreeKeyPair* self, std._One_then_variadic_args_t _, std.KeyLess* _Val1, std._One_then_variadic_args_t* tag, std.NodeAllocator* allocator)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        return self;
    }

    /// <summary>
    /// Returns the traits pointer unchanged.
    /// </summary>
    internal static unsafe std.ValueAllocTraits* ValueAllocatorForward(std.ValueAllocTraits* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Destroying a char pointer does nothing.
    /// </summary>
    internal static unsafe void CharAllocTraitsDestroy(std.CharAllocTraits* _Al, char** _Ptr)
    {
    }

    /// <summary>
    /// Move returns the allocator pointer unchanged.
    /// </summary>
    internal static unsafe std.CharAllocator* CharAllocatorMove(std.CharAllocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Destroying a node pointer does nothing.
    /// </summary>
    internal static unsafe void NodeAllocTraitsDestroy(std.NodeAllocTraits* _Al, std.TreeNode** _Ptr)
    {
    }

    /// <summary>
    /// Returns the comparator pointer unchanged.
    /// </summary>
    internal static unsafe std.KeyLess* ComparatorForward(std.KeyLess* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the byte pointer unchanged.
    /// </summary>
    internal static unsafe sbyte* BytePointerForward(sbyte* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The FalseType overload advances _First itself rather than a copy. It makes the same
    /// DestroyValue call per 16-byte element, and none for an empty range.
    /// </summary>
    internal static unsafe void DestroyValueRange(toml.Value* _First, toml.Value* _Last, std.ValueAllocator* _Al, std.FalseType _)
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

    /// <summary>
    /// Returns the traits pointer unchanged.
    /// </summary>
    internal static unsafe std.CharAllocTraits* CharAllocatorForward(std.CharAllocTraits* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Move returns the slot pointer unchanged.
    /// </summary>
    internal static unsafe char** CharPointerMove(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies one 32-bit pointer when the destination is non-null.
    /// </summary>
    internal static unsafe void CharAllocTraitsConstruct(std.CharAllocTraits* _Al, char** _Ptr, char** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    /// <summary>
    /// Move returns the node-pointer slot unchanged.
    /// </summary>
    internal static unsafe std.TreeNode** NodePointerMove(std.TreeNode** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies one 32-bit node pointer when the destination is non-null.
    /// </summary>
    internal static unsafe void NodeAllocTraitsConstruct(std.NodeAllocTraits* _Al, std.TreeNode** _Ptr, std.TreeNode** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    /// <summary>
    /// Zeroes the head pointer at byte 0 and the count at byte 4.
    /// </summary>
    internal static unsafe std.TreeVal* TreeValInit(std.TreeVal* self)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        return self;
    }

    /// <summary>
    /// Copy returns self; _Right is not read.
    /// </summary>
    internal static unsafe std.ValueAllocator* ValueAllocatorCopy(std.ValueAllocator* self, std.ValueAllocator* _Right)
    {
        return self;
    }

    /// <summary>
    /// Copy returns self; _Right is not read.
    /// </summary>
    internal static unsafe std.CharAllocator* CharAllocatorCopy(std.CharAllocator* self, std.CharAllocator* _Right)
    {
        return self;
    }

    /// <summary>
    /// Traits-typed overload: copy-constructs into _Ptr only when it is non-null.
    /// </summary>
    internal static unsafe void ValueAllocatorConstruct(std.ValueAllocTraits* self, toml.Value* _Ptr, toml.Value* source)
    {
        if (_Ptr != null)
        {
            Module1.CopyConstructValue(_Ptr, source);
        }
    }

    /// <summary>
    /// Move returns the source pointer unchanged, and the source value is left as it is.
    /// </summary>
    internal static unsafe toml.Value* ValueMove(toml.Value* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Stores _Src in the slot and returns the slot, so calls can be chained.
    /// </summary>
    internal static unsafe toml.Value** StoreValuePointer(toml.Value** _Dest, toml.Value* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    /// <summary>
    /// Returns the tag pointer unchanged.
    /// </summary>
    internal static unsafe std._One_then_variadic_args_t* TagForward(std._One_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the head pointer and count. _Val1 is not read.
    /// </summary>
    internal static unsafe std.TreePair* TreePairInit(std.TreePair* self, std._One_then_variadic_args_t _, std.NodeAllocator* _Val1)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        return self;
    }

    /// <summary>
    /// Destroying a char pointer does nothing.
    /// </summary>
    internal static unsafe void CharPointerDestroy(std.CharAllocTraits* self, char** _Ptr)
    {
    }

    /// <summary>
    /// Destroying a node pointer does nothing.
    /// </summary>
    internal static unsafe void NodePointerDestroy(std.NodeAllocTraits* self, std.TreeNode** _Ptr)
    {
    }

    /// <summary>
    /// Destroys one value in place. The memory stays allocated.
    /// </summary>
    internal static unsafe void ValueAllocatorDestroy(std.ValueAllocator* self, toml.Value* _Ptr)
    {
        Module1.DestroyValue(_Ptr);
    }

    /// <summary>
    /// Copies one 32-bit pointer when the destination is non-null.
    /// </summary>
    internal static unsafe void CharPointerConstruct(std.CharAllocTraits* self, char** _Ptr, char** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    /// <summary>
    /// Copies one 32-bit node pointer when the destination is non-null.
    /// </summary>
    internal static unsafe void NodePointerConstruct(std.NodeAllocTraits* self, std.TreeNode** _Ptr, std.TreeNode** source)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)source;
        }
    }

    /// <summary>
    /// Copy returns self; _Right is not read.
    /// </summary>
    internal static unsafe std.NodeAllocator* NodeAllocatorCopy(std.NodeAllocator* self, std.NodeAllocator* _Right)
    {
        return self;
    }

    /// <summary>
    /// The iterator's first field is the element pointer, returned as stored.
    /// </summary>
    internal static unsafe toml.Value* VectorIteratorPointer(std.ValueConstIterator* self)
    {
        return *(toml.Value**)self;
    }

    /// <summary>
    /// The copy tag and FalseType pick this overload. It builds a new node holding a copy of _Val
    /// through TreeBuyNode, passing the tree's address as its compressed pair.
    /// </summary>
    internal static unsafe std.TreeNode* TreeCopyOrMoveNode(std.Tree* self, std.KeyValuePair* _Val, std.Tree._Copy_tag _, std.FalseType __3)
    {
        return Module1.TreeBuyNode((std.TreeCompressedPair*)self, _Val);
    }

    /// <summary>
    /// Destroys one value in place without freeing its memory.
    /// </summary>
    internal static unsafe void ValueAllocTraitsDestroy(std.ValueAllocTraits* _Al, toml.Value* _Ptr)
    {
        Module1.DestroyValue(_Ptr);
    }

    /// <summary>
    /// Releases one 56-byte block, the same size as an ordinary node.
    /// </summary>
    internal static unsafe void TreeFreeHeadNode(std.TreeCompressedPair* self, std.TreeNode* _Pnode)
    {
        Module1.DeallocateBlock((void*)_Pnode, 1U, 56U);
    }

    /// <summary>
    /// Move returns the pair pointer unchanged.
    /// </summary>
    internal static unsafe std.KeyValuePair* PairMove(std.KeyValuePair* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ValueAllocatorDestroy(std.ValueAllocTraits* self, toml.Value* _Ptr)
    {
        Module1.DestroyValue(_Ptr);
    }

    /// <summary>
    /// Copy-constructs the pair into _Ptr only when it is non-null.
    /// </summary>
    internal static unsafe void PairConstruct(std.NodeAllocator* self, std.KeyValuePair* _Ptr, std.KeyValuePair* source)
    {
        if (_Ptr != null)
        {
            Module1.ConstructPairCopy(_Ptr, source);
        }
    }

    /// <summary>
    /// Traits overload of the null-checked pair copy.
    /// </summary>
    internal static unsafe void NodeAllocTraitsConstructPair(std.NodeAllocTraits* _Al, std.KeyValuePair* _Ptr, std.KeyValuePair* source)
    {
        if (_Ptr != null)
        {
            Module1.ConstructPairCopy(_Ptr, source);
        }
    }

    /// <summary>
    /// Traits-typed overload of PairConstruct with the same null check.
    /// </summary>
    internal static unsafe void PairConstruct(std.NodeAllocTraits* self, std.KeyValuePair* _Ptr, std.KeyValuePair* source)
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
        // FromStream throws ArgumentException when the bytes are not a supported image format.
        // ReadAllBytes throws before that if the file cannot be read.
        var returnImage = System.Drawing.Image.FromStream(stream: (System.IO.Stream)fileStream);
        return returnImage;
    }

    /// <summary>
    /// Reads the whole file into a memory stream as LoadImage does, and leaves that stream open for
    /// the bitmap's lifetime.
    /// </summary>
    internal static System.Drawing.Bitmap LoadBitmap(string filename)
    {
        var fileStream = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filename));
        // The cast throws InvalidCastException when the decoded image is a Metafile rather than a
        // Bitmap.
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
        // Int index 33 is byte 132, the major version.
        return (uint)(*((int*)self + 33));
    }

    internal static unsafe uint GetVersionMinor(CAssetData* self)
    {
        // Int index 34 is byte 136, the minor version.
        return (uint)(*((int*)self + 34));
    }

    internal static unsafe uint GetAssetNumber(CAssetData* self)
    {
        // Int index 35 is byte 140, the asset number.
        return (uint)(*((int*)self + 35));
    }

    internal static unsafe char* GetDisplayName(CAssetData* self)
    {
        // Byte 148. The field holds 64 chars and ends at 276, where the owner id starts.
        return (char*)((byte*)self + 148);
    }

    internal static unsafe char* GetLabel(CAssetData* self)
    {
        // Byte 6808, written by SetLabel with a 64-char limit.
        return (char*)((byte*)self + 6808);
    }

    internal static unsafe uint GetOwnerId(CAssetData* self)
    {
        // Int index 69 is byte 276, the owner id.
        return (uint)(*((int*)self + 69));
    }

    internal static unsafe char* GetOwnerName(CAssetData* self)
    {
        // Byte 280. At 64 chars the field is 128 bytes and ends at 408, where the product name
        // starts.
        return (char*)((byte*)self + 280);
    }

    internal static unsafe char* GetProductName(CAssetData* self)
    {
        // Byte 408, ending at 536 after 64 chars.
        return (char*)((byte*)self + 408);
    }

    internal static unsafe char* GetProductVersion(CAssetData* self)
    {
        // Byte 536, ending at 664, where the description starts.
        return (char*)((byte*)self + 536);
    }

    internal static unsafe char* GetDescription(CAssetData* self)
    {
        // Byte 664, holding up to 1024 chars.
        return (char*)((byte*)self + 664);
    }

    internal static unsafe char* GetTermsOfService(CAssetData* self)
    {
        // Byte 2712, holding up to 2048 chars.
        return (char*)((byte*)self + 2712);
    }

    internal static unsafe char* GetKeyCode(CAssetData* self)
    {
        // Byte 12060, holding up to 64 chars.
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

    /// <summary>
    /// Int index 32 is byte 128, right after the 128-byte name.
    /// </summary>
    internal static unsafe void SetPriority(CAssetData* self, int priority)
    {
        *((int*)self + 32) = priority;
    }

    /// <summary>
    /// Int index 33, byte 132; the uint is stored bit for bit as an int.
    /// </summary>
    internal static unsafe void SetVersionMajor(CAssetData* self, uint version)
    {
        *((int*)self + 33) = (int)version;
    }

    /// <summary>
    /// Int index 34, byte 136.
    /// </summary>
    internal static unsafe void SetVersionMinor(CAssetData* self, uint version)
    {
        *((int*)self + 34) = (int)version;
    }

    /// <summary>
    /// Int index 35, byte 140.
    /// </summary>
    internal static unsafe void SetAssetNumber(CAssetData* self, uint number)
    {
        *((int*)self + 35) = (int)number;
    }

    /// <summary>
    /// Int index 36, byte 144, just before the display name at 148.
    /// </summary>
    internal static unsafe void SetRevision(CAssetData* self, uint revision)
    {
        *((int*)self + 36) = (int)revision;
    }

    internal static unsafe void SetDisplayName(CAssetData* self, char* name)
    {
        // The limit of 64 is in chars, including the terminator, so the write stays within bytes
        // 148 to 276.
        Module1.swprintf_s((char*)((byte*)self + 148), 64U, name);
    }

    internal static unsafe void SetLabel(CAssetData* self, char* label)
    {
        // Writes at most 64 chars, including the terminator, from byte 6808.
        Module1.swprintf_s((char*)((byte*)self + 6808), 64U, label);
    }

    /// <summary>
    /// Int index 69, byte 276, between the display name and the owner name.
    /// </summary>
    internal static unsafe void SetOwnerId(CAssetData* self, uint id)
    {
        *((int*)self + 69) = (int)id;
    }

    internal static unsafe void SetOwnerName(CAssetData* self, char* name)
    {
        // Writes at most 64 chars into bytes 280 to 408.
        Module1.swprintf_s((char*)((byte*)self + 280), 64U, name);
    }

    internal static unsafe void SetProductName(CAssetData* self, char* name)
    {
        // Writes at most 64 chars into bytes 408 to 536.
        Module1.swprintf_s((char*)((byte*)self + 408), 64U, name);
    }

    internal static unsafe void SetProductVersion(CAssetData* self, char* version)
    {
        // Writes at most 64 chars into bytes 536 to 664.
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

    /// <summary>
    /// Writes one byte at 12188 + number, the same place GetFlag reads. number is not checked.
    /// </summary>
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

    /// <summary>
    /// Int index 34 is byte 136.
    /// </summary>
    internal static unsafe void SetRegionId(CPartsData* self, uint region_id)
    {
        *((int*)self + 34) = (int)region_id;
    }

    /// <summary>
    /// Int index 35 is byte 140.
    /// </summary>
    internal static unsafe void SetNumber(CPartsData* self, int num)
    {
        *((int*)self + 35) = num;
    }

    /// <summary>
    /// Int index 36 is byte 144.
    /// </summary>
    internal static unsafe void SetPrimaryType(CPartsData* self, int type)
    {
        *((int*)self + 36) = type;
    }

    /// <summary>
    /// Int index 37 is byte 148.
    /// </summary>
    internal static unsafe void SetSecondaryType(CPartsData* self, int type)
    {
        *((int*)self + 37) = type;
    }

    /// <summary>
    /// Int index 38 is byte 152.
    /// </summary>
    internal static unsafe void SetTertiaryType(CPartsData* self, int type)
    {
        *((int*)self + 38) = type;
    }

    /// <summary>
    /// Int index 39 is byte 156.
    /// </summary>
    internal static unsafe void SetDrawPriority(CPartsData* self, int draw_priority)
    {
        *((int*)self + 39) = draw_priority;
    }

    /// <summary>
    /// Int index 40 is byte 160, the last of the int fields from the scope onward.
    /// </summary>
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

    /// <summary>
    /// Int index 364 is byte 1456.
    /// </summary>
    internal static unsafe void SetImageHeight(CPartsData* self, int height)
    {
        *((int*)self + 364) = height;
    }

    /// <summary>
    /// Int index 365 is byte 1460.
    /// </summary>
    internal static unsafe void SetImageX(CPartsData* self, int x)
    {
        *((int*)self + 365) = x;
    }

    /// <summary>
    /// Int index 366 is byte 1464, the end of the image rectangle.
    /// </summary>
    internal static unsafe void SetImageY(CPartsData* self, int y)
    {
        *((int*)self + 366) = y;
    }

    /// <summary>
    /// Int index 367 is byte 1468, the start of the area rectangle.
    /// </summary>
    internal static unsafe void SetAreaWidth(CPartsData* self, int width)
    {
        *((int*)self + 367) = width;
    }

    /// <summary>
    /// Int index 368 is byte 1472.
    /// </summary>
    internal static unsafe void SetAreaHeight(CPartsData* self, int height)
    {
        *((int*)self + 368) = height;
    }

    /// <summary>
    /// Int index 369 is byte 1476.
    /// </summary>
    internal static unsafe void SetAreaX(CPartsData* self, int x)
    {
        *((int*)self + 369) = x;
    }

    /// <summary>
    /// Int index 370 is byte 1480.
    /// </summary>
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

    /// <summary>
    /// Int index 2789 is byte 11156, directly after X.
    /// </summary>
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

    /// <summary>
    /// Same 544-byte stride as GetEntryCount, but it reads first and last at offsets 0 and 4 of the
    /// vector itself. Inside CDataIndex those are bytes 4 and 8.
    /// </summary>
    internal static unsafe uint VectorSize(std.DataIndexVector* self)
    {
        return (uint)((*(int*)((byte*)self + 4) - *(int*)self) / 544);
    }

    /// <summary>
    /// The last pointer sits at byte 4 of the storage.
    /// </summary>
    internal static unsafe DataIndex** VectorValLast(std.DataIndexStorage* self)
    {
        return (DataIndex**)((byte*)self + 4);
    }

    /// <summary>
    /// The first pointer sits at byte 0 of the storage.
    /// </summary>
    internal static unsafe DataIndex** VectorValFirst(std.DataIndexStorage* self)
    {
        return (DataIndex**)self;
    }

    /// <summary>
    /// The vector base shares the storage's address.
    /// </summary>
    internal static unsafe std.DataIndexVectorBase* VectorValGetBase(std.DataIndexStorage* self)
    {
        return (std.DataIndexVectorBase*)self;
    }

    /// <summary>
    /// The vector base shares the pair's address.
    /// </summary>
    internal static unsafe std.DataIndexVectorBase* VectorAllocGetBase(std.DataIndexPair* self)
    {
        return (std.DataIndexVectorBase*)self;
    }

    /// <summary>
    /// Construction writes nothing and returns self.
    /// </summary>
    internal static unsafe CDataExporter* CDataExporterConstruct(CDataExporter* self)
    {
        return self;
    }

    /// <summary>
    /// Destruction does nothing.
    /// </summary>
    internal static unsafe void CDataExporterDestroy(CDataExporter* self)
    {
    }

    /// <summary>
    /// Has an empty body.
    /// </summary>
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
                // The pointer moves one char, or 2 bytes, per step, and the loop stops on the
                // first zero char.
                obj += 1;
            }
            while (*(short*)obj != 0);
            // Char-pointer subtraction gives a count of chars, not bytes. For "abc", obj ends
            // three chars past _First, so the result is 3.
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
        // The entry vector starts right after the 4-byte category.
        std.DataIndexVector* ptr = (std.DataIndexVector*)((byte*)self + 4);
        *(int*)ptr = 0;
        *((int*)ptr + 1) = 0;
        *((int*)ptr + 2) = 0;
        return self;
    }

    internal static unsafe void CDataIndexDestroy(CDataIndex* self)
    {
        // Hands only the entry vector at byte 4 to VectorTidy; the category int needs no cleanup.
        Module1.VectorTidy((std.DataIndexVector*)((byte*)self + 4));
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
    internal static unsafe bool ConstIteratorNotEquals(std.DataIndexConstIterator* self, std.DataIndexConstIterator* _Right)
    {
        // Compares only the stored 32-bit element pointers.
        return *(int*)self != *(int*)_Right;
    }

    internal static unsafe DataIndex* IteratorDeref(std.DataIndexIterator* self)
    {
        // Returns the stored element pointer.
        return *(DataIndex**)self;
    }

    /// <summary>
    /// A default iterator holds a null pointer.
    /// </summary>
    internal static unsafe std.DataIndexIterator* IteratorInit(std.DataIndexIterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Sets last equal to first, the vector-relative form of CDataIndexClear. No entry is
    /// destroyed.
    /// </summary>
    internal static unsafe void VectorClear(std.DataIndexVector* self)
    {
        *((int*)self + 1) = *(int*)self;
    }

    /// <summary>
    /// The end iterator copies the last pointer at byte 4.
    /// </summary>
    internal static unsafe std.DataIndexIterator* VectorEnd(std.DataIndexVector* self, std.DataIndexIterator* result)
    {
        *(int*)result = *((int*)self + 1);
        return result;
    }

    /// <summary>
    /// The begin iterator copies the first pointer at byte 0.
    /// </summary>
    internal static unsafe std.DataIndexIterator* VectorBegin(std.DataIndexVector* self, std.DataIndexIterator* result)
    {
        *(int*)result = *(int*)self;
        return result;
    }

    /// <summary>
    /// Destruction goes through VectorTidy, as CDataIndexDestroy does.
    /// </summary>
    internal static unsafe void VectorDestroy(std.DataIndexVector* self)
    {
        Module1.VectorTidy(self);
    }

    /// <summary>
    /// Zeroes first, last and end, so VectorSize returns 0.
    /// </summary>
    internal static unsafe std.DataIndexVector* VectorInit(std.DataIndexVector* self)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *((int*)self + 2) = 0;
        return self;
    }

    internal static unsafe std.CharString* StringAssign(std.CharString* self, std.CharString* _Right)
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

    internal static unsafe void FileBufferOpen(std.OutputFileStream* self, std.CharString* _Str, int _Mode, int _Prot)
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

    /// <summary>
    /// Returns the entry pointer unchanged.
    /// </summary>
    internal static unsafe DataIndex* DataIndexAddressOf(DataIndex* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Does nothing; the string bytes are left as they are.
    /// </summary>
    internal static unsafe void StringAllocInit(std.CharStringData* self, std.CharAllocator* _Al)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorEquals(std.DataIndexConstIterator* self, std.DataIndexConstIterator* _Right)
    {
        // Equal when both iterators hold the same element address.
        return *(int*)self == *(int*)_Right;
    }

    /// <summary>
    /// A default const iterator holds a null pointer.
    /// </summary>
    internal static unsafe std.DataIndexConstIterator* ConstIteratorInit(std.DataIndexConstIterator* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Advances by one 544-byte entry, the same stride GetEntryCount divides by.
    /// </summary>
    internal static unsafe std.DataIndexIterator* IteratorIncrement(std.DataIndexIterator* self)
    {
        *(byte**)self = *(byte**)self + 544;
        return self;
    }

    /// <summary>
    /// Returns the stored element pointer for member access.
    /// </summary>
    internal static unsafe DataIndex* IteratorArrow(std.DataIndexIterator* self)
    {
        return *(DataIndex**)self;
    }

    /// <summary>
    /// Stores _Parg as the element pointer. _Pvector is not read, so no owner is recorded.
    /// </summary>
    internal static unsafe std.DataIndexIterator* IteratorInit(std.DataIndexIterator* self, DataIndex* _Parg, std._Container_base0* _Pvector)
    {
        *(DataIndex**)self = _Parg;
        return self;
    }

    /// <summary>
    /// The end-of-storage pointer at byte 8 bounds the allocated capacity, not the used range.
    /// </summary>
    internal static unsafe DataIndex** VectorValEnd(std.DataIndexStorage* self)
    {
        return (DataIndex**)((byte*)self + 8);
    }

    /// <summary>
    /// Const view of the last pointer at byte 4.
    /// </summary>
    internal static unsafe DataIndex** VectorValLastConst(std.DataIndexStorage* self)
    {
        return (DataIndex**)((byte*)self + 4);
    }

    /// <summary>
    /// Const view of the first pointer at byte 0.
    /// </summary>
    internal static unsafe DataIndex** VectorValFirstConst(std.DataIndexStorage* self)
    {
        return (DataIndex**)self;
    }

    internal static unsafe std.DataIndexVectorBase* VectorValGetBaseConst(std.DataIndexStorage* self)
    {
        return (std.DataIndexVectorBase*)self;
    }

    /// <summary>
    /// The allocator shares the storage's address.
    /// </summary>
    internal static unsafe std.DataIndexAllocator* VectorValGetPair(std.DataIndexStorage* self)
    {
        return (std.DataIndexAllocator*)self;
    }

    /// <summary>
    /// Does nothing; storage is released elsewhere, as by VectorTidy.
    /// </summary>
    internal static unsafe void VectorValDestroy(std.DataIndexStorage* self)
    {
    }

    /// <summary>
    /// Zeroes the first, last and end pointers.
    /// </summary>
    internal static unsafe std.DataIndexStorage* VectorValInit(std.DataIndexStorage* self)
    {
        *(int*)self = 0;
        *((int*)self + 1) = 0;
        *((int*)self + 2) = 0;
        return self;
    }

    /// <summary>
    /// Does nothing, so no iterators are tracked or marked when entries are removed.
    /// </summary>
    internal static unsafe void VectorOrphanRange(std.DataIndexVector* self, DataIndex* first, DataIndex* last)
    {
    }
}
