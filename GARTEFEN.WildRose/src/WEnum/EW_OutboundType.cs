namespace GARTEFEN.WildRose.WEnum
{
    /// <summary>
    /// None (0) means no outbound output.
    /// </summary>
    public enum EW_OutboundType
    {
        None = 0x00,

        /** GARTEFEN Output 목적지 폴더에 GARTEFEN 포맷으로 기록됨 */
        GARTEFENSolution = 0x01,

        /** 사용자 지정 폴더에 결과(원본) 전부 또는 id만 기록하기 */
        CustomFolder = 0x02,
    }
}
