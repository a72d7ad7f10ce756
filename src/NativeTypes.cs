using System.Runtime.InteropServices;
#pragma warning disable CS8981

// The native types that src/Module1.cs names. Only their sizes are known; src/Module1.cs reads
// and writes their words by offset.
namespace std
{
    // Pairs: word +0 the object, word +4 its control block (0 = none).
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct me { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct pj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ako { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct akq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct akr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct akp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ln { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct adh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct adq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct adg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct adp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aln { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ajf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lm { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ahi { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aji { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct alp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct als { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct md { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ru { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct alk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct alq { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct alm { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct alr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct alo { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct alt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct agn { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zu { }
    // Control block: word +0 an object held apart (0: stored in the block), +4 use count, +8 weak count.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Ref_count_base { }
    // Blocks with their object stored from +12.
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct aks { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct akt { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct alx { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct aly { }
    // Hash table (+0 max load factor, +4 head node, +8 count, +12/+16/+20 bucket array first/last/end, +24 mask, +28 bucket count).
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct mo { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct mg { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct mm { }
    // Its list: word +0 the head node, +4 the count.
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mt { }
    // Iterators: word +0 a node.
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct mw { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct qb { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct rb { }
    // Table value: +0 int key, +4 a pair.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mn { }
    // Text: word +16 its length.
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct de { }
    // Array: word +0 its first element, 4 bytes each.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct qg { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct pz { }
    // Word +0 the address of a key.
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct alz { }
    // Allocators and tags.
    internal struct qt { }
    internal struct qy { }
    internal struct dr { }
    internal struct qk { }
    internal struct qo { }
    internal struct qx { }
    internal struct _Nil { }
    internal struct piecewise_construct_t { }
}

namespace titancpp
{
    // +4 its nerv.NervTask part, +276 its state.
    [StructLayout(LayoutKind.Sequential, Size = 280)] internal struct NervTaskImpl { }
    // +4 a weak pair to its own owner.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct NervRequestBuilderImpl { }
    internal struct NervRequestImpl { }
    internal struct NervResponseImpl { }
    internal struct TitanNervTaskCallback { }
}

namespace bp_titancpp
{
    internal struct NervCallback { }
    internal struct NervResponse { }
    internal enum NervTaskState { }
}

namespace nerv
{
    internal struct NervTask { }
    internal struct NervTaskCallback { }
}

namespace zensalio_djinni
{
    internal struct TaskInfo { }
}
