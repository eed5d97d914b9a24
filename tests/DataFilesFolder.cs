/*
 * Gives each test a fresh temporary folder with an empty DataFiles subfolder as the current
 * directory, then restores the old directory and deletes the folder in Dispose.
 */
using System;
using System.IO;
using Xunit;

//라이브러리는 현재 폴더의 DataFiles/ 를 읽으므로, 테스트마다 임시 폴더를 현재 폴더로 잡는다
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class DataFilesFolder : IDisposable
{
    private readonly string m_strOldFolder = Directory.GetCurrentDirectory();
    private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    protected CCdnManager m_Manager = new CCdnManager();

    protected DataFilesFolder()
    {
        Directory.CreateDirectory(Path.Combine(m_strFolder, "DataFiles"));
        // The current directory is shared by the whole process, so tests running in parallel would
        // read each other's files; parallel runs are turned off above.
        Directory.SetCurrentDirectory(m_strFolder);
    }

    protected void Write(string strFileName, string strText)
    {
        File.WriteAllText("DataFiles/" + strFileName, strText);
    }

    protected string Read(string strFileName)
    {
        return File.ReadAllText("DataFiles/" + strFileName);
    }

    public void Dispose()
    {
        Directory.SetCurrentDirectory(m_strOldFolder);
        Directory.Delete(m_strFolder, true);
    }
}
