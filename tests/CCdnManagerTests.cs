/*
 * Exercises CCdnManager against files that the base class writes into a temporary DataFiles
 * folder. The tests check that each store number selects its own file prefix, that what one
 * manager writes a fresh manager reads back, and that failed lookups return null. Written files
 * are reread through a new CCdnManager, so results cannot come from the writer's memory.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CCdnManagerTests : DataFilesFolder
{
    private const string Header = "Index;VerMain;VerMid;VerLow;ServerCheckState;CheckTimeStarttHour;CheckTimeStartMinitue;CheckTimeEndHour;CheckTimeEndMinitue;Msg;StoreAddress;LimitVerList;";

    /// <summary>
    /// Fields are ServerGtc, TextName, ServerName, type, URL, ServerShow, Inspection and
    /// TagStateGroupID. The types come in mixed letter case, and the tests expect them to be read
    /// as the same kind.
    /// </summary>
    private const string ServerList =
        "1;101;Dev;NONE;http://dev;True;False;0;\n" +
        "2;102;Live1;live;http://live1;True;False;3;\n" +
        "3;103;Live2;LIVE;http://live2;False;True;3;\n" +
        "4;104;Qa;Qa;http://qa;True;True;5;\n";

    private static string[] Names(List<CServerInspectLoader> lstServer)
    {
        return lstServer.Select(si => si.ServerName).ToArray();
    }

    [Fact]
    public void ReadsStoreCdnConfig()
    {
        // Store 1 reads the GoogleStore_ prefix; the first line is a header, and the second holds
        // Index 7 followed by the fields in header order.
        Write("GoogleStore_CdnConfigFile.txt", Header + "\n7;1;2;3;1;4;30;6;15;점검 중;market://app;1.0.0,1.1.0;\n");

        CCdnFileLoader pData = m_Manager.GetLoad_CdnData(1);

        Assert.Equal(7, pData.GetKeyI());
        Assert.Equal(new[] { 1, 2, 3, 1, 4, 30, 6, 15 }, new[] { pData.VerMain, pData.VerMid, pData.VerLow, pData.ServerCheckState,
            pData.CheckTimeStarttHour, pData.CheckTimeStartMinitue, pData.CheckTimeEndHour, pData.CheckTimeEndMinitue });
        Assert.Equal(new[] { "점검 중", "market://app", "1.0.0,1.1.0" }, new[] { pData.Msg, pData.StoreAddress, pData.LimitVerList });
        // Get_CdnFileTable(0) returns the record despite its Index of 7, and slot 1 is empty with
        // one record loaded.
        Assert.Same(pData, m_Manager.Get_CdnFileTable(0));
        Assert.Null(m_Manager.Get_CdnFileTable(1));
    }

    [Fact]
    public void WritesStoreCdnConfig_AndKeepsTheLoadedHeader()
    {
        CCdnFileLoader pNew = new CCdnFileLoader { Index = 2, VerMain = 3, VerMid = 4, VerLow = 5, CheckTimeEndHour = 23, Msg = "msg", StoreAddress = "addr", LimitVerList = "3.4.4" };
        // InitHeader is called because this manager has loaded no file to take a header from; the
        // QA case below shows that a loaded header is kept.
        m_Manager.InitHeader();
        m_Manager.CreateCdnFile(pNew, 2);

        CCdnFileLoader pData = new CCdnManager().GetLoad_CdnData(2);
        Assert.Equal(new[] { 2, 3, 4, 5, 23 }, new[] { pData.Index, pData.VerMain, pData.VerMid, pData.VerLow, pData.CheckTimeEndHour });
        Assert.Equal(new[] { "msg", "addr", "3.4.4" }, new[] { pData.Msg, pData.StoreAddress, pData.LimitVerList });

        Write("QA_CdnConfigFile.txt", "MyHeader;\n1;1;0;0;0;0;0;0;0;a;b;c;\n");
        CCdnManager pLoader = new CCdnManager();
        pLoader.GetLoad_CdnData(5);
        pLoader.CreateCdnFile(pNew, 5);
        // MyHeader survives, and the old values 1;1;0;0 are replaced by 2;3;4;5.
        Assert.StartsWith("MyHeader;\n2;3;4;5;", Read("QA_CdnConfigFile.txt"));
    }

    [Fact]
    public void ReadsServerList_AndLooksServersUp()
    {
        Write("GoogleStore_ServerListData.txt", ServerList);

        Assert.True(m_Manager.IsServerListDataAlive(1, ".txt"));
        m_Manager.Load_ServerListData(1, ".txt");

        Assert.Equal(new[] { "Dev", "Live1", "Live2", "Qa" }, Names(m_Manager.GetServerInspectList()));
        // The number matches the first field, ServerGtc 3, not list position 3, which would be Qa.
        CServerInspectLoader si = m_Manager.Get_ServerInspectTable(3);
        Assert.Equal(new object[] { 103, "Live2", eDataDownLoadAddressType.LIVE, "http://live2", false, true, 3 },
            new object[] { si.TextName, si.ServerName, si.ServerType, si.ServerUrl, si.ServerShow, si.Inspection, si.TagStateGroupID });
        Assert.Equal(eDataDownLoadAddressType.QA, m_Manager.Get_ServerInspectTable("Qa").ServerType);
        Assert.Equal(eDataDownLoadAddressType.LIVE, m_Manager.Get_ServerInspectTable(2).ServerType);
        Assert.Null(m_Manager.Get_ServerInspectTable(9));
        Assert.Null(m_Manager.Get_ServerInspectTable("Nobody"));
    }

    [Fact]
    public void ExportsEachStoreItsOwnServerList()
    {
        Write("ServerListData.txt", ServerList);
        m_Manager.Load_ServerListData(-1, ".txt");
        // Each export filters by type: store 3 gets LIVE servers, DEV (4) gets NONE and QA (5)
        // gets QA, with hidden or inspected servers still included.
        m_Manager.CreateServerListInpectFile(3);
        m_Manager.CreateServerListInpectFile(4);
        m_Manager.CreateServerListInpectFile(5);

        CCdnManager pLoader = new CCdnManager();
        pLoader.Load_ServerListData(3, ".txt");
        Assert.Equal(new[] { "Live1", "Live2" }, Names(pLoader.GetServerInspectList()));
        pLoader.Load_ServerListData(4, ".txt");
        Assert.Equal(new[] { "Dev" }, Names(pLoader.GetServerInspectList()));
        Assert.True(pLoader.IsServerListDataAlive(4, ".txt"));
        pLoader.Load_ServerListData(5, ".txt");
        Assert.Equal(new[] { "Qa" }, Names(pLoader.GetServerInspectList()));
    }

    [Fact]
    public void KeepsStoreHashCodeList()
    {
        Write("AppStore_HashCodeListData.txt", "aaa;\nbbb;\nccc;\n");

        Assert.True(m_Manager.IsHashCodeListDataAlive(2));
        m_Manager.Load_HashCodeListData(2);
        m_Manager.RemoveHashCode("bbb");
        CHashCodeLoader pNew = new CHashCodeLoader { HashCode = "ddd" };
        m_Manager.AddHashCode(pNew);
        // The saved list keeps file order, with removals dropped and additions at the end: aaa,
        // ccc, ddd.
        m_Manager.CreateHahsCodeListFile(2);

        CCdnManager pLoader = new CCdnManager();
        pLoader.Load_HashCodeListData(2);
        Assert.Equal(new[] { "aaa", "ccc", "ddd" }, pLoader.GetHashCodeList().Select(hs => hs.HashCode));

        pLoader.RemoveHashCode("aaa");
        pLoader.CreateHashCodeFile(pNew, 2);
        // Reloading replaces m_Manager's list rather than merging into it. The expected ccc, ddd
        // shows that removing aaa was saved and that ddd, already present, was not written twice.
        m_Manager.Load_HashCodeListData(2);
        Assert.Equal(new[] { "ccc", "ddd" }, m_Manager.GetHashCodeList().Select(hs => hs.HashCode));
    }
}
