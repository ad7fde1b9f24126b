using System;
using System.Collections.Concurrent;
using GARTEFEN.WildRose.WEnum;

namespace GARTEFEN.WildRose.WExtension
{
	/// <summary>
	/// Maps enum values to display text, imaging codes, units and file extensions. Every lookup
	/// falls back to ToString() or a fixed default instead of throwing, so new enum members still
	/// produce output.
	/// </summary>
	public static class Ext_Enum
	{
		/// <summary>
		/// Keyed by the runtime enum type. It is concurrent so lookups can run while
		/// InitializeDescription is writing to it.
		/// </summary>
		private static readonly ConcurrentDictionary<Type, Func<Enum, string>> _DescMap = new();

		/// <summary>
		/// Description Converter를 등록한다.
		/// </summary>
		/// <typeparam name="TEnum">열거형 타입</typeparam>
		/// <param name="toText">텍스트 변환 함수</param>
		private static void RegisterDescription<TEnum>(Func<TEnum, string> toText) where TEnum : struct, Enum
		{
			// The boxed Enum is cast back to TEnum. This is only correct because the key is
			// typeof(TEnum), so a lookup never hands a wrong-typed value to toText.
			_DescMap[typeof(TEnum)] = e => toText((TEnum)e);
		}

		/// <summary>
		/// 열거형 텍스트를 반환한다.
		/// </summary>
		/// <param name="e">값</param>
		/// <returns>열거형 텍스트</returns>
		public static string GetDescription(this Enum e)
		{
			// e.GetType() returns the concrete enum type, so a value of type Enum finds the
			// converter registered for its TEnum.
			if (_DescMap.TryGetValue(e.GetType(), out var fn))
				return fn(e);
			// This path is taken for unregistered types and for any call made before
			// InitializeDescription, so the result is the member name.
			return e.ToString();
		}

		/// <summary>
		/// Description Map 초기화
		/// </summary>
		public static void InitializeDescription()
		{
			// Registration overwrites by key, so calling this more than once is harmless.
			// EW_MeasurementDesign is not registered here, so GetDescription returns its raw name
			// even though it has its own ToDescription.
			RegisterDescription<EW_ECGSpeed>(e => e.ToDescription());
			RegisterDescription<EW_ECGGain>(e => e.ToDescription());
			RegisterDescription<EW_ECGDesign>(e => e.ToDescription());
			RegisterDescription<EW_ECGAnnType>(e => e.ToDescription());
			RegisterDescription<EW_MetaItem>(e => e.ToDescription());
			RegisterDescription<EW_ReceiverType>(e => e.ToDescription());
			RegisterDescription<EW_Vendor>(e => e.ToDescription());
			RegisterDescription<EW_Model_GE>(e => e.ToDescription());
			RegisterDescription<EW_Model_Philips>(e => e.ToDescription());
			RegisterDescription<EW_Model_Topcon>(e => e.ToDescription());
		}

		/// <summary>
		/// ECG 리드 DICOM 변환
		/// </summary>
		/// <param name="e">리드 열거형</param>
		/// <returns>DICOM 텍스트</returns>
		public static string ToDicom(this EW_ECGLead e)
		{
			// Unmatched values, such as Unknown or extra leads, fall through to the member name
			// rather than to a "Lead ..." text.
			return e switch
			{
				EW_ECGLead.I => "Lead I",
				EW_ECGLead.II => "Lead II",
				EW_ECGLead.III => "Lead III",
				EW_ECGLead.aVR => "Lead aVR",
				EW_ECGLead.aVL => "Lead aVL",
				EW_ECGLead.aVF => "Lead aVF",
				EW_ECGLead.V1 => "Lead V1",
				EW_ECGLead.V2 => "Lead V2",
				EW_ECGLead.V3 => "Lead V3",
				EW_ECGLead.V4 => "Lead V4",
				EW_ECGLead.V5 => "Lead V5",
				EW_ECGLead.V6 => "Lead V6",
				_ => e.ToString(),
			};
		}

