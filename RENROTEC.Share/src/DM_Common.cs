/*
 * Holds process-wide license state, which the static constructor fills on first use of the class:
 * a serial from WL_License and license info loaded from the license path. If loading fails or
 * yields null, a trial license is created with its expiry set one day in the past, so it starts
 * out expired.
 */
using System;
using GARTEFEN.WildRose.License;
using GARTEFEN.WildRose.License.Entity;

namespace RENROTEC.Share
{
    public static class DM_Common
    {
        public static WLE_SerialInfo  SerialInfo  { get; }
        public static bool IsTrial => License.Code != default;
        public static WLE_LicenseInfo LicenseInfo { get; set; } = new WLE_LicenseInfo();
        public static WL_LicenseValidationResult License { get; set; } = WL_LicenseValidationResult.Trial();

        static DM_Common()
        {
            SerialInfo = WL_License.CreateSerial(null);
            if (WL_License.LoadLicenseInfo(WL_License.GetLicensePath(), out var info).IsSuccess && info != null)
            {
                LicenseInfo = info;
            }
            else
            {
                LicenseInfo = WL_License.CreateTrialLicense(null);
                LicenseInfo.TrialExpireUtc = DateTime.UtcNow.AddDays(-1);
            }
        }
    }
}
