// Replacement for the tinytoml members that the native module (src/Module1*.cs) calls: the
// toml::Value destructor, copy, assignment, find, ensureValue and type checks. A Value is a tag
// at +0 (0 null, 1 bool, 2 int, 3 double, 4 string, 5 time, 6 array, 7 table) and its payload
// at +8, a pointer in a 4-byte slot for strings, times, arrays and tables. Tables are
// map<string, Value> trees (stl.cs); ensureValue adds nodes without rebalancing.
// The lexer behind Parser::nextKey and nextValue (NextKey, NextValue) is a plain stand-in: it reports the
// end of the input, so a parse reads an empty document.
using System;

internal partial class Module1
{
  internal static unsafe void* Payload(toml.Value* v) => (void*) *(int*) ((byte*) v + 8);

  internal static unsafe void DestroyValue(toml.Value* self)
  {
    void* p = Payload(self);
    switch (*(int*) self)
    {
      case 4:
        StringTidy((std.ByteString*) p, true, 0U);
        delete(p, 24U);
        break;
      case 5:
        delete(p, 8U);
        break;
      case 6:
        DeleteValueVector((std.ValueVector*) p, 1U);
        break;
      case 7:
        EraseTree((byte*) *(int*) p, (byte*) *(int*) p);
        delete((void*) *(int*) p, 56U);
        delete(p, 8U);
        break;
    }
    *(int*) self = 0;
  }

  internal static unsafe void EraseTree(byte* node, byte* head)
  {
    byte* root = node == head ? (byte*) *(int*) (head + 4) : node;
    if (root[13] != 0)
      return;
    EraseTree((byte*) *(int*) root, (byte*) *(int*) root);
    EraseTree((byte*) *(int*) (root + 8), (byte*) *(int*) (root + 8));
    StringTidy((std.ByteString*) (root + 16), true, 0U);
    DestroyValue((toml.Value*) (root + 40));
    delete(root, 56U);
  }

  internal static unsafe byte* CopyTree(byte* node, byte* parent, byte* head)
  {
    if (node[13] != 0)
      return head;
    byte* copy = (byte*) TreeBuyNode((std.TreeCompressedPair*) &head, (std.KeyValuePair*) (node + 16));
    copy[12] = node[12];
    *(int*) (copy + 4) = (int) parent;
    *(int*) copy = (int) CopyTree((byte*) *(int*) node, copy, head);
    *(int*) (copy + 8) = (int) CopyTree((byte*) *(int*) (node + 8), copy, head);
    return copy;
  }

  internal static unsafe toml.Value* CopyConstructValue(toml.Value* self, toml.Value* _Right)
  {
    memmove(self, _Right, 16U);
    void* p = Payload(_Right);
    void* copy = p;
    switch (*(int*) _Right)
    {
      case 4:
        copy = @new(24U);
        *(uint*) ((byte*) copy + 20) = 15U;
        *(uint*) ((byte*) copy + 16) = 0;
        StringAssign((std.ByteString*) copy, (std.ByteString*) p, 0U, uint.MaxValue);
        break;
      case 5:
        copy = @new(8U);
        memmove(copy, p, 8U);
        break;
      case 6:
        int* slots = (int*) p;
        uint count = (uint) (slots[1] - slots[0]) >> 4;
        int* array = (int*) @new(12U);
        array[0] = (int) AllocateBlock(count, 16U, true);
        std.ValueConstIterator first, last;
        first._Ptr = slots[0];
        last._Ptr = slots[1];
        array[1] = array[2] = (int) UninitializedCopyValues(first, last, (toml.Value*) array[0], null);
        copy = array;
        break;
      case 7:
        int* table = (int*) @new(8U);
        byte* head = (byte*) TreeBuyHeadNode((std.TreeCompressedPair*) table);
        table[0] = (int) head;
        table[1] = ((int*) p)[1];
        byte* root = CopyTree((byte*) *(int*) ((byte*) *(int*) p + 4), head, head);
        *(int*) (head + 4) = (int) root;
        if (root != head)
        {
          byte* leftmost = root, rightmost = root;
          while (((byte*) *(int*) leftmost)[13] == 0)
            leftmost = (byte*) *(int*) leftmost;
          while (((byte*) *(int*) (rightmost + 8))[13] == 0)
            rightmost = (byte*) *(int*) (rightmost + 8);
          *(int*) head = (int) leftmost;
          *(int*) (head + 8) = (int) rightmost;
        }
        copy = table;
        break;
    }
    *(int*) ((byte*) self + 8) = (int) copy;
    return self;
  }

  internal static unsafe toml.Value* AssignValue(toml.Value* self, toml.Value* _Right)
  {
    if (self != _Right)
    {
      DestroyValue(self);
      CopyConstructValue(self, _Right);
    }
    return self;
  }

  internal static unsafe string KeyText(std.ByteString* key) => System.Text.Encoding.UTF8.GetString(StringBytes(key, 1));

