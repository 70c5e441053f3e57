// Replacement for the C runtime and Win32 functions that the native module (src/Module1*.cs)
// imports. The process is 64-bit, so each has a managed body instead of a P/Invoke with 32-bit
// size arguments. A FILE* (_iobuf*) is a handle to a managed FileStream.
using System;
using System.IO;
using System.Runtime.InteropServices;

internal partial class Module1
{
  internal static unsafe void* @new(uint _Size) => (void*) Marshal.AllocHGlobal((int) Math.Max(_Size, 1U));

  internal static unsafe void* malloc(uint _Size)
  {
    try
    {
      return @new(_Size);
    }
    catch (OutOfMemoryException)
    {
      return null;
    }
  }

  internal static unsafe void free(void* _Block)
  {
    if (_Block != null)
      Marshal.FreeHGlobal((IntPtr) _Block);
  }

  internal static void _invalid_parameter_noinfo_noreturn() => Environment.FailFast("invalid parameter");

  internal static unsafe void __ExceptionPtrDestroy(void* _Ptr)
  {
  }

  internal static unsafe void __ExceptionPtrCopy(void* _Dest, void* _Src) => *(long*) _Dest = *(long*) _Src;

  /// <summary>
  /// Opens a stream in the C runtime's sense; "rb" reads, anything else creates or replaces.
  /// </summary>
  internal static unsafe _iobuf* fopen(string _FileName, string _Mode)
  {
    try
    {
      // Any mode starting with "r", including "r+", opens read-only here, and "a" modes truncate
      // the file; the C runtime opens "r+" for update and appends on "a".
      FileStream stream = _Mode.StartsWith("r") ? new FileStream(_FileName, FileMode.Open, FileAccess.Read) : new FileStream(_FileName, FileMode.Create, FileAccess.ReadWrite);
      return (_iobuf*) GCHandle.ToIntPtr(GCHandle.Alloc(stream));
    }
    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
    {
      return null;
    }
  }

  internal static unsafe FileStream FileOf(_iobuf* _File) => (FileStream) GCHandle.FromIntPtr((IntPtr) _File).Target;

  internal static unsafe int fclose(_iobuf* _File)
  {
    GCHandle handle = GCHandle.FromIntPtr((IntPtr) _File);
    ((FileStream) handle.Target).Close();
    handle.Free();
    return 0;
  }

  internal static unsafe uint fwrite(void* _Buffer, uint _ElementSize, uint _Count, _iobuf* _File)
  {
    byte[] data = new byte[_ElementSize * _Count];
    Marshal.Copy((IntPtr) _Buffer, data, 0, data.Length);
    FileOf(_File).Write(data, 0, data.Length);
    return _Count;
  }

  internal static unsafe uint fread(void* _Buffer, uint _ElementSize, uint _Count, _iobuf* _File)
  {
    byte[] data = new byte[_ElementSize * _Count];
    int read = FileOf(_File).Read(data, 0, data.Length);
    Marshal.Copy(data, 0, (IntPtr) _Buffer, read);
    return (uint) read / Math.Max(_ElementSize, 1U);
  }

  internal static unsafe int fgetc(_iobuf* _File) => FileOf(_File).ReadByte();

  internal static unsafe int fputc(int _Character, _iobuf* _File)
  {
    FileOf(_File).WriteByte((byte) _Character);
    return (byte) _Character;
  }

  internal static unsafe int ungetc(int _Character, _iobuf* _File)
  {
    FileStream stream = FileOf(_File);
    if (_Character == -1 || stream.Position == 0L)
      return -1;
    // This only steps the position back, so the next read gives the byte already in the file, not
    // _Character. At position 0 nothing is pushed back. The C runtime's ungetc stores the given
    // character instead.
    stream.Position--;
    return _Character;
  }

  /// <summary>
  /// All arguments are ignored and 0 is returned, so buffering stays as it is; the C runtime
  /// applies the requested mode and size.
  /// </summary>
  internal static unsafe int setvbuf(_iobuf* _File, sbyte* _Buffer, int _Mode, uint _Size) => 0;

  internal static unsafe long _ftelli64(_iobuf* _File) => FileOf(_File).Position;

  /// <summary>
  /// No lock is taken here, unlike the C runtime, which locks the stream for the calling thread.
  /// </summary>
  internal static unsafe void _lock_file(_iobuf* _File)
  {
  }

