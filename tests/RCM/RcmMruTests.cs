/*
 * Checks that an RcmMru's Base64 form rebuilds the same keys in order, and that decoding refuses
 * an encoded list holding a Version.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Beldavia.RCM.Client;
using Xunit;

namespace Beldavia.Tests.RCM
{
    public class RcmMruTests
    {
        [Fact]
        public void KeysSurviveTheEncodedFormNewestLastCappedAtLength()
        {
            RcmMru mru = new RcmMru();
            foreach (long key in new long[] { 1, 2, 3, 4, 5, 3 })
                mru.Enqueue(key);

            // Enqueueing 1, 2, 3, 4, 5, 3 is expected to leave 2, 4, 5, 3: the repeated 3 moves to
            // the newest end, and with four kept, 1 (the oldest) is dropped.
            RcmMru restored = new RcmMru(mru.Base64Mru());

            Assert.Equal(4, restored.Count);
            Assert.Equal(2L, restored.Deque());
            Assert.Equal(4L, restored.Deque());
            Assert.Equal(5L, restored.Deque());
            Assert.Equal(3L, restored.Deque());
        }

        [Fact]
        public void EncodedListWithAForeignTypeIsRefused()
        {
            MemoryStream stream = new MemoryStream();
            // A BinaryFormatter-encoded ArrayList whose item is a Version, not a key, must make
            // the decoding constructor throw SerializationException.
            new BinaryFormatter().Serialize(stream, new ArrayList { new Version(1, 0) });

            Assert.Throws<SerializationException>(() => new RcmMru(Convert.ToBase64String(stream.ToArray())));
        }
    }
}
