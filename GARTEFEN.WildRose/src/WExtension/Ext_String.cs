using System.Globalization;
using System.Text.RegularExpressions;

namespace GARTEFEN.WildRose.WExtension
{
	public static partial class Ext_String
	{
		// 호스트명 패턴(영문, 숫자, '-' 라벨을 '.'으로 연결)
		private static readonly Regex _HostnameRegex = new(@"^([a-zA-Z0-9-]+\.)*[a-zA-Z0-9-]+$", RegexOptions.Compiled);

		/// <summary>
		/// 널이거나 공백인지 확인하고 이 경우 대체 문자로 반환
		/// </summary>
		/// <param name="text">문자열</param>
		/// <param name="defText">대체문자</param>
		/// <returns>문자열 오류 확인된 문자열</returns>
		public static string EnsureString(this string? text, string defText)
		{
			return string.IsNullOrEmpty(text) ? defText : text;
		}

		/// <summary>
		/// 유효한 IPv4 정규형(슬래시 표기 없이 4옥텟)을 반환.
		/// 잘못되면 빈 문자열을 반환.
		/// </summary>
		public static string EnsureIPv4(this string input)
		{
			if (string.IsNullOrWhiteSpace(input))
				return string.Empty;

			// 슬래시나 포트는 허용하지 않음
			var parts = input.Split('.');
			// Exactly four dot-separated parts are required, so "1.2.3" and "1.2.3.4.5" are
			// rejected.
			if (parts.Length != 4)
				return string.Empty;

			var norm = new List<string>(4);
			foreach (var raw in parts)
			{
				// Whitespace around each octet is trimmed before it is parsed.
				var p = raw.Trim();
				// 숫자만
				if (!int.TryParse(p, out var v))
					return string.Empty;
				// The range check runs after parsing, so "256" and "-1" are rejected here.
				if (v < 0 || v > 255)
					return string.Empty;
				// 0 패딩 금지 (엄격): "001.002..." 같은 건 거부
				if (p != v.ToString())
					return string.Empty;

				// The trimmed octet is stored, which equals v.ToString() once the padding check
				// has passed.
				norm.Add(p);
			}
			return string.Join('.', norm);
		}

		/// <summary>
		/// 호스트명/IP 유효성을 검사.
		/// - 비어 있으면 빈 문자열 반환
		/// - 호스트명 패턴과 일치하면 그대로 반환 (숫자와 '.'만으로 된 값은 제외)
		/// - 그 외에는 IPv4로 검사
		/// </summary>
		public static string EnsureHostName(this string input)
		{
			// Whitespace is rejected only when the whole input is blank. Inner spaces fail the
			// regex and then go to the IPv4 check.
			if (string.IsNullOrWhiteSpace(input))
				return string.Empty;

			// 호스트명 우선(도메인 문자 포함되면 여기로)
			if (_HostnameRegex.IsMatch(input) && !input.All(c => char.IsDigit(c) || c == '.'))
				return input;

			// IPv4 시도
			return EnsureIPv4(input);
		}

		/// <summary>
		/// 입력값을 검사하여 DateTime 객체로 반환 (DateTime 우선 파싱 후 Dicom)
		/// 포맷: yyyyMMddHHmmss (정확히 14자리)
		/// - null/공백: MinValue 반환
		/// - 길이 < 14 : 오른쪽 '0' 패딩
		/// - 길이 > 14 : 앞 14자리만 사용
		/// - 파싱 실패: MinValue 반환
		/// </summary>
		public static DateTime EnsureDateTime(this string input)
		{
			if (string.IsNullOrWhiteSpace(input))
				return DateTime.MinValue;

			// The culture-sensitive parse is tried first, so a value like "2024-01-02" wins over
			// the compact format. Its result depends on the current culture.
			if (DateTime.TryParse(input, out var normalDateTime))
				return normalDateTime;

			var yyyyMMDDHHMMSSDateTime = input.Trim();
			// Examples: "20240102" is padded to "20240102000000", which is midnight. Input of 15
			// or more characters is cut to its first 14.
			if (yyyyMMDDHHMMSSDateTime.Length > 14)
				yyyyMMDDHHMMSSDateTime = yyyyMMDDHHMMSSDateTime[..14];
			else if (yyyyMMDDHHMMSSDateTime.Length < 14)
				yyyyMMDDHHMMSSDateTime = yyyyMMDDHHMMSSDateTime.PadRight(14, '0');

			// A null provider means the current culture is used. An impossible date such as month
			// 13 returns MinValue.
			if (DateTime.TryParseExact(yyyyMMDDHHMMSSDateTime, "yyyyMMddHHmmss", null, DateTimeStyles.None, out var exactDateTime))
				return exactDateTime;

			return DateTime.MinValue;
		}

		/// <summary>
		/// 문자열을 불리안 값으로 반환
		/// </summary>
		/// <param name="input">문자열</param>
		/// <param name="defValue">기본값</param>
		/// <returns>불리안 값</returns>
		public static bool ToBoolean(this string input, bool defValue = false)
		{
			if (string.IsNullOrWhiteSpace(input))
				return defValue;

			var v = input.Trim().ToLowerInvariant();
			// Comparison is trimmed and case-insensitive. Any other text, such as "y", returns
			// defValue.
			if (v == "1" || v == "true" || v == "yes" || v == "on")
				return true;
			if (v == "0" || v == "false" || v == "no" || v == "off")
				return false;
			return defValue;
		}
	}
}
