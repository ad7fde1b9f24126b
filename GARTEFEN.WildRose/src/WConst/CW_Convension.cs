/*
 * Defines folder names and the license file name as constants; each folder value is a bare name
 * with no separators, so it names a single directory level.
 */
namespace GARTEFEN.WildRose.WConst
{
    public static class CW_Convension
    {
        /** 변환된 리소스 파일이 보관되는 폴더 이름 */
        public const string DirGateway = "Gateway";
        public const string DirBackup = "Backup";
        public const string DirLicense = "License";
        public const string DirOutput = "Output";
        public const string DirDicomBackup = "DCM_Bakup";
        public const string DirReceiving = "Receiving";
        public const string DirLog = "Log";
        public const string DirTemp = "Temp";
        public const string DirOutbound = "Outbound";
        public const string DirLocalDB = "LocalDB";

        /** 전송 모듈을 운영하는 라이선스 파일 */
        public const string FileLicense = "license.lic";
    }
}
