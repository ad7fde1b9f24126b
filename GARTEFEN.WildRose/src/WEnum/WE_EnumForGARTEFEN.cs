/*
 * Enumerations naming ECG page layouts, the twelve standard leads, measurement annotations, paper
 * speeds and gains.
 */
namespace GARTEFEN.WildRose.WEnum
{
    public enum EW_ECGDesign
    {
        GARTEFEN_12Ch, // - GARTEFEN 12 채널 배치
        GARTEFEN_6Ch, // - GARTEFEN 6 채널 배치
        GARTEFEN_6Ch1Rh, // - 6 채널 + Rhythm 1
        GARTEFEN_3Ch, // - 3 채널 배치
        GARTEFEN_3Ch1Rh, // - 3 채널 + Rhythm 1
        GARTEFEN_3Ch3Rh, // - 3 채널 + Rhythm 1, 2, 3
    };

    /// <summary>
    /// Leads take 0 (I) through 11 (V6) in declaration order; Unknown is pinned to -1, outside that
    /// range.
    /// </summary>
    public enum EW_ECGLead : int
    {
        I,
        II,
        III,
        aVR,
        aVL,
        aVF,
        V1,
        V2,
        V3,
        V4,
        V5,
        V6,
        Unknown = -1,
    }

    public enum EW_ECGAnnType : int
    {
        HR,
        PR,
        QRS,
        QT,
        QTc,
        PAxis,
        RAxis,
        TAxis,
        RR,
    }

    /// <summary>
    /// Values are 0, 1, 2 by position, not the speeds themselves, so reordering members changes
    /// them.
    /// </summary>
    public enum EW_ECGSpeed : int
    {
        Speed12d5,
        Speed25,
        Speed50,
    }

    public enum EW_ECGGain : int
    {
        Gain2d5,
        Gain5,
        Gain10,
        Gain20,
    }
}
