/*
 * The archive is an int file count, then for each file an int name length, the ASCII name, a
 * 64-bit size and that many bytes.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DataEditorTests
{
	/// <summary>
	/// Reads an exported archive back: each file's name, its bytes as stored, and its bytes keyed
	/// back through the module's XorWithKey.
	/// </summary>
	static class Archive
	{
		public static unsafe Dictionary<string, byte[]> Read(string path, string keyString, out Dictionary<string, byte[]> stored)
		{
			byte[] key = new byte[12];
			// KeyCreate reads a C string, so a terminating zero byte is appended.
			byte[] keyBytes = Encoding.ASCII.GetBytes(keyString + "\0");
			fixed (byte* k = key)
			fixed (byte* s = keyBytes)
				Module1.KeyCreate((sbyte*)s, k);
			Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
			stored = new Dictionary<string, byte[]>();
			using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
			{
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					string name = Encoding.ASCII.GetString(reader.ReadBytes(reader.ReadInt32()));
					long size = reader.ReadInt64();
					// The stream offset of the file's first data byte is passed to XorWithKey
					// along with the size.
					long position = reader.BaseStream.Position;
					byte[] data = reader.ReadBytes((int)size);
					// Cloned first, so stored keeps the bytes as read from the file.
					stored[name] = (byte[])data.Clone();
					fixed (byte* d = data)
					fixed (byte* k = key)
						Module1.XorWithKey(d, size, position, k);
					files[name] = data;
				}
			}
			return files;
		}
	}
}
