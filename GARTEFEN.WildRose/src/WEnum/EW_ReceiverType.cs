using System;

namespace GARTEFEN.WildRose.WEnum
{
    /// <summary>
    /// A flags enum, so receivers combine: RS232 | Polling is 0x09. None (0) means no receiver.
    /// </summary>
    [Flags]
    public enum EW_ReceiverType
    {
        None = 0x0000,

        /** 시리얼 통신 장비로부터 검사 결과를 수신 받아 처리 */
        RS232 = 0x0001,

        /** 의료장비 또는 외부 프로그램으로부터 TCP Server 형태로 검사 결과를 송수신 */
        TCPServer = 0x0002,

        /** 의료장비 또는 외부 프로그램으로부터 TCP Client 형태로 검사 결과를 송수신 */
        TCPClient = 0x0004,

        /** 의료장비 또는 외부 프로그램에서 파일 형태로 데이터를 제공 */
        Polling = 0x0008,

        /** 이번트(CH)별 다른 서버 URL에 대한 수신 */
        Http = 0x0010,
    }
}
