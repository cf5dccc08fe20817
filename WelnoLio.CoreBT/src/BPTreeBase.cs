/*
 * Static helpers over a BplusDotNet tree: they create or reopen the on-disk tree and block file
 * pair, store strings or JSON-serialized objects by key, scan keys by prefix, and close or delete
 * the files. Every path gets its file names from GetBPFileNames, so opening, reopening and
 * deleting all use "D_<appName>-T.dat" and "D_<appName>-B.dat". Put and PutObject commit after
 * each write. The prefix scans step through NextKey from a start key and stop at the first key
 * without the prefix, so they depend on keys being returned in sorted order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using BplusDotNet;
using Newtonsoft.Json;

namespace WelnoLio.CoreBT
{
    public class BPTreeBase
    {
        /// <summary>
        /// Passed to BplusTree.Initialize, together with nodesize and buffersize, only when getTree
        /// builds a new tree; the ReOpen and ReadOnly paths take no such values.
        /// </summary>
        public static int keylength = 20;
        public static int nodesize = 6;
        public static int buffersize = 100;

        /// <summary>
        /// If both files exist, reopens the tree and sets isCreated to false. Otherwise getTree,
        /// called with no tree, deletes whichever single file is present and initializes an empty
        /// pair; the new tree gets a footprint limit of 16, and isCreated is set to true.
        /// </summary>
        public static BplusDotNet.BplusTree openBPTree(string dbDir, string appName, ref bool isCreated)
        {
            string treeFileName = "";
            string blockFileName = "";
            GetBPFileNames(dbDir, appName, ref treeFileName, ref blockFileName);

            BplusDotNet.BplusTree bpt = null;
            if (File.Exists(treeFileName) && File.Exists(blockFileName))
            {
                bpt = BplusTree.ReOpen(treeFileName, blockFileName);
                isCreated = false;
            }
            else
            {
                Stream treeStream = null;
                Stream blockStream = null;
                bpt = BPTreeBase.getTree(null, dbDir, appName, ref treeStream, ref blockStream);
                if (bpt != null)
                    bpt.SetFootPrintLimit(16);
                isCreated = true;
            }
            return bpt;
        }

        /// <summary>
        /// Stores the string under sKey, replacing any existing value, and commits right after this
        /// single write. Returns false only when no tree is open.
        /// </summary>
        public static bool Put(BplusDotNet.BplusTree bpt, string sKey, string sValue)
        {
            if (bpt == null)
                return false;
            bpt[sKey] = sValue;
            bpt.Commit();
            return true;
        }

        /// <summary>
        /// Same as Put, but the stored value is the Json.NET text of o; read it back with GetObject
        /// using the type it was saved as.
        /// </summary>
        public static bool PutObject(BplusDotNet.BplusTree bpt, string sKey, object o)
        {
            if (bpt == null)
                return false;
            bpt[sKey] = JsonConvert.SerializeObject(o);
            bpt.Commit();
            return true;
        }

        /// <summary>
        /// ContainsKey is checked first, so a missing key returns null without reading the indexer.
        /// </summary>
        public static string Get(BplusDotNet.BplusTree bpt, string sKey)
        {
            if (bpt == null)
                return null;
            if (bpt.ContainsKey(sKey))
                return bpt[sKey];
            return null;
        }

        public static object GetObject(BplusDotNet.BplusTree bpt, string sKey, Type type)
        {
            if (bpt == null)
                return null;
            if (bpt.ContainsKey(sKey))
            {
                return JsonConvert.DeserializeObject(bpt[sKey], type);
            }
            return null;
        }

        /// <summary>
        /// Collects every value whose key starts with sPrefix, deserialized to type. The scan
        /// begins at NextKey(sPrefix), so a key exactly equal to sPrefix is left out, and it stops
        /// at the first key without the prefix. With keys "P1", "P2", "Q1" and prefix "P", it
        /// returns the values of P1 and P2. bpt must be non-null here.
        /// </summary>
        public static List<object> GetObjects(BplusDotNet.BplusTree bpt, string sPrefix, Type type)
        {
            string current = sPrefix;
            int count = 0;
            List<object> aObjects = new List<object>();
            while (true)
            {
                current = bpt.NextKey(current);
                if (current == null)
                {
                    break;
                }
                if (!current.StartsWith(sPrefix))
                {
                    break;
                }
                aObjects.Add(JsonConvert.DeserializeObject(bpt[current], type));
                count++;
            }
            return aObjects;
        }

        /// <summary>
        /// Returns true only when the key existed and was removed. No Commit follows here, unlike
        /// in Put and PutObject, so the removal is committed only by a later Commit, such as the
        /// one in CloseBPTree.
        /// </summary>
        public static bool Remove(BplusDotNet.BplusTree bpt, string sKey)
        {
            if (bpt == null)
                return false;
            if (bpt.ContainsKey(sKey))
            {
                bpt.RemoveKey(sKey);
                return true;
            }
            return false;
        }

        public static bool Exists(BplusDotNet.BplusTree bpt, string sKey)
        {
            if (bpt == null)
                return false;
            return bpt.ContainsKey(sKey);
        }

        public static List<string> GetKeys(BplusDotNet.BplusTree bpt, string sPrefix)
        {
            // Starts the scan at sPrefix + "1", e.g. "USER1", so the first key returned is "USER1"
            // when present, then the keys above it; any keys sorting before it, such as "USER0…",
            // are skipped.
            string current = sPrefix + 1.ToString();
            int count = 0;
            List<string> listKey = new List<string>();
            // NextKey returns keys after its argument, so the start key itself has to be added
            // here before the loop.
            if (bpt.ContainsKey(current))
            {
                listKey.Add(current);
                count++;
            }
            while (true)
            {
                current = bpt.NextKey(current);
                if (current == null)
                {
                    break;
                }
                if (!current.StartsWith(sPrefix))
                {
                    break;
                }
                listKey.Add(current);
                count++;
            }
            return listKey;
        }

        /// <summary>
        /// Same scan as GetKeys, but each key is paired with its raw stored string; values written
        /// by PutObject come back as JSON text that the caller must deserialize.
        /// </summary>
        public static List<BPKeyValue> GetKeyValues(BplusDotNet.BplusTree bpt, string sPrefix)
        {
            string current = sPrefix + 1.ToString();
            int count = 0;
            List<BPKeyValue> listKeyValues = new List<BPKeyValue>();
            if (bpt.ContainsKey(current))
            {
                listKeyValues.Add(new BPKeyValue(current, bpt[current]));
                count++;
            }
            while (true)
            {
                current = bpt.NextKey(current);
                if (current == null)
                {
                    break;
                }
                if (!current.StartsWith(sPrefix))
                {
                    break;
                }
                listKeyValues.Add(new BPKeyValue(current, bpt[current]));
                count++;
            }
            return listKeyValues;
        }

        #region  --close BpTree

        /// <summary>
        /// Commits, shuts the tree down and sets the caller's variable to null through ref, so a
        /// second call with the same variable does nothing.
        /// </summary>
        public static void CloseBPTree(ref BplusDotNet.BplusTree bpt)
        {
            if (bpt != null)
            {
                bpt.Commit();
                bpt.Shutdown();
                bpt = null;
            }
        }

        /// <summary>
        /// Removes whichever of the two files exist; no tree is passed in, so nothing is shut down
        /// here.
        /// </summary>
        public static void DeleteBPTree(string dbDir, string appName)
        {
            string treeFileName = "";
            string blockFileName = "";
            GetBPFileNames(dbDir, appName, ref treeFileName, ref blockFileName);
            if (File.Exists(treeFileName)) File.Delete(treeFileName);
            if (File.Exists(blockFileName)) File.Delete(blockFileName);
        }

        /// <summary>
        /// Both names combine sDir with "D_" + appName and differ only in the -T or -B suffix;
        /// appName "App" gives D_App-T.dat and D_App-B.dat inside sDir.
        /// </summary>
        public static void GetBPFileNames(string sDir, string appName, ref string treeFileName, ref string blockFileName)
        {
            treeFileName = System.IO.Path.Combine(sDir, "D_" + appName + "-T.dat");
            blockFileName = System.IO.Path.Combine(sDir, "D_" + appName + "-B.dat");
        }
        #endregion

        #region --내부함수
        /// <summary>
        /// Shorthand for the full overload with ReadOnly set to false.
        /// </summary>
        public static BplusTree getTree(BplusTree bpt, string sDir, string appName, ref Stream treefile, ref Stream blockfile)
        {
            return getTree(bpt, sDir, appName, ref treefile, ref blockfile, false);
        }

        /**
         * Create and initialize the BPlusTree returns created Tree
         * @param bpt previously created file or null
         * @param sDir bplus file directory, if null use memory
         * @param ref treefile returns memory stream for tree, null when a directory is used
         * @param ref blockfile returns memory stream for block, null when a directory is used
         * @return Initialized BPTree
         */
        public static BplusTree getTree(BplusTree bpt, string sDir, string appName, ref Stream treefile, ref Stream blockfile, bool ReadOnly)
        {
            // The invariant culture's locale id is passed to Initialize as the tree's culture id,
            // rather than the machine's current culture.
            int localeID = CultureInfo.InvariantCulture.LCID;

            if (sDir != null)
            {
                string treeFileName = "";
                string blockFileName = "";
                GetBPFileNames(sDir, appName, ref treeFileName, ref blockFileName);

                treefile = null;
                blockfile = null;
                // When no tree is given, any existing files are deleted first, so this branch
                // always starts an empty tree and drops any data already on disk.
                if (bpt == null)
                {
                    if (File.Exists(treeFileName))
                    {
                        File.Delete(treeFileName);
                    }
                    if (File.Exists(blockFileName))
                    {
                        File.Delete(blockFileName);
                    }
                    bpt = BplusTree.Initialize(treeFileName, blockFileName, keylength, localeID, nodesize, buffersize);
                }
                else
                {
                    // An existing tree is shut down before its files are reopened, in read-only
                    // mode when ReadOnly is set.
                    bpt.Shutdown();
                    if (ReadOnly)
                    {
                        bpt = BplusTree.ReadOnly(treeFileName, blockFileName);
                    }
                    else
                    {
                        bpt = BplusTree.ReOpen(treeFileName, blockFileName);
                    }
                }
            }
            else
            {
                // Memory mode: a new tree gets fresh streams, returned through treefile and
                // blockfile. Reopening needs those same streams passed back in, since ReOpen reads
                // from them. ReadOnly has no effect in this branch.
                if (bpt == null)
                {
                    treefile = new MemoryStream();
                    blockfile = new MemoryStream();
                    bpt = BplusTree.Initialize(treefile, blockfile, keylength, localeID, nodesize, buffersize);
                }
                else
                {
                    bpt = BplusTree.ReOpen(treefile, blockfile);
                }
            }
            return bpt;
        }

        #endregion
    }

    /// <summary>
    /// Pairs a key with its raw stored string, as returned by GetKeyValues.
    /// </summary>
    public class BPKeyValue
    {
        public string sKey;
        public string sValue;
        public BPKeyValue()
        { }
        public BPKeyValue(string _key, string _value)
        {
            sKey = _key;
            sValue = _value;
        }
    }
}
