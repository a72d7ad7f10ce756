// The library's one short example: each group of helpers once, on the integer keys given as
// arguments, with memory from the heap stand-in; each line shows what Module1 returned.
using System;
using System.Linq;

static unsafe class Program
{
    /// <summary>
    /// Pointers are kept in int words; no bits are lost because malloc hands out blocks from a
    /// region mapped below 2 GB.
    /// </summary>
    static int Alloc(uint size) => (int)Module1.malloc(size);
    /// <summary>
    /// Builds a control block with obj at +0, use 1 at +4 and weak 1 at +8; obj 0 with size 24
    /// keeps the object inside, from +12.
    /// </summary>
    static int Block(int obj, uint size)
    {
        int block = Alloc(size);
        (*(int*)block, *(int*)(block + 4), *(int*)(block + 8)) = (obj, 1, 1);
        return block;
    }
    static string Counts(int block) => $"use {*(int*)(block + 4)}, weak {*(int*)(block + 8)}";

    // A table of `buckets` buckets laid out by hand: head node, bucket array, a node a key.
    static std.mo* Table(int buckets, int[] keys)
    {
        int* table = (int*)Alloc(32);
        // Nodes take 20 bytes: +0 next, +4 previous, +8 key, +12 a pair. Each bucket takes two
        // words, its low and high node, so 4 buckets need 32 bytes.
        int head = Alloc(20), array = Alloc((uint)buckets * 8), last = head;
        // buckets must be a power of 2 for this mask: 4 gives mask 3.
        uint mask = (uint)buckets - 1;
        (table[1], table[2], table[3], table[4], table[5], table[6], table[7]) =
            (head, keys.Length, array, array + buckets * 8, array + buckets * 8, (int)mask, buckets);
        for (int word = array; word != table[4]; word += 4)
            *(int*)word = head;
        // Sorting by bucket keeps each bucket's nodes together, so FindNode can walk from its low
        // node to its high node.
        foreach (int key in keys.OrderBy(k => Module1.HashKey(k) & mask))
        {
            int node = Alloc(20);
            (*(int*)last, *(int*)(node + 4), *(int*)(node + 8), *(long*)(node + 12)) = (node, last, key, 0);
            std.mw* low = Module1.BucketLow((std.mo*)table, Module1.HashKey(key) & mask);
            // Only a bucket's first node becomes its low node; each node placed becomes its high
            // node.
            if (*(int*)low == head)
                *(int*)low = node;
            *(int*)Module1.BucketHigh((std.mo*)table, Module1.HashKey(key) & mask) = last = node;
        }
        (*(int*)last, *(int*)(head + 4)) = (head, last);
        return (std.mo*)table;
    }

