// Replacement for the DXArchive members that the native module (src/Module1*.cs) calls.
// Writing side, working: ListFolderFiles lists a folder and EncodeArchive packs the listed files, with the module's
// own WriteLarge (write) and WriteWithKey (keyed write), into one archive of this form:
//   int32 file count; then for each file: int32 name length, the name (Shift_JIS, its path
//   inside the folder, '\' between folders), int64 size, the bytes.
// The bytes are keyed through XorWithKey with a 12-byte key made from the key string, at their offset
// in the archive, when the key string is not empty; they are stored as they are (no compression).
// Reading side (ArchiveGetFileHead, OpenArchive, ArchiveChangeDirectoryBase, ArchiveLoadFileToMemory, ArchiveFileInit): a plain stand-in that opens nothing
// and finds nothing.
using System;
using System.IO;
using System.Text;

internal partial class Module1
{
  internal static Encoding Ansi => Encoding.GetEncoding(932);

  internal static unsafe string AnsiString(sbyte* text) => new string(text, 0, (int) StringLength(text), Ansi);

  /// <summary>
  /// Writes each entry of the folder (files and folders) as a full path into 256-byte slots of
  /// FileBuffer and returns the count; with a null buffer only counts. -1 when the folder cannot
  /// be read or a path does not fit.
  /// </summary>
  internal static unsafe int ListFolderFiles(sbyte* DirPath, sbyte* FileBuffer)
  {
    string[] entries;
    try
    {
      entries = Directory.GetFileSystemEntries(AnsiString(DirPath));
    }
    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
    {
      return -1;
    }
    Array.Sort(entries, StringComparer.Ordinal);
    for (int i = 0; i < entries.Length; i++)
    {
      byte[] name = Ansi.GetBytes(entries[i]);
      if (name.Length >= 256)
        return -1;
      if (FileBuffer != null)
      {
        for (int j = 0; j < name.Length; j++)
          FileBuffer[i * 256 + j] = (sbyte) name[j];
        FileBuffer[i * 256 + name.Length] = 0;
      }
    }
    return entries.Length;
  }

  /// <summary>
  /// The 12-byte key: the key string's bytes over and over.
  /// </summary>
  internal static unsafe void KeyCreate(sbyte* KeyString, byte* Key)
  {
    uint length = StringLength(KeyString);
    for (uint i = 0; i < 12U; i++)
      Key[i] = (byte) KeyString[i % length];
  }

  internal static unsafe int EncodeArchive(sbyte* OutputFileName, sbyte** FileOrDirectoryPath, int FileNum, bool Press, sbyte* KeyString)
  {
    byte* key = stackalloc byte[12];
    bool keyed = KeyString != null && *KeyString != 0;
    if (keyed)
      KeyCreate(KeyString, key);
    var files = new System.Collections.Generic.List<string[]>();
    try
    {
      for (int i = 0; i < FileNum; i++)
        AddArchiveEntry(files, AnsiString(FileOrDirectoryPath[i]), Path.GetFileName(AnsiString(FileOrDirectoryPath[i])));
    }
    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
    {
      return -1;
    }
    _iobuf* fp = fopen(AnsiString(OutputFileName), "wb");
    if (fp == null)
      return -1;
    try
    {
      int count = files.Count;
      WriteLarge(&count, 4L, fp);
      foreach (string[] file in files)
      {
        byte[] name = Ansi.GetBytes(file[1]);
        byte[] data = File.ReadAllBytes(file[0]);
        int nameLength = name.Length;
        long size = data.Length;
        WriteLarge(&nameLength, 4L, fp);
        fixed (byte* p = name)
          WriteLarge(p, nameLength, fp);
        WriteLarge(&size, 8L, fp);
        fixed (byte* p = data)
        {
          if (keyed)
            WriteWithKey(p, size, fp, key, -1L);
          else
            WriteLarge(p, size, fp);
        }
      }
    }
    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
    {
      return -1;
    }
    finally
    {
      fclose(fp);
    }
    return 0;
  }

  /// <summary>
  /// Adds a file, or every file under a folder, with its path inside the packed folder.
  /// </summary>
  internal static void AddArchiveEntry(System.Collections.Generic.List<string[]> files, string path, string name)
  {
    if (!Directory.Exists(path))
    {
      files.Add(new string[] { path, name });
      return;
    }
    string[] entries = Directory.GetFileSystemEntries(path);
    Array.Sort(entries, StringComparer.Ordinal);
    foreach (string entry in entries)
      AddArchiveEntry(files, entry, name + "\\" + Path.GetFileName(entry));
  }

  internal static unsafe tagDARC_FILEHEAD* ArchiveGetFileHead(DXArchive* self, sbyte* FilePath) => null;

  internal static unsafe int OpenArchive(DXArchive* self, sbyte* ArchivePath, sbyte* KeyString) => -1;

  internal static unsafe int ArchiveChangeDirectoryBase(DXArchive* self, sbyte* DirPath, bool ErrorIsDirectoryReset, void* LastSearchData) => -1;

  internal static unsafe long ArchiveLoadFileToMemory(DXArchive* self, sbyte* FilePath, void* Buffer, ulong BufferLength) => -1L;

  internal static unsafe DXArchiveFile* ArchiveFileInit(DXArchiveFile* self, tagDARC_FILEHEAD* FileHead, DXArchive* Archive)
  {
    for (int i = 0; i < 24; i++)
      ((byte*) self)[i] = 0;
    *(int*) self = (int) FileHead;
    *(int*) ((byte*) self + 4) = (int) Archive;
    return self;
  }
}
