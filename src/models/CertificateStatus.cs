using System;
using System.Drawing;

namespace JalvaTor.EAV.models
{
    public enum CertificateStatus
    {
        // The statuses the search dialog lists; CREATE, value 0, stands for any status there.
        CREATE = 0,
        REQUIRE_EDIT = 1,
        READY_PREPARE = 2,
        PRINTED = 3,
        SIGNED = 4,
        READY_REDEEM = 5,
        REDEEMED = 6,
        // The workflow of the workstation.
        NotSigned = 12,
        Issued = 13,
        Canceled = 14,
        Corrupt = 15,
        IssuedReturn = 16
    }

    public static class ExtentionCertificateStatus
    {
        public static CertificateStatus GetStatusByValue(int value)
        {
            return (CertificateStatus)value;
        }

        /// <summary>
        /// The colour of the status in the certificate list.
        /// </summary>
        public static Color GetColor(CertificateStatus status)
        {
            switch (status)
            {
                case CertificateStatus.Issued:
                    return Color.Green;
                case CertificateStatus.IssuedReturn:
                    return Color.Blue;
                case CertificateStatus.Canceled:
                    return Color.Gray;
                case CertificateStatus.Corrupt:
                    return Color.Red;
                default:
                    return Color.Black;
            }
        }

        /// <summary>
        /// The resource key of the status' text, e.g. "label_status_issued".
        /// </summary>
        public static String GetDescription(CertificateStatus status)
        {
            return "label_status_" + status.ToString().ToLowerInvariant();
        }
    }
}
