/*
 * Reads and writes semicolon-separated tables for several store variants: a one-record CDN config
 * file that starts with a header line, a server list and a hash code list. Loading goes through
 * Read_ListTable, which uses TextAssetDataLoad to split the text into records and then builds one
 * CParse subclass per record through LoadValue and SetKey. The manager keeps one parsed list per
 * table. The Create methods rewrite files from those lists, or from a passed record for the
 * config, using the same naming rules as the loaders so the output reads back. Shared state
 * includes the header flag, which each loader sets before parsing, and the captured header text,
 * which every parse resets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// Base for one parsed record: subclasses fill their fields in LoadValue, and the manager then
/// calls SetKey with the same cleaned line.
/// </summary>
public class CParse
{
    private bool _Log;
    public void SetLog(bool bLog) 
    {
        _Log = bLog;
    }

    /// <summary>
    /// Holds the record's first field once SetKey runs, so it is the Index, ServerGtc or HashCode
    /// column of whichever subclass parsed the line.
    /// </summary>
    public string     strKey        = "-1";

    /// <summary>
    /// Receives one cleaned record with fields joined by ';'; the base version reads nothing, and
    /// subclasses take fields by position.
    /// </summary>
    public virtual void LoadValue( string strKeyData )
    {

    }

    /// <summary>
    /// Only the text before the first ';' is kept; a line with no ';' becomes the key as a whole.
    /// </summary>
    public void SetKey( string pKeyData )
    {
        string[] strlistdata = pKeyData.Split(';');
        strKey               = strlistdata[0];
    }


    /// <summary>
    /// int.Parse throws FormatException when the key is not an integer, for example a hash code
    /// key; GetI32 below behaves the same way.
    /// </summary>
    public int GetKeyI()
    {
        return int.Parse(strKey);
    }


    public string GetKeyS()
    {
        return strKey;
    }


    public int GetI32()
    {
        return int.Parse(strKey);
    }
    /// <summary>
    /// Maps the placeholder tokens "none_data" or "nonedata" in any letter case to an empty string,
    /// so "NONE_DATA" yields "", while any other text is returned unchanged in its original case.
    /// </summary>
    public string GetCheckNoneString(string strData)
    {
        string noneString = strData.ToLower();
        if (noneString == "none_data"|| noneString == "nonedata")
        {
            return "";
        }
        return strData;
    }
}

/// <summary>
/// One row of the CDN config file; the field order in LoadValue must match the header text in
/// InitHeader and the write order in CreateCdnFile.
/// </summary>
public class CCdnFileLoader : CParse
{
    public int      Index = 0;
    public int      VerMain = 0;
    public int      VerMid= 0;
    public int      VerLow = 0;
    public int      ServerCheckState = 0;
    public int      CheckTimeStarttHour = 0;
    public int      CheckTimeStartMinitue = 0;
    public int      CheckTimeEndHour = 0;

    public int      CheckTimeEndMinitue = 0;
    public string   Msg;
    public string   StoreAddress;
    public string   LimitVerList;

    /// <summary>
    /// Reads 12 fields by position: nine integers, then Msg, StoreAddress and LimitVerList as text.
    /// A written line ends in ';', so it splits into 13 parts and the empty last part is ignored;
    /// fewer than 12 parts throws IndexOutOfRangeException.
    /// </summary>
    public override void LoadValue(string strKeyData)
    {
        string[] strlistdata = strKeyData.Split(';');

        int count = 0;

        Index = int.Parse(GetCheckNoneString(strlistdata[count++]));
        VerMain = int.Parse(GetCheckNoneString(strlistdata[count++]));
        VerMid = int.Parse(GetCheckNoneString(strlistdata[count++]));
        VerLow = int.Parse(GetCheckNoneString(strlistdata[count++]));
        ServerCheckState = int.Parse(GetCheckNoneString(strlistdata[count++]));

        CheckTimeStarttHour = int.Parse(GetCheckNoneString(strlistdata[count++]));
        CheckTimeStartMinitue = int.Parse(GetCheckNoneString(strlistdata[count++]));
        CheckTimeEndHour= int.Parse(GetCheckNoneString(strlistdata[count++]));
        CheckTimeEndMinitue= int.Parse(GetCheckNoneString(strlistdata[count++]));

        Msg = GetCheckNoneString(strlistdata[count++]);
        StoreAddress = GetCheckNoneString(strlistdata[count++]);
        LimitVerList = GetCheckNoneString(strlistdata[count++]);
    }
}

/// <summary>
/// One row of the server list; columns are ServerGtc, TextName, ServerName, ServerType, ServerUrl,
/// ServerShow, Inspection and TagStateGroupID, in the same order CreateServerListInpectFile writes
/// them.
/// </summary>
public class CServerInspectLoader : CParse
{
    public int      ServerGtc               = 0;
    public int      TextName                = 0;
    public string   ServerName;
    public eDataDownLoadAddressType ServerType = eDataDownLoadAddressType.NONE;
    public string   ServerUrl;
    public bool     ServerShow              = false;
    public bool     Inspection              = false;

    public int      TagStateGroupID         = 0;

    public override void LoadValue(string strKeyData)
    {
        string[] strlistdata = strKeyData.Split(';');
        int count = 0;

        ServerGtc = int.Parse(GetCheckNoneString(strlistdata[count++]));
        TextName = int.Parse(GetCheckNoneString(strlistdata[count++]));
        ServerName = GetCheckNoneString(strlistdata[count++]);
        // Enum.Parse ignores case here, so "qa" and "QA" both map to the same member; the writer
        // emits the member name through ToString, which this call reads back.
        ServerType = (eDataDownLoadAddressType)Enum.Parse(typeof(eDataDownLoadAddressType), GetCheckNoneString(strlistdata[count++]), true);
        ServerUrl = GetCheckNoneString(strlistdata[count++]);
        // bool.Parse accepts "True" or "False" in any case, which matches what bool.ToString
        // writes.
        ServerShow = bool.Parse(GetCheckNoneString(strlistdata[count++]));
        Inspection = bool.Parse(GetCheckNoneString(strlistdata[count++]));
        TagStateGroupID = int.Parse(GetCheckNoneString(strlistdata[count++]));
    }
}
/// <summary>
/// One row of the hash code list, holding a single column.
/// </summary>
public class CHashCodeLoader : CParse
{
    public string HashCode;

    public override void LoadValue(string strKeyData)
    {
        string[] strlistdata = strKeyData.Split(';');

        int count = 0;

        HashCode = GetCheckNoneString(strlistdata[count++]);
    }
}

/// <summary>
/// File naming follows the comment below: nStore -1 has no prefix, 0 to 3 use the store headers, 4
/// uses "DEV_" and 5 uses "QA_"; any other value produces an empty file name.
/// </summary>
public class CCdnManager
{
    private string DataFolderPath = "DataFiles";

    
    public string m_strOneStoreHeader = "OneStore_";
    public string m_strGoogleStoreHeader = "GoogleStore_";

    public string m_strAppStoreHeader = "AppStore_";
    public string m_strTaiwanStoreHeader = "TaiwanStore_";
    public string m_strConfigFileName = "CdnConfigFile.txt";

    public string m_strServerListFileName = "ServerListData";
    public string m_strHashCodeListFileName = "HashCodeListData";

    /// <summary>
    /// Each list is replaced by its matching load call and is the source the Create methods write
    /// from.
    /// </summary>
    private List<CCdnFileLoader> m_lst_CdnFileData = new List<CCdnFileLoader>();

    private List<CServerInspectLoader> m_lst_ServerListData = new List<CServerInspectLoader>();
    private List<CHashCodeLoader> m_lst_HashCodeListData = new List<CHashCodeLoader>();
    //-1은 로컬, 0은 원탭, 1은 구글, 2는 앱스토어, 3은 타이완

    private Dictionary<int, string> m_Key;
    /// <summary>
    /// Reset to zero by DestroyKey and read nowhere else.
    /// </summary>
    private int m_ReadIndex;
    /// <summary>
    /// Set by InitHeader and written as the first line by CreateCdnFile. TextAssetDataLoad clears
    /// it and refills it only when the header flag is on, so a server list or hash list load leaves
    /// it empty.
    /// </summary>
    private string m_strHeader = "";
    private bool m_bFirstHeaderAlive = true;
    public void SetFirstHeaderAlive(bool bAlive = true)
    {
        m_bFirstHeaderAlive = bAlive;
    }

    /// <summary>
    /// Drops the per-parse dictionary so the next parse starts from an empty one; Read_ListTable
    /// calls it once the records are built.
    /// </summary>
    private void DestroyKey()
    {
        m_ReadIndex = 0;
        if (m_Key != null)
        {
            m_Key.Clear();
            m_Key = null;
        }
    }
    /// <summary>
    /// Builds "DataFiles/" + store prefix + "ServerListData" + strFlatform; for example, nStore 1
    /// with ".txt" gives "DataFiles/GoogleStore_ServerListData.txt".
    /// </summary>
    private string GetServerListFileName(int nStore, string strFlatform)
    {
        string strStoreFileName = "";
        Console.Write("nStore = " + nStore + "\n");
        string strDataFolderPath = DataFolderPath + "/";
        if (nStore == -1)
        {
            strStoreFileName = strDataFolderPath + m_strServerListFileName + strFlatform;

        }
        else if (nStore == 0)
        {
            strStoreFileName = strDataFolderPath + m_strOneStoreHeader + m_strServerListFileName + strFlatform;

        }
        else if (nStore == 1)
        {
            strStoreFileName = strDataFolderPath + m_strGoogleStoreHeader + m_strServerListFileName + strFlatform;
        }
        else if (nStore == 2)
        {
            strStoreFileName = strDataFolderPath + m_strAppStoreHeader + m_strServerListFileName + strFlatform;
        }
        else if (nStore == 3)
        {
            strStoreFileName = strDataFolderPath + m_strTaiwanStoreHeader + m_strServerListFileName + strFlatform;
        }
        else if (nStore == 4)
        {
            strStoreFileName = strDataFolderPath + "DEV_" + m_strServerListFileName + strFlatform;
        }
        else if (nStore == 5)
        {
            strStoreFileName = strDataFolderPath + "QA_" + m_strServerListFileName + strFlatform;
        }
        return strStoreFileName;
    }

    /// <summary>
    /// Builds the hash list path with the same prefix rules as GetServerListFileName; for example,
    /// nStore 5 with ".txt" gives "DataFiles/QA_HashCodeListData.txt".
    /// </summary>
    private string GetHashCodeListFileName(int nStore, string strFlatform)
    {
        string strStoreFileName = "";
        Console.Write("nStore = " + nStore + "\n");
        string strDataFolderPath = DataFolderPath + "/";
        if (nStore == -1)
        {
            strStoreFileName = strDataFolderPath + m_strHashCodeListFileName + strFlatform;

        }
        else if (nStore == 0)
        {
            strStoreFileName = strDataFolderPath + m_strOneStoreHeader + m_strHashCodeListFileName + strFlatform;

        }
        else if (nStore == 1)
        {
            strStoreFileName = strDataFolderPath + m_strGoogleStoreHeader + m_strHashCodeListFileName + strFlatform;
        }
        else if (nStore == 2)
        {
            strStoreFileName = strDataFolderPath + m_strAppStoreHeader + m_strHashCodeListFileName + strFlatform;
        }
        else if (nStore == 3)
        {
            strStoreFileName = strDataFolderPath + m_strTaiwanStoreHeader + m_strHashCodeListFileName + strFlatform;
        }
        else if (nStore == 4)
        {
            strStoreFileName = strDataFolderPath + "DEV_" + m_strHashCodeListFileName + strFlatform;
        }
        else if (nStore == 5)
        {
            strStoreFileName = strDataFolderPath + "QA_" + m_strHashCodeListFileName + strFlatform;
        }
        return strStoreFileName;
    }

    /// <summary>
    /// Checks only that the file exists, not that its contents parse.
    /// </summary>
    public bool IsServerListDataAlive(int nStore, string strFlatform)
    {
        string strStoreFileName = GetServerListFileName(nStore, strFlatform);
        Console.Write("IsServerListDataAlive()::strStoreFileName = " + strStoreFileName + "\n");

        if (File.Exists(strStoreFileName) == false)
        {
            Console.Write("파일이 없다 = " + strStoreFileName + "\n");
            return false;
        }
        return true;
    }
    public bool IsHashCodeListDataAlive(int nStore)
    {
        string strStoreFileName = GetHashCodeListFileName(nStore, ".txt");
        Console.Write("IsHashCodeListDataAlive()::strStoreFileName = " + strStoreFileName + "\n");

        if (File.Exists(strStoreFileName) == false)
        {
            Console.Write("파일이 없다 = " + strStoreFileName + "\n");
            return false;
        }
        return true;
    }

    /// <summary>
    /// If the file is missing, the method returns before clearing, so the previous in-memory server
    /// list stays as it was.
    /// </summary>
    public void Load_ServerListData(int nStore, string strFlatform)
    {
        string strStoreFileName = GetServerListFileName(nStore, strFlatform);
        Console.Write("Load_ServerListData()::strStoreFileName = " + strStoreFileName + "\n");

        if (File.Exists(strStoreFileName)== false)
        {
            Console.Write("파일이 없다 = " + strStoreFileName + "\n");
            return;
        }

        // StreamReader detects the byte order mark, which lets it read the UTF-16 files written by
        // the Create methods.
        StreamReader sr = new StreamReader(strStoreFileName);
        string text = sr.ReadToEnd();

        // Clearing first means the list holds only this file's rows rather than adding to earlier
        // ones.
        m_lst_ServerListData.Clear();
        // Server list files have no header line, so the first line is parsed as data.
        SetFirstHeaderAlive(false);
        Read_ListTable<CServerInspectLoader>(text, m_lst_ServerListData);

        sr.Close();

        Console.Write("lstServerList.Count = " + m_lst_ServerListData.Count + "\n");
    }

    /// <summary>
    /// Always uses the ".txt" extension, which matches what CreateHahsCodeListFile and
    /// CreateHashCodeFile write.
    /// </summary>
    public void Load_HashCodeListData(int nStore)
    {
        string strStoreFileName = GetHashCodeListFileName(nStore, ".txt");

        Console.Write("Load_ServerListData()::strStoreFileName = " + strStoreFileName + "\n");

        if (File.Exists(strStoreFileName) == false)
        {
            Console.Write("파일이 없다 = " + strStoreFileName + "\n");
            return;
        }

        StreamReader sr = new StreamReader(strStoreFileName);
        string text = sr.ReadToEnd();

        m_lst_HashCodeListData.Clear();
        SetFirstHeaderAlive(false);
        Read_ListTable<CHashCodeLoader>(text, m_lst_HashCodeListData);
        sr.Close();
        Console.Write("m_lst_HashCodeListData.Count = " + m_lst_HashCodeListData.Count + "\n");
    }


    /// <summary>
    /// The config name adds no platform suffix, and there is no -1 branch, so for -1 or any value
    /// outside 0 to 5 the name stays empty, File.Exists fails and null is returned.
    /// </summary>
    public CCdnFileLoader GetLoad_CdnData(int nStore)
    {
        string strStoreFileName = "";
        Console.Write("nStore = " + nStore + "\n");
        string strDataFolderPath = DataFolderPath+"/";
        if (nStore == 0)
        {
            strStoreFileName = strDataFolderPath + m_strOneStoreHeader + m_strConfigFileName;
            
        }
        else if (nStore == 1)
        {
            strStoreFileName = strDataFolderPath + m_strGoogleStoreHeader+ m_strConfigFileName;
        } 
        else if (nStore == 2)
        {
            strStoreFileName = strDataFolderPath + m_strAppStoreHeader + m_strConfigFileName;
        }
        else if (nStore == 3)
        {
            strStoreFileName = strDataFolderPath + m_strTaiwanStoreHeader + m_strConfigFileName;
        }
        else if (nStore == 4)
        {
            strStoreFileName = strDataFolderPath + "DEV_" + m_strConfigFileName;
        }
        else if (nStore == 5)
        {
            strStoreFileName = strDataFolderPath + "QA_" + m_strConfigFileName;
        }

        Console.Write("GetLoad_CdnData()::strStoreFileName = " + strStoreFileName + "\n");

        if (File.Exists(strStoreFileName) == false)
        {
            Console.Write("파일이 없다 = " + strStoreFileName + "\n");
            return null;
        }

        StreamReader sr = new StreamReader(strStoreFileName);
        string text = sr.ReadToEnd();


        // The config list is rebuilt from this file alone, and only its first record is returned.
        m_lst_CdnFileData.Clear();
        // Config files begin with a header line, so parsing captures it into m_strHeader and
        // starts records from the second line.
        SetFirstHeaderAlive();
        Read_ListTable<CCdnFileLoader>(text, m_lst_CdnFileData);

        sr.Close();
        // Returns null when the file had no record that passed the column check, even though the
        // file exists.
        CCdnFileLoader pData = Get_CdnFileTable(0);
        Console.Write("pData = " + pData);
        return pData;
    }
    
    /// <summary>
    /// Sets the header that CreateCdnFile writes. It must come before CreateCdnFile if no config
    /// load has captured a header since the last server or hash list load, or the first line is
    /// empty. An empty first line still reads back, because the record is taken from the second
    /// line.
    /// </summary>
    public void InitHeader()
    {
        m_strHeader = "Index;VerMain;VerMid;VerLow;ServerCheckState;CheckTimeStarttHour;CheckTimeStartMinitue;CheckTimeEndHour;CheckTimeEndMinitue;Msg;StoreAddress;LimitVerList;\r\r";
    }

    /// <summary>
    /// Rewrites the hash list file from the in-memory list, one "hash;\r\r\n" per entry. For
    /// example, entries "ab" and "cd" give "ab;\r\r\ncd;\r\r\n", which loads back as two records.
    /// </summary>
    public void CreateHahsCodeListFile(int nStore)
    {
        // The trailing "\r\r" stays attached after splitting on '\n', and TextAssetDataLoad trims
        // it and strips '\r' from the last field.
        string strNextLine = "\r\r" + "\n";

        string extend = ".txt";

        string strStoreFileName = GetHashCodeListFileName(nStore, extend);

        Console.Write("GetHashCodeListFileName()::strStoreFileName = " + strStoreFileName + "\n");
        // FileMode.Create truncates an existing file, so earlier contents are fully replaced.
        FileStream fileStream = new FileStream(strStoreFileName, FileMode.Create, FileAccess.Write);
        TextWriter tw = new StreamWriter(fileStream, Encoding.Unicode);

        List<CHashCodeLoader> lstHashCodeData = this.GetHashCodeList();
        Console.Write("lstHashCodeData.Count = " + lstHashCodeData.Count + "\n");

        tw.Write("");

        string strLine = "";
        foreach (CHashCodeLoader hs in lstHashCodeData)
        {
            strLine = strLine + hs.HashCode + ";";

            strLine += strNextLine;
        }

        tw.Write(strLine);
        tw.Close();
        fileStream.Close();

    }
    /// <summary>
    /// Writes the in-memory server list in load column order, keeping or skipping rows by
    /// ServerType according to nStore; -1 keeps every row.
    /// </summary>
    public void CreateServerListInpectFile(int nStore)
    {
        string strNextLine = "\r\r" + "\n";

        string extend = ".txt";

        string strStoreFileName = GetServerListFileName(nStore, extend);

        Console.Write("CreateServerListInpectFile()::strStoreFileName = " + strStoreFileName + "\n");
        FileStream fileStream = new FileStream(strStoreFileName, FileMode.Create, FileAccess.Write);
        TextWriter tw = new StreamWriter(fileStream, Encoding.Unicode);

        List<CServerInspectLoader> lstServerInspectData = this.GetServerInspectList();

        string strLine = "";
        foreach (CServerInspectLoader si in lstServerInspectData)
        {
            // For the four store variants, 0 to 3, rows typed NONE or QA are left out, so only the
            // other server types reach store files.
            if (nStore == 0)
            {
                if(si.ServerType == eDataDownLoadAddressType.NONE)
                {
                    continue;
                }
                else if (si.ServerType == eDataDownLoadAddressType.QA)
                {
                    continue;
                }
            }
            else if (nStore == 1)
            {
                if (si.ServerType == eDataDownLoadAddressType.NONE)
                {
                    continue;
                }
                else if (si.ServerType == eDataDownLoadAddressType.QA)
                {
                    continue;
                }
            }
            else if (nStore == 2)
            {
                if (si.ServerType == eDataDownLoadAddressType.NONE)
                {
                    continue;
                }
                else if (si.ServerType == eDataDownLoadAddressType.QA)
                {
                    continue;
                }
            }
            else if (nStore == 3)
            {
                if (si.ServerType == eDataDownLoadAddressType.NONE)
                {
                    continue;
                }
                else if (si.ServerType == eDataDownLoadAddressType.QA)
                {
                    continue;
                }
            }
            else if (nStore == 4)
            {
                // The DEV file keeps only NONE-typed rows, the reverse of the store files.
                if (si.ServerType != eDataDownLoadAddressType.NONE)
                {
                    continue;
                }

            }
            else if (nStore == 5)
            {
                // The QA file keeps only rows typed QA.
                if (si.ServerType != eDataDownLoadAddressType.QA)
                {
                    continue;
                }
            }

            // Each row ends with ';' before the line break, so its last split part is the trimmed
            // "\r\r" and every row has the same part count.
            strLine = strLine + si.ServerGtc.ToString() + ";";
            strLine = strLine + si.TextName.ToString() + ";";
            strLine = strLine + si.ServerName + ";";
            strLine = strLine + si.ServerType.ToString() + ";";
            strLine = strLine + si.ServerUrl + ";";
            strLine = strLine + si.ServerShow.ToString() + ";";
            strLine = strLine + si.Inspection.ToString() + ";";
            strLine = strLine + si.TagStateGroupID.ToString() + ";";
            strLine += strNextLine;
        }

        tw.Write(strLine);
        tw.Close();
        fileStream.Close();

    }

    /// <summary>
    /// Writes a header line and one data line built from the passed record, using the same path
    /// rules as GetLoad_CdnData.
    /// </summary>
    public void CreateCdnFile(CCdnFileLoader pNewCdnData, int nStore)
    {
        string strDataFolderPath = DataFolderPath + "/";
        string strStoreFileName = "";
        if (nStore == 0)
        {
            strStoreFileName = strDataFolderPath + m_strOneStoreHeader + m_strConfigFileName;
        }
        else if (nStore == 1)
        {
            strStoreFileName = strDataFolderPath + m_strGoogleStoreHeader + m_strConfigFileName;
        }
        else if (nStore == 2)
        {
            strStoreFileName = strDataFolderPath + m_strAppStoreHeader + m_strConfigFileName;
        }
        else if (nStore == 3)
        {
            strStoreFileName = strDataFolderPath + m_strTaiwanStoreHeader + m_strConfigFileName;
        }
        else if (nStore == 4)
        {
            strStoreFileName = strDataFolderPath + "DEV_" + m_strConfigFileName;
        }
        else if (nStore == 5)
        {
            strStoreFileName = strDataFolderPath + "QA_" + m_strConfigFileName;
        }

        Console.Write("CreateCdnFile()::strStoreFileName" + strStoreFileName + "\n");
        FileStream fileStream = new FileStream(strStoreFileName, FileMode.Create, FileAccess.Write);
        TextWriter tw = new StreamWriter(fileStream, Encoding.Unicode);
        // An empty m_strHeader still writes the "\n" below, so the data line stays second, where
        // the header-aware parser expects it.
        tw.Write(m_strHeader);

        // InitHeader's header ends in "\r\r", so the lines are split by this bare "\n"; reading
        // back splits on '\n' and keeps the header text as it was.
        string strNextLine = "\n";
        tw.Write(strNextLine);
        // Field order must match CCdnFileLoader.LoadValue. The line ends with ';' and no newline,
        // giving 13 parts on reload, one of which is an empty last part.
        string strLine = pNewCdnData.Index.ToString() + ";";
        strLine = strLine + pNewCdnData.VerMain.ToString() + ";";
        strLine = strLine + pNewCdnData.VerMid.ToString() + ";";
        strLine = strLine + pNewCdnData.VerLow.ToString() + ";";
        strLine = strLine + pNewCdnData.ServerCheckState.ToString() + ";";

        strLine = strLine + pNewCdnData.CheckTimeStarttHour.ToString() + ";";
        strLine = strLine + pNewCdnData.CheckTimeStartMinitue.ToString() + ";";
        strLine = strLine + pNewCdnData.CheckTimeEndHour.ToString() + ";";
        strLine = strLine + pNewCdnData.CheckTimeEndMinitue.ToString() + ";";

        strLine = strLine + pNewCdnData.Msg + ";";
        strLine = strLine + pNewCdnData.StoreAddress + ";";
        strLine = strLine + pNewCdnData.LimitVerList + ";";

        tw.Write(strLine);
        tw.Close();
        fileStream.Close();
    }
    /// <summary>
    /// Writes the hash list file from the in-memory list in the same format as
    /// CreateHahsCodeListFile; the output reflects only what GetHashCodeList holds at the call.
    /// </summary>
    public void CreateHashCodeFile(CHashCodeLoader pNewHashCodeData, int nStore)
    {
        string strNextLine = "\r\r" + "\n";

        string extend = ".txt";

        string strStoreFileName = GetHashCodeListFileName(nStore, extend);

        Console.Write("CreateHashCodeFile()::strStoreFileName = " + strStoreFileName + "\n");
        FileStream fileStream = new FileStream(strStoreFileName, FileMode.Create, FileAccess.Write);
        TextWriter tw = new StreamWriter(fileStream, Encoding.Unicode);

        List<CHashCodeLoader> lstHashCodeData = this.GetHashCodeList();

        string strLine = "";
        foreach (CHashCodeLoader hs in lstHashCodeData)
        {
            strLine = strLine + hs.HashCode + ";";

            strLine += strNextLine;
        }


        tw.Write(strLine);
        tw.Close();
        fileStream.Close();
    }

    /// <summary>
    /// Treats nKey as a list position, not the record's Index field; a position at or past Count
    /// returns null.
    /// </summary>
    public CCdnFileLoader Get_CdnFileTable(int nKey)
    {
        if (m_lst_CdnFileData.Count <= nKey)
        {
            return null;
        }
        return m_lst_CdnFileData[nKey];
    }
    /// <summary>
    /// Returns the first row whose ServerGtc matches, or null; later rows with the same value are
    /// never reached.
    /// </summary>
    public CServerInspectLoader Get_ServerInspectTable(int nKey)
    {
        foreach (CServerInspectLoader si in m_lst_ServerListData)
        {
            if (si.ServerGtc == nKey)
            {
                return si;
            }
        }
        return null;
    }
    /// <summary>
    /// Exact, case-sensitive name match; the first match wins.
    /// </summary>
    public CServerInspectLoader Get_ServerInspectTable(string strServerName)
    {
        foreach (CServerInspectLoader si in m_lst_ServerListData)
        {
            if (si.ServerName == strServerName)
            {
                return si;
            }
        }
        return null;
    }
    public List<CServerInspectLoader> GetServerInspectList()
    {
        return m_lst_ServerListData;
    }
    public List<CHashCodeLoader> GetHashCodeList()
    {
        return m_lst_HashCodeListData;
    }
    /// <summary>
    /// Removes only the first entry whose HashCode is equal, so later duplicates remain; an unknown
    /// code changes nothing.
    /// </summary>
    public void RemoveHashCode(string strHashCode)
    {
        bool findData = false;
        int findIndex= 0;
        foreach (CHashCodeLoader pHashCodeData in m_lst_HashCodeListData)
        {
            if (pHashCodeData.HashCode == strHashCode)
            {
                findData = true;
                break;
            }
            findIndex++;
        }
        if (findData)
        {
            m_lst_HashCodeListData.RemoveAt(findIndex);
        }
    }
    public void RemoveAllHashCode()
    {
        m_lst_HashCodeListData.Clear();
    }
    public void AddHashCode(CHashCodeLoader pHashCodeData)
    {
        m_lst_HashCodeListData.Add(pHashCodeData);
    }

    /// <summary>
    /// Parses the text into m_Key, then creates one T per cleaned line. LoadValue fills the typed
    /// fields and SetKey stores the first column as strKey. Records are added to the end of
    /// lstData, so callers clear it first.
    /// </summary>
    private void Read_ListTable<T>(string strText, List<T> lstData)  where T : CParse, new()
    {
        TextAssetDataLoad(strText);

        foreach (string data in m_Key.Values)
        {
            T newData = new T();
            newData.LoadValue(data);

            newData.SetKey(data);

            lstData.Add(newData);
        }

        // Releases the parsed lines so the next parse starts from an empty dictionary.
        DestroyKey();
    }

    /// <summary>
    /// Splits text on '\n', skips a header line when the flag is on, and keeps only lines whose ';'
    /// part count equals that of the first data line. Each kept line is stored trimmed and without
    /// '\r', with parts rejoined by ';'.
    /// </summary>
    private void TextAssetDataLoad(string strText)
    {
        // Every parse clears the stored header, and only header-aware parses set it again.
        m_strHeader = "";
        DestroyKey();
        m_Key = new Dictionary<int, string>();

        int nStartCheckIndex = 2;
        
        if (m_bFirstHeaderAlive == true)
        {
            nStartCheckIndex = 2;
        }
        else
        {
            nStartCheckIndex = 1;
        }
        
        // Splitting on '\n' alone leaves each "\r\r" line ending in place; the field cleanup below
        // removes it.
        string[] strlistdata = strText.Split('\n');
        if (strlistdata.Length < nStartCheckIndex)
        {
            return;
        }
        
        if(m_bFirstHeaderAlive == true)
        {
            // The raw header line is kept with its trailing "\r\r", so writing it back gives the
            // same line.
            m_strHeader = strlistdata[0];

            Console.Write("m_strHeader = " + m_strHeader);
            Console.Write("\n");
        }

        // The first data line sets the expected column count. For "ab;\r\r" that is 2, so a
        // trailing empty line after the final '\n', which splits into one part, is skipped.
        string[] firstItemField = strlistdata[nStartCheckIndex-1].Split(new char[] { ';', '\n' });
        Console.Write("필드 내용 : ItemIDDataField[0].Length = " + firstItemField[0].Length);
        Console.Write("\n");
        Console.Write("시작 인덱스 : nStartCheckIndex = " + nStartCheckIndex);
        Console.Write("\n");
        Console.Write("총 개수 : ItemIDDataList.Length = " + strlistdata.Length);
        Console.Write("\n");
        // Text with no '\n' gives no records, even when its single line holds data; the list
        // writers always end lines with '\n', so their files have at least two parts.
        if (strlistdata.Length <=1)
        {
            Console.Write("첫번재 줄의 내용이 존재하지 않는다 : ItemIDDataField[0] = " + firstItemField[0]);
            Console.Write("\n");
            return;
        }
        
        int nKeyIndex = 0;
        for (int i = nStartCheckIndex-1; i < strlistdata.Length; i++)
        {
            string[] DataList = strlistdata[i].Split(';');
            string strLine = "";
            // A line with a different part count is dropped without any message, so one extra or
            // missing ';' removes that row from the load.
            if (firstItemField.Length == DataList.Length)
            {
                for (int j = 0; j < DataList.Length; j++)
                {
                    string strField = DataList[j];

                    // Trim removes spaces and "\r" at both ends, and Replace strips any '\r' left
                    // inside the field; "\r\r" after the last ';' becomes empty, so "ab;\r\r" is
                    // stored as "ab;".
                    strField = strField.Trim();
                    strLine += strField.Replace("\r","");

                    if (j + 1 < DataList.Length)
                    {
                        strLine += ";";
                    }
                    else
                    {
                        // Keys count up from 0 for kept lines only, so skipped lines leave no
                        // gaps.
                        m_Key[nKeyIndex++] = strLine;
                    }
                }
            }
        }
    }
}
