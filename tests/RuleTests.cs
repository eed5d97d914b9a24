/*
 * Checks edge cases of file reading: placeholder text fields, absent files, malformed server lines
 * and an empty hash code list.
 */
using System.Linq;
using Xunit;

public class RuleTests : DataFilesFolder
{
    [Fact]
    public void NoneDataFieldReadsAsEmpty()
    {
        // None_Data in any letter case reads as an empty string in Msg, StoreAddress and
        // LimitVerList.
        Write("OneStore_CdnConfigFile.txt", "Header;\n0;1;0;0;0;0;0;0;0;None_Data;NONE_DATA;none_data;\n");

        CCdnFileLoader pData = m_Manager.GetLoad_CdnData(0);

        Assert.Equal(new[] { "", "", "" }, new[] { pData.Msg, pData.StoreAddress, pData.LimitVerList });
    }

    [Fact]
    public void MissingFileGivesNullFalseOrNothingLoaded()
    {
        // No file exists for store 3 in this folder.
        Assert.Null(m_Manager.GetLoad_CdnData(3));
        Assert.False(m_Manager.IsServerListDataAlive(3, ".txt"));
        Assert.False(m_Manager.IsHashCodeListDataAlive(3));

        m_Manager.Load_ServerListData(3, ".txt");
        m_Manager.Load_HashCodeListData(3);
        Assert.Empty(m_Manager.GetServerInspectList());
        Assert.Empty(m_Manager.GetHashCodeList());
    }

    [Fact]
    public void ServerLineWithAnotherFieldCountIsSkipped()
    {
        // The second line has seven fields instead of eight and is dropped without stopping the
        // lines after it.
        Write("ServerListData.txt", "1;101;A;LIVE;http://a;True;False;0;\n2;102;B;LIVE;http://b;True;False;\n3;103;C;QA;http://c;True;False;0;\n");

        m_Manager.Load_ServerListData(-1, ".txt");

        Assert.Equal(new[] { 1, 3 }, m_Manager.GetServerInspectList().Select(si => si.ServerGtc));
    }

    [Fact]
    public void HashCodeList_EmptySavesAndReadsBackEmpty_RemovingAbsentCodeChangesNothing()
    {
        Write("DEV_HashCodeListData.txt", "aaa;\nbbb;\n");
        m_Manager.Load_HashCodeListData(4);

        m_Manager.RemoveHashCode("zzz");
        Assert.Equal(new[] { "aaa", "bbb" }, m_Manager.GetHashCodeList().Select(hs => hs.HashCode));

        m_Manager.RemoveAllHashCode();
        m_Manager.CreateHahsCodeListFile(4);
        // An empty list still writes a file, so the store counts as having one.
        Assert.True(m_Manager.IsHashCodeListDataAlive(4));
        m_Manager.AddHashCode(new CHashCodeLoader { HashCode = "old" });
        // Load clears the unsaved "old" entry, so the list is rebuilt from the empty file.
        m_Manager.Load_HashCodeListData(4);
        Assert.Empty(m_Manager.GetHashCodeList());
    }
}
