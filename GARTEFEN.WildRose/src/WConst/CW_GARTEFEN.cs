namespace GARTEFEN.WildRose.WConst
{
    public static class CW_GARTEFEN
    {
        /** 굳이 고정 UID 시리즈를 사용한 이유는 전송 받은 장비가 동일 검사에 대해
         * 일관된 계속 검사(Study)로 인식하길 기대하기 때문이다.
         */
        public const string RootUID = "1.2.410.200085";

        /** 의료영상정보 전송 담당 DICOM AE 이름 */
        public const string SourceAETitle = "GARTEFEN-SCU";

        /// <summary>
        /// DICOM modality codes for secondary-capture images and ECG waveform objects.
        /// </summary>
        public const string SecondaryCapture = "SC";
        public const string TwelveLeadECG = "ECG";

        public const string CodeSchemeName = "DEXTWD";
        public const string CodeSchemeVersion = "1.0";

        /// <summary>
        /// DICOM limits this name to 16 characters; this value has 10.
        /// </summary>
        public const string ImplementationVersionName = "DEXTWD-1.0";
    };
}