		/// <summary>
		/// LOINC 리드 문자열을 열거형으로 변환
		/// </summary>
		/// <param name="e">리드 열거형</param>
		/// <param name="val">값</param>
		/// <returns>리드 열거형</returns>
		public static EW_ECGLead FromLOINC(this EW_ECGLead e, string? val)
		{
			// Null, empty and whitespace-only input map to Unknown instead of throwing.
			if (string.IsNullOrWhiteSpace(val))
				return EW_ECGLead.Unknown;

			// Matching is trimmed and case-insensitive, so " avr " gives aVR. The e parameter is
			// never read; it only anchors the extension call.
			return val.Trim().ToUpperInvariant() switch
			{
				"I" => EW_ECGLead.I,
				"II" => EW_ECGLead.II,
				"III" => EW_ECGLead.III,
				"AVR" => EW_ECGLead.aVR,
				"AVL" => EW_ECGLead.aVL,
				"AVF" => EW_ECGLead.aVF,
				"V1" => EW_ECGLead.V1,
				"V2" => EW_ECGLead.V2,
				"V3" => EW_ECGLead.V3,
				"V4" => EW_ECGLead.V4,
				"V5" => EW_ECGLead.V5,
				"V6" => EW_ECGLead.V6,
				_ => EW_ECGLead.Unknown,
			};
		}

		/// <summary>
		/// ECG 속도 열거형 텍스트
		/// </summary>
		/// <param name="e">속도 열거형</param>
		/// <returns>텍스트</returns>
		public static string ToDescription(this EW_ECGSpeed e)
		{
			return e switch
			{
				EW_ECGSpeed.Speed12d5 => "12.5 mm/sec",
				EW_ECGSpeed.Speed25 => "25 mm/sec",
				EW_ECGSpeed.Speed50 => "50 mm/sec",
				_ => e.ToString(),
			};
		}

		/// <summary>
		/// ECG 이득 열거형 텍스트
		/// </summary>
		/// <param name="e">이득 열거형</param>
		/// <returns>텍스트</returns>
		public static string ToDescription(this EW_ECGGain e)
		{
			return e switch
			{
				EW_ECGGain.Gain2d5 => "2.5 mm/mV",
				EW_ECGGain.Gain5 => "5 mm/mV",
				EW_ECGGain.Gain10 => "10 mm/mV",
				EW_ECGGain.Gain20 => "20 mm/mV",
				_ => e.ToString(),
			};
		}

		/// <summary>
		/// ECG 디자인 열거형 텍스트
		/// </summary>
		/// <param name="e">디자인 열거형</param>
		/// <returns>텍스트</returns>
		public static string ToDescription(this EW_ECGDesign e)
		{
			return e switch
			{
				EW_ECGDesign.GARTEFEN_12Ch => "GARTEFEN 12Ch",
				EW_ECGDesign.GARTEFEN_6Ch => "GARTEFEN 6Ch",
				EW_ECGDesign.GARTEFEN_6Ch1Rh => "GARTEFEN 6Ch+1Rh",
				EW_ECGDesign.GARTEFEN_3Ch => "GARTEFEN 3Ch",
				EW_ECGDesign.GARTEFEN_3Ch1Rh => "GARTEFEN 3Ch+1Rh",
				EW_ECGDesign.GARTEFEN_3Ch3Rh => "GARTEFEN 3Ch+3Rh",
				_ => e.ToString(),
			};
		}

		/// <summary>
		/// ECG 텍스트 주석 타입 열거형 텍스트
		/// </summary>
		/// <param name="e">타입 열거형</param>
		/// <returns>텍스트</returns>
		public static string ToDescription(this EW_ECGAnnType e)
		{
			return e switch
			{
				EW_ECGAnnType.HR => "Ventricular Heart Rate",
				EW_ECGAnnType.PR => "PR Interval",
				EW_ECGAnnType.QRS => "QRS Duration",
				EW_ECGAnnType.QT => "QT Interval",
				EW_ECGAnnType.QTc => "QTc Interval",
				EW_ECGAnnType.PAxis => "P Axis",
				EW_ECGAnnType.RAxis => "QRS Axis",
				EW_ECGAnnType.TAxis => "T Axis",
				_ => e.ToString(),
			};
		}

