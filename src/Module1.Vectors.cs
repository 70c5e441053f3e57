internal partial class Module1
{
/// <summary>
/// The byte count is dropped here, and the one-argument overload passes the pointer to free. The
/// sizes that DeleteTemplate, DeleteValue and DeleteValueVector supply never reach the release
/// call.
/// </summary>
internal static unsafe void delete(void* p0, uint p1) => delete(p0);
internal static unsafe void delete(void* p0) => free(p0);
/// <summary>
/// The argument order is swapped to match the C convention: p1 is the source and p0 the
/// destination. The destination size given to Buffer.MemoryCopy equals the count, so its size check
/// always passes. Buffer.MemoryCopy handles overlapping ranges as if the source were copied to a
/// temporary first, so the move helpers below can shift ranges within one block.
/// </summary>
internal static unsafe void* memmove(void* p0, void* p1, uint p2)
{
global::System.Buffer.MemoryCopy(p1, p0, p2, p2);
// Returns the destination so callers such as wmemmove can pass the result straight back.
return p0;
}
/// <summary>
/// An iterator is only the raw element pointer, stored in its first 4 bytes. The container argument
/// is not kept. Every pointer in these helpers is read and written as a 32-bit int, which puts the
/// vector fields at 4-byte steps: first at 0, last at 4, end of storage at 8.
/// </summary>
internal static unsafe std.PartsConstIterator* ConstructPartsConstIterator(std.PartsConstIterator* self, tParts* _Parg, std._Container_base0* _Pvector)
{
*(int*)self = (int)_Parg;
return self;
}
/// <summary>
/// This is the element limit for 1328-byte parts records, the same value that PartsGrowTo checks growth
/// against.
/// </summary>
internal static unsafe uint PartsAllocatorMaxSize(std.PartsAllocator* self, std._Nil nil)
{
return 3234162;
}
/// <summary>
/// Frees parts storage, passing the element count and the 1328-byte size to DeallocateBlock.
/// </summary>
internal static unsafe void DeallocateParts(std.PartsAllocator* self, tParts* _Ptr, uint _Count)
{
DeallocateBlock((void*)_Ptr, _Count, 1328);
}
internal static unsafe tParts* AllocateParts(std.PartsAllocator* self, uint _Count)
{
// Passes the element count and the 1328-byte record size to AllocateBlock. This is the counterpart
// of DeallocateParts, which must receive the same count.
return (tParts*)AllocateBlock(_Count, 1328, true);
}
internal static unsafe tParts** PartsStorageEndConst(std.PartsStorage* self)
{
// Returns the address of the end-of-storage field at offset 8, not the pointer stored there.
return (tParts**)((int)self + 8);
}
internal static unsafe std.PartsWrappedAllocator* PartsStorageWrappedAllocatorConst(std.PartsStorage* self)
{
// The allocator holds no state, so both allocator views are the storage address reinterpreted.
return (std.PartsWrappedAllocator*)self;
}
internal static unsafe std.PartsAllocator* PartsStorageAllocatorConst(std.PartsStorage* self)
{
return (std.PartsAllocator*)self;
}
internal static unsafe void DestroyPartsStorage(std.PartsStorage* self)
{
}
internal static unsafe uint PartsGrowTo(std.PartsVector* self, uint _Count)
{
uint result, grown;
// Capacity comes from the end-of-storage pointer, not the last pointer. Example: first at 0 and
// end at 13280 bytes gives 13280 / 1328 = 10 records.
uint capacity = (uint)((*(int*)((int)self + 8) - *(int*)self) / 1328);
uint half = capacity >> 1;
// Growing by half would pass the 3234162 limit whenever capacity + half exceeds it. Writing the
// check as 3234162 − half < capacity avoids overflowing the addition. In that case grown is 0, and
// the max below then returns _Count itself. Example: capacity 3000000, half 1500000, 3234162 −
// 1500000 = 1734162 < 3000000, so grown = 0.
if (3234162 - half < capacity){grown = 0;
}else {
// Normal growth is 1.5×. Capacity 10 gives half 5 and grown 15; an empty vector gives 0 + 0 = 0.
grown = half + capacity;
}result = grown;
uint chosen;
// Takes the larger of the 1.5× figure and the requested count. With capacity 10, a request for 12
// returns 15 and a request for 20 returns 20. The result is not checked against the limit again
// here.
if (grown >= _Count){chosen = result;
}else {
chosen = _Count;
}result = chosen;
return result;
}
/// <summary>
/// Parts records are released with no per-element step, matching the raw memmove used to copy and
/// move them.
/// </summary>
internal static unsafe void DestroyPartsRange(std.PartsVector* self, tParts* _First, tParts* _Last)
{
}
internal static unsafe uint PartsUnusedCapacity(std.PartsVector* self)
{
// Counts the free slots as (end of storage − last) / 1328. Example: 3984 spare bytes gives 3
// records.
return (uint)((*(int*)((int)self + 8) - *(int*)((int)self + 4)) / 1328);
}
internal static unsafe std.ByteAllocator* StringDataAllocator(std.ByteStringData* self)
{
// Byte allocators are stateless, so these views just reinterpret the string data address.
return (std.ByteAllocator*)self;
}
internal static unsafe std.ByteAllocator* StringDataAllocatorConst(std.ByteStringData* self)
{
return (std.ByteAllocator*)self;
}
internal static unsafe sbyte* StringConstIteratorDeref(std.ByteStringConstIterator* self)
{
// Reads back the character pointer stored in the iterator's first word.
return (sbyte*)*(int*)self;
}
internal static unsafe std.ByteStringIterator* StringIteratorInit(std.ByteStringIterator* self, sbyte* _Parg, std._Container_base0* _Pstring)
{
*(int*)self = (int)_Parg;
return self;
}
internal static unsafe std.ByteAllocTraits* ByteAllocTraitsCopy(std.ByteAllocTraits* self, std.ByteAllocTraits* _Al)
{
// There is nothing to copy between stateless allocators, so self is returned unchanged.
return self;
}
internal static unsafe void ByteAllocatorDeallocate(std.ByteAllocator* self, sbyte* _Ptr, uint _Count)
{
// Byte storage is released with an element size of 1, so _Count is the byte count.
DeallocateBlock((void*)_Ptr, _Count, 1);
}
internal static unsafe sbyte* ByteAllocatorAddress(std.ByteAllocator* self, sbyte* _Val)
{
return _Val;
}
internal static unsafe uint* StringReservedField(std.ByteStringValue* self)
{
// The string value keeps its reserved capacity at offset 20 and its size at offset 16.
// StringValueBuffer below returns offset 0, so the buffer area occupies the 16 bytes before the
// size.
return (uint*)((int)self + 20);
}
internal static unsafe uint* StringSizeFieldConst(std.ByteStringValue* self)
{
return (uint*)((int)self + 16);
}
internal static unsafe std.ByteStringStorage._Bxty* StringValueBuffer(std.ByteStringValue* self)
{
return (std.ByteStringStorage._Bxty*)self;
}
internal static unsafe std.ByteStringStorage* StringValueStorage(std.ByteStringValue* self)
{
return (std.ByteStringStorage*)self;
}
internal static unsafe std.ByteStringStorage* StringValueStorageConst(std.ByteStringValue* self)
{
return (std.ByteStringStorage*)self;
}
internal static unsafe uint StringClampSuffixSize(std.ByteString* self, uint _Off, uint _Size)
{
// Computes the characters left after _Off from the size field at offset 16. Callers must keep _Off
// no greater than the size; otherwise the unsigned subtraction wraps to a huge value and _Size
// comes back unchanged.
uint remaining = (uint)(*(int*)((int)self + 16)) - _Off;
uint count;
// Returns the smaller of the request and what remains. Example: size 10, _Off 4 and _Size 100
// gives 6; _Size 3 gives 3.
if (_Size > remaining){count = remaining;
}else {
count = _Size;
}return count;
}
internal static unsafe sbyte* ByteAddressOf(sbyte* _Val)
{
return _Val;
}
internal static unsafe std.ImageWrappedAllocator* ImagePairWrappedAllocator(std.ImagePair* self)
{
return (std.ImageWrappedAllocator*)self;
}
internal static unsafe std.ImageWrappedAllocator* ImagePairWrappedAllocatorConst(std.ImagePair* self)
{
return (std.ImageWrappedAllocator*)self;
}
internal static unsafe std.ImageAllocator* ImageAllocatorFromWrapConst(std.ImagePair* self)
{
return (std.ImageAllocator*)self;
}
internal static unsafe uint ImageAllocTraitsMaxSize(std.ImageAllocTraits* _Al)
{
// This is the element limit for 540-byte image records; ImageAllocTraitsMaxSizeConst returns the
// same value.
return 7953643;
}
internal static unsafe tImage* ImageAllocTraitsAllocate(std.ImageAllocTraits* self, uint _Count)
{
// Image records are allocated and freed in 540-byte units. The count given to
// ImageAllocTraitsDeallocate must match the one used here.
return (tImage*)AllocateBlock(_Count, 540, true);
}
internal static unsafe void ImageAllocTraitsDeallocate(std.ImageAllocTraits* self, tImage* _Ptr, uint _Count)
{
DeallocateBlock((void*)_Ptr, _Count, 540);
}
internal static unsafe std.TemplateWrappedAllocator* TemplateWrappedAllocatorFromPairConst(std.TemplatePair* self)
{
return (std.TemplateWrappedAllocator*)self;
}
internal static unsafe std.TemplateAllocator* TemplateAllocatorFromPairConst(std.TemplatePair* self)
{
return (std.TemplateAllocator*)self;
}
internal static unsafe uint TemplateAllocTraitsMaxSize(std.TemplateAllocTraits* _Al)
{
// This is the element limit for 1044-byte template records, repeated in
// TemplateAllocTraitsMaxSizeConst.
return 4113953;
}
internal static unsafe tTemplate* TemplateAllocTraitsAllocate(std.TemplateAllocTraits* self, uint _Count)
{
// Template storage uses 1044-byte elements, the same stride DestroyTemplateRange walks.
return (tTemplate*)AllocateBlock(_Count, 1044, true);
}
internal static unsafe void TemplateAllocTraitsDeallocate(std.TemplateAllocTraits* self, tTemplate* _Ptr, uint _Count)
{
DeallocateBlock((void*)_Ptr, _Count, 1044);
}
internal static unsafe std.PartsWrappedAllocator* PartsWrappedAllocatorFromPairConst(std.PartsPair* self)
{
return (std.PartsWrappedAllocator*)self;
}
internal static unsafe std.PartsAllocator* PartsAllocatorFromPairConst(std.PartsPair* self)
{
return (std.PartsAllocator*)self;
}
internal static unsafe uint PartsAllocTraitsMaxSize(std.PartsAllocTraits* _Al)
{
// This is the same parts limit that PartsAllocatorMaxSize and PartsGrowTo use.
return 3234162;
}
internal static unsafe tParts* PartsAllocTraitsAllocate(std.PartsAllocTraits* self, uint _Count)
{
// This duplicates AllocateParts: 1328-byte records with the same AllocateBlock call.
return (tParts*)AllocateBlock(_Count, 1328, true);
}
internal static unsafe void PartsAllocTraitsDeallocate(std.PartsAllocTraits* self, tParts* _Ptr, uint _Count)
{
DeallocateBlock((void*)_Ptr, _Count, 1328);
}
internal static unsafe std.ByteStringStorage* StringDataStorage(std.ByteStringData* self)
{
return (std.ByteStringStorage*)self;
}
internal static unsafe std.ByteStringStorage* StringDataStorageConst(std.ByteStringData* self)
{
return (std.ByteStringStorage*)self;
}
internal static unsafe std.ByteStringConstIterator* StringConstIteratorInit(std.ByteStringConstIterator* self, sbyte* _Parg, std._Container_base0* _Pstring)
{
*(int*)self = (int)_Parg;
return self;
}
internal static unsafe uint StringMaxSize(std.ByteString* self)
{
// This is one less than the 0xffffffff returned by ByteAllocatorMaxSize.
return 4294967294;
}
[global::System.Runtime.CompilerServices.SpecialName()]
internal static unsafe std.CharAllocTraits* CharAllocatorAssign(std.CharAllocTraits* self, std.CharAllocTraits* other)
{
// Assignment between stateless allocators copies nothing and returns the left operand.
return self;
}
internal static unsafe void ByteAllocTraitsDeallocate(std.ByteAllocTraits* self, sbyte* _Ptr, uint _Count)
{
DeallocateBlock((void*)_Ptr, _Count, 1);
}
[global::System.Runtime.CompilerServices.SpecialName()]
internal static unsafe std.ByteAllocTraits* AssignByteAllocTraits(std.ByteAllocTraits* self, std.ByteAllocTraits* other)
{
return self;
}
internal static unsafe uint ImageAllocTraitsMaxSizeConst(std.ImageAllocTraits* self)
{
return 7953643;
}
internal static unsafe uint TemplateAllocTraitsMaxSizeConst(std.TemplateAllocTraits* self)
{
return 4113953;
}
internal static unsafe uint PartsAllocTraitsMaxSizeConst(std.PartsAllocTraits* self)
{
return 3234162;
}
internal static unsafe uint ByteAllocatorMaxSize(std.ByteAllocator* self, std._Nil nil)
{
// Byte allocators report the full unsigned range as their limit.
return 0xffffffff;
}
internal static unsafe sbyte* ByteAllocatorAllocate(std.ByteAllocator* self, uint _Count)
{
// Byte requests use element size 1, so _Count is already a byte count.
return (sbyte*)AllocateBlock(_Count, 1, true);
}
internal static unsafe uint ByteAllocTraitsMaxSize(std.ByteAllocTraits* _Al)
{
return 0xffffffff;
}
internal static unsafe sbyte* ByteAllocTraitsAllocate(std.ByteAllocTraits* self, uint _Count)
{
return (sbyte*)AllocateBlock(_Count, 1, true);
}
internal static unsafe uint ByteAllocTraitsMaxSizeConst(std.ByteAllocTraits* self)
{
return 0xffffffff;
}
internal static void DoNothing()
{
}
internal static unsafe sbyte* ToBytePointer(void* p)
{
return (sbyte*)p;
}
/// <summary>
/// These address-of, unfancy and to-address helpers return their argument unchanged, because every
/// element pointer here is a plain raw pointer.
/// </summary>
internal static unsafe tImage* ImageAddressOf(tImage* _Val)
{
return _Val;
}
internal static unsafe tImage* ImageUnfancy(tImage* _Ptr)
{
return _Ptr;
}
internal static unsafe tTemplate* TemplateAddressOf(tTemplate* _Val)
{
return _Val;
}
internal static unsafe tTemplate* TemplateUnfancy(tTemplate* _Ptr)
{
return _Ptr;
}
/// <summary>
/// Constructs a template copy at _Ptr from source through CopyConstructTemplate, and does nothing when _Ptr is null.
/// </summary>
internal static unsafe void TemplateAllocatorConstruct(std.TemplateAllocator* self, tTemplate* _Ptr, tTemplate* source)
{
if (_Ptr != null){CopyConstructTemplate(_Ptr, source);
}}
/// <summary>
/// This has the same body as TemplateAllocatorConstruct: both copy-construct, and both skip a null
/// _Ptr.
/// </summary>
internal static unsafe void TemplateAllocatorConstructCopy(std.TemplateAllocator* self, tTemplate* _Ptr, tTemplate* source)
{
if (_Ptr != null){CopyConstructTemplate(_Ptr, source);
}}
internal static unsafe tParts* PartsAddressOf(tParts* _Val)
{
return _Val;
}
internal static unsafe tParts* PartsUnfancy(tParts* _Ptr)
{
return _Ptr;
}
internal static unsafe std.ByteAllocator* ByteAllocatorForward(std.ByteAllocator* _Arg)
{
return _Arg;
}
internal static unsafe tParts* PartsToAddress(tParts* _Val)
{
return _Val;
}
internal static unsafe tTemplate* TemplateToAddress(tTemplate* _Val)
{
return _Val;
}
/// <summary>
/// Zeroes the first, last and end-of-storage words. The result is an empty vector with no block,
/// and every size and capacity computation over it then yields 0.
/// </summary>
internal static unsafe std.ImagePair* ImagePairInit(std.ImagePair* self, std._Zero_then_variadic_args_t tag)
{
*(int*)self = 0;
*(int*)((int)self + 4) = 0;
*(int*)((int)self + 8) = 0;
return self;
}
internal static unsafe tImage* ImageVectorMoveRange(std.ImageVector* self, tImage* _First, tImage* _Last, tImage* _Ptr)
{
// The byte count is the raw pointer difference, so _Last must not come before _First. Example: 3
// images span 3 × 540 = 1620 bytes.
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Ptr, (void*)_First, byteCount);
// Returns the end of the written range, _Ptr + 1620 in the three-image example, so the caller can
// continue from there.
return (tImage*)((int)byteCount + (int)_Ptr);
}
internal static unsafe std.TemplatePair* TemplatePairInit(std.TemplatePair* self, std._Zero_then_variadic_args_t tag)
{
*(int*)self = 0;
*(int*)((int)self + 4) = 0;
*(int*)((int)self + 8) = 0;
return self;
}
/// <summary>
/// Templates go through UninitializedMoveTemplates rather than a raw memmove, because every template holds a list at
/// offset 1032.
/// </summary>
internal static unsafe tTemplate* TemplateVectorMoveRange(std.TemplateVector* self, tTemplate* _First, tTemplate* _Last, tTemplate* _Ptr)
{
// Passes self reinterpreted as the allocator, which the stateless allocator layout allows.
return UninitializedMoveTemplates(_First, _Last, _Ptr, (std.TemplateAllocator*)self);
}
internal static unsafe std.PartsPair* PartsPairInit(std.PartsPair* self, std._Zero_then_variadic_args_t tag)
{
*(int*)self = 0;
*(int*)((int)self + 4) = 0;
*(int*)((int)self + 8) = 0;
return self;
}
internal static unsafe tParts* PartsVectorMoveRange(std.PartsVector* self, tParts* _First, tParts* _Last, tParts* _Ptr)
{
// Parts records are moved as raw bytes, unlike templates; the source bytes are left as they were.
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Ptr, (void*)_First, byteCount);
return (tParts*)((int)byteCount + (int)_Ptr);
}
internal static unsafe std.ByteAllocator* ByteAllocatorConvert(std.ByteAllocator* self, std.ByteAllocTraits* _Right)
{
return self;
}
internal static unsafe sbyte** BytePointerAddress(sbyte** _Val)
{
return _Val;
}
internal static unsafe void ByteAllocatorDestroy(std.ByteAllocator* self, sbyte** _Ptr)
{
}
internal static unsafe sbyte* ByteUnfancy(sbyte* _Ptr)
{
return _Ptr;
}
internal static unsafe void ByteAllocatorConstruct(std.ByteAllocator* self, sbyte** _Ptr, sbyte** source)
{
// Copies the pointer value from source into the slot; a null destination slot is skipped.
if (_Ptr != null){*(int*)_Ptr = *(int*)source;
}}
internal static unsafe void DestroyImageRange(tImage* _First, tImage* _Last, std.ImageAllocator* _Al)
{
}
/// <summary>
/// Walks the range in 1044-byte steps and releases the parts vector that each template holds at
/// offset 1032. _Last must be exactly reachable from _First in 1044-byte steps, or the loop will
/// not stop at it.
/// </summary>
internal static unsafe void DestroyTemplateRange(tTemplate* _First, tTemplate* _Last, std.TemplateAllocator* _Al)
{
tTemplate* current = _First;
// An empty range (_First == _Last) does nothing, because the do-while is entered only when they
// differ.
if (_First != _Last){do {
DestroyPartsVector((std.PartsVector*)((int)current + 1032));
current = (tTemplate*)((int)current + 1044);
} while (current != _Last);
}}
internal static unsafe void DestroyPartsRange(tParts* _First, tParts* _Last, std.PartsAllocator* _Al)
{
}
internal static unsafe sbyte* ByteToAddress(sbyte* _Val)
{
return _Val;
}
/// <summary>
/// Zeroes the three pointer words, giving the same empty state as ImagePairInit.
/// </summary>
internal static unsafe std.ImageWrappedAllocator* ConstructImageWrappedAllocator(std.ImageWrappedAllocator* self)
{
*(int*)self = 0;
*(int*)((int)self + 4) = 0;
*(int*)((int)self + 8) = 0;
return self;
}
/// <summary>
/// The allocator itself has no fields, so constructing it changes nothing.
/// </summary>
internal static unsafe std.ImageAllocator* ConstructImageAllocator(std.ImageAllocator* self)
{
return self;
}
internal static unsafe std.TemplateWrappedAllocator* ConstructTemplateWrappedAllocator(std.TemplateWrappedAllocator* self)
{
*(int*)self = 0;
*(int*)((int)self + 4) = 0;
*(int*)((int)self + 8) = 0;
return self;
}
internal static unsafe std.TemplateAllocator* ConstructTemplateAllocator(std.TemplateAllocator* self)
{
return self;
}
internal static unsafe std.PartsWrappedAllocator* ConstructPartsWrappedAllocator(std.PartsWrappedAllocator* self)
{
*(int*)self = 0;
*(int*)((int)self + 4) = 0;
*(int*)((int)self + 8) = 0;
return self;
}
internal static unsafe std.PartsAllocator* ConstructPartsAllocator(std.PartsAllocator* self)
{
return self;
}
internal static unsafe std.ByteAllocator* ConstructByteAllocator(std.ByteAllocator* self)
{
return self;
}
internal static unsafe std.ImageAllocTraits* ConstructImageAllocTraits(std.ImageAllocTraits* self)
{
return self;
}
internal static unsafe std.TemplateAllocTraits* ConstructTemplateAllocTraits(std.TemplateAllocTraits* self)
{
return self;
}
internal static unsafe std.PartsAllocTraits* ConstructPartsAllocTraits(std.PartsAllocTraits* self)
{
return self;
}
internal static unsafe std.ByteStringStorage._Bxty* ConstructStringBuffer(std.ByteStringStorage._Bxty* self)
{
return self;
}
internal static unsafe std.ByteAllocTraits* ConstructByteAllocTraits(std.ByteAllocTraits* self)
{
return self;
}
internal static unsafe tImage* ImageForward(tImage* _Arg)
{
return _Arg;
}
internal static unsafe tImage* ImageMove(tImage* _Arg)
{
return _Arg;
}
internal static unsafe tTemplate* TemplateForward(tTemplate* _Arg)
{
return _Arg;
}
internal static unsafe void TemplateAllocTraitsConstruct(std.TemplateAllocTraits* _Al, tTemplate* _Ptr, tTemplate* source)
{
// This is another copy-construct entry with the same null-slot skip as the allocator versions
// above.
if (_Ptr != null){CopyConstructTemplate(_Ptr, source);
}}
internal static unsafe tTemplate* TemplateMove(tTemplate* _Arg)
{
return _Arg;
}
internal static unsafe void TemplateAllocTraitsConstructCopy(std.TemplateAllocTraits* _Al, tTemplate* _Ptr, tTemplate* source)
{
if (_Ptr != null){CopyConstructTemplate(_Ptr, source);
}}
internal static unsafe tParts* PartsForward(tParts* _Arg)
{
return _Arg;
}
internal static unsafe tParts* PartsMove(tParts* _Arg)
{
return _Arg;
}
internal static unsafe std.ByteAllocator* ByteAllocatorMove(std.ByteAllocator* _Arg)
{
return _Arg;
}
internal static unsafe tImage* UninitializedMoveImages(tImage* _First, tImage* _Last, tImage* _Dest, std.ImageAllocator* _Al)
{
// Images are moved by memmove alone, with no per-element construct or destroy, in line with the
// empty DestroyImageRange.
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Dest, (void*)_First, byteCount);
return (tImage*)((int)byteCount + (int)_Dest);
}
internal static unsafe tParts* UninitializedMoveParts(tParts* _First, tParts* _Last, tParts* _Dest, std.PartsAllocator* _Al)
{
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Dest, (void*)_First, byteCount);
return (tParts*)((int)byteCount + (int)_Dest);
}
internal static unsafe std.ByteAllocTraits* ByteAllocTraitsForward(std.ByteAllocTraits* _Arg)
{
return _Arg;
}
internal static unsafe void ByteAllocTraitsDestroy(std.ByteAllocTraits* _Al, sbyte** _Ptr)
{
}
internal static unsafe sbyte** BytePointerRefMove(sbyte** _Arg)
{
return _Arg;
}
internal static unsafe void ByteAllocTraitsConstruct(std.ByteAllocTraits* _Al, sbyte** _Ptr, sbyte** source)
{
// Copies the pointer value from source into the slot unless the slot is null.
if (_Ptr != null){*(int*)_Ptr = *(int*)source;
}}
internal static unsafe void DestroyImageRange(tImage* _First, tImage* _Last, std.ImageAllocator* _Al, std.TrueType tag)
{
}
/// <summary>
/// This is the same per-element release as DestroyTemplateRange, except that it advances the _First parameter
/// itself.
/// </summary>
internal static unsafe void DestroyTemplateRange(tTemplate* _First, tTemplate* _Last, std.TemplateAllocator* _Al, std.FalseType tag)
{
// _First itself is the cursor, so the caller's pointer value is consumed; use a copy if the start
// is needed afterwards.
if (_First != _Last){do {
DestroyPartsVector((std.PartsVector*)((int)_First + 1032));
_First = (tTemplate*)((int)_First + 1044);
} while (_First != _Last);
}}
internal static unsafe void DestroyPartsRange(tParts* _First, tParts* _Last, std.PartsAllocator* _Al, std.TrueType tag)
{
}
internal static unsafe std.ByteAllocator* ConstructByteAllocator(std.ByteAllocator* self, std.ByteAllocator* _Right)
{
return self;
}
internal static unsafe void TemplateWrappedConstruct(std.TemplateAllocTraits* self, tTemplate* _Ptr, tTemplate* source)
{
if (_Ptr != null){CopyConstructTemplate(_Ptr, source);
}}
internal static unsafe void TemplateWrappedConstructCopy(std.TemplateAllocTraits* self, tTemplate* _Ptr, tTemplate* source)
{
if (_Ptr != null){CopyConstructTemplate(_Ptr, source);
}}
internal static unsafe tImage* ImageMoveSource(tImage* _Src)
{
return _Src;
}
internal static unsafe tImage* UninitializedCopyImages(tImage* _First, tImage* _Last, tImage* _Dest, std.ImageAllocator* _Al)
{
// Copying images is the same byte copy as moving them, so the source range stays valid.
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Dest, (void*)_First, byteCount);
return (tImage*)((int)byteCount + (int)_Dest);
}
internal static unsafe tImage** StoreImagePointer(tImage** _Dest, tImage* _Src)
{
*(int*)_Dest = (int)_Src;
return _Dest;
}
internal static unsafe tTemplate* TemplateMoveSource(tTemplate* _Src)
{
return _Src;
}
internal static unsafe tTemplate** StoreTemplatePointer(tTemplate** _Dest, tTemplate* _Src)
{
*(int*)_Dest = (int)_Src;
return _Dest;
}
internal static unsafe tParts* PartsMoveSource(tParts* _Src)
{
return _Src;
}
internal static unsafe tParts* UninitializedCopyParts(tParts* _First, tParts* _Last, tParts* _Dest, std.PartsAllocator* _Al)
{
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Dest, (void*)_First, byteCount);
return (tParts*)((int)byteCount + (int)_Dest);
}
internal static unsafe tParts** StorePartsPointer(tParts** _Dest, tParts* _Src)
{
*(int*)_Dest = (int)_Src;
return _Dest;
}
internal static unsafe void ByteWrappedDestroy(std.ByteAllocTraits* self, sbyte** _Ptr)
{
}
internal static unsafe void ByteWrappedConstruct(std.ByteAllocTraits* self, sbyte** _Ptr, sbyte** source)
{
if (_Ptr != null){*(int*)_Ptr = *(int*)source;
}}
/// <summary>
/// Only the parts vector at offset 1032 is released; the 1044-byte template memory itself is not
/// freed here.
/// </summary>
internal static unsafe void TemplateAllocatorDestroy(std.TemplateAllocator* self, tTemplate* _Ptr)
{
DestroyPartsVector((std.PartsVector*)((int)_Ptr + 1032));
}
internal static unsafe std.PartsAllocator* PartsAllocatorSelectOnCopy(std.PartsAllocator* self, std.PartsAllocator* result, std._Nil nil)
{
return result;
}
internal static unsafe std.PartsConstIterator* PartsVectorConstEnd(std.PartsVector* self, std.PartsConstIterator* result)
{
*(int*)result = *(int*)((int)self + 4);
return result;
}
internal static unsafe std.PartsConstIterator* PartsVectorConstBegin(std.PartsVector* self, std.PartsConstIterator* result)
{
*(int*)result = *(int*)self;
return result;
}
internal static unsafe std.PartsAllocTraits* ConstructPartsAllocTraits(std.PartsAllocTraits* self, std.PartsAllocTraits* _Al)
{
return self;
}
[global::System.Runtime.CompilerServices.SpecialName()]
internal static unsafe std.PartsAllocTraits* AssignPartsAllocTraits(std.PartsAllocTraits* self, std.PartsAllocTraits* other)
{
return self;
}
internal static unsafe std._Really_trivial_ptr_iterator_tag* ImagePtrIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, tImage** first, tImage** last)
{
return self;
}
internal static unsafe tImage* UninitializedMoveImages(tImage* _First, tImage* _Last, tImage* _Dest, std.ImageAllocator* _Al, std._Really_trivial_ptr_iterator_tag category, std.TrueType tag)
{
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Dest, (void*)_First, byteCount);
return (tImage*)((int)byteCount + (int)_Dest);
}
internal static unsafe std._Any_tag* AnyTagFromTrueType(std._Any_tag* self, std.TrueType* tag)
{
return self;
}
internal static unsafe std._Really_trivial_ptr_iterator_tag* PartsPtrIteratorCategory(std._Really_trivial_ptr_iterator_tag* self, tParts** first, tParts** last)
{
return self;
}
internal static unsafe tParts* UninitializedMoveParts(tParts* _First, tParts* _Last, tParts* _Dest, std.PartsAllocator* _Al, std._Really_trivial_ptr_iterator_tag category, std.TrueType tag)
{
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Dest, (void*)_First, byteCount);
return (tParts*)((int)byteCount + (int)_Dest);
}
internal static unsafe void TemplateAllocTraitsDestroy(std.TemplateAllocTraits* _Al, tTemplate* _Ptr)
{
DestroyPartsVector((std.PartsVector*)((int)_Ptr + 1032));
}
/// <summary>
/// The allocator argument is ignored; the storage starts empty with all three pointers zeroed.
/// </summary>
internal static unsafe std.PartsStorage* ConstructPartsStorage(std.PartsStorage* self, std.PartsAllocator* _Al)
{
*(int*)self = 0;
*(int*)((int)self + 4) = 0;
*(int*)((int)self + 8) = 0;
return self;
}
internal static unsafe std.PartsAllocator* PartsAllocatorConvert(std.PartsAllocator* self, std.PartsAllocTraits* _Right)
{
return self;
}
internal static unsafe tTemplate* TemplateForwardArgument(tTemplate* _Arg)
{
return _Arg;
}
internal static unsafe tImage* CopyImagesMemmove(tImage* _First, tImage* _Last, tImage* _Dest)
{
// The ranges may overlap because memmove is used.
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Dest, (void*)_First, byteCount);
return (tImage*)((int)byteCount + (int)_Dest);
}
/// <summary>
/// Same as TemplateAllocatorConstruct, but builds the template through MoveConstructTemplate instead of CopyConstructTemplate.
/// </summary>
internal static unsafe void TemplateAllocatorConstructMove(std.TemplateAllocator* self, tTemplate* _Ptr, tTemplate* source)
{
// A null _Ptr skips construction entirely, so nothing is read from source.
if (_Ptr != null){MoveConstructTemplate(_Ptr, source);
}}
internal static unsafe tParts* CopyPartsMemmove(tParts* _First, tParts* _Last, tParts* _Dest)
{
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Dest, (void*)_First, byteCount);
return (tParts*)((int)byteCount + (int)_Dest);
}
internal static unsafe void TemplateWrappedDestroy(std.TemplateAllocTraits* self, tTemplate* _Ptr)
{
DestroyPartsVector((std.PartsVector*)((int)_Ptr + 1032));
}
internal static unsafe std.PartsAllocator* PartsAllocatorForward(std.PartsAllocator* _Arg)
{
return _Arg;
}
/// <summary>
/// _Val1 is not read; the pair is zeroed just as in the tag-only overload.
/// </summary>
internal static unsafe std.PartsPair* PartsPairInit(std.PartsPair* self, std._One_then_variadic_args_t tag, std.PartsAllocator* _Val1)
{
*(int*)self = 0;
*(int*)((int)self + 4) = 0;
*(int*)((int)self + 8) = 0;
return self;
}
internal static unsafe std.PartsAllocTraits* PartsAllocTraitsForward(std.PartsAllocTraits* _Arg)
{
return _Arg;
}
/// <summary>
/// Always releases the template's parts vector at offset 1032. Bit 0 of flags decides whether the
/// 1044-byte template block is also freed: flags 1 frees it, flags 0 leaves the memory to the
/// caller. self is returned in both cases.
/// </summary>
internal static unsafe void* DeleteTemplate(tTemplate* self, uint flags)
{
DestroyPartsVector((std.PartsVector*)((int)self + 1032));
if ((flags & 1) != 0){delete((void*)self, 1044);
}return (void*)self;
}
internal static unsafe std.PartsAllocator* ConstructPartsAllocator(std.PartsAllocator* self, std.PartsAllocator* _Right)
{
return self;
}
internal static unsafe tTemplate* TemplateMoveArgument(tTemplate* _Arg)
{
return _Arg;
}
internal static unsafe void TemplateAllocTraitsConstructMove(std.TemplateAllocTraits* _Al, tTemplate* _Ptr, tTemplate* source)
{
if (_Ptr != null){MoveConstructTemplate(_Ptr, source);
}}
internal static unsafe tParts* UninitializedMovePartsUnchecked(tParts* _First, tParts* _Last, tParts* _Dest, std.PartsAllocator* _Al)
{
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Dest, (void*)_First, byteCount);
return (tParts*)((int)byteCount + (int)_Dest);
}
internal static unsafe std.PartsAllocator* PartsAllocatorMove(std.PartsAllocator* _Arg)
{
return _Arg;
}
internal static unsafe tParts* PartsConstIteratorArrow(std.PartsConstIterator* self)
{
return (tParts*)*(int*)self;
}
internal static unsafe void TemplateWrappedConstructMove(std.TemplateAllocTraits* self, tTemplate* _Ptr, tTemplate* source)
{
if (_Ptr != null){MoveConstructTemplate(_Ptr, source);
}}
internal static unsafe std._Really_trivial_ptr_iterator_tag* PartsPtrIteratorCategoryConst(std._Really_trivial_ptr_iterator_tag* self, tParts** first, tParts** last)
{
return self;
}
internal static unsafe tParts* UninitializedCopyParts(tParts* _First, tParts* _Last, tParts* _Dest, std.PartsAllocator* _Al, std._Really_trivial_ptr_iterator_tag category, std.TrueType tag)
{
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Dest, (void*)_First, byteCount);
return (tParts*)((int)byteCount + (int)_Dest);
}
/// <summary>
/// Copies the first, last and end pointers, then zeroes them in _Right. Afterwards only self refers
/// to the block, and _Right reads as empty with size and capacity 0.
/// </summary>
internal static unsafe std.PartsVector* ConstructPartsVectorMove(std.PartsVector* self, std.PartsVector* _Right)
{
*(int*)self = *(int*)_Right;
*(int*)((int)self + 4) = *(int*)((int)_Right + 4);
*(int*)((int)self + 8) = *(int*)((int)_Right + 8);
*(int*)_Right = 0;
*(int*)((int)_Right + 4) = 0;
*(int*)((int)_Right + 8) = 0;
return self;
}
/// <summary>
/// This does the same ownership transfer as ConstructPartsVectorMove: self takes the three pointers and _Right is left
/// empty.
/// </summary>
internal static unsafe void TakePartsVectorContents(std.PartsVector* self, std.PartsVector* _Right, std.TrueType tag)
{
*(int*)self = *(int*)_Right;
*(int*)((int)self + 4) = *(int*)((int)_Right + 4);
*(int*)((int)self + 8) = *(int*)((int)_Right + 8);
*(int*)_Right = 0;
*(int*)((int)_Right + 4) = 0;
*(int*)((int)_Right + 8) = 0;
}
/// <summary>
/// Swapping iterator bookkeeping is empty because these iterators hold no link back to their
/// container.
/// </summary>
internal static unsafe void SwapPartsStorageIterators(std.PartsStorage* self, std.PartsStorage* _Right)
{
}
internal static unsafe tParts* MovePartsMemmove(tParts* _First, tParts* _Last, tParts* _Dest)
{
uint byteCount = (uint)(int)((int)_Last - (int)_First);
memmove((void*)_Dest, (void*)_First, byteCount);
return (tParts*)((int)byteCount + (int)_Dest);
}
internal static unsafe std.PartsVector* PartsVectorMove(std.PartsVector* _Arg)
{
return _Arg;
}
/// <summary>
/// _N counts 2-byte chars; the shift turns it into bytes. Example: 5 chars moves 10 bytes.
/// </summary>
internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N)
{
return (char*)memmove((void*)_S1, (void*)_S2, _N << 1);
}
internal static unsafe char* MoveChars(char* _First1, char* _First2, uint _Count)
{
char* result;
// A zero count returns _First1 without calling memmove, so the pointers are not touched.
if (_Count == 0){result = _First1;
}else {
result = (char*)memmove((void*)_First1, (void*)_First2, _Count << 1);
}return result;
}
internal static unsafe void AssignChar(char* _Left, char* _Right)
{
*(ushort*)_Left = *(ushort*)_Right;
}
/// <summary>
/// Reads the file into memory, closing it again, and lets GDI+ decode it from a memory stream. The
/// image keeps that stream, which GDI+ may read again when the image is drawn or saved.
/// </summary>
internal static global::System.Drawing.Image OpenImage(string filename)
{
// File.ReadAllBytes opens, reads and closes the file in one call. A missing or unreadable file
// throws from here, and data that is not a valid image throws from Image.FromStream; neither is
// caught.
global::System.IO.MemoryStream stream =  new global::System.IO.MemoryStream(global::System.IO.File.ReadAllBytes(filename));
global::System.Drawing.Image image = global::System.Drawing.Image.FromStream(stream);
// The stream is not disposed here, so it stays open for the life of the returned image.
return image;
}
[global::System.Runtime.CompilerServices.SpecialName()]
internal static unsafe std.EmptyTag* AssignEmptyTag(std.EmptyTag* self, std.EmptyTag* other)
{
// There is no state to assign, so self is returned.
return self;
}
internal static unsafe void* DeleteValue(toml.Value* self, uint flags)
{
// DestroyValue always runs. The 16-byte block is freed only when bit 0 of flags is set.
DestroyValue(self);
if ((flags & 1) != 0){delete((void*)self, 16);
}return (void*)self;
}
internal static unsafe void* DeleteValueVector(std.ValueVector* self, uint flags)
{
// TidyValueVector releases the elements and their block. Bit 0 of flags then also frees the
// 12-byte vector object, which holds the three pointer words.
TidyValueVector(self);
if ((flags & 1) != 0){delete((void*)self, 12);
}return (void*)self;
}
[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool MapIteratorNotEqual(std.MapIterator* self, std.MapIterator* _Right)
{
// Iterators compare only the node pointer in their first word.
return (byte)(*(int*)self != *(int*)_Right ? 1 : 0) != 0;
}
[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool MapIteratorEquals(std.MapIterator* self, std.MapIterator* _Right)
{
return (byte)(*(int*)self == *(int*)_Right ? 1 : 0) != 0;
}
internal static unsafe uint TreeSize(std.Tree* self)
{
// The tree keeps its head pointer at offset 0 and its element count at offset 4.
return (uint)(*(int*)((int)self + 4));
}
internal static unsafe std.TreeUncheckedIterator* TreeGetHead(std.Tree* self, std.TreeUncheckedIterator* result)
{
*(int*)result = *(int*)self;
return result;
}
internal static unsafe uint ValueVectorSize(std.ValueVector* self)
{
// toml.Value records are 16 bytes, so the shift by 4 divides the byte span by 16. Example: last −
// first = 48 bytes gives 3.
return (uint)(*(int*)((int)self + 4) - *(int*)self >> 4);
}
internal static unsafe std.ValueConstIterator* ValueVectorEnd(std.ValueVector* self, std.ValueConstIterator* result)
{
*(int*)result = *(int*)((int)self + 4);
return result;
}
internal static unsafe std.ValueConstIterator* ValueVectorBegin(std.ValueVector* self, std.ValueConstIterator* result)
{
*(int*)result = *(int*)self;
return result;
}
internal static unsafe void DestroyValueVector(std.ValueVector* self)
{
// Releases the elements and block but not the vector object itself, unlike DeleteValueVector with
// bit 0 set.
TidyValueVector(self);
}
internal static unsafe void DestroyStringAlloc(std.CharStringData* self)
{
}
internal static unsafe void DestroyStringAlloc(std.CharStringValue* self)
{
}
internal static unsafe void DestroyWideStringStorage(std.CharStringStorage* self)
{
}
internal static unsafe std.TreeNode* TreeConstIteratorNode(std.MapConstIterator* self)
{
// A map iterator's first word is the tree node pointer.
return (std.TreeNode*)*(int*)self;
}
internal static unsafe std.TreeUncheckedIterator* TreeUncheckedIteratorInit(std.TreeUncheckedIterator* self, std.TreeNode* _Pnode, std.TreeVal* _Plist)
{
*(int*)self = (int)_Pnode;
return self;
}
internal static unsafe std.MapIterator* TreeIteratorIncrement(std.MapIterator* self)
{
// The mutable and const iterators share the one-word layout, so the const increment moves this
// iterator too.
TreeConstIteratorIncrement((std.MapConstIterator*)self);
return self;
}
internal static unsafe std.NodeAllocator* NodeAllocatorSelectOnCopy(std.NodeAllocator* self, std.NodeAllocator* result, std._Nil nil)
{
return result;
}
internal static unsafe uint* TreeCompAllocSizeField(std.TreeCompressedPair* self)
{
// The size field sits at offset 4 of the compressed pair, after the head pointer at offset 0.
return (uint*)((int)self + 4);
}
internal static unsafe std.TreeNode** TreeCompAllocHeadConst(std.TreeCompressedPair* self)
{
return (std.TreeNode**)self;
}
internal static unsafe std.TreeVal* TreeCompAllocValConst(std.TreeCompressedPair* self)
{
return (std.TreeVal*)self;
}
internal static unsafe std.NodeAllocator* TreeCompAllocGetAllocatorConst(std.TreeCompressedPair* self)
{
return (std.NodeAllocator*)self;
}
internal static unsafe void TreeFreeHead(std.TreeCompressedPair* self)
{
// The head node is freed as a single 56-byte element, using the pointer stored at offset 0.
DeallocateBlock((void*)(*(int*)self), 1, 56);
}
internal static unsafe std.TreeNode** TreeHeadNode(std.Tree* self)
{
// This returns the head pointer stored at offset 0 itself, not the field's address, unlike
// TreeCompAllocHeadConst.
return (std.TreeNode**)*(int*)self;
}
internal static unsafe std.ValueConstIterator* ValueConstIteratorInit(std.ValueConstIterator* self, toml.Value* _Parg, std._Container_base0* _Pvector)
{
*(int*)self = (int)_Parg;
return self;
}
internal static unsafe std.ValueAllocator* ValueAllocatorSelectOnCopy(std.ValueAllocator* self, std.ValueAllocator* result, std._Nil nil)
{
return result;
}
internal static unsafe toml.Value** VectorAllocEnd(std.ValueVectorAlloc* self)
{
// These accessors return field addresses: first at 0, last at 4, end of storage at 8.
return (toml.Value**)((int)self + 8);
}
internal static unsafe toml.Value** VectorAllocLast(std.ValueVectorAlloc* self)
{
return (toml.Value**)((int)self + 4);
}
internal static unsafe toml.Value** VectorAllocLastConst(std.ValueVectorAlloc* self)
{
return (toml.Value**)((int)self + 4);
}
internal static unsafe toml.Value** VectorAllocFirst(std.ValueVectorAlloc* self)
{
return (toml.Value**)self;
}
internal static unsafe toml.Value** VectorAllocFirstConst(std.ValueVectorAlloc* self)
{
return (toml.Value**)self;
}
internal static unsafe std.ValueStorage* VectorAllocGetValConst(std.ValueVectorAlloc* self)
{
return (std.ValueStorage*)self;
}
internal static unsafe std.ValueAllocator* VectorAllocGetAllocator(std.ValueVectorAlloc* self)
{
return (std.ValueAllocator*)self;
}
internal static unsafe std.ValueAllocator* VectorAllocGetAllocatorConst(std.ValueVectorAlloc* self)
{
return (std.ValueAllocator*)self;
}
/// <summary>
/// Runs DestroyValue on every 16-byte toml.Value between the first and last pointers, then frees the whole
/// block with its element count. The count comes from the end-of-storage pointer at offset 8, not
/// from the last pointer, because the block was allocated for the full capacity. All three pointers
/// are then set to zero, so a second call does nothing; a null first pointer skips the whole
/// release.
/// </summary>
internal static unsafe void TidyValueVector(std.ValueVector* self)
{
uint first = (uint)(*(int*)self);
// The last pointer bounds the destroy loop; only live values between first and last are destroyed.
if (first != 0){toml.Value* last = (toml.Value*)(*(int*)((int)self + 4));
toml.Value* current = (toml.Value*)first;
if (current != last){do {
DestroyValue(current);
current = (toml.Value*)((int)current + 16);
} while (current != last);
}first = (uint)(*(int*)self);
// Example: with end of storage − first = 64 bytes, the count is 64 >> 4 = 4, even if only 2 values
// were live.
DeallocateBlock((void*)first, (uint)((int)((uint)(*(int*)((int)self + 8)) - first) >> 4), 16);
*(int*)self = 0;
*(int*)((int)self + 4) = 0;
*(int*)((int)self + 8) = 0;
}}
internal static unsafe void DestroyWideStringBuffer(std.CharStringStorage._Bxty* self)
{
}
internal static unsafe std.TreePair* CompPairGetTreePair(std.TreeKeyPair* self)
{
// The compressed pair begins with the tree pair, so the same address serves as both.
return (std.TreePair*)self;
}
internal static unsafe std.TreePair* CompPairGetTreePairConst(std.TreeKeyPair* self)
{
return (std.TreePair*)self;
}
internal static unsafe std.TreeVal* TreePairGetValConst(std.TreePair* self)
{
// The tree pair's value is also at offset 0, so this is a reinterpretation of self.
return (std.TreeVal*)self;
}}
