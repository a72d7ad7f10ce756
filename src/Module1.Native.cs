using System;
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe partial class Module1
{
    // Count blocks, weak pairs, the table's find and copy-assign, and value copy. A control block
    // holds at +0 an object kept apart from it (0 when the object is stored in the block), at +4
    // the use count and at +8 the weak count; the owners together hold one weak reference.
    internal static void DecrementUseCount(uint block)
    {
        if (Interlocked.Decrement(ref *(int*)((int)block + 4)) == 0)
        {
            int pointer = *(int*)(int)block;
            if (pointer != 0)
            {
                free((void*)pointer);
            }
            if (Interlocked.Decrement(ref *(int*)((int)block + 8)) == 0)
            {
                free((void*)(int)block);
            }
        }
    }
    internal static void ReleaseWeak(std.akq* self)
    {
        int refCount = *(int*)((IntPtr)self + 4);
        if (refCount != 0 && Interlocked.Decrement(ref *(int*)(refCount + 8)) == 0)
        {
            free((void*)refCount);
        }
    }
    internal static void ReleaseWeak(std.adp* self)
    {
        ReleaseWeak((std.akq*)self);
    }
    /// <summary>
    /// Copy: the other block's use count goes up, then self's old block is released and self
    /// takes the other's two words.
    /// </summary>
    internal static void CopyConstructFrom(std.mq* self, std.mq* _Other)
    {
        int refCount = *(int*)((IntPtr)_Other + 4);
        if (refCount != 0)
        {
            Interlocked.Increment(ref *(int*)(refCount + 4));
        }
        Reset(self, (bp_titancpp.NervCallback*)(*(int*)_Other), (std._Ref_count_base*)refCount);
    }
    internal static void CopyConstructFrom(std.ln* self, std.adq* _Other)
    {
        CopyConstructFrom((std.mq*)self, (std.mq*)_Other);
    }
    internal static void CopyConstructFrom(std.adq* self, std.adq* _Other)
    {
        CopyConstructFrom((std.mq*)self, (std.mq*)_Other);
    }
    internal static void CopyConstructFrom(std.aji* self, std.aji* _Other)
    {
        CopyConstructFrom((std.mq*)self, (std.mq*)_Other);
    }
    internal static void CopyConstructFrom(std.als* self, std.als* _Other)
    {
        CopyConstructFrom((std.mq*)self, (std.mq*)_Other);
    }
    internal static void CopyConstructFrom(std.lm* self, std.adp* _Other)
    {
        CopyConstructFrom((std.mq*)self, (std.mq*)_Other);
    }
    internal static void CopyConstructFrom(std.aji* self, std.adp* _Other)
    {
        // The copy then points at the nerv.NervTask part, 4 bytes in; null stays null.
        CopyConstructFrom((std.mq*)self, (std.mq*)_Other);
        if (*(int*)self != 0)
        {
            *(int*)self += 4;
        }
    }
    /// <summary>
    /// Weak store: the new block's weak count goes up, self's old block lets go as in ReleaseWeak.
    /// </summary>
    internal static void ResetWeak(std.adp* self, int _Ptr, int _Rep)
    {
        if (_Rep != 0)
        {
            Interlocked.Increment(ref *(int*)(_Rep + 8));
        }
        ReleaseWeak(self);
        *(int*)((IntPtr)self + 4) = _Rep;
        *(int*)self = _Ptr;
    }
    internal static void ResetWeak(std.akq* self, titancpp.NervRequestBuilderImpl* _Ptr, std._Ref_count_base* _Rep)
    {
        ResetWeak((std.adp*)self, (int)_Ptr, (int)_Rep);
    }
    /// <summary>
    /// Lock: while the use count is not 0 it goes up and self takes the pair. An expired block
    /// leaves self as it was, and throws bad_weak_ptr when _Throw is true.
    /// </summary>
    internal static void LockWeak(std.akq* self, int _Ptr, int _Rep, [MarshalAs(UnmanagedType.U1)] bool _Throw)
    {
        int count = _Rep != 0 ? *(int*)(_Rep + 4) : 0;
        while (count != 0)
        {
            int seen = Interlocked.CompareExchange(ref *(int*)(_Rep + 4), count + 1, count);
            if (seen == count)
            {
                Reset(self, (titancpp.NervRequestBuilderImpl*)_Ptr, (std._Ref_count_base*)_Rep);
                return;
            }
            count = seen;
        }
        if (_Throw)
        {
            throw new InvalidOperationException("bad_weak_ptr");
        }
    }
    internal static void LockWeak(std.adp* self, int _Ptr, int _Rep, [MarshalAs(UnmanagedType.U1)] bool _Throw)
    {
        LockWeak((std.akq*)self, _Ptr, _Rep, _Throw);
    }
    internal static void LockWeak(std.zu* self, int _Ptr, int _Rep, [MarshalAs(UnmanagedType.U1)] bool _Throw)
    {
        LockWeak((std.akq*)self, _Ptr, _Rep, _Throw);
    }
    /// <summary>
    /// std::hash of an int: FNV-1a over its 4 bytes, low byte first.
    /// </summary>
    internal static uint HashKey(int key)
    {
        uint hash = 2166136261u;
        for (int shift = 0; shift < 32; shift += 8)
        {
            hash = unchecked((hash ^ (uint)((key >> shift) & 0xFF)) * 16777619u);
        }
        return hash;
    }
    /// <summary>
    /// Walks the key's bucket from its low node to its high node. result gets the node holding
    /// the key, else the head (the end).
    /// </summary>
    internal static void FindNode(std.mo* self, std.qb* result, int* _Keyval)
    {
        uint bucket = HashKey(*_Keyval) & (uint)(*(int*)((IntPtr)self + 24));
        int head = *(int*)((IntPtr)self + 4);
        int high = *(int*)BucketHigh(self, bucket);
        *(int*)result = *(int*)BucketLow(self, bucket);
        while (*(int*)result != head)
        {
            if (*(int*)NodeValue(result) == *_Keyval)
            {
                return;
            }
            if (*(int*)result == high)
            {
                break;
            }
            *(int*)result = *(int*)(*(int*)result);
        }
        *(int*)result = head;
    }
    internal static void FindNode(std.mm* self, std.qb* result, int* _Keyval)
    {
        FindNode((std.mo*)self, result, _Keyval);
    }
    /// <summary>
    /// Copy-assign: self's nodes go, then right's are copied in list order into new nodes, each
    /// placed in its bucket of self's own bucket array.
    /// </summary>
    internal static void CopyAssign(std.mo* self, std.mo* _Right)
    {
        int head = *(int*)((IntPtr)self + 4);
        for (int node = *(int*)head; node != head;)
        {
            int next = *(int*)node;
            Release((std.alk*)(node + 12));
            free((void*)node);
            node = next;
        }
        *(int*)head = head;
        *(int*)(head + 4) = head;
        int size = *(int*)((IntPtr)_Right + 16) - *(int*)((IntPtr)_Right + 12);
        if (*(int*)((IntPtr)self + 16) - *(int*)((IntPtr)self + 12) != size)
        {
            if (*(int*)((IntPtr)self + 12) != 0)
            {
                free((void*)(*(int*)((IntPtr)self + 12)));
            }
            int array = (int)malloc((uint)size);
            *(int*)((IntPtr)self + 12) = array;
            *(int*)((IntPtr)self + 16) = array + size;
            *(int*)((IntPtr)self + 20) = array + size;
        }
        for (int word = *(int*)((IntPtr)self + 12); word != *(int*)((IntPtr)self + 16); word += 4)
        {
            *(int*)word = head;
        }
        *(float*)self = *(float*)_Right;
        *(int*)((IntPtr)self + 8) = *(int*)((IntPtr)_Right + 8);
        *(int*)((IntPtr)self + 24) = *(int*)((IntPtr)_Right + 24);
        *(int*)((IntPtr)self + 28) = *(int*)((IntPtr)_Right + 28);
        int rightHead = *(int*)((IntPtr)_Right + 4);
        for (int node = *(int*)rightHead; node != rightHead; node = *(int*)node)
        {
            int copy = (int)malloc(20);
            CopyValue((std.mn*)(copy + 8), (std.mn*)(node + 8));
            *(int*)copy = head;
            *(int*)(copy + 4) = *(int*)(head + 4);
            *(int*)(*(int*)(head + 4)) = copy;
            *(int*)(head + 4) = copy;
            uint bucket = HashKey(*(int*)(copy + 8)) & (uint)(*(int*)((IntPtr)self + 24));
            if (*(int*)BucketLow(self, bucket) == head)
            {
                *(int*)BucketLow(self, bucket) = copy;
            }
            *(int*)BucketHigh(self, bucket) = copy;
        }
    }
    internal static void CopyValue(std.mn* self, std.mn* _Other)
    {
        // The key, then the pair as a copy (its use count goes up).
        *(int*)self = *(int*)_Other;
        CopyConstruct((std.me*)((IntPtr)self + 4), (std.me*)((IntPtr)_Other + 4));
    }
    internal static void delete(void* _Ptr, void* _Place)
    {
        free(_Ptr);
    }
}