		/// <summary>
		/// Heart rate is in bpm, intervals and durations are in ms, and axes are in degrees. Any
		/// other type gets None.
		/// </summary>
		public static EW_UCUMUnit ToUnit(this EW_ECGAnnType e)
		{
			return e switch
			{
				EW_ECGAnnType.HR => EW_UCUMUnit.bpm,
				EW_ECGAnnType.PR or EW_ECGAnnType.QRS or EW_ECGAnnType.QT or EW_ECGAnnType.QTc or EW_ECGAnnType.RR => EW_UCUMUnit.ms,
				EW_ECGAnnType.PAxis or EW_ECGAnnType.RAxis or EW_ECGAnnType.TAxis => EW_UCUMUnit.deg,
				_ => EW_UCUMUnit.None,
			};
		}

		/// <summary>
		/// Meta 아이템 열거형 텍스트
		/// </summary>
		/// <param name="e">아이템 열거형</param>
		/// <returns>텍스트</returns>
		public static string ToDescription(this EW_MetaItem e)
		{
			// None maps to an empty string, not "None", so an unset item shows as blank.
			return e switch
			{
				EW_MetaItem.None => "",
				EW_MetaItem.PatientID => "Patient ID",
				EW_MetaItem.PatientName => "Patient Name",
				EW_MetaItem.AccessionNumber => "Accession Number",
				EW_MetaItem.TestDateTime => "Test Date",
				EW_MetaItem.PrescriptionCode => "Prescription Code",
				EW_MetaItem.PerformedDepartmentCode => "Performed Department Code",
				EW_MetaItem.PerformedRoomCode => "Performed Room Code",
				EW_MetaItem.PerformerID => "Performer ID",
				EW_MetaItem.TestDeviceCode => "Test Device Code",
				_ => e.ToString(),
			};
		}

		/// <summary>
		/// 수신 타입 열거형 텍스트
		/// </summary>
		/// <param name="e">수신 타입 열거형</param>
		/// <returns>텍스트</returns>
		public static string ToDescription(this EW_ReceiverType e)
		{
			return e switch
			{
				EW_ReceiverType.TCPServer => "TCP Server",
				EW_ReceiverType.TCPClient => "TCP Client",
				_ => e.ToString(),
			};
		}

		/// <summary>
		/// 벤더 열거형 텍스트
		/// </summary>
		/// <param name="e">벤더 열거형</param>
		/// <returns>텍스트</returns>
		public static string ToDescription(this EW_Vendor e)
		{
			// Only GE and Topcon have texts here; other vendors show their member name.
			return e switch
			{
				EW_Vendor.GE => "GE",
				EW_Vendor.Topcon => "Topcon",
				_ => e.ToString(),
			};
		}

		/// <summary>
		/// GE 모델 열거형 텍스트
		/// </summary>
		/// <param name="e">모델 열거형</param>
		/// <returns>텍스트</returns>
		public static string ToDescription(this EW_Model_GE e)
		{
			return e switch
			{
				EW_Model_GE.CAM14 => "CAM-14",
				EW_Model_GE.MAC800 => "MAC-800",
				EW_Model_GE.MAC2000 => "MAC-2000",
				EW_Model_GE.MAC3500 => "MAC-3500",
				EW_Model_GE.MAC5 => "MAC-5",
				EW_Model_GE.MAC5000 => "MAC-5000",
				EW_Model_GE.MAC5500 => "MAC-5500",
				EW_Model_GE.MAC7 => "MAC-7",
				EW_Model_GE.MACVU360 => "MAC-VU360",
				_ => e.ToString(),
			};
		}

		/// <summary>
		/// Philips 모델 열거형 텍스트
		/// </summary>
		/// <param name="e">모델 열거형</param>
		/// <returns>텍스트</returns>
		public static string ToDescription(this EW_Model_Philips e)
		{
			return e switch
			{
				EW_Model_Philips.TC30 => "TC-30",
				EW_Model_Philips.TC35 => "TC-35",
				EW_Model_Philips.TC70 => "TC-70",
				EW_Model_Philips.TRIM3 => "TRIM-III",
				_ => e.ToString(),
			};
		}

		/// <summary>
		/// Topcon 모델 열거형 텍스트
		/// </summary>
		/// <param name="e">모델 열거형</param>
		/// <returns>텍스트</returns>
		public static string ToDescription(this EW_Model_Topcon e)
		{
			return e switch
			{
				EW_Model_Topcon.CT1 => "CT-1",
				EW_Model_Topcon.CT800 => "CT-800",
				_ => e.ToString(),
			};
		}

