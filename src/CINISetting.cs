// CINISetting
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// The editor's settings object: the image manager's last folder and trim flag, and the scene
/// options. LoadSetting loads it from the settings file beside the program, SaveSetting saves it there.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 676)]
internal unsafe struct CINISetting
{
  [FieldOffset(0)] internal fixed char m_im_last_directory[260];
  [FieldOffset(520)] internal int m_im_trim_flag;
  [FieldOffset(524)] internal int m_sc_add_default_flag;
  [FieldOffset(528)] internal int m_sc_default_parts;
  [FieldOffset(672)] internal int m_state;
}

internal partial class Module1
{
  /// <summary>
  /// A plain text file of "key = value" lines.
  /// </summary>
  internal static string GetSettingPath() => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataEditor.ini");

  internal static unsafe string GetIMLastDirectory(CINISetting* _This) => new string(_This->m_im_last_directory);

  /// <summary>
  /// Keeps at most 259 characters so the terminating zero always fits.
  /// </summary>
  internal static unsafe void SetIMLastDirectory(CINISetting* _This, string directory)
  {
    string text = directory ?? "";
    int length = Math.Min(text.Length, 259);
    for (int i = 0; i < length; i++)
      _This->m_im_last_directory[i] = text[i];
    _This->m_im_last_directory[length] = '\0';
  }

  /// <summary>
  /// Load: every field starts at its default (flags 0, no folder), then each known key found in
  /// the file overrides it. A missing file leaves the defaults.
  /// </summary>
  internal static unsafe void LoadSetting(CINISetting* _This)
  {
    byte* bytes = (byte*) _This;
    for (int i = 0; i < sizeof(CINISetting); i++)
      bytes[i] = 0;
    string path = GetSettingPath();
    if (!File.Exists(path))
      return;
    foreach (string line in File.ReadAllLines(path))
    {
      int separator = line.IndexOf('=');
      if (separator < 0)
        continue;
      string key = line.Substring(0, separator).Trim();
      string value = line.Substring(separator + 1).Trim();
      int number;
      int.TryParse(value, out number);
      if (key == "im_last_directory")
        SetIMLastDirectory(_This, value);
      else if (key == "im_trim_flag")
        _This->m_im_trim_flag = number;
      else if (key == "sc_add_default_flag")
        _This->m_sc_add_default_flag = number;
      else if (key == "sc_default_parts")
        _This->m_sc_default_parts = number;
    }
  }

  /// <summary>
  /// Save: writes every field, replacing the file.
  /// </summary>
  internal static unsafe void SaveSetting(CINISetting* _This)
  {
    File.WriteAllLines(GetSettingPath(), new string[] {
      "im_last_directory = " + GetIMLastDirectory(_This),
      "im_trim_flag = " + _This->m_im_trim_flag,
      "sc_add_default_flag = " + _This->m_sc_add_default_flag,
      "sc_default_parts = " + _This->m_sc_default_parts
    });
  }
}
