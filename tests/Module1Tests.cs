/*
 * Drives Module1 on memory laid out by hand in its heap: control blocks, pairs packed into longs,
 * hash tables, texts and arrays of raw words. Each test builds its input with the helpers, calls
 * one group of Module1 methods, and asserts on the words and counts they leave, using the layouts
 * given in NativeTypes.
 */
using System;
using System.Linq;
using Xunit;

// One class, so its tests run one after another and a block given back to the heap stand-in is
// the next one that a malloc of its size returns.
public unsafe class Module1Tests
{
    static int Alloc(uint size) => (int)Module1.malloc(size);
    // A control block with use 1 and weak 1; obj 0 means the object lies in the block.
    static int Block(int obj, uint size = 12)
    {
        int block = Alloc(size);
        *(int*)block = obj;
        *(int*)(block + 4) = 1;
        *(int*)(block + 8) = 1;
        return block;
    }
    static int Use(int block) => *(int*)(block + 4);
    static int Weak(int block) => *(int*)(block + 8);
    /// <summary>
    /// Packs a pair with obj in the low word (+0) and block in the high word (+4). The uint cast
    /// keeps obj from sign-extending, so Pair(16, 32) is 32 &lt;&lt; 32 | 16.
    /// </summary>
    static long Pair(int obj, int block) => (uint)obj | (long)block << 32;

    [Fact]
    public void OwningPairsCopyMoveSwapReset()
    {
        int obj = Alloc(280), block = Block(obj);
        long a = Pair(obj, block), b = 0, c = 0, d = 0;
        Module1.CopyConstruct((std.me*)&b, (std.me*)&a);
        // Copy is expected to share the pair and raise use from 1 to 2.
        Assert.Equal((a, 2), (b, Use(block)));
        Module1.MoveConstruct((std.alp*)&c, (std.alp*)&b);
        // Move is expected to hand the reference over, leaving the source 0 and use at 2.
        Assert.Equal((a, 0L), (c, b));
        Module1.Swap((std.me*)&c, (std.me*)&d);
        Assert.Equal((0L, a), (c, d));
        Assert.True(Module1.HasValue((std.alp*)&d) && !Module1.HasValue((std.alp*)&c));
        // Counts from here: c's copy makes 3, resetting d drops it to 2, and releasing c drops it
        // to 1.
        Module1.CopyConstruct((std.lg*)&c, (std.adh*)&d);
        Module1.Reset((std.alq*)&d, null, null);
        Assert.Equal((0L, 2), (d, Use(block)));
        Module1.Release((std.alp*)&c);
        Assert.Equal(1, Use(block));
        Assert.Equal(obj, (int)Module1.GetPointer((std.me*)&a));
        int x = 1, y = 2;
        Module1.SwapPointers((nerv.NervTaskCallback**)&x, (nerv.NervTaskCallback**)&y);
        Assert.Equal((2, 1), (x, y));
    }

    [Fact]
    public void TaskSeenAsItsNervTaskPart()
    {
        int task = Alloc(280), block = Block(task);
        long owner = Pair(task, block), view = 0, same = 0, moved = 0, empty = 0, fromEmpty = -1;
        Module1.CopyConstruct((std.ahi*)&view, (std.adg*)&owner);
        // The view points at the NervTask part, 4 bytes into the task, and holds its own
        // reference.
        Assert.Equal((task + 4, 2), ((int)Module1.GetPointer((std.ahi*)&view), Use(block)));
        Module1.CopyConstruct((std.lh*)&same, (std.adg*)&owner);
        Assert.Equal((owner, 3), (same, Use(block)));
        Module1.MoveConstruct((std.aji*)&moved, (std.adp*)&owner);
        // Moving keeps the reference count, so use stays 3 while owner is emptied.
        Assert.Equal((Pair(task + 4, block), 0L), (moved, owner));
        // fromEmpty starts at -1, so the assert shows that 0 was written rather than left in
        // place.
        Module1.MoveConstruct((std.ahi*)&fromEmpty, (std.adg*)&empty);
        Module1.CopyConstruct((std.ahi*)&same, (std.adg*)&empty);
        Assert.Equal((0L, 0L), (fromEmpty, same));
    }

    [Fact]
    public void LastOwnerFreesObjectThenLastWeakFreesBlock()
    {
        int obj = Alloc(280), block = Block(obj);
        long owner = Pair(obj, block), weak = 0;
        // The weak pair raises weak from 1 to 2, since the owners share the first weak reference.
        Module1.CopyConstruct((std.aln*)&weak, (std.adg*)&owner);
        Module1.Release((std.alp*)&owner);
        // In DecrementUseCount, use going from 1 to 0 frees the object held apart, and weak going
        // from 2 to 1 keeps the block.
        Assert.Equal((0, 1), (Use(block), Weak(block)));
        Assert.Equal(obj, Alloc(280));
        Module1.ReleaseWeak((std.aln*)&weak);
        Assert.Equal(block, Alloc(12));

        // With 0 at +0 there is no object apart to free, so weak going from 1 to 0 frees the
        // 24-byte block itself.
        int stored = Block(0, 24);
        owner = Pair(stored + 12, stored);
        Module1.Reset((std.alk*)&owner, null, null);
        Assert.Equal(stored, Alloc(24));
    }