		/// <summary>
		/// Jpeg Chroma DICOM 지원 여부
		/// </summary>
		/// <param name="e">Jpeg Chroma 열거형</param>
		/// <returns>Jpeg Chroma DICOM 지원 여부</returns>
		public static bool IsDicomSupportedChrome(this EW_JpegChroma e)
		{
			// Only these three chroma modes return true; any other value returns false.
			return e switch
			{
				EW_JpegChroma.Chroma444 or EW_JpegChroma.Chroma422 or EW_JpegChroma.Gray => true,
				_ => false,
			};
		}

		/// <summary>
		/// Image Format 열거형 확장자
		/// </summary>
		/// <param name="e">Image Format 열거형</param>
		/// <returns>확장자 텍스트</returns>
		public static string ToExtension(this EW_ImageFormat e)
		{
			// Unknown formats give "unk" rather than an empty string, so a file name built from
			// this always has an extension.
			return e switch
			{
				EW_ImageFormat.Bmp => "bmp",
				EW_ImageFormat.Jpg => "jpg",
				EW_ImageFormat.Png => "png",
				_ => "unk",
			};
		}

		/// <summary>
		/// 측정 디자인 열거형 텍스트
		/// </summary>
		/// <param name="e">측정 디자인 열거형</param>
		/// <returns>텍스트</returns>
		public static string ToDescription(this EW_MeasurementDesign e)
		{
			return e == EW_MeasurementDesign.GARTEFEN_Default ? "GARTEFEN Default" : e.ToString();
		}

		/// <summary>
		/// Gender 열거형 -> DICOM 코드 변환
		/// </summary>
		/// <param name="e">Gender 열거형</param>
		/// <returns>DICOM 값</returns>
		public static string ToDicom(this EW_Gender e)
		{
			// Unknown and any unlisted value give an empty code, not "U".
			return e switch
			{
				EW_Gender.Male => "M",
				EW_Gender.Female => "F",
				EW_Gender.Other => "O",
				_ => "",
			};
		}

		/// <summary>
		/// DICOM 코드 -> Gender 열거형 변환
		/// </summary>
		/// <param name="e">Gender 열거형</param>
		/// <param name="val">DICOM 코드</param>
		/// <returns>Gender 열거형</returns>
		public static EW_Gender FromDicom(this EW_Gender e, string? val)
		{
			// The e parameter is never read. Unrecognised codes become Unknown.
			if (string.IsNullOrWhiteSpace(val))
				return EW_Gender.Unknown;

			return val.Trim().ToUpperInvariant() switch
			{
				"M" => EW_Gender.Male,
				"F" => EW_Gender.Female,
				"O" => EW_Gender.Other,
				_ => EW_Gender.Unknown,
			};
		}

		/// <summary>
		/// AgeUnit 열거형 -> DICOM 코드 변환
		/// </summary>
		/// <param name="e">AgeUnit 열거형</param>
		/// <returns>DICOM 코드</returns>
		public static string ToDicom(this EW_AgeUnit e)
		{
			// "M" here means month, while the gender "M" means male, so always use the conversion
			// that matches the field's type.
			return e switch
			{
				EW_AgeUnit.Year => "Y",
				EW_AgeUnit.Month => "M",
				EW_AgeUnit.Week => "W",
				EW_AgeUnit.Day => "D",
				_ => "",
			};
		}

		/// <summary>
		/// DICOM 코드 -> AgeUnit 열거형 변환
		/// </summary>
		/// <param name="e">AgeUnit 열거형</param>
		/// <param name="val">DICOM 코드</param>
		/// <returns>AgeUnit 열거형</returns>
		public static EW_AgeUnit FromDicom(this EW_AgeUnit e, string? val)
		{
			// Missing or unrecognised units default to Year rather than to an unknown value, so a
			// bare age number is read as years.
			if (string.IsNullOrWhiteSpace(val))
				return EW_AgeUnit.Year;

			return val.Trim().ToUpperInvariant() switch
			{
				"Y" => EW_AgeUnit.Year,
				"M" => EW_AgeUnit.Month,
				"W" => EW_AgeUnit.Week,
				"D" => EW_AgeUnit.Day,
				_ => EW_AgeUnit.Year
			};
		}
	}
}
