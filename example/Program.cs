/*
 * Prints one store's CDN settings, server list and hash codes from the DataFiles folder, for the
 * store number given as the first argument. When the store has no CDN record, a message is printed
 * instead of the record. The store's server list is rebuilt from the master list and then read
 * back before it is listed.
 */
using System;

//DataFiles/ 가 있는 폴더에서 실행한다 : 인자는 스토어 번호 (없으면 1, 구글)
public class Program
{
    public static void Main(string[] args)
    {
        int nStore = 1;
        if (args.Length > 0)
        {
            // int.Parse throws on a non-numeric argument, so such an argument does not fall back
            // to store 1.
            nStore = int.Parse(args[0]);
        }

        CCdnManager pManager = new CCdnManager();

        CCdnFileLoader pData = pManager.GetLoad_CdnData(nStore);
        if (pData == null)
        {
            Console.Write("\n스토어 " + nStore + " 의 CDN 설정이 없다\n");
        }
        else
        {
            Console.Write("\nVersion = " + pData.VerMain + "." + pData.VerMid + "." + pData.VerLow + "\n");
            Console.Write("ServerCheckState = " + pData.ServerCheckState + " (" + pData.CheckTimeStarttHour + ":" + pData.CheckTimeStartMinitue
                + " ~ " + pData.CheckTimeEndHour + ":" + pData.CheckTimeEndMinitue + ")\n");
            Console.Write("Msg = " + pData.Msg + "\n");
            Console.Write("StoreAddress = " + pData.StoreAddress + "\n");
            Console.Write("LimitVerList = " + pData.LimitVerList + "\n");
        }

        // Store -1 loads the master list that the export filters. Loading the store's own file
        // afterwards replaces that list, so the loop prints what the store receives.
        pManager.Load_ServerListData(-1, ".txt");
        pManager.CreateServerListInpectFile(nStore);
        pManager.Load_ServerListData(nStore, ".txt");
        foreach (CServerInspectLoader si in pManager.GetServerInspectList())
        {
            Console.Write("Server = " + si.ServerGtc + ";" + si.ServerName + ";" + si.ServerType + ";" + si.ServerUrl + ";" + si.ServerShow + ";" + si.Inspection + "\n");
        }

        pManager.Load_HashCodeListData(nStore);
        foreach (CHashCodeLoader hs in pManager.GetHashCodeList())
        {
            Console.Write("HashCode = " + hs.HashCode + "\n");
        }
    }
}
