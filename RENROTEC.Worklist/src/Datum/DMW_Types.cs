namespace RENROTEC.Worklist.Datum
{
    /// <summary>
    /// Today is the zero value, so an unset range means today.
    /// </summary>
    public enum EDM_IncomingRange
    {
        Today,
        ThisWeek,
        Weekly,
    }

    public enum EDM_QueryDateType
    {
        Request,
        Reception,
        Register,
        Test,
        Match,
    }

    /// <summary>
    /// None is the zero value, so a default filter applies no search condition.
    /// </summary>
    public enum EDM_SearchFilter
    {
        None,
        PatientID,
        PatientName,
        PatientGender,
        AccessionNumber,
        Prescription,
        RequestDepartment,
        TestDevice,
    }

    /// <summary>
    /// Values follow declaration order, so inserting or reordering members shifts the numbers
    /// behind any cast or saved value.
    /// </summary>
    public enum EDM_OrderItem
    {
        OrderDate,                  // 의뢰 일자
        ReceptionDate,              // 접수 일자
        PatientID,                  // 환자 식별자
        PatientName,                // 환자 이름
        PatientGender,              // 환자 성별
        PatientBirthDate,           // 환자 생년월일
        PatinetAge,                 // 환자 나이
        AccessionNumber,            // 접수 번호
        Prescription,               // 처방 내역
        RequestDepartment,          // 의뢰 부서
    }

    public enum EDM_ExamItem
    {
        TestDate,                   // 검사 일자
        PatientID,                  // 환자 식별자
        PatientName,                // 환자 이름
        PatientGender,              // 환자 성별
        AgeAtTest,                  // 검사 시 환자 나이
        AccessionNumber,            // 접수 번호
        Prescription,               // 처방 내역
        PerformedDepartment,        // 수행 부서
        TestDevice,                 // 검사 장비
    }

    /// <summary>
    /// Holds both order and exam columns, with the match date first.
    /// </summary>
    public enum EDM_MatchItem
    {
        MatchDate,                  // 매칭 일자
        OrderDate,                  // 의뢰 일자
        TestDate,                   // 검사 일자
        PatientID,                  // 환자 식별자
        PatientName,                // 환자 이름
        PatientGender,              // 환자 성별
        PatinetAge,                 // 환자 나이
        AccessionNumber,            // 접수 번호
        Prescription,               // 처방 내역
        RequestDepartment,          // 의뢰 부서
        PerformedDepartment,        // 수행 부서
        TestDevice,                 // 검사 장비
    }
}
