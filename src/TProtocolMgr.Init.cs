/*
 * Connects incoming network messages to handler methods. Init makes one
 * GameInfo.NetMgr.Socket.AddEvent call per message kind, each keyed by two integers, a group
 * number and a sub-number within that group. Every handler name spells the same pair zero-padded
 * to three digits: for example, AddEvent(14, 104, Rcv_014_104) links group 14, sub 104 to
 * Rcv_014_104. Init only registers handlers and never invokes one. It reads GameInfo.NetMgr.Socket
 * on every line, so it must run after that chain is non-null, or the first call throws a
 * NullReferenceException.
 */
using LanmeLor.SocketTool;

public partial class TProtocolMgr
{
    /// <summary>
    /// Init has no guard, so calling it a second time repeats every AddEvent call with identical
    /// arguments. Groups run from 1 to 47 and then jump to 239 through 254. Regions follow their
    /// heading labels rather than strict numeric order: group 5 sits inside group 2's region, and
    /// group 22 comes after group 23. When adding a registration, search by pair rather than by
    /// position. Each pair appears only once in the method today.
    /// </summary>
    public void Init()
    {

        #region 登录数据
        // Group 1, under the login-data label, spans the widest sub range of any group, from 0 to
        // 255. It is the only group that registers sub 0 or sub 255.
        GameInfo.NetMgr.Socket.AddEvent(1, 0, Rcv_001_000);
        // Subs 1 to 4 of group 1 are skipped, and so are 6 and 9. Pairs that are never passed to
        // AddEvent get no handler from Init.
        GameInfo.NetMgr.Socket.AddEvent(1, 5, Rcv_001_005);
        GameInfo.NetMgr.Socket.AddEvent(1, 7, Rcv_001_007);
        GameInfo.NetMgr.Socket.AddEvent(1, 8, Rcv_001_008);
        GameInfo.NetMgr.Socket.AddEvent(1, 10, Rcv_001_010);
        GameInfo.NetMgr.Socket.AddEvent(1, 11, Rcv_001_011);
        GameInfo.NetMgr.Socket.AddEvent(1, 12, Rcv_001_012);
        GameInfo.NetMgr.Socket.AddEvent(1, 13, Rcv_001_013);
        GameInfo.NetMgr.Socket.AddEvent(1, 19, Rcv_001_019);
        // Sub-numbers are sparse rather than sequential. Group 1 jumps from 19 to 82 and then 199,
        // and each value has to be registered on its own line.
        GameInfo.NetMgr.Socket.AddEvent(1, 82, Rcv_001_082);
        GameInfo.NetMgr.Socket.AddEvent(1, 199, Rcv_001_199);
        GameInfo.NetMgr.Socket.AddEvent(1, 255, Rcv_001_255);
        #endregion ;

        #region 角色服务器数据
        // Group 2, labelled role-server data, registers only subs 20, 21 and 23. Sub 22 is
        // skipped.
        GameInfo.NetMgr.Socket.AddEvent(2, 20, Rcv_002_020);
        GameInfo.NetMgr.Socket.AddEvent(2, 21, Rcv_002_021);
        GameInfo.NetMgr.Socket.AddEvent(2, 23, Rcv_002_023);

        // Group 5 is registered inside group 2's region, and sub 14 is its only registration. A
        // search by region label alone would not show it as a separate group.
        GameInfo.NetMgr.Socket.AddEvent(5, 14, Rcv_005_014); ;
        #endregion

        #region 任务处理服务器数据
        // Group 6, the task-handling label, registers 1 to 3, then 10, then the outlier 200. Sub
        // 200 is the highest sub-number outside group 1.
        GameInfo.NetMgr.Socket.AddEvent(6, 1, Rcv_006_001);
        GameInfo.NetMgr.Socket.AddEvent(6, 2, Rcv_006_002);
        GameInfo.NetMgr.Socket.AddEvent(6, 3, Rcv_006_003);
        GameInfo.NetMgr.Socket.AddEvent(6, 10, Rcv_006_010);
        GameInfo.NetMgr.Socket.AddEvent(6, 200, Rcv_006_200);
        #endregion

        #region 组队服务器数据
        // Group 7, under the team-up label, registers only its first three subs, 1 to 3.
        GameInfo.NetMgr.Socket.AddEvent(7, 1, Rcv_007_001);
        GameInfo.NetMgr.Socket.AddEvent(7, 2, Rcv_007_002);
        GameInfo.NetMgr.Socket.AddEvent(7, 3, Rcv_007_003);
        #endregion

        #region 队伍队长邮件服务器数据
        // Group 8, labelled team-leader mail server, registers subs 1, 2 and 10.
        GameInfo.NetMgr.Socket.AddEvent(8, 1, Rcv_008_001);
        GameInfo.NetMgr.Socket.AddEvent(8, 2, Rcv_008_002);
        GameInfo.NetMgr.Socket.AddEvent(8, 10, Rcv_008_010);
        #endregion

        #region 邮件服务器数据
        // Group 10, labelled mail server, registers only subs 11 and 15. No call in Init uses
        // group 9.
        GameInfo.NetMgr.Socket.AddEvent(10, 11, Rcv_010_011);
        GameInfo.NetMgr.Socket.AddEvent(10, 15, Rcv_010_015);
        #endregion

        #region 公会数据
        // Group 14, under the guild label, forms two bands. The low band is 1, 2, 4 to 6, 19 and
        // 20, and the high band is 104 to 110 plus 117.
        GameInfo.NetMgr.Socket.AddEvent(14, 1, Rcv_014_001);
        GameInfo.NetMgr.Socket.AddEvent(14, 2, Rcv_014_002);
        GameInfo.NetMgr.Socket.AddEvent(14, 4, Rcv_014_004);
        GameInfo.NetMgr.Socket.AddEvent(14, 5, Rcv_014_005);
        GameInfo.NetMgr.Socket.AddEvent(14, 6, Rcv_014_006);
        GameInfo.NetMgr.Socket.AddEvent(14, 19, Rcv_014_019);
        GameInfo.NetMgr.Socket.AddEvent(14, 20, Rcv_014_020);

        // The second guild band starts here. Its numbers sit far above the first band, so a new
        // guild message belongs with the band its sub value falls in.
        GameInfo.NetMgr.Socket.AddEvent(14, 104, Rcv_014_104);
        GameInfo.NetMgr.Socket.AddEvent(14, 105, Rcv_014_105);
        GameInfo.NetMgr.Socket.AddEvent(14, 106, Rcv_014_106);
        GameInfo.NetMgr.Socket.AddEvent(14, 107, Rcv_014_107);
        GameInfo.NetMgr.Socket.AddEvent(14, 109, Rcv_014_109);
        GameInfo.NetMgr.Socket.AddEvent(14, 110, Rcv_014_110);
        GameInfo.NetMgr.Socket.AddEvent(14, 117, Rcv_014_117);
        #endregion

        #region 公会存储服务器数据
        // Group 15, labelled guild storage, registers a contiguous run from 4 to 11. Subs 1 to 3
        // are not registered.
        GameInfo.NetMgr.Socket.AddEvent(15, 4, Rcv_015_004);
        GameInfo.NetMgr.Socket.AddEvent(15, 5, Rcv_015_005);
        GameInfo.NetMgr.Socket.AddEvent(15, 6, Rcv_015_006);
        GameInfo.NetMgr.Socket.AddEvent(15, 7, Rcv_015_007);
        GameInfo.NetMgr.Socket.AddEvent(15, 8, Rcv_015_008);
        GameInfo.NetMgr.Socket.AddEvent(15, 9, Rcv_015_009);
        GameInfo.NetMgr.Socket.AddEvent(15, 10, Rcv_015_010);
        GameInfo.NetMgr.Socket.AddEvent(15, 11, Rcv_015_011);
        #endregion

        #region 公会任务服务器数据
        // Group 16, the guild-task label, uses exactly the same sub layout as group 15, 4 through
        // 11. The two regions line up call for call.
        GameInfo.NetMgr.Socket.AddEvent(16, 4, Rcv_016_004);
        GameInfo.NetMgr.Socket.AddEvent(16, 5, Rcv_016_005);
        GameInfo.NetMgr.Socket.AddEvent(16, 6, Rcv_016_006);
        GameInfo.NetMgr.Socket.AddEvent(16, 7, Rcv_016_007);
        GameInfo.NetMgr.Socket.AddEvent(16, 8, Rcv_016_008);
        GameInfo.NetMgr.Socket.AddEvent(16, 9, Rcv_016_009);
        GameInfo.NetMgr.Socket.AddEvent(16, 10, Rcv_016_010);
        GameInfo.NetMgr.Socket.AddEvent(16, 11, Rcv_016_011);
        #endregion

        #region 交易服务器数据
        // Group 18, labelled trade server, registers 1 to 5 and then 7 to 19. Sub 6 is the only
        // gap in that span.
        GameInfo.NetMgr.Socket.AddEvent(18, 1, Rcv_018_001);
        GameInfo.NetMgr.Socket.AddEvent(18, 2, Rcv_018_002);
        GameInfo.NetMgr.Socket.AddEvent(18, 3, Rcv_018_003);
        GameInfo.NetMgr.Socket.AddEvent(18, 4, Rcv_018_004);
        GameInfo.NetMgr.Socket.AddEvent(18, 5, Rcv_018_005);
        GameInfo.NetMgr.Socket.AddEvent(18, 7, Rcv_018_007);
        GameInfo.NetMgr.Socket.AddEvent(18, 8, Rcv_018_008);
        GameInfo.NetMgr.Socket.AddEvent(18, 9, Rcv_018_009);
        GameInfo.NetMgr.Socket.AddEvent(18, 10, Rcv_018_010);
        GameInfo.NetMgr.Socket.AddEvent(18, 11, Rcv_018_011);

        GameInfo.NetMgr.Socket.AddEvent(18, 12, Rcv_018_012);
        GameInfo.NetMgr.Socket.AddEvent(18, 13, Rcv_018_013);
        GameInfo.NetMgr.Socket.AddEvent(18, 14, Rcv_018_014);
        GameInfo.NetMgr.Socket.AddEvent(18, 15, Rcv_018_015);
        GameInfo.NetMgr.Socket.AddEvent(18, 16, Rcv_018_016);
        GameInfo.NetMgr.Socket.AddEvent(18, 17, Rcv_018_017);
        GameInfo.NetMgr.Socket.AddEvent(18, 18, Rcv_018_018);
        GameInfo.NetMgr.Socket.AddEvent(18, 19, Rcv_018_019);
        #endregion

        #region 好友服务器数据
        // Group 19, the friends label, registers 1 to 4, 8 to 14 and 17 to 19. It skips 5 to 7, 15
        // and 16.
        GameInfo.NetMgr.Socket.AddEvent(19, 1, Rcv_019_001);
        GameInfo.NetMgr.Socket.AddEvent(19, 2, Rcv_019_002);
        GameInfo.NetMgr.Socket.AddEvent(19, 3, Rcv_019_003);
        GameInfo.NetMgr.Socket.AddEvent(19, 4, Rcv_019_004);
        GameInfo.NetMgr.Socket.AddEvent(19, 8, Rcv_019_008);
        GameInfo.NetMgr.Socket.AddEvent(19, 9, Rcv_019_009);
        GameInfo.NetMgr.Socket.AddEvent(19, 10, Rcv_019_010);
        GameInfo.NetMgr.Socket.AddEvent(19, 11, Rcv_019_011);

        GameInfo.NetMgr.Socket.AddEvent(19, 12, Rcv_019_012);
        GameInfo.NetMgr.Socket.AddEvent(19, 13, Rcv_019_013);
        GameInfo.NetMgr.Socket.AddEvent(19, 14, Rcv_019_014);
        GameInfo.NetMgr.Socket.AddEvent(19, 17, Rcv_019_017);
        GameInfo.NetMgr.Socket.AddEvent(19, 18, Rcv_019_018);
        GameInfo.NetMgr.Socket.AddEvent(19, 19, Rcv_019_019);
        #endregion

        #region 队伍服务器数据
        // Group 20, labelled team server, skips subs 5, 6, 7, 11 and 16 within its 1 to 19 span.
        GameInfo.NetMgr.Socket.AddEvent(20, 1, Rcv_020_001);
        GameInfo.NetMgr.Socket.AddEvent(20, 2, Rcv_020_002);
        GameInfo.NetMgr.Socket.AddEvent(20, 3, Rcv_020_003);
        GameInfo.NetMgr.Socket.AddEvent(20, 4, Rcv_020_004);
        GameInfo.NetMgr.Socket.AddEvent(20, 8, Rcv_020_008);
        GameInfo.NetMgr.Socket.AddEvent(20, 9, Rcv_020_009);
        GameInfo.NetMgr.Socket.AddEvent(20, 10, Rcv_020_010);

        GameInfo.NetMgr.Socket.AddEvent(20, 12, Rcv_020_012);
        GameInfo.NetMgr.Socket.AddEvent(20, 13, Rcv_020_013);
        GameInfo.NetMgr.Socket.AddEvent(20, 14, Rcv_020_014);
        GameInfo.NetMgr.Socket.AddEvent(20, 15, Rcv_020_015);
        GameInfo.NetMgr.Socket.AddEvent(20, 17, Rcv_020_017);
        GameInfo.NetMgr.Socket.AddEvent(20, 18, Rcv_020_018);
        GameInfo.NetMgr.Socket.AddEvent(20, 19, Rcv_020_019);
        #endregion

        #region 队伍PVP服务器数据
        // Group 21, labelled team PVP, registers 4 to 7, 9, 10 and 13. Group 28 registers exactly
        // the same set, so compare the two when changing either.
        GameInfo.NetMgr.Socket.AddEvent(21, 4, Rcv_021_004);
        GameInfo.NetMgr.Socket.AddEvent(21, 5, Rcv_021_005);
        GameInfo.NetMgr.Socket.AddEvent(21, 6, Rcv_021_006);
        GameInfo.NetMgr.Socket.AddEvent(21, 7, Rcv_021_007);

        GameInfo.NetMgr.Socket.AddEvent(21, 9, Rcv_021_009);
        GameInfo.NetMgr.Socket.AddEvent(21, 10, Rcv_021_010);

        GameInfo.NetMgr.Socket.AddEvent(21, 13, Rcv_021_013);
        #endregion

        #region 队伍轻功赛服务器数据
        // Group 23, labelled team qinggong race, registers 4 to 7, 9 and 10. It appears before
        // group 22 in source order.
        GameInfo.NetMgr.Socket.AddEvent(23, 4, Rcv_023_004);
        GameInfo.NetMgr.Socket.AddEvent(23, 5, Rcv_023_005);
        GameInfo.NetMgr.Socket.AddEvent(23, 6, Rcv_023_006);
        GameInfo.NetMgr.Socket.AddEvent(23, 7, Rcv_023_007);

        GameInfo.NetMgr.Socket.AddEvent(23, 9, Rcv_023_009);
        GameInfo.NetMgr.Socket.AddEvent(23, 10, Rcv_023_010);

        #endregion

        #region 玩家交易系统数据
        // Group 22, labelled player trading system, is one of the few groups with an unbroken run.
        // It registers all 22 subs from 1 to 22 with none skipped.
        GameInfo.NetMgr.Socket.AddEvent(22, 1, Rcv_022_001);
        GameInfo.NetMgr.Socket.AddEvent(22, 2, Rcv_022_002);
        GameInfo.NetMgr.Socket.AddEvent(22, 3, Rcv_022_003);
        GameInfo.NetMgr.Socket.AddEvent(22, 4, Rcv_022_004);
        GameInfo.NetMgr.Socket.AddEvent(22, 5, Rcv_022_005);
        GameInfo.NetMgr.Socket.AddEvent(22, 6, Rcv_022_006);
        GameInfo.NetMgr.Socket.AddEvent(22, 7, Rcv_022_007);
        GameInfo.NetMgr.Socket.AddEvent(22, 8, Rcv_022_008);
        GameInfo.NetMgr.Socket.AddEvent(22, 9, Rcv_022_009);
        GameInfo.NetMgr.Socket.AddEvent(22, 10, Rcv_022_010);
        GameInfo.NetMgr.Socket.AddEvent(22, 11, Rcv_022_011);
        GameInfo.NetMgr.Socket.AddEvent(22, 12, Rcv_022_012);
        GameInfo.NetMgr.Socket.AddEvent(22, 13, Rcv_022_013);
        GameInfo.NetMgr.Socket.AddEvent(22, 14, Rcv_022_014);
        GameInfo.NetMgr.Socket.AddEvent(22, 15, Rcv_022_015);
        GameInfo.NetMgr.Socket.AddEvent(22, 16, Rcv_022_016);

        GameInfo.NetMgr.Socket.AddEvent(22, 17, Rcv_022_017);
        GameInfo.NetMgr.Socket.AddEvent(22, 18, Rcv_022_018);
        GameInfo.NetMgr.Socket.AddEvent(22, 19, Rcv_022_019);
        GameInfo.NetMgr.Socket.AddEvent(22, 20, Rcv_022_020);
        GameInfo.NetMgr.Socket.AddEvent(22, 21, Rcv_022_021);
        GameInfo.NetMgr.Socket.AddEvent(22, 22, Rcv_022_022);

        #endregion

        #region 体育课比赛数据
        // Group 24, labelled PE-class competition, registers 4 to 10 and then 17.
        GameInfo.NetMgr.Socket.AddEvent(24, 4, Rcv_024_004);
        GameInfo.NetMgr.Socket.AddEvent(24, 5, Rcv_024_005);
        GameInfo.NetMgr.Socket.AddEvent(24, 6, Rcv_024_006);
        GameInfo.NetMgr.Socket.AddEvent(24, 7, Rcv_024_007);
        GameInfo.NetMgr.Socket.AddEvent(24, 8, Rcv_024_008);
        GameInfo.NetMgr.Socket.AddEvent(24, 9, Rcv_024_009);
        GameInfo.NetMgr.Socket.AddEvent(24, 10, Rcv_024_010);
        GameInfo.NetMgr.Socket.AddEvent(24, 17, Rcv_024_017);


        #endregion

        #region 中华擂台赛数据
        // Group 25, the arena-contest label, registers only subs 1 to 3.
        GameInfo.NetMgr.Socket.AddEvent(25, 1, Rcv_025_001);
        GameInfo.NetMgr.Socket.AddEvent(25, 2, Rcv_025_002);
        GameInfo.NetMgr.Socket.AddEvent(25, 3, Rcv_025_003);

        #endregion

        #region 世界BOSS
        // Group 26, labelled world boss, registers 4 to 7 and then 9 to 13. Sub 8 is the one gap
        // inside that range.
        GameInfo.NetMgr.Socket.AddEvent(26, 4, Rcv_026_004);
        GameInfo.NetMgr.Socket.AddEvent(26, 5, Rcv_026_005);
        GameInfo.NetMgr.Socket.AddEvent(26, 6, Rcv_026_006);
        GameInfo.NetMgr.Socket.AddEvent(26, 7, Rcv_026_007);
        GameInfo.NetMgr.Socket.AddEvent(26, 9, Rcv_026_009);
        GameInfo.NetMgr.Socket.AddEvent(26, 10, Rcv_026_010);
        GameInfo.NetMgr.Socket.AddEvent(26, 11, Rcv_026_011);
        GameInfo.NetMgr.Socket.AddEvent(26, 12, Rcv_026_012);
        GameInfo.NetMgr.Socket.AddEvent(26, 13, Rcv_026_013);



        #endregion

        #region 副本数据
        // Group 27, the instance label, registers all 16 subs from 1 to 16 in order.
        GameInfo.NetMgr.Socket.AddEvent(27, 1, Rcv_027_001);
        GameInfo.NetMgr.Socket.AddEvent(27, 2, Rcv_027_002);
        GameInfo.NetMgr.Socket.AddEvent(27, 3, Rcv_027_003);
        GameInfo.NetMgr.Socket.AddEvent(27, 4, Rcv_027_004);
        GameInfo.NetMgr.Socket.AddEvent(27, 5, Rcv_027_005);
        GameInfo.NetMgr.Socket.AddEvent(27, 6, Rcv_027_006);
        GameInfo.NetMgr.Socket.AddEvent(27, 7, Rcv_027_007);
        GameInfo.NetMgr.Socket.AddEvent(27, 8, Rcv_027_008);
        GameInfo.NetMgr.Socket.AddEvent(27, 9, Rcv_027_009);
        GameInfo.NetMgr.Socket.AddEvent(27, 10, Rcv_027_010);

        GameInfo.NetMgr.Socket.AddEvent(27, 11, Rcv_027_011);
        GameInfo.NetMgr.Socket.AddEvent(27, 12, Rcv_027_012);
        GameInfo.NetMgr.Socket.AddEvent(27, 13, Rcv_027_013);
        GameInfo.NetMgr.Socket.AddEvent(27, 14, Rcv_027_014);
        GameInfo.NetMgr.Socket.AddEvent(27, 15, Rcv_027_015);
        GameInfo.NetMgr.Socket.AddEvent(27, 16, Rcv_027_016);

        #endregion

        #region 组队赛(跨服战）数据
        // Group 28, labelled team match (cross-server), mirrors group 21 exactly: 4 to 7, 9, 10
        // and 13.
        GameInfo.NetMgr.Socket.AddEvent(28, 4, Rcv_028_004);
        GameInfo.NetMgr.Socket.AddEvent(28, 5, Rcv_028_005);
        GameInfo.NetMgr.Socket.AddEvent(28, 6, Rcv_028_006);
        GameInfo.NetMgr.Socket.AddEvent(28, 7, Rcv_028_007);

        GameInfo.NetMgr.Socket.AddEvent(28, 9, Rcv_028_009);
        GameInfo.NetMgr.Socket.AddEvent(28, 10, Rcv_028_010);
        GameInfo.NetMgr.Socket.AddEvent(28, 13, Rcv_028_013);
        #endregion

        #region 中心服务器数据
        // Group 29, labelled central server, has a single registration, sub 1.
        GameInfo.NetMgr.Socket.AddEvent(29, 1, Rcv_029_001);
        #endregion

        #region 摊位交易服务器数据
        // Group 30, labelled stall trading, registers 1 to 8, 10, 11, 17 and 18. It skips 9 and 12
        // to 16.
        GameInfo.NetMgr.Socket.AddEvent(30, 1, Rcv_030_001);
        GameInfo.NetMgr.Socket.AddEvent(30, 2, Rcv_030_002);
        GameInfo.NetMgr.Socket.AddEvent(30, 3, Rcv_030_003);
        GameInfo.NetMgr.Socket.AddEvent(30, 4, Rcv_030_004);

        GameInfo.NetMgr.Socket.AddEvent(30, 5, Rcv_030_005);
        GameInfo.NetMgr.Socket.AddEvent(30, 6, Rcv_030_006);
        GameInfo.NetMgr.Socket.AddEvent(30, 7, Rcv_030_007);
        GameInfo.NetMgr.Socket.AddEvent(30, 8, Rcv_030_008);
        GameInfo.NetMgr.Socket.AddEvent(30, 10, Rcv_030_010);

        GameInfo.NetMgr.Socket.AddEvent(30, 11, Rcv_030_011);
        GameInfo.NetMgr.Socket.AddEvent(30, 17, Rcv_030_017);
        GameInfo.NetMgr.Socket.AddEvent(30, 18, Rcv_030_018);
        #endregion

        #region 竞技场服务器数据
        // Group 31, labelled arena server, registers 1 to 6, 8, 10, 12 and 17 to 20. Subs 7, 9, 11
        // and 13 to 16 are skipped.
        GameInfo.NetMgr.Socket.AddEvent(31, 1, Rcv_031_001);
        GameInfo.NetMgr.Socket.AddEvent(31, 2, Rcv_031_002);
        GameInfo.NetMgr.Socket.AddEvent(31, 3, Rcv_031_003);
        GameInfo.NetMgr.Socket.AddEvent(31, 4, Rcv_031_004);
        GameInfo.NetMgr.Socket.AddEvent(31, 5, Rcv_031_005);
        GameInfo.NetMgr.Socket.AddEvent(31, 6, Rcv_031_006);
        GameInfo.NetMgr.Socket.AddEvent(31, 8, Rcv_031_008);
        GameInfo.NetMgr.Socket.AddEvent(31, 10, Rcv_031_010);

        GameInfo.NetMgr.Socket.AddEvent(31, 12, Rcv_031_012);
        GameInfo.NetMgr.Socket.AddEvent(31, 17, Rcv_031_017);
        GameInfo.NetMgr.Socket.AddEvent(31, 18, Rcv_031_018);
        GameInfo.NetMgr.Socket.AddEvent(31, 19, Rcv_031_019);
        GameInfo.NetMgr.Socket.AddEvent(31, 20, Rcv_031_020);
        #endregion

        #region 竞技场2对2服务器数据
        // Group 32, labelled 2v2 arena, registers 4 to 7, 9, 10 and 17. Groups 36, 38, 42 and 43
        // register exactly the same seven subs.
        GameInfo.NetMgr.Socket.AddEvent(32, 4, Rcv_032_004);
        GameInfo.NetMgr.Socket.AddEvent(32, 5, Rcv_032_005);
        GameInfo.NetMgr.Socket.AddEvent(32, 6, Rcv_032_006);
        GameInfo.NetMgr.Socket.AddEvent(32, 7, Rcv_032_007);
        GameInfo.NetMgr.Socket.AddEvent(32, 9, Rcv_032_009);
        GameInfo.NetMgr.Socket.AddEvent(32, 10, Rcv_032_010);
        GameInfo.NetMgr.Socket.AddEvent(32, 17, Rcv_032_017);
        #endregion

        #region 家族服务器102数据
        // Group 33, whose label includes the number 102, registers 1 to 5, 10 and 15 to 18.
        GameInfo.NetMgr.Socket.AddEvent(33, 1, Rcv_033_001);
        GameInfo.NetMgr.Socket.AddEvent(33, 2, Rcv_033_002);
        GameInfo.NetMgr.Socket.AddEvent(33, 3, Rcv_033_003);
        GameInfo.NetMgr.Socket.AddEvent(33, 4, Rcv_033_004);
        GameInfo.NetMgr.Socket.AddEvent(33, 5, Rcv_033_005);
        GameInfo.NetMgr.Socket.AddEvent(33, 10, Rcv_033_010);
        GameInfo.NetMgr.Socket.AddEvent(33, 15, Rcv_033_015);
        GameInfo.NetMgr.Socket.AddEvent(33, 16, Rcv_033_016);

        GameInfo.NetMgr.Socket.AddEvent(33, 17, Rcv_033_017);
        GameInfo.NetMgr.Socket.AddEvent(33, 18, Rcv_033_018);
        #endregion

        #region 氏族组队111服务器数据
        // Group 34, whose label includes 111, registers 1 to 3, 5, 6, 10, 11, 17 and 18. Sub 4 is
        // skipped.
        GameInfo.NetMgr.Socket.AddEvent(34, 1, Rcv_034_001);
        GameInfo.NetMgr.Socket.AddEvent(34, 2, Rcv_034_002);
        GameInfo.NetMgr.Socket.AddEvent(34, 3, Rcv_034_003);
        GameInfo.NetMgr.Socket.AddEvent(34, 5, Rcv_034_005);
        GameInfo.NetMgr.Socket.AddEvent(34, 6, Rcv_034_006);
        GameInfo.NetMgr.Socket.AddEvent(34, 10, Rcv_034_010);
        GameInfo.NetMgr.Socket.AddEvent(34, 11, Rcv_034_011);

        GameInfo.NetMgr.Socket.AddEvent(34, 17, Rcv_034_017);
        GameInfo.NetMgr.Socket.AddEvent(34, 18, Rcv_034_018);
        #endregion

        #region 氏族战场112服务器数据
        // Group 35, labelled clan battlefield, registers a contiguous 4 to 10 run. It has no sub
        // 17, unlike several other room-style groups.
        GameInfo.NetMgr.Socket.AddEvent(35, 4, Rcv_035_004);
        GameInfo.NetMgr.Socket.AddEvent(35, 5, Rcv_035_005);
        GameInfo.NetMgr.Socket.AddEvent(35, 6, Rcv_035_006);
        GameInfo.NetMgr.Socket.AddEvent(35, 7, Rcv_035_007);
        GameInfo.NetMgr.Socket.AddEvent(35, 8, Rcv_035_008);
        GameInfo.NetMgr.Socket.AddEvent(35, 9, Rcv_035_009);
        GameInfo.NetMgr.Socket.AddEvent(35, 10, Rcv_035_010);
        #endregion

        #region 族长战112
        // Group 36 shares the 4 to 7, 9, 10, 17 layout with groups 32, 38, 42 and 43.
        GameInfo.NetMgr.Socket.AddEvent(36, 4, Rcv_036_004);
        GameInfo.NetMgr.Socket.AddEvent(36, 5, Rcv_036_005);
        GameInfo.NetMgr.Socket.AddEvent(36, 6, Rcv_036_006);
        GameInfo.NetMgr.Socket.AddEvent(36, 7, Rcv_036_007);
        GameInfo.NetMgr.Socket.AddEvent(36, 9, Rcv_036_009);
        GameInfo.NetMgr.Socket.AddEvent(36, 10, Rcv_036_010);

        GameInfo.NetMgr.Socket.AddEvent(36, 17, Rcv_036_017);
        #endregion

        #region 氏族间战斗
        // Group 37, labelled inter-clan battle, starts one lower than its neighbours, at sub 3. It
        // runs through 10 and adds 17.
        GameInfo.NetMgr.Socket.AddEvent(37, 3, Rcv_037_003);
        GameInfo.NetMgr.Socket.AddEvent(37, 4, Rcv_037_004);
        GameInfo.NetMgr.Socket.AddEvent(37, 5, Rcv_037_005);
        GameInfo.NetMgr.Socket.AddEvent(37, 6, Rcv_037_006);
        GameInfo.NetMgr.Socket.AddEvent(37, 7, Rcv_037_007);
        GameInfo.NetMgr.Socket.AddEvent(37, 8, Rcv_037_008);
        GameInfo.NetMgr.Socket.AddEvent(37, 9, Rcv_037_009);
        GameInfo.NetMgr.Socket.AddEvent(37, 10, Rcv_037_010);

        GameInfo.NetMgr.Socket.AddEvent(37, 17, Rcv_037_017);
        #endregion

        #region 氏族玩家战
        // Group 38, labelled clan player battle, uses the shared 4 to 7, 9, 10, 17 layout.
        GameInfo.NetMgr.Socket.AddEvent(38, 4, Rcv_038_004);
        GameInfo.NetMgr.Socket.AddEvent(38, 5, Rcv_038_005);
        GameInfo.NetMgr.Socket.AddEvent(38, 6, Rcv_038_006);
        GameInfo.NetMgr.Socket.AddEvent(38, 7, Rcv_038_007);
        GameInfo.NetMgr.Socket.AddEvent(38, 9, Rcv_038_009);
        GameInfo.NetMgr.Socket.AddEvent(38, 10, Rcv_038_010);
        GameInfo.NetMgr.Socket.AddEvent(38, 17, Rcv_038_017);
        #endregion
        #region 封测礼包
        // Group 39, labelled closed-beta gift pack, registers only subs 1 and 5.
        GameInfo.NetMgr.Socket.AddEvent(39, 1, Rcv_039_001);
        GameInfo.NetMgr.Socket.AddEvent(39, 5, Rcv_039_005);
        #endregion

        #region 江陵战场服务器
        // Group 40, labelled Jiangling battlefield, registers 1, 3, 4, 8, 12 to 15 and 17 to 20.
        GameInfo.NetMgr.Socket.AddEvent(40, 1, Rcv_040_001);
        GameInfo.NetMgr.Socket.AddEvent(40, 3, Rcv_040_003);
        GameInfo.NetMgr.Socket.AddEvent(40, 4, Rcv_040_004);
        GameInfo.NetMgr.Socket.AddEvent(40, 8, Rcv_040_008);
        GameInfo.NetMgr.Socket.AddEvent(40, 12, Rcv_040_012);
        GameInfo.NetMgr.Socket.AddEvent(40, 13, Rcv_040_013);
        GameInfo.NetMgr.Socket.AddEvent(40, 14, Rcv_040_014);
        GameInfo.NetMgr.Socket.AddEvent(40, 15, Rcv_040_015);
        GameInfo.NetMgr.Socket.AddEvent(40, 17, Rcv_040_017);
        GameInfo.NetMgr.Socket.AddEvent(40, 18, Rcv_040_018);

        GameInfo.NetMgr.Socket.AddEvent(40, 19, Rcv_040_019);
        GameInfo.NetMgr.Socket.AddEvent(40, 20, Rcv_040_020);
        #endregion

        #region 氏族相关的服务器数据
        // Group 41, the clan-related label, registers a contiguous 1 to 6.
        GameInfo.NetMgr.Socket.AddEvent(41, 1, Rcv_041_001);
        GameInfo.NetMgr.Socket.AddEvent(41, 2, Rcv_041_002);
        GameInfo.NetMgr.Socket.AddEvent(41, 3, Rcv_041_003);
        GameInfo.NetMgr.Socket.AddEvent(41, 4, Rcv_041_004);
        GameInfo.NetMgr.Socket.AddEvent(41, 5, Rcv_041_005);
        GameInfo.NetMgr.Socket.AddEvent(41, 6, Rcv_041_006);
        #endregion

        #region 匹配房间数据
        // Group 42, labelled matching room, uses the shared 4 to 7, 9, 10, 17 layout.
        GameInfo.NetMgr.Socket.AddEvent(42, 4, Rcv_042_004);
        GameInfo.NetMgr.Socket.AddEvent(42, 5, Rcv_042_005);
        GameInfo.NetMgr.Socket.AddEvent(42, 6, Rcv_042_006);
        GameInfo.NetMgr.Socket.AddEvent(42, 7, Rcv_042_007);

        GameInfo.NetMgr.Socket.AddEvent(42, 9, Rcv_042_009);
        GameInfo.NetMgr.Socket.AddEvent(42, 10, Rcv_042_010);

        GameInfo.NetMgr.Socket.AddEvent(42, 17, Rcv_042_017);
        #endregion

        #region 战车赛房间数据
        // Group 43, labelled chariot race room, repeats the same seven subs as group 42.
        GameInfo.NetMgr.Socket.AddEvent(43, 4, Rcv_043_004);
        GameInfo.NetMgr.Socket.AddEvent(43, 5, Rcv_043_005);
        GameInfo.NetMgr.Socket.AddEvent(43, 6, Rcv_043_006);
        GameInfo.NetMgr.Socket.AddEvent(43, 7, Rcv_043_007);
        GameInfo.NetMgr.Socket.AddEvent(43, 9, Rcv_043_009);
        GameInfo.NetMgr.Socket.AddEvent(43, 10, Rcv_043_010);

        GameInfo.NetMgr.Socket.AddEvent(43, 17, Rcv_043_017);
        #endregion;

        #region 家族服务器数据
        // Group 44, labelled family server, registers 1 to 13 and then 21 to 25. Subs 14 to 20 are
        // skipped.
        GameInfo.NetMgr.Socket.AddEvent(44, 1, Rcv_044_001);
        GameInfo.NetMgr.Socket.AddEvent(44, 2, Rcv_044_002);
        GameInfo.NetMgr.Socket.AddEvent(44, 3, Rcv_044_003);
        GameInfo.NetMgr.Socket.AddEvent(44, 4, Rcv_044_004);
        GameInfo.NetMgr.Socket.AddEvent(44, 5, Rcv_044_005);
        GameInfo.NetMgr.Socket.AddEvent(44, 6, Rcv_044_006);
        GameInfo.NetMgr.Socket.AddEvent(44, 7, Rcv_044_007);
        GameInfo.NetMgr.Socket.AddEvent(44, 8, Rcv_044_008);
        GameInfo.NetMgr.Socket.AddEvent(44, 9, Rcv_044_009);
        GameInfo.NetMgr.Socket.AddEvent(44, 10, Rcv_044_010);

        GameInfo.NetMgr.Socket.AddEvent(44, 11, Rcv_044_011);
        GameInfo.NetMgr.Socket.AddEvent(44, 12, Rcv_044_012);
        GameInfo.NetMgr.Socket.AddEvent(44, 13, Rcv_044_013);
        GameInfo.NetMgr.Socket.AddEvent(44, 21, Rcv_044_021);
        GameInfo.NetMgr.Socket.AddEvent(44, 22, Rcv_044_022);
        GameInfo.NetMgr.Socket.AddEvent(44, 23, Rcv_044_023);
        GameInfo.NetMgr.Socket.AddEvent(44, 24, Rcv_044_024);
        GameInfo.NetMgr.Socket.AddEvent(44, 25, Rcv_044_025);
        #endregion

        #region 擂台赛客户端
        // Group 45, the arena-contest client label, registers all 19 subs from 1 to 19 without a
        // gap.
        GameInfo.NetMgr.Socket.AddEvent(45, 1, Rcv_045_001);
        GameInfo.NetMgr.Socket.AddEvent(45, 2, Rcv_045_002);
        GameInfo.NetMgr.Socket.AddEvent(45, 3, Rcv_045_003);
        GameInfo.NetMgr.Socket.AddEvent(45, 4, Rcv_045_004);
        GameInfo.NetMgr.Socket.AddEvent(45, 5, Rcv_045_005);
        GameInfo.NetMgr.Socket.AddEvent(45, 6, Rcv_045_006);
        GameInfo.NetMgr.Socket.AddEvent(45, 7, Rcv_045_007);
        GameInfo.NetMgr.Socket.AddEvent(45, 8, Rcv_045_008);
        GameInfo.NetMgr.Socket.AddEvent(45, 9, Rcv_045_009);
        GameInfo.NetMgr.Socket.AddEvent(45, 10, Rcv_045_010);

        GameInfo.NetMgr.Socket.AddEvent(45, 11, Rcv_045_011);
        GameInfo.NetMgr.Socket.AddEvent(45, 12, Rcv_045_012);
        GameInfo.NetMgr.Socket.AddEvent(45, 13, Rcv_045_013);
        GameInfo.NetMgr.Socket.AddEvent(45, 14, Rcv_045_014);
        GameInfo.NetMgr.Socket.AddEvent(45, 15, Rcv_045_015);

        GameInfo.NetMgr.Socket.AddEvent(45, 16, Rcv_045_016);
        GameInfo.NetMgr.Socket.AddEvent(45, 17, Rcv_045_017);
        GameInfo.NetMgr.Socket.AddEvent(45, 18, Rcv_045_018);
        GameInfo.NetMgr.Socket.AddEvent(45, 19, Rcv_045_019);
        #endregion

        #region 家族武馆测试
        // Group 46 registers 1 to 11 plus 21. Group 47 below uses the identical layout.
        GameInfo.NetMgr.Socket.AddEvent(46, 1, Rcv_046_001);
        GameInfo.NetMgr.Socket.AddEvent(46, 2, Rcv_046_002);
        GameInfo.NetMgr.Socket.AddEvent(46, 3, Rcv_046_003);
        GameInfo.NetMgr.Socket.AddEvent(46, 4, Rcv_046_004);
        GameInfo.NetMgr.Socket.AddEvent(46, 5, Rcv_046_005);
        GameInfo.NetMgr.Socket.AddEvent(46, 6, Rcv_046_006);
        GameInfo.NetMgr.Socket.AddEvent(46, 7, Rcv_046_007);
        GameInfo.NetMgr.Socket.AddEvent(46, 8, Rcv_046_008);
        GameInfo.NetMgr.Socket.AddEvent(46, 9, Rcv_046_009);
        GameInfo.NetMgr.Socket.AddEvent(46, 10, Rcv_046_010);
        GameInfo.NetMgr.Socket.AddEvent(46, 11, Rcv_046_011);
        GameInfo.NetMgr.Socket.AddEvent(46, 21, Rcv_046_021);
        #endregion

        #region 家族争霸赛
        // Group 47, labelled family championship, matches group 46 sub for sub: 1 to 11 and then
        // 21.
        GameInfo.NetMgr.Socket.AddEvent(47, 1, Rcv_047_001);
        GameInfo.NetMgr.Socket.AddEvent(47, 2, Rcv_047_002);
        GameInfo.NetMgr.Socket.AddEvent(47, 3, Rcv_047_003);
        GameInfo.NetMgr.Socket.AddEvent(47, 4, Rcv_047_004);
        GameInfo.NetMgr.Socket.AddEvent(47, 5, Rcv_047_005);
        GameInfo.NetMgr.Socket.AddEvent(47, 6, Rcv_047_006);
        GameInfo.NetMgr.Socket.AddEvent(47, 7, Rcv_047_007);
        GameInfo.NetMgr.Socket.AddEvent(47, 8, Rcv_047_008);
        GameInfo.NetMgr.Socket.AddEvent(47, 9, Rcv_047_009);
        GameInfo.NetMgr.Socket.AddEvent(47, 10, Rcv_047_010);
        GameInfo.NetMgr.Socket.AddEvent(47, 11, Rcv_047_011);
        GameInfo.NetMgr.Socket.AddEvent(47, 21, Rcv_047_021);
        #endregion

        #region fightServer数据
        // Group numbering jumps here from 47 to 239. Group 239, labelled fightServer, registers
        // subs 1, 11, 12 and 13.
        GameInfo.NetMgr.Socket.AddEvent(239, 1, Rcv_239_001);
        GameInfo.NetMgr.Socket.AddEvent(239, 11, Rcv_239_011);
        GameInfo.NetMgr.Socket.AddEvent(239, 12, Rcv_239_012);
        GameInfo.NetMgr.Socket.AddEvent(239, 13, Rcv_239_013);
        #endregion

        #region 对话跳转数据
        // Group 246, labelled dialogue jump, has a single registration, sub 1.
        GameInfo.NetMgr.Socket.AddEvent(246, 1, Rcv_246_001);
        #endregion

        #region 钓鱼服务器数据
        // Group 247, labelled fishing server, registers subs 1 and 2.
        GameInfo.NetMgr.Socket.AddEvent(247, 1, Rcv_247_001);
        GameInfo.NetMgr.Socket.AddEvent(247, 2, Rcv_247_002);
        #endregion

        #region 走棋服务器数据
        // Group 248, labelled chess-move server, registers subs 1 to 3.
        GameInfo.NetMgr.Socket.AddEvent(248, 1, Rcv_248_001);
        GameInfo.NetMgr.Socket.AddEvent(248, 2, Rcv_248_002);
        GameInfo.NetMgr.Socket.AddEvent(248, 3, Rcv_248_003);
        #endregion

        #region 角色服务器数据
        // Group 250 has the same region label as group 2, so that label covers three groups: 2, 5
        // and 250. Its only registration is sub 11.
        GameInfo.NetMgr.Socket.AddEvent(250, 11, Rcv_250_011);
        #endregion

        #region 生活技能服务器数据
        // Group 253, labelled life skill, registers sub 1 and the outlier 51.
        GameInfo.NetMgr.Socket.AddEvent(253, 1, Rcv_253_001);
        GameInfo.NetMgr.Socket.AddEvent(253, 51, Rcv_253_051);
        #endregion

        #region 第五大陆服务器数据
        // Group 254, labelled fifth continent, registers 1 to 3 and 5 to 10, skipping sub 4.
        GameInfo.NetMgr.Socket.AddEvent(254, 1, Rcv_254_001);
        GameInfo.NetMgr.Socket.AddEvent(254, 2, Rcv_254_002);
        GameInfo.NetMgr.Socket.AddEvent(254, 3, Rcv_254_003);

        GameInfo.NetMgr.Socket.AddEvent(254, 5, Rcv_254_005);
        GameInfo.NetMgr.Socket.AddEvent(254, 6, Rcv_254_006);
        GameInfo.NetMgr.Socket.AddEvent(254, 7, Rcv_254_007);
        GameInfo.NetMgr.Socket.AddEvent(254, 8, Rcv_254_008);
        GameInfo.NetMgr.Socket.AddEvent(254, 9, Rcv_254_009);
        GameInfo.NetMgr.Socket.AddEvent(254, 10, Rcv_254_010);

        // Sub 22 is the last registration Init makes, the highest group paired with its highest
        // sub.
        GameInfo.NetMgr.Socket.AddEvent(254, 22, Rcv_254_022);
        #endregion
    }
}
