// Stand-in for the game's build of its shipped data: makes the bundles (zips) of StreamingAssets/ and of the example's downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
    /// <summary>
    /// Reads stubs/GameServer/data/bundles.txt, one bundle a line: "streaming FILE" goes to
    /// StreamingAssets/FILE, "download FILE" to the example's download folder (web/Game/Android/Resources/FILE,
    /// listed in its Update.txt). A bundle is a zip: a placeholder is an empty zip (the engine stand-in
    /// gives a blank object for every name asked); "download FILE tables" holds data/tables/NAME.json
    /// as the text entries NAME.txt, passed through Tools.XOR as TLoader.LoadJson reads them back; other
/// words after FILE are empty entries of those names.
    /// Zips carry a fixed date, so the same sources give the same files.
    /// </summary>
    public static class DataGenerator
    {
        /// <summary>
        /// The key TLoader.LoadJson gives Tools.XOR when it reads a table.
        /// </summary>
        private const int TableXorKey = 0;

        private static readonly DateTimeOffset FixedDate = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);

        public static string RepoRoot()
        {
            DirectoryInfo tDir = new DirectoryInfo(AppContext.BaseDirectory);
            while (tDir != null && !File.Exists(Path.Combine(tDir.FullName, "Game.sln")))
                tDir = tDir.Parent;
            if (tDir == null)
                throw new IOException("Game.sln not found above " + AppContext.BaseDirectory);
            return tDir.FullName;
        }

        public static void Run(string vRoot, TextWriter vLog)
        {
            string tData = Path.Combine(vRoot, "stubs", "GameServer", "data");
            string tStreaming = Path.Combine(vRoot, "StreamingAssets");
            string tDownload = Path.Combine(vRoot, "stubs", "GameServer", "example", "web", "Game", "Android", "Resources");
            List<rResData> tList = new List<rResData>();
            SortedDictionary<string, List<rResData>> tGames = new SortedDictionary<string, List<rResData>>(StringComparer.Ordinal);

            foreach (string tRaw in File.ReadAllLines(Path.Combine(tData, "bundles.txt")))
            {
                string tLine = tRaw.Contains('#') ? tRaw.Substring(0, tRaw.IndexOf('#')) : tRaw;
                string[] tParts = tLine.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (tParts.Length == 0)
                    continue;
                if (tParts.Length < 2 || (tParts[0] != "streaming" && tParts[0] != "download" && tParts[0] != "game"))
                    throw new FormatException("bundles.txt: '" + tRaw + "'");
                // "game NAME FILE ...": a game's download, listed in TW/Versions/Ver_NAME.res (THTTPMgr.SetGameDownloadInfo).
                string tGame = null;
                if (tParts[0] == "game")
                {
                    if (tParts.Length < 3)
                        throw new FormatException("bundles.txt: '" + tRaw + "'");
                    tGame = tParts[1];
                    tParts = new[] { "download" }.Concat(tParts.Skip(2)).ToArray();
                }
                SortedDictionary<string, byte[]> tEntries = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
                if (tParts.Length == 3 && tParts[2] == "tables")
                    tEntries = Tables(Path.Combine(tData, "tables"));
                else
                    foreach (string tName in tParts.Skip(2))
                    {
                        // NAME=FILE: the entry NAME holds data/FILE (a game's own data bundle); NAME=TEXT: an entry
                        // holding TEXT (e.g. a placeholder prefab's NAME.renderers counts); NAME alone: an empty entry.
                        string tValue = tName.Contains('=') ? tName.Substring(tName.IndexOf('=') + 1) : "";
                        tEntries[tName.Split('=')[0]] = File.Exists(Path.Combine(tData, tValue)) ? File.ReadAllBytes(Path.Combine(tData, tValue)) : Encoding.UTF8.GetBytes(tValue);
                    }
                string tFile = tParts[1];
                // A FILE.zip (a game's movie clips, which THTTPMgr unpacks) is a zip as a bundle is; another FILE that is
                // not a bundle (a game's loose text table) is written as it is: data/SOURCE of "FILE SOURCE", or empty.
                byte[] tZip = tFile.EndsWith(".unity3d") || tFile.EndsWith(".zip") ? Zip(tEntries)
                    : tParts.Length > 2 ? File.ReadAllBytes(Path.Combine(tData, tParts[2])) : new byte[0];
                Write(Path.Combine(tParts[0] == "streaming" ? tStreaming : tDownload, tFile), tZip, vLog);
                if (tGame != null)
                {
                    if (!tGames.ContainsKey(tGame))
                        tGames[tGame] = new List<rResData>();
                    tGames[tGame].Add(Entry(tFile, tZip.Length, Md5(tZip)));
                }
                else if (tParts[0] == "download")
                    tList.Add(Entry(tFile, tZip.Length, Md5(tZip)));
            }

            // Update3 is the list's own mark: StartDownLoad_Basic downloads again only when its MD5 changes.
            tList.Add(Entry("Update3", 0, Md5(Encoding.UTF8.GetBytes(string.Concat(tList.Select(r => r.MD5Code))))));
            Write(Path.Combine(tDownload, "Update.txt"), Encoding.UTF8.GetBytes(Tools.SerializeObject(tList.ToArray())), vLog);
            foreach (KeyValuePair<string, List<rResData>> tPair in tGames)
                Write(Path.Combine(tDownload, "TW", "Versions", "Ver_" + tPair.Key + ".res"), Encoding.UTF8.GetBytes(Tools.SerializeObject(tPair.Value.ToArray())), vLog);
        }

        private static rResData Entry(string vFile, long vSize, string vMd5)
        {
            rResData tData = new rResData();
            tData.Version = VersionInfo.BUNDLEVERSION;
            tData.FileName = vFile;
            tData.Path = "";
            tData.FileSize = vSize;
            tData.MD5Code = vMd5;
            return tData;
        }

        private static SortedDictionary<string, byte[]> Tables(string vFolder)
        {
            SortedDictionary<string, byte[]> tEntries = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
            foreach (string tFile in Directory.GetFiles(vFolder, "*.json"))
            {
                byte[] tJson = File.ReadAllBytes(tFile);
                tEntries.Add(Path.GetFileNameWithoutExtension(tFile) + ".txt", Tools.XOR(tJson, TableXorKey));
            }
            return tEntries;
        }

        private static byte[] Zip(SortedDictionary<string, byte[]> vEntries)
        {
            MemoryStream tOut = new MemoryStream();
            using (ZipArchive tZip = new ZipArchive(tOut, ZipArchiveMode.Create, true))
            {
                foreach (KeyValuePair<string, byte[]> tPair in vEntries)
                {
                    ZipArchiveEntry tEntry = tZip.CreateEntry(tPair.Key, CompressionLevel.Optimal);
                    tEntry.LastWriteTime = FixedDate;
                    using (Stream tStream = tEntry.Open())
                        tStream.Write(tPair.Value, 0, tPair.Value.Length);
                }
            }
            return tOut.ToArray();
        }

        private static string Md5(byte[] vData)
        {
            return Convert.ToHexString(MD5.HashData(vData)).ToLowerInvariant();
        }

        private static void Write(string vPath, byte[] vData, TextWriter vLog)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(vPath));
            File.WriteAllBytes(vPath, vData);
            vLog.WriteLine("wrote " + vPath + " (" + vData.Length + " bytes)");
        }
    }
}