    static void Main(string[] args)
    {
        int[] keys = args.Length > 0 ? args.Select(int.Parse).ToArray() : new[] { 7, 19, 42 };
        // 280 bytes is a NervTaskImpl, whose state word at +276 gets keys[0]; its 12-byte block
        // holds it apart.
        int task = Alloc(280), block = Block(task, 12);
        *(int*)(task + 276) = keys[0];
        // Holds a pair as one long: the task in the low word (+0) and the block in the high word
        // (+4), with the uint cast stopping sign extension. Every other pair starts at 0, empty.
        long owner = (uint)task | (long)block << 32, copy = 0, moved = 0, swapped = 0, view = 0, weak = 0, locked = 0;

        Module1.CopyConstruct((std.me*)&copy, (std.me*)&owner);
        string afterCopy = Counts(block);
        Module1.MoveConstruct((std.alp*)&moved, (std.alp*)&copy);
        Module1.Swap((std.me*)&moved, (std.me*)&swapped);
        bool handedOver = (int)Module1.GetPointer((std.me*)Module1.Forward((std.alp*)&swapped)) == task && moved == 0;
        Module1.Reset((std.alq*)&swapped, null, null);
        Console.WriteLine($"owning pairs: copy {afterCopy}; move leaves the source empty: {!Module1.HasValue((std.alp*)&copy)}; " +
            $"swap hands the task over: {handedOver}; reset {Counts(block)}");

        Module1.CopyConstruct((std.ahi*)&view, (std.adg*)&owner);
        Console.WriteLine($"NervTask part: {(int)Module1.GetPointer((std.ahi*)&view) - task} bytes into the task, {Counts(block)}");
        Console.WriteLine($"task state: {(int)Module1.GetState((titancpp.NervTaskImpl*)task)}");

        Module1.CopyConstruct((std.aln*)&weak, (std.adg*)&owner);
        Module1.ConstructFromWeak((std.adg*)&locked, (std.aln*)&weak, false);
        Console.WriteLine($"weak pair: lock while the owner lives holds the task: {locked == owner}, {Counts(block)}");
        // When the last owner goes, DecrementUseCount frees the task and drops weak from 2 to 1,
        // so the weak pair keeps the block.
        Module1.Release((std.alp*)&locked);
        Module1.Release((std.alp*)&view);
        Module1.Release((std.alp*)&owner);
        owner = 0;
        Module1.ConstructFromWeak((std.zr*)&locked, (std.agn*)&weak, false);
        string message = "";
        try { Module1.ConstructFromWeak((std.adp*)&owner, (std.adp*)&weak, true); }
        catch (InvalidOperationException e) { message = e.Message; }
        // Built before ReleaseWeak, while the weak pair still holds the block.
        string expired = $"{Counts(block)}, lock of it gives an empty pair: {locked == 0}, with _Throw: {message}";
        Module1.ReleaseWeak((std.aln*)&weak);
        // free pushes a block on the stack for its size and malloc pops that stack first, so
        // getting the same address back shows each block was freed.
        Console.WriteLine($"last owner gone: task back to the heap: {Alloc(280) == task}; {expired}; block back after the last weak: {Alloc(12) == block}");

        // 0 at +0 keeps the object inside this 24-byte block; the next line clears the object's
        // weak pair at +4.
        int stored = Block(0, 24), builder = (int)Module1.GetStoredObject((std.aks*)stored);
        *(long*)(builder + 4) = 0;
        Module1.ResetAndEnableShared((std.ako*)&owner, (titancpp.NervRequestBuilderImpl*)builder, (std._Ref_count_base*)stored);
        Console.WriteLine($"builder: its slot at +4 holds its owner: {*(long*)(builder + 4) == owner}, {Counts(stored)}");
        Console.WriteLine($"stored object: {builder - stored} bytes into its block");

        std.mo* source = Table(4, keys), target = Table(2, new[] { keys.Sum() });
        Module1.AssignHashTable(target, source);
        string finds = "";
        // keys.Max() + 1 is not a key, so its find ends at End.
        foreach (int key in keys.Append(keys.Max() + 1))
        {
            int wanted = key, found, inSource, end;
            Module1.FindKey(target, (std.qb*)&found, &wanted);
            Module1.FindKey(source, (std.qb*)&inSource, &wanted);
            finds += found == *(int*)Module1.End(target, (std.qb*)&end) ? $" {key}: End;"
                : $" {key}: node of key {*(int*)Module1.NodeValue((std.qb*)&found)}, not the source's: {found != inSource};";
        }
        Console.WriteLine("hash table copy:" + finds);

        int value = Alloc(12), node = Alloc(12);
        (*(int*)value, *(long*)(value + 4)) = (keys[0], owner);
        Module1.ConstructNode(Module1.InitAllocator((std.qt*)null, (std.qy*)null), (std.mn*)node, (std.mn*)value);
        Console.WriteLine($"node value: key {*(int*)node}, builder's {Counts(stored)}");

        // IsEmpty reads only the length word at +16; a negative key's minus sign counts toward it.
        int text = Alloc(24), empty = Alloc(24);
        (*(int*)(text + 16), *(int*)(empty + 16)) = (keys[0].ToString().Length, 0);
        Console.WriteLine($"IsEmpty: \"\" {Module1.IsEmpty((std.de*)empty)}, \"{keys[0]}\" {Module1.IsEmpty((std.de*)text)}");

        // Word +0 points to the elements, 4 bytes each.
        int array = Alloc(12);
        *(int*)array = Alloc((uint)keys.Length * 4);
        for (int i = 0; i < keys.Length; i++)
            *(int*)(*(int*)array + i * 4) = keys[i];
        Console.WriteLine("ElementAt: " + string.Join(" ", keys.Select((_, i) => *(int*)Module1.ElementAt((std.qg*)array, (uint)i))));

        int reference = 0, bound = 0, key0 = Alloc(4);
        *(int*)key0 = keys[0];
        Module1.StorePointer((std.alz*)&reference, Module1.Forward((int*)key0));
        Module1.BindTarget((std.alz*)&bound, (int*)key0);
        Console.WriteLine($"key reference: {*(int*)reference}, bound {*(int*)bound}");
    }
}
