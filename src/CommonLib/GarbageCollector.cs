using System;

namespace CommonLib
{
    public class GarbageCollector
    {
        // Collection Durée des objets
        public static void Collect()
        {
            // Forces a full blocking collection, which pauses the calling thread.
            GC.Collect();
        }
    }
}