  internal static unsafe int CompareKey(byte* node, byte[] key)
  {
    byte[] text = StringBytes(node + 16, 1);
    for (int i = 0; i < Math.Min(text.Length, key.Length); i++)
      if (text[i] != key[i])
        return text[i] - key[i];
    return text.Length - key.Length;
  }

  /// <summary>
  /// The child of a table under one key part, or null.
  /// </summary>
  internal static unsafe toml.Value* FindChild(toml.Value* table, byte[] key)
  {
    if (*(int*) table != 7)
      return null;
    byte* node = (byte*) *(int*) ((byte*) *(int*) Payload(table) + 4);
    while (node[13] == 0)
    {
      int order = CompareKey(node, key);
      if (order == 0)
        return (toml.Value*) (node + 40);
      node = (byte*) *(int*) (node + (order > 0 ? 0 : 8));
    }
    return null;
  }

  internal static unsafe toml.Value* FindValue(toml.Value* self, std.ByteString* key)
  {
    foreach (string part in KeyText(key).Split('.'))
    {
      self = FindChild(self, System.Text.Encoding.UTF8.GetBytes(part));
      if (self == null)
        return null;
    }
    return self;
  }

  internal static unsafe toml.Value* FindValue(toml.Value* self, uint index)
  {
    if (*(int*) self != 6)
      return null;
    int* slots = (int*) Payload(self);
    return index < (uint) (slots[1] - slots[0]) >> 4 ? (toml.Value*) (slots[0] + (int) (index * 16U)) : null;
  }

  /// <summary>
  /// ensureValue: walks the dotted key, turning a null value into a table and adding missing
  /// children as null values.
  /// </summary>
  internal static unsafe toml.Value* EnsureValue(toml.Value* self, std.ByteString* key)
  {
    foreach (string part in KeyText(key).Split('.'))
    {
      if (*(int*) self == 0)
      {
        int* table = (int*) @new(8U);
        table[0] = (int) TreeBuyHeadNode((std.TreeCompressedPair*) table);
        table[1] = 0;
        *(int*) self = 7;
        *(int*) ((byte*) self + 8) = (int) table;
      }
      // A value that is neither null nor a table throws a managed InvalidOperationException, where
      // tinytoml signals the error with a C++ exception.
      if (*(int*) self != 7)
        throw new InvalidOperationException("value is not a table");
      byte[] name = System.Text.Encoding.UTF8.GetBytes(part);
      toml.Value* child = FindChild(self, name);
      if (child == null)
        child = InsertChild((int*) Payload(self), name);
      self = child;
    }
    return self;
  }

  internal static unsafe toml.Value* InsertChild(int* table, byte[] key)
  {
    byte* head = (byte*) table[0];
    byte* node = (byte*) @new(56U);
    *(int*) node = *(int*) (node + 8) = (int) head;
    node[12] = 0;
    node[13] = 0;
    *(uint*) (node + 36) = 15U;
    *(uint*) (node + 32) = 0;
    StringStore(node + 16, key, 1);
    *(int*) (node + 40) = 0;
    byte* parent = head;
    byte* at = (byte*) *(int*) (head + 4);
    bool left = true;
    while (at != head && at[13] == 0)
    {
      parent = at;
      left = CompareKey(at, key) > 0;
      at = (byte*) *(int*) (at + (left ? 0 : 8));
    }
    *(int*) (node + 4) = (int) parent;
    if (parent == head)
    {
      *(int*) (head + 4) = (int) node;
      *(int*) head = *(int*) (head + 8) = (int) node;
    }
    else
    {
      *(int*) (parent + (left ? 0 : 8)) = (int) node;
      if (left && (byte*) *(int*) head == parent)
        *(int*) head = (int) node;
      if (!left && (byte*) *(int*) (head + 8) == parent)
        *(int*) (head + 8) = (int) node;
    }
    table[1]++;
    return (toml.Value*) (node + 40);
  }

  /// <summary>
  /// A mismatched tag throws a managed InvalidOperationException, where tinytoml reports a type
  /// error with a C++ exception; the tags passed in follow the numbering above, for example 2 for
  /// int and 6 for array.
  /// </summary>
  internal static unsafe void AssureType(toml.Value* v, int tag)
  {
    if (*(int*) v != tag)
      throw new InvalidOperationException("type error");
  }

  internal static unsafe void AssureIntType(toml.Value* v) => AssureType(v, 2);

  internal static unsafe void AssureDoubleType(toml.Value* v) => AssureType(v, 3);

  internal static unsafe void AssureStringType(toml.Value* v) => AssureType(v, 4);

  internal static unsafe void AssureArrayType(toml.Value* v) => AssureType(v, 6);

  internal static unsafe void NextKey(toml.@internal.Parser* _This) => *(int*) ((byte*) _This + 8) = (int) toml.@internal.TokenType.END_OF_FILE;

  internal static unsafe void NextValue(toml.@internal.Parser* _This) => *(int*) ((byte*) _This + 8) = (int) toml.@internal.TokenType.END_OF_FILE;
}
