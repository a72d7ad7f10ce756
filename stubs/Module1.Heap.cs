// Stand-in for the C runtime heap of the 32-bit process this module ran in. Module1 stores every
// pointer as a 32-bit word, which a 64-bit process's heap cannot promise, so malloc hands out
// blocks from one region mapped below 2 GB and free takes a block back for reuse by the next
// malloc of its size. Both take a lock, as the runtime's heap is safe across threads.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    private const int HeapBase = 0x10000000;
    private const int HeapSize = 0x4000000;
    private static readonly object heapLock = new object();
    private static readonly Dictionary<uint, Stack<int>> freeBlocks = new Dictionary<uint, Stack<int>>();
    private static int heapNext;

    [DllImport("libc", SetLastError = true)]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    internal static void* malloc(uint size)
    {
        // Each block has its rounded size in the word before it.
        size = (size + 7u) & ~7u;
        lock (heapLock)
        {
            if (heapNext == 0)
            {
                // PROT_READ | PROT_WRITE; MAP_PRIVATE | MAP_ANONYMOUS | MAP_FIXED_NOREPLACE.
                IntPtr region = mmap(HeapBase, HeapSize, 3, 0x100022, -1, 0);
                if (region != HeapBase)
                {
                    throw new OutOfMemoryException($"the heap region could not be mapped at 0x{HeapBase:x} (errno {Marshal.GetLastPInvokeError()})");
                }
                heapNext = HeapBase;
            }
            if (freeBlocks.TryGetValue(size, out Stack<int> blocks) && blocks.Count != 0)
            {
                return (void*)blocks.Pop();
            }
            if (heapNext + 8 + (long)size > HeapBase + HeapSize)
            {
                throw new OutOfMemoryException("the heap region is full");
            }
            int block = heapNext + 8;
            *(uint*)(block - 4) = size;
            heapNext = block + (int)size;
            return (void*)block;
        }
    }

    internal static void free(void* block)
    {
        uint size = *(uint*)((IntPtr)block - 4);
        lock (heapLock)
        {
            if (!freeBlocks.TryGetValue(size, out Stack<int> blocks))
            {
                freeBlocks[size] = blocks = new Stack<int>();
            }
            blocks.Push((int)block);
        }
    }
}