    /// <summary>
    /// Locking an expired weak pair must leave pair at 0; with _Throw true, the throw comes before
    /// the assert.
    /// </summary>
    static void Lock(long weak, bool _Throw)
    {
        long pair = 0;
        Module1.ConstructFromWeak((std.adp*)&pair, (std.adp*)&weak, _Throw);
        Assert.Equal(0L, pair);
    }

    [Fact]
    public void WeakPairsLockLiveAndExpired()
    {
        int obj = Alloc(280), block = Block(obj);
        long owner = Pair(obj, block), weak = 0, weak2 = 0, locked = 0;
        Module1.CopyConstruct((std.aln*)&weak, (std.adg*)&owner);
        Module1.WeaklyConstruct((std.adp*)&weak2, (std.adp*)&weak);
        // Weak count 3: one shared by the owners, plus one each for weak and weak2.
        Assert.Equal((owner, 3), (weak2, Weak(block)));
        Module1.ConstructFromWeak((std.ako*)&locked, (std.akr*)&weak2, true);
        Assert.Equal((owner, 2), (locked, Use(block)));
        Module1.Release((std.alp*)&locked);
        // Use goes 2, 1, 0; at 0 the object is freed and weak drops from 3 to 2.
        Module1.Release((std.alp*)&owner);
        long expired = weak;
        Lock(expired, false);
        Assert.Equal("bad_weak_ptr", Assert.Throws<InvalidOperationException>(() => Lock(expired, true)).Message);
        Module1.ReleaseWeak((std.akr*)&weak2);
        Assert.Equal(1, Weak(block));
    }

    [Fact]
    public void ObjectLearnsItsOwner()
    {
        // The builder lies 12 bytes into the block; the next line clears its weak pair at +4.
        int block = Block(0, 24), builder = (int)Module1.GetStoredObject((std.aks*)block);
        *(long*)(builder + 4) = 0;
        long owner = 0, none = 0;
        Module1.ResetAndEnableShared((std.ako*)&owner, (titancpp.NervRequestBuilderImpl*)builder, (std._Ref_count_base*)block);
        // The builder's slot at +4 is expected to hold its owner pair, which adds one weak
        // reference, making 2.
        Assert.Equal((Pair(builder, block), owner, 2), (owner, *(long*)(builder + 4), Weak(block)));
        Module1.ResetAndEnableShared((std.ako*)&none, null, null);
        Module1.EnableShared(null, (std._Ref_count_base*)block, null);
        // A null object gets no owner and adds no weak reference.
        Assert.Equal((0L, 2), (none, Weak(block)));
        Module1.SetWeakThis((titancpp.NervRequestBuilderImpl*)builder, (std.akp*)(builder + 4), (std._Ref_count_base*)block);
        // Expected to leave the slot and the weak count as they were.
        Assert.Equal((owner, 2), (*(long*)(builder + 4), Weak(block)));
    }

    [Fact]
    public void StoredObjectLies12BytesIn()
    {
        int block = Alloc(24);
        Assert.Equal(block + 12, (int)Module1.GetStoredObject((std.akt*)block));
        Assert.Equal(block + 12, (int)Module1.GetStoredObject((std.alx*)block));
        Module1.DestroyStoredObject((std.aly*)block);
        // The stored object's address stays at block + 12 after DestroyStoredObject.
        Assert.Equal(block + 12, (int)Module1.GetStoredObject((std.aly*)block));
    }

    // A table laid out by hand: a bucket array of `buckets` (a power of 2), a node a key with no
    // pair, the nodes of a bucket standing together in the list.
    static std.mo* Table(int buckets, params int[] keys)
    {
        int* table = (int*)Alloc(32);
        int head = Alloc(20), array = Alloc((uint)buckets * 8), last = head;
        uint mask = (uint)buckets - 1;
        *(float*)table = 1f;
        table[1] = head;
        table[2] = keys.Length;
        table[3] = array;
        // First, last and end all sit at the array's end, since every bucket word is in use.
        table[4] = table[5] = array + buckets * 8;
        table[6] = (int)mask;
        table[7] = buckets;
        for (int word = array; word != table[4]; word += 4)
            *(int*)word = head;
        foreach (int key in keys.OrderBy(k => Module1.HashKey(k) & mask))
        {
            int node = Alloc(20);
            *(int*)last = node;
            *(int*)(node + 4) = last;
            *(int*)(node + 8) = key;
            *(long*)(node + 12) = 0;
            uint bucket = Module1.HashKey(key) & mask;
            // The first node of a bucket becomes its low node; every node placed becomes its high
            // node.
            if (*(int*)Module1.BucketLow((std.mo*)table, bucket) == head)
                *(int*)Module1.BucketLow((std.mo*)table, bucket) = node;
            *(int*)Module1.BucketHigh((std.mo*)table, bucket) = last = node;
        }
        *(int*)last = head;
        *(int*)(head + 4) = last;
        return (std.mo*)table;
    }
    static int Find(std.mo* table, int key)
    {
        int node;
        Module1.FindKey(table, (std.qb*)&node, &key);
        return node;
    }
    static int End(std.mo* table)
    {
        int end;
        // End writes an iterator into end and returns its address.
        return *(int*)Module1.End(table, (std.mw*)&end);
    }

