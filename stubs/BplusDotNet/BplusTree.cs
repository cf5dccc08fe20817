// Stand-in for BplusDotNet.BplusTree, an outside B+ tree library (string keys to string values kept
// in a tree file and a block file) that no package registry serves. Written from the calls that
// WelnoLio.CoreBT makes, with only those members. The keys are held in memory in the order of the
// locale given to Initialize; Commit appends the changes since the last commit to the two files or
// streams (values to the block file, key records to the tree file), and ReOpen replays them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace BplusDotNet
{
    /// <summary>
    /// Keeps every key and value in memory and writes changes as an append-only log. Commit writes
    /// one record for each key changed since the last commit, so a key set and then removed before
    /// a commit leaves only its removal. The node size and buffer size given to Initialize are
    /// written to the header, but Load reads past them unused, and the footprint limit changes
    /// nothing in this stub. A key longer than KeyLength is refused only through the indexer;
    /// replayed keys are not checked.
    /// </summary>
    public class BplusTree
    {
        const int Magic = 0x31545042; // "BPT1"
        const byte OpSet = 1, OpRemove = 2;

        readonly Stream treeStream, blockStream;
        readonly bool ownsStreams, readOnly;
        int keyLength;
        IComparer<string> order;
        readonly List<string> keys = new List<string>();
        readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.Ordinal);
        readonly HashSet<string> changed = new HashSet<string>(StringComparer.Ordinal);
        int footPrintLimit = 100;

        BplusTree(Stream tree, Stream block, bool owns, bool isReadOnly)
        {
            treeStream = tree;
            blockStream = block;
            ownsStreams = owns;
            readOnly = isReadOnly;
        }

        public static BplusTree Initialize(string treefileName, string blockfileName, int KeyLength, int CultureId, int nodesize, int buffersize)
        {
            return Initialize(new FileStream(treefileName, FileMode.Create, FileAccess.ReadWrite),
                new FileStream(blockfileName, FileMode.Create, FileAccess.ReadWrite), KeyLength, CultureId, nodesize, buffersize, true);
        }

        public static BplusTree Initialize(Stream treefile, Stream blockfile, int KeyLength, int CultureId, int nodesize, int buffersize)
        {
            return Initialize(treefile, blockfile, KeyLength, CultureId, nodesize, buffersize, false);
        }

        static BplusTree Initialize(Stream treefile, Stream blockfile, int keyLength, int cultureId, int nodesize, int buffersize, bool owns)
        {
            treefile.SetLength(0);
            blockfile.SetLength(0);
            using (var w = new BinaryWriter(treefile, Encoding.UTF8, true))
            {
                w.Write(Magic);
                w.Write(keyLength);
                w.Write(cultureId);
                w.Write(nodesize);
                w.Write(buffersize);
            }
            treefile.Flush();
            var t = new BplusTree(treefile, blockfile, owns, false);
            t.SetHeader(keyLength, cultureId);
            return t;
        }

        public static BplusTree ReOpen(string treefileName, string blockfileName)
        {
            return Load(new FileStream(treefileName, FileMode.Open, FileAccess.ReadWrite),
                new FileStream(blockfileName, FileMode.Open, FileAccess.ReadWrite), true, false);
        }

        public static BplusTree ReOpen(Stream treefile, Stream blockfile)
        {
            return Load(treefile, blockfile, false, false);
        }

        public static BplusTree ReadOnly(string treefileName, string blockfileName)
        {
            return Load(new FileStream(treefileName, FileMode.Open, FileAccess.Read, FileShare.Read),
                new FileStream(blockfileName, FileMode.Open, FileAccess.Read, FileShare.Read), true, true);
        }

        static BplusTree Load(Stream treefile, Stream blockfile, bool owns, bool isReadOnly)
        {
            var t = new BplusTree(treefile, blockfile, owns, isReadOnly);
            treefile.Position = 0;
            var r = new BinaryReader(treefile, Encoding.UTF8, true);
            var b = new BinaryReader(blockfile, Encoding.UTF8, true);
            if (r.ReadInt32() != Magic)
                throw new InvalidDataException("not a tree file");
            int keyLength = r.ReadInt32(), cultureId = r.ReadInt32();
            r.ReadInt32(); // node size
            r.ReadInt32(); // buffer size
            t.SetHeader(keyLength, cultureId);
            while (treefile.Position < treefile.Length)
            {
                byte op = r.ReadByte();
                string key = r.ReadString();
                if (op == OpSet)
                {
                    blockfile.Position = r.ReadInt64();
                    t.Set(key, Encoding.UTF8.GetString(b.ReadBytes(r.ReadInt32())));
                }
                else
                    t.Remove(key);
            }
            t.changed.Clear();
            return t;
        }

        void SetHeader(int length, int cultureId)
        {
            keyLength = length;
            CompareInfo info = CultureInfo.GetCultureInfo(cultureId).CompareInfo;
            // Keys equal to the culture but not by their characters stay apart.
            order = Comparer<string>.Create((x, y) =>
            {
                int c = info.Compare(x, y);
                return c != 0 ? c : string.CompareOrdinal(x, y);
            });
        }

        public string this[string key]
        {
            get
            {
                string value;
                if (!values.TryGetValue(key, out value))
                    throw new KeyNotFoundException("key not found: " + key);
                return value;
            }
            set
            {
                if (readOnly)
                    throw new InvalidOperationException("tree is read only");
                if (key.Length > keyLength)
                    throw new ArgumentException("key longer than " + keyLength + ": " + key);
                Set(key, value);
            }
        }

        void Set(string key, string value)
        {
            if (!values.ContainsKey(key))
                keys.Insert(~keys.BinarySearch(key, order), key);
            values[key] = value;
            changed.Add(key);
        }

        void Remove(string key)
        {
            if (values.Remove(key))
                keys.RemoveAt(keys.BinarySearch(key, order));
            changed.Add(key);
        }

        public bool ContainsKey(string key)
        {
            return values.ContainsKey(key);
        }

        /// <summary>The first key after afterThisKey in the tree's order, whether or not that key
        /// is in the tree; null past the last key.</summary>
        public string NextKey(string afterThisKey)
        {
            int i = keys.BinarySearch(afterThisKey, order);
            i = i >= 0 ? i + 1 : ~i;
            return i < keys.Count ? keys[i] : null;
        }

        public void RemoveKey(string key)
        {
            if (readOnly)
                throw new InvalidOperationException("tree is read only");
            if (!values.ContainsKey(key))
                throw new KeyNotFoundException("key not found: " + key);
            Remove(key);
        }

        public void Commit()
        {
            if (changed.Count == 0)
                return;
            if (readOnly)
                throw new InvalidOperationException("tree is read only");
            treeStream.Seek(0, SeekOrigin.End);
            blockStream.Seek(0, SeekOrigin.End);
            using (var w = new BinaryWriter(treeStream, Encoding.UTF8, true))
            {
                foreach (string key in changed)
                {
                    string value;
                    if (values.TryGetValue(key, out value))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(value);
                        w.Write(OpSet);
                        w.Write(key);
                        w.Write(blockStream.Position);
                        w.Write(bytes.Length);
                        blockStream.Write(bytes, 0, bytes.Length);
                    }
                    else
                    {
                        w.Write(OpRemove);
                        w.Write(key);
                    }
                }
            }
            blockStream.Flush();
            treeStream.Flush();
            changed.Clear();
        }

        /// <summary>Closes the files; changes not committed are lost. Streams handed in by the
        /// caller stay open, so that they can be reopened.</summary>
        public void Shutdown()
        {
            if (ownsStreams)
            {
                treeStream.Dispose();
                blockStream.Dispose();
            }
            else
            {
                treeStream.Flush();
                blockStream.Flush();
            }
        }

        /// <summary>Every key and value is held in memory here, so the limit is only kept.</summary>
        public void SetFootPrintLimit(int limit)
        {
            footPrintLimit = limit;
        }
    }
}
