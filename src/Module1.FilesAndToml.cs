/*
 * These helpers work directly on raw memory at fixed byte offsets. They split and edit
 * null-terminated byte paths, test whether a buffer looks like text, load images, and give typed
 * access to TOML values and to the lexer and parser around them. A value is 16 bytes: a 4-byte tag
 * at offset 0 and a payload at offset 8, with tags 0 to 7 in use. The lexer reads one stream
 * handle and counts lines on each consumed '\n'. The parser keeps its current token at offset 8,
 * and the Skip and Consume helpers read that token's type and advance with NextKey or NextValue.
 * Move helpers pass a heap payload to its new owner and reset the source to tag 0.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Each flag turns on one Int64 comparison at a fixed offset: Create at 24, LastAccess at 32,
    /// LastWrite at 40. The result is -1 at the first enabled pair that differs and 0 otherwise. It
    /// never returns 1, so it tells equal from unequal but gives no order.
    /// </summary>
    internal static unsafe int CmpFileTimeStamp(tagFILE_INFO* FileInfo1,
                                                tagFILE_INFO* FileInfo2,
                                                [MarshalAs(UnmanagedType.U1)] bool Create,
                                                [MarshalAs(UnmanagedType.U1)] bool LastAccess,
                                                [MarshalAs(UnmanagedType.U1)] bool LastWrite)
    {
        if (Create && *(System.Int64*)((System.IntPtr)FileInfo1 + 24) != *(System.Int64*)((System.IntPtr)FileInfo2 + 24))
        {
            return -1;
        }
        if (LastAccess && *(System.Int64*)((System.IntPtr)FileInfo1 + 32) != *(System.Int64*)((System.IntPtr)FileInfo2 + 32))
        {
            return -1;
        }
        if (LastWrite && *(System.Int64*)((System.IntPtr)FileInfo1 + 40) != *(System.Int64*)((System.IntPtr)FileInfo2 + 40))
        {
            return -1;
        }
        // When all three flags are false, no field is read and the result is 0.
        return 0;
    }

    /// <summary>
    /// Splits Src at its last '\\', '/' or ':' into a file name, copied into a buffer taken to hold
    /// 260 bytes, and a directory part. For example, "C:\\dir\\a.txt" marks index 6 and gives
    /// FileName "a.txt" and DirPath "C:\\dir". Either output may be null and is then skipped.
    /// Always returns 0.
    /// </summary>
    internal static unsafe int AnalysisFileNameAndDirPath(System.SByte* Src,
                                                          System.SByte* FileName,
                                                          System.SByte* DirPath)
    {
        System.SByte* currentSrcPtr;
        System.SByte sByte;
        int index, lastEnMarkSrcPtr;

        index = 0;
        lastEnMarkSrcPtr = -1;
        // An empty Src skips the scan and leaves lastEnMarkSrcPtr at -1, so FileName gets the
        // empty string and DirPath is emptied.
        if (*Src != 0)
        {
            do
            {
                currentSrcPtr = Src + index;
                // Any byte that _mbsbtype does not report as single-byte moves the scan on by two
                // bytes. A second byte that happens to equal '\\' is therefore never taken as a
                // separator.
                if (_mbsbtype((System.Byte*)currentSrcPtr, 0u) != 0)
                {
                    // multibyte path
                    index += 2;
                }
                else
                {
                    // non multibyte path
                    sByte = (*currentSrcPtr);
                    // The colon counts as a separator. "C:a.txt" marks index 1, which gives
                    // FileName "a.txt" and DirPath "C".
                    if (sByte == '\\' || sByte == '/' || sByte == 0 || sByte == ':')
                    {
                        lastEnMarkSrcPtr = index;
                    }
                    index++;
                }
            }
            while (*(Src + index) != 0);
        }
        // With no separator, FileName gets the whole of Src. A trailing separator, as in "dir\\",
        // gives an empty FileName.
        if (FileName != null)
        {
            if (lastEnMarkSrcPtr != -1)
            {
                strcpy_s(FileName, 260u, Src + lastEnMarkSrcPtr + 1);
            }
            else
            {
                strcpy_s(FileName, 260u, Src);
            }
        }
        if (DirPath != null)
        {
            if (lastEnMarkSrcPtr != -1)
            {
                // Only the bytes before the separator are copied, and the size argument is exactly
                // that prefix plus one for the terminator written next. DirPath must hold at least
                // lastEnMarkSrcPtr + 1 bytes.
                strncpy_s(DirPath, (uint)((int)lastEnMarkSrcPtr + 1), Src, (uint)lastEnMarkSrcPtr);
                *(DirPath + lastEnMarkSrcPtr) = 0;
            }
            else
            {
                *DirPath = 0;
            }
        }
        return 0;
    }

    /// <summary>
    /// Appends '\\' when the string does not already end with it, writing the new character and a
    /// new terminator. "C:\\dir" becomes "C:\\dir\\", and "C:\\dir\\" is left as it is. The buffer
    /// needs room for the length plus two bytes.
    /// </summary>
    internal static unsafe void SetEnMark(System.SByte* PathBuf)
    {
        uint num;
        System.SByte* ptr;

        if (*PathBuf == 0)
        {
            ptr = PathBuf;
        }
        else
        {
            ptr = PathBuf;
            do
            {
                ptr += 1;
            }
            while (*(ptr) != 0);
        }
        // The loop stops with ptr on the terminator, so num is the string length. "abc" gives 3.
        num = (uint)((int)ptr - (int)PathBuf);
        // Index num - 1 is the last character. Index num, the terminator, is overwritten by the
        // appended byte, and num + 1 takes the new terminator.
        if (*(PathBuf + (int)num - 1) != '\\')
        {
            *(PathBuf + (int)num) = (System.SByte)'\\';
            *(PathBuf + (int)num + 1) = 0;
        }
    }

    /// <summary>
    /// Works like SetEnMark but for any character: chr is appended once unless the string already
    /// ends with it.
    /// </summary>
    internal static unsafe void SetChr(System.SByte* PathBuf,
                                       System.SByte chr)
    {
        uint num;
        System.SByte* ptr;

        if (*PathBuf == 0)
        {
            ptr = PathBuf;
        }
        else
        {
            ptr = PathBuf;
            do
            {
                ptr = ptr + 1;
            }
            while (*(ptr) != 0);
        }
        num = (uint)((int)ptr - (int)PathBuf);
        if (*(PathBuf + (int)num - 1) != chr)
        {
            *(PathBuf + (int)num) = chr;
            *(PathBuf + (int)num + 1) = 0;
        }
    }

    /// <summary>
    /// Removes one trailing chr by writing a terminator over it. For "a//" with '/' the result is
    /// "a/", so only one copy goes per call.
    /// </summary>
    internal static unsafe void DelChr(System.SByte* PathBuf, System.SByte chr)
    {
        uint num;
        System.SByte* ptr;

        if (*PathBuf == 0)
        {
            ptr = PathBuf;
        }
        else
        {
            ptr = PathBuf;
            do
            {
                ptr = ptr + 1;
            }
            while (*(ptr) != 0);
        }
        num = (uint)((int)ptr - (int)PathBuf);
        if (*(PathBuf + (int)num - 1) == chr)
        {
            *(PathBuf + (int)num - 1) = 0;
        }
    }

    /// <summary>
    /// ExNameBuf is taken to hold 256 bytes. When FindLastChar returns null it is set to empty. Always
    /// returns 0.
    /// </summary>
    internal static unsafe int GetExName(System.SByte* Path,
                                         System.SByte* ExNameBuf)
    {
        // 46 is the '.' byte. FindLastChar is searched on Path for it.
        System.SByte* ptr = FindLastChar(Path, 46);
        if (ptr == null)
        {
            *ExNameBuf = 0;
        }
        else
        {
            // The copy starts one byte past the returned position, so the dot itself is left out
            // of ExNameBuf.
            strcpy_s(ExNameBuf, 256u, ptr + 1);
        }
        return 0;
    }

    /// <summary>
    /// Returns 1 when the first min(size, 8192) bytes look like text and 0 otherwise, using three
    /// scans in order. The first scan rejects two or more zero bytes. The second rejects any byte
    /// below 32 except CR, LF and tab. The third rejects a lead byte in 0x81–0x9F or 0xE0–0xFC that
    /// has no trail byte in 0x40–0x7E or 0x80–0xFC after it.
    /// </summary>
    internal static unsafe int CheckTextData(void* buffer,
                                             int size)
    {
        int window;
        byte* ptr;
        byte b;
        int remaining, hits;
        window = 8192;
        // Only the window is examined. For size 20000, bytes from 8192 onward are never scanned. A
        // size of 0 or below skips every loop and returns 1.
        if (size <= 8192)
            window = size;
        ptr = (byte*)buffer;
        hits = 0;
        remaining = window;
        if (window > 0)
        {
            do
            {
                // Counting stops once a second zero byte is seen, without finishing the window.
                if ((int)((byte)(*ptr)) == 0)
                {
                    hits++;
                    if (hits >= 2)
                    {
                        return 0;
                    }
                }
                remaining = remaining - 1;
                ptr = ptr + 1;
            }
            while (remaining > 0);
        }
        ptr = (byte*)buffer;
        hits = 0;
        remaining = window;
        if (window > 0)
        {
            do
            {
                b = (byte)(*ptr);
                // A single zero byte passes the first scan but is caught here, since 0 is below
                // 32. Any one such control byte ends the check.
                if (b < 32 && b != 13 && b != 10 && b != 9)
                {
                    hits++;
                    if (hits >= 1)
                    {
                        return 0;
                    }
                }
                remaining = remaining - 1;
                ptr = ptr + 1;
            }
            while (remaining > 0);
        }
        ptr = (byte*)buffer;
        remaining = window;
        if (window > 0)
        {
            do
            {
                byte byt = *ptr;
                // A lead byte takes the following byte as its pair, and that pair byte is stepped
                // over together with the lead.
                if ((byt >= 129 && byt <= 159) || (byt >= 224 && byt <= 252))
                {
                    remaining = remaining - 1;
                    ptr = ptr + 1;
                    // When the lead byte is the last byte of the window and the whole buffer fits
                    // in the window, no trail byte exists. For example, 'a', 0x82 with size 2
                    // returns 0.
                    if (remaining == 0 && size <= window)
                    {
                        return 0;
                    }
                    byt = *ptr;
                    // When the window is shorter than the buffer, the byte read here may lie just
                    // past the window, and it is still checked.
                    if ((byt < 64 || byt > 126) && (byt < 128 || byt > 252))
                    {
                        return 0;
                    }
                    // A valid pair that uses up the window returns at once. This stops the step
                    // below from driving remaining negative.
                    if (remaining == 0)
                    {
                        return 1;
                    }
                }
                remaining = remaining - 1;
                ptr = ptr + 1;
            }
            while (remaining > 0);
        }
        return 1;
    }

    /// <summary>
    /// Uses the same lead-byte ranges as the third scan of CheckTextData and reports 1 for a byte
    /// in them. Only the first byte of Buf is read.
    /// </summary>
    internal static unsafe int CheckMultiByteChar(System.SByte* Buf)
    {
        byte b = (byte)(*Buf);
        if ((b >= 129 && b <= 159) || (b >= 224 && b <= 252))
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// The destination is taken to hold 256 bytes. The strcpy_s error code is passed back to the
    /// caller.
    /// </summary>
    internal static unsafe int CopyToBuffer(NameBuffer* _Destination,
                                            System.SByte* _Source)
    {
        return strcpy_s((System.SByte*)_Destination, 256u, _Source);
    }

    internal static System.Drawing.Image ReadImageFile(System.String filename)
    {
        // ReadAllBytes throws FileNotFoundException when the file does not exist. The image keeps
        // the memory stream, which GDI+ may read for as long as the image lives.
        MemoryStream fs = new MemoryStream(File.ReadAllBytes(filename));
        System.Drawing.Image image = System.Drawing.Image.FromStream(fs);

        return image;
    }

    /// <summary>
    /// Loads the same way as ReadImageFile, but the cast throws InvalidCastException when
    /// FromStream yields an image that is not a Bitmap, such as a Metafile.
    /// </summary>
    internal static System.Drawing.Bitmap ReadBitmapFile(System.String filename)
    {
        MemoryStream fs = new MemoryStream(File.ReadAllBytes(filename));
        System.Drawing.Bitmap bitmap = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(fs);

        return bitmap;
    }

    /// <summary>
    /// Forwards to the Win32 GetCurrentDirectoryW, which returns the number of characters written
    /// without the terminator. When the buffer is too small it returns the size needed including
    /// the terminator, and on failure it returns 0.
    /// </summary>
    internal static unsafe uint GetCurrentDirectory(uint nBufferLength, char* lpBuffer) {
      return GetCurrentDirectoryW(nBufferLength, lpBuffer);
    }

    /// <summary>
    /// Compares up to _Count bytes as unsigned values and returns exactly -1, 0 or 1. Zero bytes do
    /// not stop the compare. For "abc" against "abd" with count 3, the bytes match until 'c' &lt;
    /// 'd', the loop exits, and the result is -1. A _Count of 0 gives 0.
    /// </summary>
    internal static unsafe int CompareChars(System.SByte* _First1, System.SByte* _First2, uint _Count)
    {
        System.Byte byt1, byt2;
        System.SByte* ptr;
        if (_Count != 0U)
        {
            uint remaining = _Count;
            ptr = _First2;
            byt1 = *(System.Byte*)_First1;
            byt2 = *(System.Byte*)_First2;
            // distance is the gap between the two inputs. Only ptr walks, and the byte from
            // _First1 is read at ptr + distance.
            int distance = (int)(_First1 - _First2);
            while (byt1 >= byt2)
            {
                if (byt1 > byt2)
                {
                    return 1;
                }
                if (remaining == 1U)
                {
                    return 0;
                }
                remaining = remaining - 1U;
                ptr = ptr + 1;
                byt1 = *(System.Byte*)(ptr + distance);
                byt2 = *(System.Byte*)ptr;
            }
            // The loop leaves only when byt1 < byt2, so this path means the first sequence sorts
            // lower.
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Counts the bytes before the terminator, so an empty string gives 0.
    /// </summary>
    internal static unsafe uint StringLength(System.SByte* _First)
    {
        uint num;
        System.SByte* ptr;

        if (*_First == 0)
        {
            num = 0U;
        }
        else
        {
            ptr = _First;
            do
            {
                ptr = ptr + 1;
            }
            while (*ptr != 0);
            num = (uint)((int)ptr - (int)_First);
        }
        return num;
    }

    /// <summary>
    /// Compares only the first byte at each pointer, not whole strings.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool CharEquals(System.SByte* _Left, System.SByte* _Right)
    {
        return *(_Left) == *(_Right);
    }

    /// <summary>
    /// _mkgmtime64 reads the fields as UTC and returns seconds since 1970, or -1 when the time
    /// cannot be represented. TimeGm below makes the same call.
    /// </summary>
    internal static unsafe Int64 MakeGmTime(tm* _Tm)
    {
        return _mkgmtime64(_Tm);
    }

    /// <summary>
    /// Fills *_Tm from the UTC time in *_Time and returns 0, or an errno value on bad input.
    /// </summary>
    internal static unsafe int GmTimeSafe(tm* _Tm, System.Int64* _Time)
    {
        return _gmtime64_s(_Tm, _Time);
    }

    /// <summary>
    /// SetFixed, SetHex and SetShowPoint each pass fixed constants to SetFlags and return their
    /// argument, so the calls can be chained.
    /// </summary>
    internal static unsafe std.ios_base* SetFixed(std.ios_base* _Iosbase) {
      SetFlags(_Iosbase, 8192, 12288);
      return _Iosbase;
    }

    internal static unsafe std.ios_base* SetHex(std.ios_base* _Iosbase) {
      SetFlags(_Iosbase, 2048, 3584);
      return _Iosbase;
    }

    internal static unsafe std.ios_base* SetShowPoint(std.ios_base* _Iosbase) {
      SetFlags(_Iosbase, 16);
      return _Iosbase;
    }

    /// <summary>
    /// Does nothing but hand the pointer back.
    /// </summary>
    internal static unsafe std.EmptyTag* ReturnSelf(std.EmptyTag* _This) {
      return _This;
    }

    /// <summary>
    /// _This is cast to Int32*, so index 2 is byte offset 8. This empty value therefore has tag 0
    /// and a zeroed first payload word, which IsValid reports as false.
    /// </summary>
    internal static unsafe toml.Value* InitValue(toml.Value* _This) {
      *(((System.Int32*)_This)) = 0;
      *(((System.Int32*)_This + 2)) = 0;
      return _This;
    }

    /// <summary>
    /// Sets tag 1 and writes one byte at offset 8. The remaining payload bytes are left as they
    /// were.
    /// </summary>
    internal static unsafe toml.Value* InitValue(toml.Value* _This,
                                                 [MarshalAs(UnmanagedType.U1)] bool v) {
      *(((System.Int32*)_This)) = 1;
      *((System.Boolean*)((System.IntPtr)_This + 8)) = v;
      return _This;
    }

    /// <summary>
    /// The int is sign-extended to Int64 under tag 2, the same tag the Int64 overload uses, so -5
    /// is stored as the Int64 -5.
    /// </summary>
    internal static unsafe toml.Value* InitValue(toml.Value* _This,
                                                 System.Int32 v) {
      *(((System.Int32*)_This)) = 2;
      *(((System.Int64*)((System.IntPtr)_This + 8))) = unchecked((System.Int64)v);
      return _This;
    }

    internal static unsafe toml.Value* InitValue(toml.Value* _This,
                                                 System.Int64 v) {
      *(((System.Int32*)_This)) = 2;
      *(((System.Int64*)((System.IntPtr)_This + 8))) = v;
      return _This;
    }

    /// <summary>
    /// Tag 3 stores the full 8-byte double at offset 8.
    /// </summary>
    internal static unsafe toml.Value* InitValue(toml.Value* _This,
                                                 System.Double v) {
      *(((System.Int32*)_This)) = 3;
      *(((System.Double*)((System.IntPtr)_This + 8))) = v;
      return _This;
    }

    /// <summary>
    /// The tag is set to 4 before allocating. If ConstructString throws, the finally releases the 24-byte block
    /// and the exception propagates. constructed is set only after ConstructString returns, so a built string
    /// is never released here. A null block leaves a null payload.
    /// </summary>
    internal static unsafe toml.Value* InitValue(toml.Value* _This,
                                                 System.SByte* v) {
      *(((System.Int32*)_This)) = 4;
      std.ByteString* p;
      // 24 bytes matches the layout the ByteString helpers below rely on: the characters or a heap
      // pointer in the first 16 bytes, the length at 16 and the capacity at 20.
      std.ByteString* mem = (std.ByteString*)@new(24U);
      bool constructed = false;
      try {
        p = mem == null ? null : ConstructString(mem, v);
        constructed = true;
      }
      finally {
        if (!constructed)
          delete((void*)mem, 24U);
      }
      *(((System.Int32*)((System.IntPtr)_This + 8))) = (System.Int32)p;
      return _This;
    }

    /// <summary>
    /// Sets tag 6. A fresh 12-byte vector, made of begin, end and capacity-end words, takes over
    /// v's storage through MoveConstructArray, which leaves v empty. The payload stores the new
    /// vector's address as an Int32.
    /// </summary>
    internal static unsafe toml.Value* InitValue(toml.Value* _This,
                                                 std.ValueVector* v) {
      *(((System.Int32*)_This)) = 6;
      std.ValueVector* p;
      {
        std.ValueVector* ld = (std.ValueVector*)@new(12U);
        p = ld == null ? null : MoveConstructArray(ld, v);
      }
      *(((System.Int32*)((System.IntPtr)_This + 8))) = (System.Int32)p;
      return _This;
    }

    /// <summary>
    /// Sets tag 7 and moves v's tree into a fresh 8-byte block. If TreeMoveConstruct throws, the
    /// block is freed and the exception propagates.
    /// </summary>
    internal static unsafe toml.Value* InitTableValue(toml.Value* _This,
                                                      std.ValueTable* v) {
      *(((System.Int32*)_This)) = 7;
      std.ValueTable* p;
      std.ValueTable* mem = (std.ValueTable*)@new(8U);
      bool constructed = false;
      try {
        if (mem != null) {
          TreeMoveConstruct((std.Tree*)mem, (std.Tree*)v);
          p = mem;
        }
        else {
          p = null;
        }
        constructed = true;
      }
      finally {
        if (!constructed)
          delete((void*)mem, 8U);
      }
      *(((System.Int32*)((System.IntPtr)_This + 8))) = (System.Int32)p;
      return _This;
    }

    /// <summary>
    /// Gives back the raw tag as the enum, without any range check.
    /// </summary>
    internal static unsafe toml.Value.Type GetValueType(toml.Value* _This) {
      return (toml.Value.Type)(*(((System.Int32*)_This)));
    }

    /// <summary>
    /// Only tag 0 counts as invalid.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool IsValid(toml.Value* _This) {
      return (*(((System.Int32*)_This))) != 0;
    }

    /// <summary>
    /// Reports whether FindValue found an entry for key in this value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool HasKey(toml.Value* _This,
                                       std.ByteString* key) {
      return FindValue(_This, (std.ByteString*)key) != null;
    }

    internal static unsafe Int64 TimeGm(tm* timeptr)
    {
      return _mkgmtime64(timeptr);
    }

    /// <summary>
    /// A token holds its type at offset 0 and a ByteString at offset 4. The bool and integer forms
    /// share the Int64 at 32, and the double sits at 40.
    /// </summary>
    internal static unsafe toml.@internal.TokenType GetTokenType(toml.@internal.Token* _This) {
      return (toml.@internal.TokenType)(*(((System.Int32*)_This)));
    }

    internal static unsafe std.ByteString* GetTokenString(toml.@internal.Token* _This) {
      return (std.ByteString*)((System.IntPtr)_This + 4);
    }

    /// <summary>
    /// Any nonzero Int64 at offset 32 reads as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool GetTokenBool(toml.@internal.Token* _This) {
      return (*(((System.Int64*)((System.IntPtr)_This + 32)))) != 0L;
    }

    internal static unsafe Int64 GetTokenInt(toml.@internal.Token* _This) {
      return *(((System.Int64*)((System.IntPtr)_This + 32)));
    }

    internal static unsafe Double GetTokenDouble(toml.@internal.Token* _This) {
      return *(((System.Double*)((System.IntPtr)_This + 40)));
    }

    /// <summary>
    /// Offset 0 holds the stream pointer as an Int32 that every lexer helper passes to StreamPeek
    /// and StreamGet. The line counter at offset 4 starts at 1.
    /// </summary>
    internal static unsafe toml.@internal.Lexer* InitLexer(toml.@internal.Lexer* _This,
                                                           std.InputStream* @is) {
      *(((System.Int32*)_This)) = (System.Int32)@is;
      *(((System.Int32*)((System.IntPtr)_This + 4))) = 1;
      return _This;
    }

    internal static unsafe System.Int32 GetLexerLine(toml.@internal.Lexer* _This) {
      return *(((System.Int32*)((System.IntPtr)_This + 4)));
    }

    /// <summary>
    /// The current token is embedded at offset 8, which is why the Skip and Consume helpers read
    /// the token type at _This + 8.
    /// </summary>
    internal static unsafe toml.@internal.Token* GetParserToken(toml.@internal.Parser* _This) {
      return (toml.@internal.Token*)((System.IntPtr)_This + 8);
    }

    /// <summary>
    /// Both destroy calls get the sub-object at offset 104: DestroyFileStream first, then
    /// DestroyIos on the same address.
    /// </summary>
    internal static unsafe void DestroyStream(std.FileStream* _This) {
      std.FileStream* p = (std.FileStream*)((System.IntPtr)_This + 104);
      DestroyFileStream(p);
      DestroyIos((std.Ios*)p);
    }

    /// <summary>
    /// Handles the UTF-8 byte order mark EF BB BF. Input that does not start with 239 is left
    /// untouched and the result is true. After a 239, all three bytes are read in turn, and the
    /// result is true only for a full mark. On a mismatch, the bytes already read stay consumed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool ConsumeBom(toml.@internal.Lexer* _This) {
      // Only a peek happens here, so input without a mark loses no byte.
      if (StreamPeek(*(((System.Int32*)_This))) != 239)
        return true;
      StreamGet(*(((System.Int32*)_This)));
      if (StreamGet(*(((System.Int32*)_This))) != 187)
        return false;
      return StreamGet(*(((System.Int32*)_This))) == 191;
    }

    /// <summary>
    /// -1 from StreamPeek means no more input. Otherwise the byte is stored in *c but is not
    /// consumed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool PeekChar(toml.@internal.Lexer* _This,
                                         System.SByte* c) {
      System.Int32 ch = StreamPeek(*(((System.Int32*)_This)));
      if (ch == -1)
        return false;
      *((System.SByte*)c) = (System.SByte)ch;
      return true;
    }

    /// <summary>
    /// Consumes one byte and raises the line counter at offset 4 when that byte was '\n'.
    /// </summary>
    internal static unsafe void NextChar(toml.@internal.Lexer* _This) {
      if (StreamGet(*(((System.Int32*)_This))) == 10)
        (*(((System.Int32*)((System.IntPtr)_This + 4))))++;
    }

    /// <summary>
    /// Takes the next byte only when it equals c. A mismatch or end of input leaves the stream and
    /// the line count unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool ConsumeChar(toml.@internal.Lexer* _This,
                                            System.SByte c) {
      System.Int32 ch = StreamPeek(*(((System.Int32*)_This)));
      System.SByte ch2;
      if (ch != -1)
        ch2 = (System.SByte)ch;
      else
        return false;
      if (ch2 != c)
        return false;
      if (StreamGet(*(((System.Int32*)_This))) == 10)
        (*(((System.Int32*)((System.IntPtr)_This + 4))))++;
      return true;
    }

    /// <summary>
    /// Stops in front of '\n' without taking it, so the line end stays for the caller. It also
    /// stops when StreamPeek gives -1.
    /// </summary>
    internal static unsafe void SkipLine(toml.@internal.Lexer* _This) {
      while (true) {
        System.Int32 ch = StreamPeek(*(((System.Int32*)_This)));
        if (ch == -1)
          break;
        System.SByte ch2 = (System.SByte)ch;
        if (ch2 == 10)
          break;
        if (StreamGet(*(((System.Int32*)_This))) == 10)
          (*(((System.Int32*)((System.IntPtr)_This + 4))))++;
      }
    }

    /// <summary>
    /// Copies the tag, then the payload at the width the tag needs. Tag 1 copies one byte, tags 2
    /// and 3 copy eight bytes, and tags 0 and 4 to 7 copy the 4-byte word. An unknown tag leaves
    /// the target empty. The source is then set to tag 0 with a zero payload, so a heap block never
    /// has two owners.
    /// </summary>
    internal static unsafe toml.Value* MoveConstructValue(toml.Value* _This,
                                                          toml.Value* v) {
      *(((System.Int32*)_This)) = *(((System.Int32*)v));
      switch (*(((System.Int32*)_This)))
      {
        case 0:
          {
            *(((System.Int32*)((System.IntPtr)_This + 8))) = *(((System.Int32*)((System.IntPtr)v + 8)));
            break;
          }
        case 1:
          {
            *((System.Byte*)((System.IntPtr)_This + 8)) = *((System.Byte*)((System.IntPtr)v + 8));
            break;
          }
        case 2:
          {
            *(((System.Int64*)((System.IntPtr)_This + 8))) = *(((System.Int64*)((System.IntPtr)v + 8)));
            break;
          }
        case 3:
          {
            *(((System.Double*)((System.IntPtr)_This + 8))) = *(((System.Double*)((System.IntPtr)v + 8)));
            break;
          }
        case 4:
          {
            *(((System.Int32*)((System.IntPtr)_This + 8))) = *(((System.Int32*)((System.IntPtr)v + 8)));
            break;
          }
        case 5:
          {
            *(((System.Int32*)((System.IntPtr)_This + 8))) = *(((System.Int32*)((System.IntPtr)v + 8)));
            break;
          }
        case 6:
          {
            *(((System.Int32*)((System.IntPtr)_This + 8))) = *(((System.Int32*)((System.IntPtr)v + 8)));
            break;
          }
        case 7:
          {
            *(((System.Int32*)((System.IntPtr)_This + 8))) = *(((System.Int32*)((System.IntPtr)v + 8)));
            break;
          }
        default:
          {
            *(((System.Int32*)_This)) = 0;
            *(((System.Int32*)((System.IntPtr)_This + 8))) = 0;
            break;
          }
      }
      *(((System.Int32*)v)) = 0;
      *(((System.Int32*)((System.IntPtr)v + 8))) = 0;
      return _This;
    }

    internal static unsafe toml.Value* MoveAssignValue(toml.Value* _This,
                                                       toml.Value* v) {
      // The same-object check must stay first. With _This == v, DestroyValue would act on the source before
      // it is read, and the closing reset of v would leave the value empty.
      if (_This == v)
        return _This;
      // DestroyValue runs on the old contents of _This before the tag and payload from v overwrite them.
      DestroyValue(_This);
      *(((System.Int32*)_This)) = *(((System.Int32*)v));
      // The payload copy by tag matches MoveConstructValue case by case.
      switch (*(((System.Int32*)_This)))
      {
        case 0:
          {
            *(((System.Int32*)((System.IntPtr)_This + 8))) = *(((System.Int32*)((System.IntPtr)v + 8)));
            break;
          }
        case 1:
          {
            *((System.Byte*)((System.IntPtr)_This + 8)) = *((System.Byte*)((System.IntPtr)v + 8));
            break;
          }
        case 2:
          {
            *(((System.Int64*)((System.IntPtr)_This + 8))) = *(((System.Int64*)((System.IntPtr)v + 8)));
            break;
          }
        case 3:
          {
            *(((System.Double*)((System.IntPtr)_This + 8))) = *(((System.Double*)((System.IntPtr)v + 8)));
            break;
          }
        case 4:
          {
            *(((System.Int32*)((System.IntPtr)_This + 8))) = *(((System.Int32*)((System.IntPtr)v + 8)));
            break;
          }
        case 5:
          {
            *(((System.Int32*)((System.IntPtr)_This + 8))) = *(((System.Int32*)((System.IntPtr)v + 8)));
            break;
          }
        case 6:
          {
            *(((System.Int32*)((System.IntPtr)_This + 8))) = *(((System.Int32*)((System.IntPtr)v + 8)));
            break;
          }
        case 7:
          {
            *(((System.Int32*)((System.IntPtr)_This + 8))) = *(((System.Int32*)((System.IntPtr)v + 8)));
            break;
          }
        default:
          {
            *(((System.Int32*)_This)) = 0;
            *(((System.Int32*)((System.IntPtr)_This + 8))) = 0;
            break;
          }
      }
      *(((System.Int32*)v)) = 0;
      *(((System.Int32*)((System.IntPtr)v + 8))) = 0;
      return _This;
    }

    /// <summary>
    /// Only tag 2 counts. A double value is not an integer here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool IsInt(toml.Value.IntAccess* _This,
                                      toml.Value* v) {
      return *(((Int32*)v)) == 2;
    }

    /// <summary>
    /// AssureIntType checks the tag first. The Int64 is then cut to its low 32 bits, so 4294967301
    /// (2^32 + 5) comes back as 5.
    /// </summary>
    internal static unsafe Int32 AsInt(toml.Value.IntAccess* _This,
                                       toml.Value* v) {
      AssureIntType(v);
      return (Int32)(*((Int64*)((System.IntPtr)v + 8)));
    }

    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool IsDouble(toml.Value.DoubleAccess* _This,
                                         toml.Value* v) {
      return *(((Int32*)v)) == 3;
    }

    /// <summary>
    /// Only tag 3 passes IsDouble, so an integer value is not accepted as a double.
    /// </summary>
    internal static unsafe Double AsDouble(toml.Value.DoubleAccess* _This,
                                           toml.Value* v) {
      AssureDoubleType(v);
      return *(((Double*)((System.IntPtr)v + 8)));
    }

    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool IsString(toml.Value.StringAccess* _This,
                                         toml.Value* v) {
      return *(((Int32*)v)) == 4;
    }

    /// <summary>
    /// The stored pointer is returned as it is. The string stays owned by v, and no copy is made.
    /// </summary>
    internal static unsafe std.ByteString* AsString(toml.Value.StringAccess* _This,
                                            toml.Value* v) {
      AssureStringType(v);
      return (std.ByteString*)(*(((System.Int32*)((System.IntPtr)v + 8)))) ;
    }

    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool IsArray(toml.Value.ArrayAccess* _This,
                                        toml.Value* v) {
      return *(((Int32*)v)) == 6;
    }

    /// <summary>
    /// As with AsString, this returns the vector v still owns, after AssureArrayType checks the
    /// tag.
    /// </summary>
    internal static unsafe std.ValueVector* AsArray(toml.Value.ArrayAccess* _This,
                                           toml.Value* v) {
      AssureArrayType(v);
      return (std.ValueVector*)(*(((System.Int32*)((System.IntPtr)v + 8)))) ;
    }

    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool IsTable(toml.Value.TableAccess* _This,
                                        toml.Value* v) {
      return *(((Int32*)v)) == 7;
    }

    /// <summary>
    /// True for any byte other than a letter, a digit, '_' (95) or '-' (45).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool IsNotKeyChar(toml.KeyCharPredicate* _This,
                                             System.SByte c) {
      return isalnum(c) == 0 && c != 95 && c != 45;
    }

    /// <summary>
    /// Like the FileStream overload, but the sub-object is at offset 96 and is destroyed with
    /// DestroyStringStream.
    /// </summary>
    internal static unsafe void DestroyStream(std.StringStream* _This) {
      std.StringStream* p = (std.StringStream*)((System.IntPtr)_This + 96);
      DestroyStringStream(p);
      DestroyIos((std.Ios*)p);
    }

    /// <summary>
    /// EnsureValue finds or creates the slot for key in _This, and AssignValue then copies v into
    /// it. The returned pointer is that slot inside _This, not v.
    /// </summary>
    internal static unsafe toml.Value* SetChild(toml.Value* _This,
                                                std.ByteString* key,
                                                toml.Value* v) {
      toml.Value* p = EnsureValue(_This, (std.ByteString*)key);
      AssignValue(p, v);
      return p;
    }

    internal static unsafe toml.Value* FindAt(toml.Value* _This,
                                              uint index) {
      return FindValue(_This, index);
    }

    /// <summary>
    /// Token type 2 is stepped over with NextKey until another type is current. SkipNewLinesValue
    /// does the same with NextValue.
    /// </summary>
    internal static unsafe void SkipNewLines(toml.@internal.Parser* _This) {
      if (*(((System.Int32*)((System.IntPtr)_This + 8)))==2)
        do {
          NextKey(_This);
        }
        while (*(((System.Int32*)((System.IntPtr)_This + 8)))==2);
    }

    internal static unsafe void SkipNewLinesValue(toml.@internal.Parser* _This) {
      if (*(((System.Int32*)((System.IntPtr)_This + 8)))==2)
        do {
          NextValue(_This);
        }
        while (*(((System.Int32*)((System.IntPtr)_This + 8)))==2);
    }

    /// <summary>
    /// ConsumeToken and ConsumeTokenValue differ only in advancing with NextKey or with NextValue. Both take
    /// nothing when the current type is not ty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool ConsumeToken(toml.@internal.Parser* _This,
                                             toml.@internal.TokenType ty) {
      if (*(((System.Int32*)((System.IntPtr)_This + 8)))!=(int)ty)
        return false;
      NextKey(_This);
      return true;
    }

    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool ConsumeTokenValue(toml.@internal.Parser* _This,
                                                  toml.@internal.TokenType ty) {
      if (*(((System.Int32*)((System.IntPtr)_This + 8)))!=(int)ty)
        return false;
      NextValue(_This);
      return true;
    }

    /// <summary>
    /// Token types 1 and 2 both end a line and are taken with NextKey. Any other type returns false and
    /// takes nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool ConsumeLineEnd(toml.@internal.Parser* _This) {
      System.Int32 ty = *(((System.Int32*)((System.IntPtr)_This + 8)));
      switch (ty)
      {
        case 2:
          {
            NextKey(_This);
            return true;
          }
        case 1:
          {
            NextKey(_This);
            return true;
          }
        default:
          {
            return false;
          }
      }
    }

    /// <summary>
    /// The error text is a ByteString embedded at offset 64 of the parser.
    /// </summary>
    internal static unsafe std.ByteString* GetParserError(toml.@internal.Parser* _This) {
      return (std.ByteString*)((System.IntPtr)_This + 64);
    }

    /// <summary>
    /// Zeroes only the Int32 at offset 672.
    /// </summary>
    internal static unsafe void ResetSettingState(CINISetting* _This) {
      *(((System.Int32*)((System.IntPtr)_This + 672))) = 0;
    }

    /// <summary>
    /// Runs LoadSetting, then SaveSetting, in that order.
    /// </summary>
    internal static unsafe void RunSettingSteps(CINISetting* _This) {
      LoadSetting(_This);
      SaveSetting(_This);
    }

    /// <summary>
    /// Moves the iterator through the const-iterator increment, so both kinds share one step rule.
    /// </summary>
    internal static unsafe std.TreeUncheckedIterator* TreeUncheckedIteratorIncrement(std.TreeUncheckedIterator* _This) {
      TreeConstIteratorIncrement((std.MapConstIterator*)_This);
      return _This;
    }

    /// <summary>
    /// The iterator holds a node pointer at offset 0, and the key/value pair sits 16 bytes into the
    /// node. The const variant below computes the same address.
    /// </summary>
    internal static unsafe std.KeyValuePair* TreeUncheckedIteratorValue(std.TreeUncheckedIterator* _This) {
      return (std.KeyValuePair*)(*(((System.Int32*)_This)) + 16);
    }

    internal static unsafe std.KeyValuePair* TreeUncheckedIteratorValueConst(std.TreeUncheckedIterator* _This) {
      return (std.KeyValuePair*)(*(((System.Int32*)_This)) + 16);
    }

    /// <summary>
    /// Iterators are equal when they point at the same address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool IteratorNotEqual(std.ValueConstIterator* _This,
                                                 std.ValueConstIterator* _Right) {
      return (*(((System.Int32*)_This))) != (*(((System.Int32*)_Right)));
    }

    /// <summary>
    /// The step is 16 bytes, the size of one value: a 4-byte tag, 4 unused bytes and an 8-byte
    /// payload.
    /// </summary>
    internal static unsafe std.ValueConstIterator* IteratorNext(std.ValueConstIterator* _This) {
      *(((System.Int32*)_This)) = unchecked((*(((System.Int32*)_This))) + 16);
      return _This;
    }

    internal static unsafe toml.Value* IteratorValue(std.ValueConstIterator* _This) {
      return (toml.Value*)(*(((System.Int32*)_This)));
    }

    /// <summary>
    /// The tree contents of _Right move into _This through TreeMoveConstruct.
    /// </summary>
    internal static unsafe std.ValueTable* MoveConstructTable(std.ValueTable* _This,
                                                      std.ValueTable* _Right) {
      TreeMoveConstruct((std.Tree*)_This, (std.Tree*)_Right);
      return _This;
    }

    /// <summary>
    /// Both fields are zeroed before TreeBuyHeadNode is called, so TreeBuyHeadNode sees an empty object. Its result is then
    /// stored as the first field.
    /// </summary>
    internal static unsafe std.ValueTable* InitTable(std.ValueTable* _This) {
      *(((System.Int32*)_This)) = 0;
      *(((System.Int32*)((System.IntPtr)_This + 4))) = 0;
      *(((System.Int32*)_This)) = (System.Int32)TreeBuyHeadNode((std.TreeCompressedPair*)_This);
      return _This;
    }

    /// <summary>
    /// Returns begin + 16 * _Pos without a bounds check, so _Pos 3 gives begin + 48. The caller
    /// must keep _Pos below the element count.
    /// </summary>
    internal static unsafe toml.Value* ArrayAt(std.ValueVector* _This,
                                               uint _Pos) {
      return (toml.Value*)((int)(_Pos * 16U) + *(((System.Int32*)_This)));
    }

    /// <summary>
    /// Offset 0 holds begin and offset 4 holds end. The vector is empty when they are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool ArrayEmpty(std.ValueVector* _This) {
      return (*(((System.Int32*)_This))) == (*(((System.Int32*)((System.IntPtr)_This + 4))));
    }

    /// <summary>
    /// Moves _Val into a new slot at the end. Capacity-end sits at offset 8, and end then grows by
    /// 16 bytes.
    /// </summary>
    internal static unsafe void ArrayPushBack(std.ValueVector* _This,
                                              toml.Value* _Val) {
      uint v2 = (uint)(*(((System.Int32*)((System.IntPtr)_This + 4))));
      // When _Val lies in [begin, end) it is an element of this same array. Its index is taken
      // before ReserveValues runs, and the source is found again from the current begin afterwards, so it is
      // still reached if ReserveValues moves the storage.
      if ((uint)_Val < v2 && (uint)(*(((System.Int32*)_This))) <= (uint)_Val)
      {
        // The byte distance shifted right by 4 gives the index. With begin 0x1000 and _Val 0x1020,
        // the index is 2.
        uint idx = (uint)((int)_Val - *(((System.Int32*)_This)) >> 4);
        // Storage grows only when end has reached capacity-end.
        if ((int)v2 == (*(((System.Int32*)((System.IntPtr)_This + 8))))) {
          ReserveValues(_This, 1U);
        }
        toml.Value* v3 = (toml.Value*)(*(((System.Int32*)((System.IntPtr)_This + 4))));
        // After ReserveValues, end is read again, since the storage may have moved.
        if (v3 != null)
          MoveConstructValue(v3, (toml.Value*)((int)(idx * 16U) + *(((System.Int32*)_This))));
        *(((System.Int32*)((System.IntPtr)_This + 4))) = unchecked((*(((System.Int32*)((System.IntPtr)_This + 4)))) + 16);
      }
      else
      {
        // For an outside source, _Val stays valid whatever ReserveValues does, so it is used
        // directly.
        if ((int)v2 == (*(((System.Int32*)((System.IntPtr)_This + 8))))) {
          ReserveValues(_This, 1U);
        }
        toml.Value* v4 = (toml.Value*)(*(((System.Int32*)((System.IntPtr)_This + 4))));
        if (v4 != null)
          MoveConstructValue(v4, _Val);
        *(((System.Int32*)((System.IntPtr)_This + 4))) = unchecked((*(((System.Int32*)((System.IntPtr)_This + 4)))) + 16);
      }
    }

    /// <summary>
    /// Takes _Right's begin, end and capacity-end, then zeroes them, leaving _Right as empty as
    /// InitArray would.
    /// </summary>
    internal static unsafe std.ValueVector* MoveConstructArray(std.ValueVector* _This,
                                                      std.ValueVector* _Right) {
      *(((System.Int32*)_This)) = *(((System.Int32*)_Right));
      *(((System.Int32*)((System.IntPtr)_This + 4))) = *(((System.Int32*)((System.IntPtr)_Right + 4)));
      *(((System.Int32*)((System.IntPtr)_This + 8))) = *(((System.Int32*)((System.IntPtr)_Right + 8)));
      *(((System.Int32*)_Right)) = 0;
      *(((System.Int32*)((System.IntPtr)_Right + 4))) = 0;
      *(((System.Int32*)((System.IntPtr)_Right + 8))) = 0;
      return _This;
    }

    internal static unsafe std.ValueVector* InitArray(std.ValueVector* _This) {
      *(((System.Int32*)_This)) = 0;
      *(((System.Int32*)((System.IntPtr)_This + 4))) = 0;
      *(((System.Int32*)((System.IntPtr)_This + 8))) = 0;
      return _This;
    }

    /// <summary>
    /// A time point and a duration are each a single Int64 tick count. The sum and difference wrap
    /// on overflow instead of throwing.
    /// </summary>
    internal static unsafe std.chrono.TimePoint* TimeSubtract(std.chrono.TimePoint* _This,
                                                       std.chrono.Duration* _Dur) {
      *(((System.Int64*)_This)) = unchecked((*(((System.Int64*)_This))) - (*(((System.Int64*)_Dur))));
      return _This;
    }

    internal static unsafe std.chrono.TimePoint* TimeAdd(std.chrono.TimePoint* _This,
                                                  std.chrono.Duration* _Dur) {
      *(((System.Int64*)_This)) = unchecked((*(((System.Int64*)_This))) + (*(((System.Int64*)_Dur))));
      return _This;
    }

    /// <summary>
    /// Sets the count to 0, the epoch of the clock.
    /// </summary>
    internal static unsafe std.chrono.TimePoint* TimeReset(std.chrono.TimePoint* _This) {
      *(((System.Int64*)_This)) = 0L;
      return _This;
    }

    internal static unsafe System.Int64 DurationCount(std.chrono.Duration* _This) {
      return *(((System.Int64*)_This));
    }

    /// <summary>
    /// A string iterator is a raw character address. Equality compares addresses, and IndexNext
    /// steps one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool IndexNotEqual(std.ByteStringConstIterator* _This,
                                              std.ByteStringConstIterator* _Right) {
      return (*(((System.Int32*)_This))) != (*(((System.Int32*)_Right)));
    }

    internal static unsafe std.ByteStringConstIterator* IndexNext(std.ByteStringConstIterator* _This) {
      *(((System.Int32*)_This)) = unchecked((*(((System.Int32*)_This))) + 1);
      return _This;
    }

    /// <summary>
    /// Tests the length at offset 16.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1, SafeArraySubType = VarEnum.VT_EMPTY)]
    internal static unsafe bool StringEmpty(std.ByteString* _This) {
      return (*(((System.Int32*)((System.IntPtr)_This + 16)))) == 0;
    }

    /// <summary>
    /// With a capacity at offset 20 of 16 or more, the characters live on the heap at the pointer
    /// in offset 0. Otherwise they sit inline in the first 16 bytes, so a capacity of 15 is inline
    /// and 31 is on the heap. End is start plus length.
    /// </summary>
    internal static unsafe std.ByteStringConstIterator* StringEnd(std.ByteString* _This,
                                             std.ByteStringConstIterator* _Pos) {
      {
        System.SByte* p = 16U <= (uint)(*(((System.Int32*)((System.IntPtr)_This + 20)))) ? (System.SByte*)(*(((System.Int32*)_This))) : (System.SByte*)_This;
        *(((System.Int32*)_Pos)) = (*(((System.Int32*)((System.IntPtr)_This + 16)))) + ((System.Int32)p);
      }
      return _Pos;
    }

    /// <summary>
    /// Uses the same inline-or-heap rule as StringEnd, but returns the start itself.
    /// </summary>
    internal static unsafe std.ByteStringConstIterator* StringBegin(std.ByteString* _This,
                                               std.ByteStringConstIterator* _Pos) {
      {
        System.SByte* p = 16U <= (uint)(*(((System.Int32*)((System.IntPtr)_This + 20)))) ? (System.SByte*)(*(((System.Int32*)_This))) : (System.SByte*)_This;
        *(((System.Int32*)_Pos)) = ((System.Int32)p);
      }
      return _Pos;
    }

    /// <summary>
    /// Counts the bytes before the terminator and appends exactly that many, so an empty _Ptr
    /// appends nothing.
    /// </summary>
    internal static unsafe std.ByteString* StringAppend(std.ByteString* _This,
                                                System.SByte* _Ptr) {
      uint n = 0U;
      if (*_Ptr != 0)
        {
          System.SByte* cp = _Ptr;
          while (*cp != 0)
            ++cp;
          n = (uint)(int)(cp - _Ptr);
        }
      return StringAppend(_This, _Ptr, (uint)n);
    }

    /// <summary>
    /// Offset 0 with a count of uint.MaxValue asks for all of _Right.
    /// </summary>
    internal static unsafe std.ByteString* StringAppend(std.ByteString* _This,
                                                std.ByteString* _Right) {
      return StringAppend(_This, _Right, 0U, unchecked((uint)((System.Int32)(-1))));
    }

    /// <summary>
    /// Appends one copy of _Ch.
    /// </summary>
    internal static unsafe std.ByteString* StringAddAssign(std.ByteString* _This,
                                                   System.SByte _Ch) {
      return StringAppend(_This, 1U, _Ch);
    }

    /// <summary>
    /// Does the same as the SByte* StringAppend overload.
    /// </summary>
    internal static unsafe std.ByteString* StringAddAssign(std.ByteString* _This,
                                                   System.SByte* _Ptr) {
      uint n = 0U;
      if (*_Ptr != 0)
        {
          System.SByte* cp = _Ptr;
          while (*cp != 0)
            ++cp;
          n = (uint)(int)(cp - _Ptr);
        }
      return StringAppend(_This, _Ptr, (uint)n);
    }

    internal static unsafe std.ByteString* StringAddAssign(std.ByteString* _This,
                                                   std.ByteString* _Right) {
      return StringAppend(_This, (std.ByteString*)_Right, 0U, unchecked((uint)((System.Int32)(-1))));
    }

    /// <summary>
    /// A self-assignment skips the copy, since the ranged assign would read from the string it is
    /// rewriting.
    /// </summary>
    internal static unsafe std.ByteString* StringAssign(std.ByteString* _This,
                                                std.ByteString* _Right) {
      if (_This != _Right)
        StringAssign(_This, (std.ByteString*)_Right, 0U, unchecked((uint)((int)(-1))));
      return _This;
    }

    /// <summary>
    /// A self-move is a no-op. Without the check, StringTidy would reach _Right too, since it is the same
    /// object.
    /// </summary>
    internal static unsafe std.ByteString* StringMoveAssign(std.ByteString* _This,
                                                    std.ByteString* _Right) {
      if (_This != _Right)
      {
        // StringTidy runs on the old contents before StringAssignRvalue takes _Right's. This is
        // the same destroy-then-transfer order as MoveAssignValue.
        StringTidy(_This, true, 0U);
        StringAssignRvalue(_This, _Right);
      }
      return _This;
    }

    /// <summary>
    /// Returns the next readable byte as 0 to 255 without consuming it, or -1. It first checks the
    /// existing get area, then may widen that area over bytes already written through the put
    /// pointer.
    /// </summary>
    internal static unsafe System.Int32 Underflow(std.StringStreamBuffer* _This) {
      // A null get pointer means no buffer exists, and the comparisons below need it.
      if (StreamGetNext((std.StreamBuffer*)_This) == null)
        return -1;
      // The byte is cast through byte, so 0xFF comes back as 255 and cannot be confused with -1.
      if (StreamGetNext((std.StreamBuffer*)_This) < StreamGetEnd((std.StreamBuffer*)_This))
        return (System.Int32)((byte)(*StreamGetNext((std.StreamBuffer*)_This)));
      // Bit 4 of the flags at offset 60 blocks this path. When it is set, only bytes already below
      // StreamGetEnd are returned.
      if ((((*(((System.Int32*)((System.IntPtr)_This + 60))))&4)) == 0 && StreamPutNext((std.StreamBuffer*)_This) != null && (StreamPutNext((std.StreamBuffer*)_This) > StreamGetNext((std.StreamBuffer*)_This) || (uint)(*(((System.Int32*)((System.IntPtr)_This + 56)))) > (uint)StreamGetNext((std.StreamBuffer*)_This)))
      {
        // The Int32 at offset 56 is raised to StreamPutNext when it is lower, so it is never below StreamPutNext when
        // passed to StreamSetGet.
        if ((uint)(*(((System.Int32*)((System.IntPtr)_This + 56)))) < (uint)StreamPutNext((std.StreamBuffer*)_This))
          *(((System.Int32*)((System.IntPtr)_This + 56))) = (System.Int32)(StreamPutNext((std.StreamBuffer*)_This));
        // First and next stay the same, and only the end moves up to the mark at offset 56. For
        // example, with next and end at 0x100 and the put pointer at 0x108, the end becomes 0x108
        // and the byte at 0x100 is returned.
        StreamSetGet((std.StreamBuffer*)_This, StreamGetFirst((std.StreamBuffer*)_This), StreamGetNext((std.StreamBuffer*)_This), (System.SByte*)(*(((System.Int32*)((System.IntPtr)_This + 56)))));
        return (System.Int32)((byte)(*StreamGetNext((std.StreamBuffer*)_This)));
      }
      // -1 is returned when the flag blocks growth, when there is no put area, or when nothing was
      // written past the get position.
      return -1;
    }
}