    [Fact]
    public void HashTableFindAndAssign()
    {
        // 5 keys in 4 buckets means at least one bucket holds two, so some find walks past a low
        // node.
        int[] keys = { 7, 19, 42, 5, 1000 };
        std.mo* source = Table(4, keys), copy = Table(2, 99, 100);
        foreach (int key in keys)
        {
            int it, wanted = key;
            Module1.FindKey((std.mg*)source, (std.rb*)&it, &wanted);
            Assert.Equal(key, *(int*)Module1.NodeValue((std.mw*)&it));
        }
        Assert.Equal(End(source), Find(source, 8));
        // 99's node gets a pair whose block has use 2, so dropping that node during assignment
        // shows as use 1.
        int node = Find(copy, 99), block = Block(0);
        *(long*)(node + 12) = Pair(0, block);
        *(int*)(block + 4) = 2;

        Module1.AssignHashTable(copy, source);
        Assert.Equal(1, Use(block));
        // 4 buckets of 8 bytes each: the 2-bucket array of copy was replaced.
        Assert.Equal(32, *(int*)((int)copy + 16) - *(int*)((int)copy + 12));
        foreach (int key in keys)
        {
            node = Find(copy, key);
            Assert.Equal(key, *(int*)(node + 8));
            Assert.NotEqual(Find(source, key), node);
        }
        // 99 is gone, and the count word at +8 is the source's 5.
        Assert.Equal((End(copy), 5), (Find(copy, 99), *(int*)((int)copy + 8)));
        int end;
        Assert.Equal(End(copy), *(int*)Module1.End((std.mo*)copy, (std.qb*)&end));

        int first = Find(source, 7);
        // Self-assignment is expected to keep the nodes, so 7 is found at the same node.
        Module1.AssignHashTable(source, source);
        Assert.Equal(first, Find(source, 7));
    }

    static void ConstructFrom(int node, int value) =>
        Module1.ConstructNode((std.qy*)null, (std.mn*)node, (std.mn*)value);

    [Fact]
    public void ConstructNodeCopiesValueOrGivesNodeBack()
    {
        int obj = Alloc(280), block = Block(obj), value = Alloc(12), node = Alloc(12);
        (*(int*)value, *(long*)(value + 4)) = (42, Pair(obj, block));
        Module1.ConstructNode((std.qt*)null, (std.mn*)node, (std.mn*)value);
        // The key and the pair are copied, and use goes from 1 to 2.
        Assert.Equal((42, Pair(obj, block), 2), (*(int*)node, *(long*)(node + 4), Use(block)));

        int failed = Alloc(12);
        // The value address is 0, so reading it throws NullReferenceException; the next assert
        // expects the node back on the heap.
        Assert.Throws<NullReferenceException>(() => ConstructFrom(failed, 0));
        Assert.Equal(failed, Alloc(12));
    }

    [Fact]
    public void GetStateReadsOffset276()
    {
        int task = Alloc(280);
        *(int*)(task + 276) = 3;
        Assert.Equal(3, (int)Module1.GetState((titancpp.NervTaskImpl*)task));
    }

    [Fact]
    public void IsEmptyReadsLengthWord()
    {
        int text = Alloc(24);
        *(int*)(text + 16) = 0;
        Assert.True(Module1.IsEmpty((std.de*)text));
        *(int*)(text + 16) = 5;
        Assert.False(Module1.IsEmpty((std.de*)text));
    }

    [Fact]
    public void ElementAtIsFourBytesAnElement()
    {
        int array = Alloc(12);
        *(int*)array = Alloc(16);
        // Element 3 lies 3 * 4 = 12 bytes in.
        Assert.Equal(*(int*)array + 12, (int)Module1.ElementAt((std.qg*)array, 3));
    }

    [Fact]
    public void StoredKeyAddressReadsKeyBack()
    {
        int key = Alloc(4), reference = 0;
        *(int*)key = 42;
        Module1.StorePointer((std.alz*)&reference, (int*)key);
        Assert.Equal(42, *(int*)reference);
        Module1.BindTarget((std.alz*)&reference, null);
        Assert.Equal(0, reference);
    }
}
