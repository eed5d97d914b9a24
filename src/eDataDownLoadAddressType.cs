//서버 리스트의 서버 종류
public enum eDataDownLoadAddressType
{
    /// <summary>
    /// Type names are matched without case when the list is read: "live" and "Qa" both parse.
    /// </summary>
    NONE,   //개발 서버 : DEV(4)에만 내보낸다
    LIVE,   //라이브 서버 : 스토어(0~3)에 내보낸다
    QA,     //QA 서버 : QA(5)에만 내보낸다
}