  internal static unsafe void _unlock_file(_iobuf* _File)
  {
  }

  /// <summary>
  /// Returns 0 on success; a source that does not fit leaves an empty string and returns ERANGE.
  /// </summary>
  internal static unsafe int strcpy_s(sbyte* _Destination, uint _SizeInBytes, sbyte* _Source) => strncpy_s(_Destination, _SizeInBytes, _Source, uint.MaxValue);

  internal static unsafe int strncpy_s(sbyte* _Destination, uint _SizeInBytes, sbyte* _Source, uint _MaxCount)
  {
    uint i = 0;
    for (; i < _MaxCount && _Source[i] != 0; i++)
    {
      if (i + 1 >= _SizeInBytes)
      {
        *_Destination = 0;
        return 34;
      }
      _Destination[i] = _Source[i];
    }
    _Destination[i] = 0;
    return 0;
  }

  /// <summary>
  /// Every caller formats one wide string with "%ls": copies it, cut to the buffer.
  /// </summary>
  internal static unsafe int swprintf_s(char* _Buffer, uint _BufferCount, string _Format, __arglist)
  {
    ArgIterator args = new ArgIterator(__arglist);
    char* text = (char*) System.Reflection.Pointer.Unbox(TypedReference.ToObject(args.GetNextArg()));
    return swprintf_s(_Buffer, _BufferCount, text);
  }

  /// <summary>
  /// The text is the format: "%%" becomes "%", everything else is copied as it is.
  /// </summary>
  internal static unsafe int swprintf_s(char* _Buffer, uint _BufferCount, char* _Format)
  {
    int n = 0;
    for (char* p = _Format; *p != '\0' && n + 1 < _BufferCount; p++)
    {
      if (*p == '%' && p[1] == '%')
        p++;
      _Buffer[n++] = *p;
    }
    _Buffer[n] = '\0';
    return n;
  }

  internal static unsafe int _mbsbtype(byte* _String, uint _Count) => CheckMultiByteChar((sbyte*) _String + _Count);

  internal static int isalnum(int _C) => _C >= 0 && _C < 128 && char.IsLetterOrDigit((char) _C) ? 1 : 0;

  internal static unsafe sbyte* FindChar(sbyte* _String, int _Ch)
  {
    for (; ; _String++)
    {
      if (*_String == (sbyte) _Ch)
        return _String;
      if (*_String == 0)
        return null;
    }
  }

  internal static unsafe sbyte* FindLastChar(sbyte* _String, int _Ch)
  {
    sbyte* last = null;
    for (; ; _String++)
    {
      if (*_String == (sbyte) _Ch)
        last = _String;
      if (*_String == 0)
        return last;
    }
  }

  /// <summary>
  /// struct tm: sec, min, hour, mday, mon (0-11), year (since 1900), wday, yday, isdst.
  /// </summary>
  internal static unsafe long _mkgmtime64(tm* _Tm)
  {
    int* t = (int*) _Tm;
    try
    {
      DateTime time = new DateTime(1900 + t[5], 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMonths(t[4]).AddDays(t[3] - 1).AddHours(t[2]).AddMinutes(t[1]).AddSeconds(t[0]);
      return (long) (time - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }
    catch (ArgumentOutOfRangeException)
    {
      return -1L;
    }
  }

  internal static unsafe int _gmtime64_s(tm* _Tm, long* _Time)
  {
    int* t = (int*) _Tm;
    DateTime time = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(*_Time);
    t[0] = time.Second;
    t[1] = time.Minute;
    t[2] = time.Hour;
    t[3] = time.Day;
    t[4] = time.Month - 1;
    t[5] = time.Year - 1900;
    t[6] = (int) time.DayOfWeek;
    t[7] = time.DayOfYear - 1;
    t[8] = 0;
    return 0;
  }

  internal static unsafe uint GetCurrentDirectoryW(uint nBufferLength, char* lpBuffer)
  {
    string directory = Environment.CurrentDirectory;
    if (nBufferLength <= (uint) directory.Length)
      return (uint) directory.Length + 1U;
    for (int i = 0; i < directory.Length; i++)
      lpBuffer[i] = directory[i];
    lpBuffer[directory.Length] = '\0';
    return (uint) directory.Length;
  }
}
