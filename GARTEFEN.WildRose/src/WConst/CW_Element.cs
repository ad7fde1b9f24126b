namespace GARTEFEN.WildRose.WConst
{
    /// <summary>
    /// XML element names for design documents, medical documents and gateway configuration. Many
    /// share a word with an attribute in CW_Attribute but start with a capital letter. XML names
    /// are case-sensitive, so "Speed" and "speed" are different names. Changing any string stops
    /// files written with the old name from reading back.
    /// </summary>
    public static class CW_Element
    {
        /// <summary>
        /// Element names for the document, its pages and the objects placed on them.
        /// </summary>
        public const string E_Document = "Document";
        public const string E_Pages = "Pages";
        public const string E_Page = "Page";
        public const string E_Objects = "Objects";

        /// <summary>
        /// Drawing-style and layout elements: pens, brushes, fonts, text formats, lines, borders
        /// and table cells.
        /// </summary>
        public const string E_Pen = "Pen";
        public const string E_Brush = "Brush";
        public const string E_Font = "Font";
        public const string E_Text = "Text";
        public const string E_Format = "Format";
        public const string E_Line = "Line";
        public const string E_Cell = "Cell";
        public const string E_Border = "Border";
        public const string E_All = "All";
        public const string E_Style = "Style";
        public const string E_Label = "Label";
        public const string E_Value = "Value";
        public const string E_Unit = "Unit";
        public const string E_Point = "Point";
        public const string E_RowHeights = "RowHeights";
        public const string E_ColumnWidths = "ColumnWidths";
        public const string E_Table = "Table";
        public const string E_Row = "Row";
        public const string E_Column = "Column";
        /// <summary>
        /// Pens and parts used to draw ECG waves, gain pulses, separators, labels, pacing pulses
        /// and the grid rulers.
        /// </summary>
        public const string E_WavePen = "WavePen";
        public const string E_GainPen = "GainPen";
        public const string E_SeparatorPen = "SeparatorPen";
        public const string E_LabelText = "LabelText";
        public const string E_PacingPulse = "PacingPulse";
        public const string E_OuterPen = "OuterPen";
        public const string E_InnerPen = "InnerPen";
        public const string E_Ruler = "Ruler";
        public const string E_MainRuler = "MainRuler";
        public const string E_SubRuler = "SubRuler";
        public const string E_GainBar = "GainBar";

        /// <summary>
        /// Medical document elements for identity, authorship, patient, order, study and
        /// measurement data.
        /// </summary>
        public const string E_Code = "Code";
        public const string E_ID = "ID";
        public const string E_Name = "Name";
        public const string E_Type = "Type";
        public const string E_Version = "Version";
        public const string E_Author = "Author";
        public const string E_Institution = "Institution";
        public const string E_Patient = "Patient";
        public const string E_Prescription = "Prescription";
        public const string E_Study = "Study";
        public const string E_Instance = "Instance";
        public const string E_Measurement = "Measurement";
        public const string E_ECGData = "ECGData";
        public const string E_RawData = "RawData";
        /// <summary>
        /// Patient demographic elements.
        /// </summary>
        public const string E_BirthDay = "BirthDay";
        public const string E_Gender = "Gender";
        public const string E_Age = "Age";
        public const string E_Race = "Race";
        public const string E_Height = "Height";
        public const string E_Weight = "Weight";
        /// <summary>
        /// Elements that describe the test order.
        /// </summary>
        public const string E_RequestDoctor = "RequestDoctor";
        public const string E_RequestDate = "RequestDate";
        public const string E_RequestDepartment = "RequestDepartment";
        public const string E_Comment = "Comment";
        /// <summary>
        /// Elements that describe the test as performed: who, when, where and on which device.
        /// </summary>
        public const string E_Performer = "Performer";
        public const string E_TestStartDate = "TestStartDate";
        public const string E_TestEndDate = "TestEndDate";
        public const string E_PerformedDepartment = "PerformedDepartment";
        public const string E_PerformedRoom = "PerformedRoom";
        public const string E_TestDevice = "TestDevice";
        /// <summary>
        /// Elements that carry waveform data and the filters applied to it.
        /// </summary>
        public const string E_WaveData = "WaveData";
        public const string E_Filter = "Filter";
        public const string E_MetaFilter = "MetaFilter";
        public const string E_Wave = "Wave";
        public const string E_Item = "Item";

        /** Gateway 모듈의 동작 설정을 정의하는 최상위 구성 요소 */
        public const string E_Gateway = "Gateway";

        /** 기본 설정을 분류하는 폴더 */
        public const string E_Basic = "Basic";

        /** 작업 로그 보관 기간 (일 수) */
        public const string E_BackupPeriod = "BackupPeriod";

        /** 작업 일지 및 로그가 저장되는 폴더 (UNC 경로) */
        public const string E_BackupFolder = "BackupFolder";

        /** 연산/OS에 의해 생성되는 임시 작업 파일이 저장되는 폴더 */
        public const string E_OutboundFolder = "OutboundFolder";

        /** 폴더 탐색 */
        public const string E_Polling = "Polling";

        /** 원시 데이터가 저장되는 폴더 (UNC 경로) */
        public const string E_Bundle = "Bundle";

        /** 메타 데이터가 저장되는 폴더 (UNC 경로) */
        public const string E_MetaBundle = "MetaBundle";

        /** Bundle 폴더와 MetaBundle 폴더의 루트 경로 */
        public const string E_UNCPath = "UNCPath";

        /** 하위 폴더 처리 방식 */
        public const string E_SubFolderMode = "SubFolderMode";

        /** Bundle 폴더에 대한 네트워크 자원 로그인 ID  */
        public const string E_UserID = "UserID";

        /** Bundle 폴더에 대한 네트워크 자원 로긴 비밀번호 */
        public const string E_Password = "Password";

        /*-------------------------------------------------------------------
         * Output 
         *-----------------------------------------------------------------*/
        /** 변환 리소스 파일들을 보관하는 기본 폴더와 파일 생성 옵션을 정의하는 분류 폴더 */
        public const string E_Output = "Output";

        /** 변환 결과 파일이 보관되는 기본 폴더 이름 */
        public const string E_OutputFolder = "OutputFolder";

        /** GARTEFEN 포맷 파일 생성 옵션 */
        public const string E_CreateGARTEFEN = "CreateGARTEFEN";

        /** CDA 포맷 파일 생성 옵션 */
        public const string E_CreateCDA = "CreateCDA";

        /** JPEG 포맷 파일 생성 옵션 */
        public const string E_CreateImage = "CreateImage";

        /** PDF 포맷 파일 생성 옵션 */
        public const string E_CreatePDF = "CreatePDF";

        /** DICOM 포맷 파일 생성 옵션 */
        public const string E_CreateDICOM = "CreateDICOM";

        /** DICOM 파일을 PACS(또는 의료장비)에 전송 옵션 */
        public const string E_SendToPACS = "SendToPACS";

        /*-------------------------------------------------------------------
         * DICOM
         *-----------------------------------------------------------------*/
        /** DICOM 관련 구성 요소 */
        public const string E_DICOM = "DICOM";

        /** (C-Store 서버) 응용 객체 이름 */
        public const string E_RemoteAE = "RemoteAE";

        /** (C-Store 서버) 호스트 주소 */
        public const string E_RemoteHost = "RemoteHost";

        /** (C-Store 서버) 포트 번호 */
        public const string E_RemotePort = "RemotePort";

        /** (SCU) 응용 객체 이름 */
        public const string E_LocalAE = "LocalAE";

        /** 사용자 정의 Modality 코드 */
        public const string E_CustomModality = "CustomModality";

        /** Secondary Capture Modality 코드 */
        public const string E_ModalitySC = "ModalitySC";

        /** 12-Lead ECG Modality 코드 */
        public const string E_ModalityECG = "ModalityECG";

        /** 12-Lead ECG 파형 데이터의 DICOM 파일 변환 시 압축 방식 */
        public const string E_DicomECG = "DicomECG";

        /** 변환된 이미지의 DICOM 압축 방식 */
        public const string E_Compression = "Compression";

        /*-------------------------------------------------------------------
         * 통신 실패 시 백업 (최종 3개 폴더 또는 서버와의 통신 에러)
         *-----------------------------------------------------------------*/
        /** 통신 실패 시 백업 기준 (COMPLETE, STOREFAIL) */
        public const string E_BackupOnFailure = "BackupOnFailure";

        /*-------------------------------------------------------------------
         * ECG
         *-----------------------------------------------------------------*/
        public const string E_ECG = "ECG";

        /** 변환된 이미지의 설계 도면 */
        public const string E_Desing = "Design";

        /** 사용자 정의 설계 도면 파일 이름*/
        public const string E_CustomDesign = "CustomDesign";

        /** ECG 파형 기록 속도 (mm/s) */
        public const string E_Speed = "Speed";

        /** 사지 유도 부하의 파형 위아래 폭 (mm/mV) */
        public const string E_LimbGain = "LimbGain";

        /** 흉부 유도 부하의 파형 위아래 폭 (mm/mV) */
        public const string E_ChestGain = "ChestGain";

        /** 첫 번째 리듬 유도의 이름 */
        public const string E_RhythmCh1 = "RhythmCh1";

        /** 두 번째 리듬 유도의 이름 */
        public const string E_RhythmCh2 = "RhythmCh2";

        /** 세 번째 리듬 유도의 이름 */
        public const string E_RhythmCh3 = "RhythmCh3";

        /*-------------------------------------------------------------------
         * Image
         *-----------------------------------------------------------------*/
        public const string E_Image = "Image";

        /** JPEG 이미지의 품질 퍼센테이지 */
        public const string E_Quality = "Quality";

        /** 이미지의 픽셀/밀리미터 배율 */
        public const string E_PixelPerMM = "PixelPerMM";

        /** DICOM 생성시 원본 이미지 형태 유지 여부 */
        public const string E_KeepOriginalFormat = "KeepOriginalFormat";

        /** 이미지의 가로폭 조정 (픽셀) */
        public const string E_ResizeWidth = "ResizeWidth";

        /*-------------------------------------------------------------------
         * (1) 스크립트 파서 
         * (2) RS232 입력 장치 Config 파일
         * (3) TCP Server 입력 장치 Config 파일
         * (4) TCP Client 입력 장치 Config 파일
         * (5) Polling 입력 장치 Config 파일
         * (6) Http 입력 장치 Config 파일
         * (7) Meta Data(row 한줄 text : 환자정보...)
         *-----------------------------------------------------------------*/
        /** 스크립트 파서 모듈에 대한 설정을 정의하는 분류 폴더 */
        public const string E_ScriptParser = "ScriptParser";

        /** 스크립트 파서 모듈 파일 경로 */
        public const string E_ScriptPath = "ScriptPath";

        /** RS232 수신 장치에 대한 설정을 정의하는 분류 폴더 */
        public const string E_RS232 = "RS232";

        /// <summary>
        /// Named in seconds and grouped with the RS232 settings.
        /// </summary>
        public const string E_InactivitySeconds = "InactivitySeconds";

        /** 통신 포트 이름 */
        public const string E_ComPort = "ComPort";

        /** 보오드 레이트 */
        public const string E_BaudRate = "BaudRate";

        /** 데이터 워드의 길이 */
        public const string E_DataBits = "DataBits";

        /** 정지비트의 길이 */
        public const string E_StopBits = "StopBits";

        /** 패리티 비트를 사용하는 오류 검출방식 */
        public const string E_Parity = "Parity";

        /** 수신 받은 데이터를 변환하는 스크립트 파일 이름 */
        public const string E_Script = "Script";

        /** TCP Server 수신 장치에 대한 설정을 정의하는 분류 폴더 */
        public const string E_TcpServer = "TcpServer";

        /** (TCP Server 수신 장치) Listening 포트 번호 */
        public const string E_ListenPort = "ListenPort";

        /** TCP Client 수신 장치에 대한 설정을 정의하는 분류 폴더 */
        public const string E_TcpClient = "TcpClient";

        /** (TCP Client 수신 장치) 원격 호스트의 IP 주소 */
        public const string E_ServerIP = "ServerIP";

        /** (TCP Client 수신 장치) 원격 호스트의 Listening 포트 번호 */
        public const string E_ServerPort = "ServerPort";

        /** Http 수신 장치에 대한 설정을 정의하는 분류 폴더 */
        public const string E_Http = "Http";

        /** (Http 수신 장치) Http 서버 URL */
        public const string E_ApiUrl = "ApiUrl";

        /** 환자 정보 파서 모듈에 대한 설정을 정의하는 분류 폴더 */
        public const string E_NameParser = "NameParser";

        /** 이름 구분자 문자 */
        public const string E_Delimiter = "Delimiter";

        /** 수신 받은 데이터에서 이름을 추출하는 데 사용되는 토큰의 종류 */
        public const string E_Token = "Token";

        /** 텍스트 파서 모듈에 대한 설정을 정의하는 분류 폴더 */
        public const string E_Meta = "Meta";

        /* - 수신 받은 데이터에서 메타 데이터 항목을 추출하는 데 사용되는 토큰들 */
        public const string E_PrescriptionCode = "PrescriptionCode";
        /// <summary>
        /// These tokens share names with EW_MetaItem members. The case differs for the performer:
        /// "PerformerId" here, PerformerID in the enum.
        /// </summary>
        public const string E_PerformedDepartmentCode = "PerformedDepartmentCode";
        public const string E_PerformedRoomCode = "PerformedRoomCode";
        public const string E_PerformerId = "PerformerId";
        public const string E_TestDeviceCode = "TestDeviceCode";
        /* - 수신 라인 문자열을 변환 없이 두 번째 파서 모듈로 전달하는 옵션 */
        public const string E_KeepOriginal = "KeepOriginal";
        /* - 추가 파서 모듈 */
        public const string E_TextParser = "TextParser";
    };
}
