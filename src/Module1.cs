/*
 * Low-level helpers that work on two-word holders in unmanaged memory by raw offsets. Word 0 holds
 * an object pointer and word 4 holds a _Ref_count_base control-block pointer, each read and
 * written as a 32-bit int. Construction follows one of three patterns: InitEmpty zeroes both
 * words; MoveConstruct takes both words and clears the source; the copy and weak forms zero self
 * and then call CopyConstructFrom, LockWeak or ResetWeak. Reset and Release pass a nonzero old
 * control word to DecrementUseCount before anything is overwritten. ResetAndEnableShared and
 * EnableShared then give the new pair to ResetWeak through a slot 4 bytes into the object. The
 * remaining helpers swap words, read fields and compute addresses at fixed offsets, or return
 * their argument unchanged.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Copies _Right into self through CopyAssign and returns self, so self is the result on both
    /// paths and the call can be chained.
    /// </summary>
    internal static std.mo* AssignHashTable(std.mo* self, std.mo* _Right)
    {
        // Assigning a table to itself returns at once without calling CopyAssign.
        if (self != _Right)
        {
            CopyAssign(self, _Right);
        }
        return self;
    }
    /// <summary>
    /// Exchanges both words of the two holders through one temporary each: the control word at
    /// offset 4 first, then the pointer word at offset 0. Ownership only trades places, so no count
    /// is touched and DecrementUseCount is never called. Swapping a holder with itself leaves both
    /// words as they were.
    /// </summary>
    internal static void Swap(std.me* self, std.me* _Other)
    {
        bp_titancpp.NervCallback* pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)((IntPtr)self + 4));
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Other + 4);
        *(int*)((IntPtr)_Other + 4) = (int)refCount;
        pointer = (bp_titancpp.NervCallback*)(*(int*)self);
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)pointer;
    }
    /// <summary>
    /// Zeroes both words so self starts empty, then lets CopyConstructFrom fill them from _Other,
    /// with both sides read through the mq view. Returns self.
    /// </summary>
    internal static std.me* CopyConstruct(std.me* self, std.me* _Other)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        CopyConstructFrom((std.mq*)self, (std.mq*)_Other);
        return self;
    }
    /// <summary>
    /// Performs the same two-word exchange as the me overload, for mq holders. Reset, further down,
    /// is the mq operation that changes counts. This one never does.
    /// </summary>
    internal static void Swap(std.mq* self, std.mq* _Right)
    {
        bp_titancpp.NervCallback* pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)((IntPtr)self + 4));
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)((IntPtr)_Right + 4) = (int)refCount;
        pointer = (bp_titancpp.NervCallback*)(*(int*)self);
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)pointer;
    }
    /// <summary>
    /// Takes both words from _Right as they are and then clears _Right, so only one holder owns the
    /// pair afterward and no count changes. Example: if _Right holds (P, C), self ends as (P, C)
    /// and _Right as (0, 0). Self's old words are overwritten without any release, so self must not
    /// already hold a control block.
    /// </summary>
    internal static std.pj* MoveConstruct(std.pj* self, std.ako* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    /// <summary>
    /// Follows the same zero-then-copy pattern across types: CopyConstructFrom reads self as ln and
    /// _Other as adq.
    /// </summary>
    internal static std.lg* CopyConstruct(std.lg* self, std.adh* _Other)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        CopyConstructFrom((std.ln*)self, (std.adq*)_Other);
        return self;
    }
    /// <summary>
    /// Starts self as an empty pair, then passes _Other's pointer and control words by value to
    /// LockWeak together with _Throw. If LockWeak stores nothing, self is returned as (0, 0).
    /// </summary>
    internal static std.ako* ConstructFromWeak(std.ako* self, std.akr* _Other, [MarshalAs(UnmanagedType.U1)] bool _Throw)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        LockWeak((std.akq*)self, *(int*)_Other, *(int*)((IntPtr)_Other + 4), _Throw);
        return self;
    }
    /// <summary>
    /// Exchanges the single pointer words behind _Left and _Right through one temporary. Unlike the
    /// holder Swap overloads, only one word moves.
    /// </summary>
    internal static void SwapPointers(bp_titancpp.NervCallback** _Left, bp_titancpp.NervCallback** _Right)
    {
        bp_titancpp.NervCallback* pointer = (bp_titancpp.NervCallback*)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)pointer;
    }
    /// <summary>
    /// The stored object lives inline 12 bytes past self, so its address is computed rather than
    /// read from memory. Example: self at A gives A + 12.
    /// </summary>
    internal static titancpp.NervRequestBuilderImpl* GetStoredObject(std.aks* self)
    {
        return (titancpp.NervRequestBuilderImpl*)((IntPtr)self + 12);
    }
    /// <summary>
    /// Sets both words to zero. Reset and Release treat a zero control word as holding nothing, so
    /// an emptied holder releases nothing later.
    /// </summary>
    internal static std.akq* InitEmpty(std.akq* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Same transfer as the other MoveConstruct overloads: copy both words, then clear the source
    /// to (0, 0).
    /// </summary>
    internal static std.ako* MoveConstruct(std.ako* self, std.ako* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal static std.ako* InitEmpty(std.ako* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal static std.akq* MoveConstruct(std.akq* self, std.akq* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal static void Reset(std.mq* self, bp_titancpp.NervCallback* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        // The old control block is handed to DecrementUseCount before the new words are stored.
        // Storing first would overwrite the only copy of the old block. A zero control word means
        // nothing is held, so DecrementUseCount is skipped.
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
        *(int*)((IntPtr)self + 4) = (int)_Other_rep;
        *(int*)self = (int)_Other_ptr;
    }
    /// <summary>
    /// Combines Reset with EnableShared. It releases the old control block if there is one, stores
    /// _Rx and then _Px, and then registers the new pair with the object through ResetWeak.
    /// Example: self holding (P0, C0) with _Px = P1 and _Rx = C1 calls DecrementUseCount(C0),
    /// leaves self = (P1, C1), then calls ResetWeak on the slot at P1 + 4.
    /// </summary>
    internal static void ResetAndEnableShared(std.ako* self, titancpp.NervRequestBuilderImpl* _Px, std._Ref_count_base* _Rx)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
        *(int*)((IntPtr)self + 4) = (int)_Rx;
        *(int*)self = (int)_Px;
        // A null object has no slot at offset 4, so ResetWeak is skipped and the pair is simply stored.
        if (_Px != null)
        {
            // This runs after both words are stored, so ResetWeak sees the same pointer and control
            // block this owner now holds.
            ResetWeak((std.akq*)((IntPtr)_Px + 4), _Px, _Rx);
        }
    }
    /// <summary>
    /// Returns _Arg unchanged. Every Forward overload here only passes a pointer through and keeps
    /// its type.
    /// </summary>
    internal static std.ako* Forward(std.ako* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Moves an akq pair into a qh holder: both words are copied, the source is cleared, and no
    /// count changes.
    /// </summary>
    internal static std.qh* MoveConstruct(std.qh* self, std.akq* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    /// <summary>
    /// Unlike the overload that returns self, this one does not zero self before calling LockWeak.
    /// </summary>
    internal static void ConstructFromWeak(std.akq* self, std.akq* _Other, [MarshalAs(UnmanagedType.U1)] bool _Throw)
    {
        LockWeak(self, *(int*)_Other, *(int*)((IntPtr)_Other + 4), _Throw);
    }
    internal static bp_titancpp.NervCallback** Forward(bp_titancpp.NervCallback** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Uses the same release-then-store order as the mq Reset. The control word is written first
    /// and the object pointer last.
    /// </summary>
    internal static void Reset(std.akq* self, titancpp.NervRequestBuilderImpl* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
        *(int*)((IntPtr)self + 4) = (int)_Other_rep;
        *(int*)self = (int)_Other_ptr;
    }
    internal static void ReleaseWeak(std.akp* self)
    {
        // The weak pair is passed to ReleaseWeak through the akq view of the same two words.
        ReleaseWeak((std.akq*)self);
    }
    internal static std.akp* InitEmpty(std.akp* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Forwards in the same way as the akp overload, for akr holders, through the akq view of the
    /// same two words.
    /// </summary>
    internal static void ReleaseWeak(std.akr* self)
    {
        ReleaseWeak((std.akq*)self);
    }
    internal static std.akr* InitEmpty(std.akr* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// A null _Ptr does nothing. Otherwise ResetWeak gets the slot 4 bytes into the object together
    /// with _Ptr and _Refptr. ResetAndEnableShared makes this same call after storing a pair.
    /// </summary>
    internal static void EnableShared(titancpp.NervRequestBuilderImpl* _Ptr, std._Ref_count_base* _Refptr, titancpp.NervRequestBuilderImpl* unused)
    {
        if (_Ptr != null)
        {
            ResetWeak((std.akq*)((IntPtr)_Ptr + 4), _Ptr, _Refptr);
        }
    }
    internal static std.mn* ForwardNode(std.mn* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// As with the aks overload, the object sits inline at self + 12, and the sum is returned as
    /// the address.
    /// </summary>
    internal static titancpp.NervRequestImpl* GetStoredObject(std.akt* self)
    {
        return (titancpp.NervRequestImpl*)((IntPtr)self + 12);
    }
    internal static std.adh* MoveConstruct(std.adh* self, std.adh* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal static std.adh* InitEmpty(std.adh* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal static std.adq* MoveConstruct(std.adq* self, std.adq* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    /// <summary>
    /// Releases a nonzero old control block first and only then stores _Rx and _Px. Storing first
    /// would lose the only copy of the old control word.
    /// </summary>
    internal static void Reset(std.adh* self, titancpp.NervRequestImpl* _Px, std._Ref_count_base* _Rx)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
        *(int*)((IntPtr)self + 4) = (int)_Rx;
        *(int*)self = (int)_Px;
    }
    /// <summary>
    /// Hands the slot _Es and the pair to ResetWeak. Unlike EnableShared, this makes no null check
    /// on _Ptr.
    /// </summary>
    internal static void SetWeakThis(titancpp.NervRequestBuilderImpl* _Ptr, std.akp* _Es, std._Ref_count_base* _Refptr)
    {
        ResetWeak((std.akq*)_Es, _Ptr, _Refptr);
    }
    internal static std.adh* Forward(std.adh* _Arg)
    {
        return _Arg;
    }
    internal static std.me* InitEmpty(std.me* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// A null _Ptr returns at once, so neither CopyValue nor delete is ever reached with null. On
    /// success the node stays with the caller.
    /// </summary>
    internal static void ConstructNode(std.qt* allocator, std.mn* _Ptr, std.mn* value)
    {
        if (_Ptr == null)
        {
            return;
        }
        std.mn* node = _Ptr;
        bool constructed = false;

        // If CopyValue throws, constructed stays false and the node memory is released before the
        // exception continues. On success nothing is freed and the caller keeps the node.
        try
        {
            CopyValue(_Ptr, value);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(node, _Ptr);
            }
        }
    }
    internal static void ConstructNode(std.qy* _Al, std.mn* _Ptr, std.mn* value)
    {
        // Same rule as the qt overload: null does nothing, and a throwing CopyValue frees the node.
        if (_Ptr == null)
        {
            return;
        }
        std.mn* node = _Ptr;
        bool constructed = false;

        try
        {
            CopyValue(_Ptr, value);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(node, _Ptr);
            }
        }
    }
    internal static void ConstructNodeValue(std.qy* allocator, std.mn* _Ptr, std.mn* value)
    {
        // Same rule again: the node is freed only when CopyValue fails.
        if (_Ptr == null)
        {
            return;
        }
        std.mn* node = _Ptr;
        bool constructed = false;

        try
        {
            CopyValue(_Ptr, value);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(node, _Ptr);
            }
        }
    }
    /// <summary>
    /// Reads and writes nothing and returns self as given. The other InitAllocator and
    /// InitNodeAllocator overloads behave the same way.
    /// </summary>
    internal static std.dr* InitAllocator(std.dr* self)
    {
        return self;
    }
    /// <summary>
    /// Reads the 32-bit word at offset 276 of the task object and casts it to NervTaskState. A C#
    /// enum cast does no range check, so any stored int comes back as that enum value.
    /// </summary>
    internal static bp_titancpp.NervTaskState GetState(titancpp.NervTaskImpl* self)
    {
        return (bp_titancpp.NervTaskState)(*(int*)((IntPtr)self + 276));
    }
    /// <summary>
    /// Drops the hold on the control block only: a nonzero word at offset 4 goes to
    /// DecrementUseCount. Neither word is cleared afterward, so the holder must not be released a
    /// second time unless it is emptied or refilled first.
    /// </summary>
    internal static void Release(std.alk* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
    }
    /// <summary>
    /// Same release rule as the alk overload: a zero control word skips DecrementUseCount, and both
    /// words are left in place.
    /// </summary>
    internal static void Release(std.alm* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
    }
    internal static void ReleaseWeak(std.aln* self)
    {
        // The weak pair is passed to ReleaseWeak through the adp view of the same two words.
        ReleaseWeak((std.adp*)self);
    }
    /// <summary>
    /// Tests only the pointer word at offset 0. The control word is not read, so a holder of (0, C)
    /// reports false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)] internal static bool HasValue(std.adg* self)
    {
        return *(int*)self != 0;
    }
    /// <summary>
    /// Reads word 0 as the task pointer. An empty holder gives null.
    /// </summary>
    internal static titancpp.NervTaskImpl* GetPointer(std.adg* self)
    {
        return (titancpp.NervTaskImpl*)(*(int*)self);
    }
    /// <summary>
    /// Forwards through the adp view of the same two words, as the aln overload does.
    /// </summary>
    internal static void ReleaseWeak(std.ajf* self)
    {
        ReleaseWeak((std.adp*)self);
    }
    internal static std.ajf* InitEmpty(std.ajf* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal static std.adh* CopyConstruct(std.adh* self, std.adh* _Other)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        // The target is zeroed before CopyConstructFrom, as in the other copies.
        CopyConstructFrom((std.adq*)self, (std.adq*)_Other);
        return self;
    }
    internal static bp_titancpp.NervCallback* GetPointer(std.me* self)
    {
        return (bp_titancpp.NervCallback*)(*(int*)self);
    }
    internal static void Release(std.alo* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
    }
    /// <summary>
    /// Like the adg HasValue, this looks only at the pointer word. A nonzero control word alone
    /// does not count as a value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)] internal static bool HasValue(std.alp* self)
    {
        return *(int*)self != 0;
    }
    internal static zensalio_djinni.TaskInfo* GetPointer(std.alp* self)
    {
        return (zensalio_djinni.TaskInfo*)(*(int*)self);
    }
    /// <summary>
    /// Releases the control block if word 4 is nonzero and leaves both words in place.
    /// </summary>
    internal static void Release(std.alp* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
    }
    internal static std.alp* InitEmpty(std.alp* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Zeroes self first, then CopyConstructFrom fills it, with both sides viewed as aji.
    /// </summary>
    internal static std.ahi* CopyConstruct(std.ahi* self, std.ahi* _Other)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        CopyConstructFrom((std.aji*)self, (std.aji*)_Other);
        return self;
    }
    internal static std.md* InitEmpty(std.md* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Checks one word, at offset 16, and a zero there means empty. Example: a word of 3 at self +
    /// 16 makes this return false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)] internal static bool IsEmpty(std.de* self)
    {
        return *(int*)((IntPtr)self + 16) == 0;
    }
    internal static void Release(std.alq* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
    }
    internal static void Release(std.alr* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
    }
    internal static std.aji* InitEmpty(std.aji* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal static void Release(std.als* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
    }
    internal static zensalio_djinni.TaskInfo* GetPointer(std.als* self)
    {
        return (zensalio_djinni.TaskInfo*)(*(int*)self);
    }
    internal static std.als* InitEmpty(std.als* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal static titancpp.NervTaskImpl* GetPointer(std.adp* self)
    {
        return (titancpp.NervTaskImpl*)(*(int*)self);
    }
    internal static std.aln* InitEmpty(std.aln* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal static void Release(std.alt* self)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
    }
    /// <summary>
    /// Exchanges TaskInfo holders word by word, control word first, with no change to any count.
    /// </summary>
    internal static void Swap(std.alp* self, std.alp* _Other)
    {
        zensalio_djinni.TaskInfo* pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)((IntPtr)self + 4));
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Other + 4);
        *(int*)((IntPtr)_Other + 4) = (int)refCount;
        pointer = (zensalio_djinni.TaskInfo*)(*(int*)self);
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)pointer;
    }
    internal static std.alp* MoveConstruct(std.alp* self, std.alp* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal static std.alp* CopyConstruct(std.alp* self, std.alp* _Other)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        CopyConstructFrom((std.als*)self, (std.als*)_Other);
        return self;
    }
    /// <summary>
    /// Reads the node address held in word 0 of self and adds 8 to give an address inside that
    /// node. Example: word 0 = N gives N + 8. A zero word gives 8, not null.
    /// </summary>
    internal static std.mn* NodeValue(std.mw* self)
    {
        return (std.mn*)(*(int*)self + 8);
    }
    /// <summary>
    /// Performs the same read-and-add-8 as the mw overload, for a qb iterator.
    /// </summary>
    internal static std.mn* NodeValue(std.qb* self)
    {
        return (std.mn*)(*(int*)self + 8);
    }
    /// <summary>
    /// Always returns other, never self.
    /// </summary>
    internal static std.qt* SelectAllocator(std.qt* self, std.qt* other, std._Nil unused)
    {
        return other;
    }
    internal static std.mn* AddressOfNode(std.mn* _Val)
    {
        return _Val;
    }
    internal static std.mn* AddressOfValue(std.mn* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Performs the same swap for als holders. Self and _Right may be the same holder without harm.
    /// </summary>
    internal static void Swap(std.als* self, std.als* _Right)
    {
        zensalio_djinni.TaskInfo* pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)((IntPtr)self + 4));
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)((IntPtr)_Right + 4) = (int)refCount;
        pointer = (zensalio_djinni.TaskInfo*)(*(int*)self);
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)pointer;
    }
    internal static std.als* MoveConstruct(std.als* self, std.als* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal static std.qy* InitAllocator(std.qy* self, std.qy* _Al)
    {
        return self;
    }
    /// <summary>
    /// Each bucket takes 8 bytes in the array whose base address is the word at self + 12, and this
    /// returns the second 4-byte half. Example: base B with _Bucket 3 gives B + 24 + 4 = B + 28.
    /// The product _Bucket * 8 is computed in uint before the cast to int.
    /// </summary>
    internal static std.mw* BucketHigh(std.mo* self, uint _Bucket)
    {
        return (std.mw*)((int)(_Bucket * 8u) + *(int*)((IntPtr)self + 12) + 4);
    }
    /// <summary>
    /// Returns the first half of the same 8-byte bucket. Example: base B with _Bucket 3 gives B +
    /// 24, 4 bytes below the result of BucketHigh.
    /// </summary>
    internal static std.mw* BucketLow(std.mo* self, uint _Bucket)
    {
        return (std.mw*)((int)(_Bucket * 8u) + *(int*)((IntPtr)self + 12));
    }
    /// <summary>
    /// Copies the word stored at self + 4 into the iterator and returns the iterator. The end
    /// position is the value held there, not the address self + 4.
    /// </summary>
    internal static std.mw* End(std.mo* self, std.mw* iterator)
    {
        *(int*)iterator = *(int*)((IntPtr)self + 4);
        return iterator;
    }
    /// <summary>
    /// Entries are 4 bytes apart from the base address held in word 0. Example: base B with _Pos 5
    /// gives B + 20. _Pos is not compared with any size.
    /// </summary>
    internal static std.pz* ElementAt(std.qg* self, uint _Pos)
    {
        return (std.pz*)((int)(_Pos * 4u) + *(int*)self);
    }
    /// <summary>
    /// Copies word 0 of self into the iterator. Both End overloads on mo arrive at the same value,
    /// the word at the mo's offset 4.
    /// </summary>
    internal static std.mw* End(std.mt* self, std.mw* iterator)
    {
        *(int*)iterator = *(int*)self;
        return iterator;
    }
    /// <summary>
    /// Zeroes self, then CopyConstructFrom copies from _Other, reading self as lm and _Other as
    /// adp.
    /// </summary>
    internal static std.lh* CopyConstruct(std.lh* self, std.adg* _Other)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        CopyConstructFrom((std.lm*)self, (std.adp*)_Other);
        return self;
    }
    /// <summary>
    /// Moves the pair but shifts the pointer to the address 4 bytes into the object. The shift is
    /// applied only when the pointer is nonzero, so an empty source stays null instead of becoming
    /// 4. Example: source (P, C) gives self (P + 4, C), and the source is then cleared to (0, 0).
    /// </summary>
    internal static std.ahi* MoveConstruct(std.ahi* self, std.adg* _Right)
    {
        int pointer;
        uint source = (uint)(*(int*)_Right);
        if (source != 0)
        {
            pointer = (int)source + 4;
        }
        else
        {
            pointer = 0;
        }
        *(int*)self = pointer;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    /// <summary>
    /// Zeroes self, then CopyConstructFrom reads self as aji and _Other as adp. Unlike the moving
    /// overload from adg, this body does no +4 adjustment itself.
    /// </summary>
    internal static std.ahi* CopyConstruct(std.ahi* self, std.adg* _Other)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        CopyConstructFrom((std.aji*)self, (std.adp*)_Other);
        return self;
    }
    internal static std.aln* CopyConstruct(std.aln* self, std.adg* _Other)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        // The target is zeroed first. ResetWeak then gets the source's pointer and control words.
        ResetWeak((std.adp*)self, *(int*)_Other, *(int*)((IntPtr)_Other + 4));
        return self;
    }
    internal static std.adg* ConstructFromWeak(std.adg* self, std.aln* _Other, [MarshalAs(UnmanagedType.U1)] bool _Throw)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        // Zeroed first, then both weak words and _Throw go to LockWeak.
        LockWeak((std.adp*)self, *(int*)_Other, *(int*)((IntPtr)_Other + 4), _Throw);
        return self;
    }
    internal static std.zr* ConstructFromWeak(std.zr* self, std.agn* _Other, [MarshalAs(UnmanagedType.U1)] bool _Throw)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        // Zeroed first, then both weak words and _Throw go to LockWeak.
        LockWeak((std.zu*)self, *(int*)_Other, *(int*)((IntPtr)_Other + 4), _Throw);
        return self;
    }
    internal static std.alp* Forward(std.alp* _Arg)
    {
        return _Arg;
    }
    internal static std.rb* FindKey(std.mg* self, std.rb* result, int* _Keyval)
    {
        // FindNode fills result in place, and the same pointer is returned to the caller.
        FindNode((std.mm*)self, (std.qb*)result, _Keyval);
        return result;
    }
    /// <summary>
    /// Reads and writes nothing. self comes back unchanged, and _Right is not read.
    /// </summary>
    internal static std.qt* InitAllocator(std.qt* self, std.qy* _Right)
    {
        return self;
    }
    internal static std.mn* NodeAddress(std.mn* _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Swaps two TaskInfo pointer words through one temporary. No control word is involved.
    /// </summary>
    internal static void SwapPointers(zensalio_djinni.TaskInfo** _Left, zensalio_djinni.TaskInfo** _Right)
    {
        zensalio_djinni.TaskInfo* pointer = (zensalio_djinni.TaskInfo*)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)pointer;
    }
    /// <summary>
    /// The stored response object is at the fixed inline offset self + 12.
    /// </summary>
    internal static titancpp.NervResponseImpl* GetStoredObject(std.alx* self)
    {
        return (titancpp.NervResponseImpl*)((IntPtr)self + 12);
    }
    internal static void DestroyStoredObject(std.aly* self)
    {
    }
    /// <summary>
    /// The callback object is inline at self + 12, the same offset the other GetStoredObject
    /// overloads use.
    /// </summary>
    internal static titancpp.TitanNervTaskCallback* GetStoredObject(std.aly* self)
    {
        return (titancpp.TitanNervTaskCallback*)((IntPtr)self + 12);
    }
    internal static std.alk* MoveConstruct(std.alk* self, std.alk* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal static std.alk* InitEmpty(std.alk* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal static std.alm* MoveConstruct(std.alm* self, std.alm* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal static std.alm* InitEmpty(std.alm* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Exchanges callback holders, control word first and then pointer word, without touching
    /// counts.
    /// </summary>
    internal static void Swap(std.alo* self, std.alo* _Other)
    {
        nerv.NervTaskCallback* pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)((IntPtr)self + 4));
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Other + 4);
        *(int*)((IntPtr)_Other + 4) = (int)refCount;
        pointer = (nerv.NervTaskCallback*)(*(int*)self);
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)pointer;
    }
    /// <summary>
    /// Exchanges response holders in the same two steps. Only the words move, not the objects they
    /// point to.
    /// </summary>
    internal static void Swap(std.md* self, std.md* _Other)
    {
        bp_titancpp.NervResponse* pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)((IntPtr)self + 4));
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Other + 4);
        *(int*)((IntPtr)_Other + 4) = (int)refCount;
        pointer = (bp_titancpp.NervResponse*)(*(int*)self);
        *(int*)self = *(int*)_Other;
        *(int*)_Other = (int)pointer;
    }
    internal static std.alq* MoveConstruct(std.alq* self, std.alq* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal static std.alq* InitEmpty(std.alq* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    internal static std.alr* MoveConstruct(std.alr* self, std.alr* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal static std.alr* InitEmpty(std.alr* self)
    {
        *(int*)self = 0;
        *(int*)((IntPtr)self + 4) = 0;
        return self;
    }
    /// <summary>
    /// Releases a nonzero old control block, then stores _Other_rep and _Other_ptr, in that order.
    /// </summary>
    internal static void Reset(std.aji* self, nerv.NervTask* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
        *(int*)((IntPtr)self + 4) = (int)_Other_rep;
        *(int*)self = (int)_Other_ptr;
    }
    /// <summary>
    /// Follows the same order as the other Reset overloads. Passing the holder's current pair still
    /// decrements first, before the identical words are stored back.
    /// </summary>
    internal static void Reset(std.als* self, zensalio_djinni.TaskInfo* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
        *(int*)((IntPtr)self + 4) = (int)_Other_rep;
        *(int*)self = (int)_Other_ptr;
    }
    /// <summary>
    /// Exchanges both words of two ru holders through temporaries.
    /// </summary>
    internal static void Swap(std.ru* self, std.ru* _Right)
    {
        bp_titancpp.NervResponse* pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)((IntPtr)self + 4));
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)((IntPtr)_Right + 4) = (int)refCount;
        pointer = (bp_titancpp.NervResponse*)(*(int*)self);
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)pointer;
    }
    /// <summary>
    /// Exchanges both words of two alt holders. No count changes.
    /// </summary>
    internal static void Swap(std.alt* self, std.alt* _Right)
    {
        nerv.NervTaskCallback* pointer;
        std._Ref_count_base* refCount = (std._Ref_count_base*)(*(int*)((IntPtr)self + 4));
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)((IntPtr)_Right + 4) = (int)refCount;
        pointer = (nerv.NervTaskCallback*)(*(int*)self);
        *(int*)self = *(int*)_Right;
        *(int*)_Right = (int)pointer;
    }
    /// <summary>
    /// Moves across types, so the words taken from an alm become an alo unchanged. Unlike the
    /// adg-to-ahi and adp-to-aji moves, this one does not adjust the pointer.
    /// </summary>
    internal static std.alo* MoveConstruct(std.alo* self, std.alm* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    /// <summary>
    /// Takes an alk pair into an md holder unchanged and clears the source.
    /// </summary>
    internal static std.md* MoveConstruct(std.md* self, std.alk* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    /// <summary>
    /// Applies the same +4 pointer shift as the ahi overload: (P, C) becomes (P + 4, C). A zero
    /// pointer stays zero while C is still carried over, and the source is cleared either way.
    /// </summary>
    internal static std.aji* MoveConstruct(std.aji* self, std.adp* _Right)
    {
        int pointer;
        uint source = (uint)(*(int*)_Right);
        if (source != 0)
        {
            pointer = (int)source + 4;
        }
        else
        {
            pointer = 0;
        }
        *(int*)self = pointer;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal static void WeaklyConstruct(std.adp* self, std.adp* _Other)
    {
        // Unlike CopyConstruct, self is not zeroed before ResetWeak.
        ResetWeak(self, *(int*)_Other, *(int*)((IntPtr)_Other + 4));
    }
    /// <summary>
    /// Decrements the old control block when there is one, then installs _Rx and _Px.
    /// </summary>
    internal static void Reset(std.alm* self, titancpp.TitanNervTaskCallback* _Px, std._Ref_count_base* _Rx)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
        *(int*)((IntPtr)self + 4) = (int)_Rx;
        *(int*)self = (int)_Px;
    }
    internal static std.alm* Forward(std.alm* _Arg)
    {
        return _Arg;
    }
    internal static std.adg* Forward(std.adg* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Decrements a nonzero old control word before it is replaced, then writes the new pair.
    /// </summary>
    internal static void Reset(std.alk* self, titancpp.NervResponseImpl* _Px, std._Ref_count_base* _Rx)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
        *(int*)((IntPtr)self + 4) = (int)_Rx;
        *(int*)self = (int)_Px;
    }
    internal static std.alk* Forward(std.alk* _Arg)
    {
        return _Arg;
    }
    internal static void ConstructFromWeak(std.adp* self, std.adp* _Other, [MarshalAs(UnmanagedType.U1)] bool _Throw)
    {
        // self is not zeroed before LockWeak.
        LockWeak(self, *(int*)_Other, *(int*)((IntPtr)_Other + 4), _Throw);
    }
    internal static void ConstructFromWeak(std.zu* self, std.zu* _Other, [MarshalAs(UnmanagedType.U1)] bool _Throw)
    {
        // self is not zeroed before LockWeak.
        LockWeak(self, *(int*)_Other, *(int*)((IntPtr)_Other + 4), _Throw);
    }
    internal static std.qk* InitAllocator(std.qk* self, std.qy* source)
    {
        return self;
    }
    internal static std.qo* InitAllocator(std.qo* self, std.qt* _Right)
    {
        return self;
    }
    internal static std.qy* Forward(std.qy* _Arg)
    {
        return _Arg;
    }
    internal static std.mm* Forward(std.mm* _Arg)
    {
        return _Arg;
    }
    internal static zensalio_djinni.TaskInfo** Forward(zensalio_djinni.TaskInfo** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Swaps two response pointer words through one temporary.
    /// </summary>
    internal static void SwapPointers(bp_titancpp.NervResponse** _Left, bp_titancpp.NervResponse** _Right)
    {
        bp_titancpp.NervResponse* pointer = (bp_titancpp.NervResponse*)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)pointer;
    }
    /// <summary>
    /// Swaps two callback pointer words through one temporary.
    /// </summary>
    internal static void SwapPointers(nerv.NervTaskCallback** _Left, nerv.NervTaskCallback** _Right)
    {
        nerv.NervTaskCallback* pointer = (nerv.NervTaskCallback*)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)pointer;
    }
    /// <summary>
    /// Releases a nonzero old control word, then stores the response pair.
    /// </summary>
    internal static void Reset(std.alq* self, titancpp.NervResponseImpl* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
        *(int*)((IntPtr)self + 4) = (int)_Other_rep;
        *(int*)self = (int)_Other_ptr;
    }
    /// <summary>
    /// Uses the same release-then-store order for the callback pair.
    /// </summary>
    internal static void Reset(std.alr* self, titancpp.TitanNervTaskCallback* _Other_ptr, std._Ref_count_base* _Other_rep)
    {
        uint refCount = (uint)(*(int*)((IntPtr)self + 4));
        if (refCount != 0)
        {
            DecrementUseCount(refCount);
        }
        *(int*)((IntPtr)self + 4) = (int)_Other_rep;
        *(int*)self = (int)_Other_ptr;
    }
    /// <summary>
    /// Reads word 0 as it stands. When the adg MoveConstruct filled this holder, that word already
    /// holds P + 4, so the result is the shifted address.
    /// </summary>
    internal static nerv.NervTask* GetPointer(std.ahi* self)
    {
        return (nerv.NervTask*)(*(int*)self);
    }
    internal static std.qb* FindKey(std.mo* self, std.qb* result, int* _Keyval)
    {
        // FindNode fills result in place, and the same pointer is returned.
        FindNode(self, result, _Keyval);
        return result;
    }
    /// <summary>
    /// Delegates to the mt End with self + 4, so the iterator gets the word at self + 4, the same
    /// value the mw End overload copies.
    /// </summary>
    internal static std.qb* End(std.mo* self, std.qb* iterator)
    {
        End((std.mt*)((IntPtr)self + 4), iterator);
        return iterator;
    }
    /// <summary>
    /// Reads word 0 as the task pointer. After the adp MoveConstruct that word already carries the
    /// +4 shift.
    /// </summary>
    internal static nerv.NervTask* GetPointer(std.aji* self)
    {
        return (nerv.NervTask*)(*(int*)self);
    }
    /// <summary>
    /// Copies word 0 of self into the qb iterator and returns the iterator.
    /// </summary>
    internal static std.qb* End(std.mt* self, std.qb* iterator)
    {
        *(int*)iterator = *(int*)self;
        return iterator;
    }
    /// <summary>
    /// Moves an alr pair into an alt holder unchanged and clears the source.
    /// </summary>
    internal static std.alt* MoveConstruct(std.alt* self, std.alr* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    /// <summary>
    /// Moves an alq pair into an ru holder unchanged and clears the source.
    /// </summary>
    internal static std.ru* MoveConstruct(std.ru* self, std.alq* _Right)
    {
        *(int*)self = *(int*)_Right;
        *(int*)((IntPtr)self + 4) = *(int*)((IntPtr)_Right + 4);
        *(int*)_Right = 0;
        *(int*)((IntPtr)_Right + 4) = 0;
        return self;
    }
    internal static int* Forward(int* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Writes the target address as one 32-bit word at self. Nothing is read through target.
    /// </summary>
    internal static std.alz* StorePointer(std.alz* self, int* target)
    {
        *(int*)self = (int)target;
        return self;
    }
    internal static std.dr* InitNodeAllocator(std.dr* self)
    {
        return self;
    }
    internal static std.qt* Forward(std.qt* _Arg)
    {
        return _Arg;
    }
    internal static std.qx* InitAllocator(std.qx* self, std.qy* source)
    {
        return self;
    }
    internal static bp_titancpp.NervResponse** Forward(bp_titancpp.NervResponse** _Arg)
    {
        return _Arg;
    }
    internal static nerv.NervTaskCallback** Forward(nerv.NervTaskCallback** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Performs the same single store as StorePointer: _This_arg's address becomes word 0 of self.
    /// </summary>
    internal static std.alz* BindTarget(std.alz* self, int* _This_arg)
    {
        *(int*)self = (int)_This_arg;
        return self;
    }
    internal static std.piecewise_construct_t* Forward(std.piecewise_construct_t* _Arg)
    {
        return _Arg;
    }
    internal static std.alz* Forward(std.alz* _Arg)
    {
        return _Arg;
    }
}
