namespace GARTEFEN.WildRose.WConst
{
    /// <summary>
    /// Lower bound, upper bound and default for each gateway setting; every default lies inside its
    /// own range.
    /// </summary>
    public static class CW_Config
    {
        /** 마지막 로그 파일을 유지하는 기간 (일) */
        public const int MIN_LOG_DAYS = 0;
        public const int MAX_LOG_DAYS = 30;
        public const int DEF_LOG_DAYS = 7;

        /** 마지막 전송 파일을 백업하는 기간 (일) */
        public const int MIN_BAKUP_DAYS = 0;
        public const int MAX_BAKUP_DAYS = 30;
        public const int DEF_BAKUP_DAYS = 7;

        /** 연결 폴더를 검색하는 주기 (초) */
        public const int MIN_INTERVAL = 1;
        /// <summary>
        /// 86400 seconds is one day, the longest folder polling interval.
        /// </summary>
        public const int MAX_INTERVAL = 86400;
        public const int DEF_INTERVAL = 5;

        /** JPEG 파일을 생성할 때 이미지 품질 백분율 (50% ~ 100%)*/
        public const int MIN_QUALITY = 50;
        public const int MAX_QUALITY = 100;
        public const int DEF_QUALITY = 80;

        /** 이미지의 픽셀/밀리미터 배율 */
        public const int MIN_PPMM = 4;
        public const int MAX_PPMM = 14;
        public const int DEF_PPMM = 6;

        /** 송수신 타임아웃 (초) */
        public const int MIN_TIMOUTSEC = 1;
        public const int MAX_TIMOUTSEC = 600;
        public const int DEF_TIMOUTSEC = 5;

        /** 배치의 마지막 파일 수신 후 후처리를 수행하기까지 대기하는 시간 (초) */
        public const int MIN_WAITSEC = 0;
        public const int MAX_WAITSEC = 60;
        /// <summary>
        /// The default of zero starts post-processing right after the last file of a batch.
        /// </summary>
        public const int DEF_WAITSEC = 0;

        /** TCP 통신을 위한 기본 포트 번호 */
        public const int DEF_SERVER_PORT = 6001;


        /** 이미지의 가로폭 조정 가능한 범위 (픽셀) */
        public const int MIN_RESIZE_WIDTH = 100;
        public const int MAX_RESIZE_WIDTH = 10000;
    }
}
