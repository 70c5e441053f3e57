// Stand-in for the C++ standard library types that the native module (src/Module1*.cs) names:
// opaque native structs of the 32-bit sizes that the module's offsets imply. The module reads
// and writes them only through byte offsets, so no field is declared.
using System.Runtime.InteropServices;

namespace std
{
  internal struct _Any_tag { }
  internal struct _Container_base0 { }
  internal struct _Iterator_base0 { }
  internal struct _Nil { }
  internal struct _One_then_variadic_args_t { }
  internal struct _Really_trivial_ptr_iterator_tag { }
  internal struct _Trivially_copyable_ptr_iterator_tag { }
  internal struct _Zero_then_variadic_args_t { }
  internal struct au { }
  internal struct av { }
  internal struct bs { }
  internal struct jq { }
  internal struct dw { }
  internal struct ea { }
  internal struct ee { }
  internal struct fd { }
  internal struct ff { }
  internal struct fh { }
  internal struct ln { }
  internal struct lz { }
  internal struct pl { }
  internal struct pn { }
  internal struct eh { }
  internal struct ev { }
  internal struct fa { }
  internal struct ew { }
  internal struct lk { }
  internal struct li { }
  internal struct lw { }
  internal struct dj { }
  internal struct dk { }
  internal struct locale { }
  internal struct codecvt_base { }
  internal struct cs { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Container_base12 { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct aw { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct cn { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ck { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct cl { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct pe { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct pj { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct eg { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct et { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jf { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jg { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jb { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jc { }
  [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jl { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Iterator_base12 { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kb { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lj { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lh { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lt { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lu { }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct exception_ptr { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct cj { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct cm { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct co { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ka { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct og { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct dv { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct dy { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ec { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct lp { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct oh { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct eo { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct eq { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct es { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct lx { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct oj { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ep { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct dz { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ed { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct lq { }
  [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct oi { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct bt { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct cq { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct dq { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct dr { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct el { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct em { }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct dg { }
  [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct ke { }
  [StructLayout(LayoutKind.Sequential, Size = 56)] internal struct lg { }
  [StructLayout(LayoutKind.Sequential, Size = 56)] internal struct df { }
  [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct ky { }
  [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct ios_base { }
  [StructLayout(LayoutKind.Sequential, Size = 176)] internal struct ch { }
  [StructLayout(LayoutKind.Sequential, Size = 176)] internal struct kc { }
  [StructLayout(LayoutKind.Sequential, Size = 168)] internal struct kd { }
  [StructLayout(LayoutKind.Sequential, Size = 184)] internal struct ci { }
  // vector<toml::Value>::const_iterator, passed by value
  internal struct jd { internal int _Ptr; }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ds { [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _Bxty { } }
  [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct en { [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _Bxty { } }
  [StructLayout(LayoutKind.Sequential, Size = 88)] internal struct de { internal enum _Initfl { _Newfl, _Openfl, _Closefl } }
  [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jh { internal struct _Copy_tag { } }
  namespace chrono
  {
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kv { }
  }
}
