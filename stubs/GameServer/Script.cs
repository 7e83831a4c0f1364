// Stand-in for the game server: the script, the run's input, that says what the server sends and when.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LanmeLor.Memory;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    /// <summary>
    /// One packet to send: its (MainNo, SubNo) and its body, field by field.
    /// </summary>
    public class ScriptPacket
    {
        public byte MainNo;
        public byte SubNo;
        public bool Zip;
        public double Pause;    // seconds the server waits before it sends this packet (a 'pause' line before it)
        public List<string> Fields = new List<string>();
        public List<Action<ByteArrayBuffer>> Writers = new List<Action<ByteArrayBuffer>>();

        public ByteArrayBuffer Body()
        {
            ByteArrayBuffer tBody = new ByteArrayBuffer();
            foreach (Action<ByteArrayBuffer> tWrite in Writers)
                tWrite(tBody);
            return tBody;
        }

        public override string ToString()
        {
            return MainNo + "-" + SubNo + (Zip ? " zip" : "") + (Fields.Count > 0 ? ": " + string.Join(", ", Fields) : "");
        }
    }

    /// <summary>
    /// A script file, line by line ('#' starts a comment):
    ///   head N              PACKAGEHEAD.Version of every packet (TNetMgr's head code)
    ///   compress N          bodies longer than N bytes go compressed (TNetMgr's compress size)
    ///   web FOLDER          a folder served over HTTP, relative to the script (several: searched in order)
    ///   include FILE        takes another script's settings and rules (relative to this one); a later 'on' replaces its rule
    ///   on connect          the packets below go out when a client connects
    ///   on MAIN SUB         the packets below answer the client's packet (MAIN, SUB)
    ///   pause SECONDS       the rule's packets after it go out that much later (the client's packets are answered meanwhile)
    ///   send MAIN SUB       a packet; the lines after it are its body, one ByteArrayBuffer writer each:
    ///     byte, bool, short, ushort, int, uint, long, ulong, double N; date TEXT (WriteDateTime);
    ///     string TEXT (WriteStringByUShort); string8 TEXT (WriteStringByByte); chars TEXT (WriteString);
    ///     wide N TEXT (WriteString(TEXT, N)); json {...} (WriteJson); zip (send this packet compressed).
    /// </summary>
    public class Script
    {
        public ushort HeadCode;
        public ushort CompressSize;
        public List<string> WebRoots = new List<string>();
        public string WebRoot => WebRoots.Count > 0 ? WebRoots[0] : null;
        public Dictionary<string, List<ScriptPacket>> Rules = new Dictionary<string, List<ScriptPacket>>();

        public const string Connect = "connect";

        public static string Key(byte vMainNo, byte vSubNo)
        {
            return vMainNo + " " + vSubNo;
        }

        public List<ScriptPacket> Find(string vKey)
        {
            List<ScriptPacket> tPackets;
            return Rules.TryGetValue(vKey, out tPackets) ? tPackets : null;
        }

        public static Script Load(string vPath)
        {
            Script tScript = new Script();
            List<ScriptPacket> tRule = null;
            ScriptPacket tPacket = null;
            double tPause = 0;
            bool tHasHead = false, tHasCompress = false;
            HashSet<string> tIncluded = new HashSet<string>();
            string[] tLines = File.ReadAllLines(vPath);
            for (int i = 0; i < tLines.Length; i++)
            {
                string tLine = tLines[i];
                int tComment = tLine.TrimStart().StartsWith("#") ? 0 : tLine.IndexOf(" #", StringComparison.Ordinal);
                if (tComment >= 0)
                    tLine = tLine.Substring(0, tComment);
                tLine = tLine.Trim();
                if (tLine.Length == 0)
                    continue;
                int tSpace = tLine.IndexOf(' ');
                string tWord = tSpace < 0 ? tLine : tLine.Substring(0, tSpace);
                string tRest = tSpace < 0 ? "" : tLine.Substring(tSpace + 1).Trim();
                try
                {
                    switch (tWord)
                    {
                        case "head":
                            tScript.HeadCode = ushort.Parse(tRest, CultureInfo.InvariantCulture);
                            tHasHead = true;
                            break;
                        case "compress":
                            tScript.CompressSize = ushort.Parse(tRest, CultureInfo.InvariantCulture);
                            tHasCompress = true;
                            break;
                        case "web":
                            tScript.WebRoots.Add(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(vPath)), tRest)));
                            break;
                        case "include":
                            Script tInclude = Load(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(vPath)), tRest));
                            tScript.HeadCode = tInclude.HeadCode;
                            tScript.CompressSize = tInclude.CompressSize;
                            tHasHead = tHasCompress = true;
                            tScript.WebRoots.AddRange(tInclude.WebRoots);
                            foreach (KeyValuePair<string, List<ScriptPacket>> tPair2 in tInclude.Rules)
                            {
                                tScript.Rules[tPair2.Key] = tPair2.Value;
                                tIncluded.Add(tPair2.Key);
                            }
                            break;
                        case "on":
                            string tKey = tRest == Connect ? Connect : PairKey(tRest);
                            if (tScript.Rules.ContainsKey(tKey) && !tIncluded.Remove(tKey))
                                throw new FormatException("a second 'on " + tRest + "'");
                            tScript.Rules.Remove(tKey);
                            tRule = new List<ScriptPacket>();
                            tScript.Rules.Add(tKey, tRule);
                            tPacket = null;
                            tPause = 0;
                            break;
                        case "pause":
                            if (tRule == null)
                                throw new FormatException("'pause' before any 'on'");
                            tPause += double.Parse(tRest, CultureInfo.InvariantCulture);
                            tPacket = null;
                            break;
                        case "send":
                            if (tRule == null)
                                throw new FormatException("'send' before any 'on'");
                            string[] tPair = Split(tRest, 2);
                            tPacket = new ScriptPacket { MainNo = byte.Parse(tPair[0], CultureInfo.InvariantCulture), SubNo = byte.Parse(tPair[1], CultureInfo.InvariantCulture), Pause = tPause };
                            tPause = 0;
                            tRule.Add(tPacket);
                            break;
                        default:
                            if (tPacket == null)
                                throw new FormatException("'" + tWord + "' outside a 'send'");
                            AddField(tPacket, tWord, tRest);
                            break;
                    }
                }
                catch (Exception e) when (e is FormatException || e is OverflowException || e is Newtonsoft.Json.JsonException)
                {
                    throw new FormatException(vPath + " line " + (i + 1) + ": " + e.Message, e);
                }
            }
            if (!tHasHead || !tHasCompress)
                throw new FormatException(vPath + ": 'head' and 'compress' are needed");
            return tScript;
        }

        private static string PairKey(string vText)
        {
            string[] tPair = Split(vText, 2);
            return Key(byte.Parse(tPair[0], CultureInfo.InvariantCulture), byte.Parse(tPair[1], CultureInfo.InvariantCulture));
        }

        private static string[] Split(string vText, int vCount)
        {
            string[] tParts = vText.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (tParts.Length != vCount)
                throw new FormatException("expected " + vCount + " numbers: '" + vText + "'");
            return tParts;
        }

        private static void AddField(ScriptPacket vPacket, string vKind, string vText)
        {
            CultureInfo tIC = CultureInfo.InvariantCulture;
            Action<ByteArrayBuffer> tWrite;
            switch (vKind)
            {
                case "zip":
                    vPacket.Zip = true;
                    return;
                case "byte": { byte v = byte.Parse(vText, tIC); tWrite = b => b.WriteByte(v); break; }
                case "bool": { bool v = vText == "1" || (vText != "0" && bool.Parse(vText)); tWrite = b => b.WriteBool(v); break; }
                case "short": { short v = short.Parse(vText, tIC); tWrite = b => b.WriteShort(v); break; }
                case "ushort": { ushort v = ushort.Parse(vText, tIC); tWrite = b => b.WriteUShort(v); break; }
                case "int": { int v = int.Parse(vText, tIC); tWrite = b => b.WriteInt(v); break; }
                case "uint": { uint v = uint.Parse(vText, tIC); tWrite = b => b.WriteUInt(v); break; }
                case "long": { long v = long.Parse(vText, tIC); tWrite = b => b.WriteLong(v); break; }
                case "ulong": { ulong v = ulong.Parse(vText, tIC); tWrite = b => b.WriteULong(v); break; }
                case "double": { double v = double.Parse(vText, tIC); tWrite = b => b.WriteDouble(v); break; }
                case "date": { DateTime v = DateTime.Parse(vText, tIC); tWrite = b => b.WriteDateTime(v); break; }
                case "string": tWrite = b => b.WriteStringByUShort(vText); break;
                case "string8": tWrite = b => b.WriteStringByByte(vText); break;
                case "chars": tWrite = b => b.WriteString(vText); break;
                case "wide":
                    {
                        int tSpace = vText.IndexOf(' ');
                        int tLength = int.Parse(tSpace < 0 ? vText : vText.Substring(0, tSpace), tIC);
                        string tText = tSpace < 0 ? "" : vText.Substring(tSpace + 1);
                        tWrite = b => b.WriteString(tText, tLength);
                        break;
                    }
                case "json": { JToken v = JToken.Parse(vText); tWrite = b => b.WriteJson(v); break; }
                default:
                    throw new FormatException("unknown field '" + vKind + "'");
            }
            vPacket.Fields.Add(vText.Length > 0 ? vKind + " " + vText : vKind + " \"\"");
            vPacket.Writers.Add(tWrite);
        }
    }
}
