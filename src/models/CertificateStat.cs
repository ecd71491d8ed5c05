using System.Collections.Generic;

namespace JalvaTor.EAV.models
{
    /// <summary>
    /// How many certificates a selection holds, in all and by status.
    /// </summary>
    public class CertificateStat
    {
        public CertificateStat()
        {
            StatusCount = new Dictionary<CertificateStatus, int>();
        }

        public int Count { get; set; }

        public IDictionary<CertificateStatus, int> StatusCount { get; private set; }
    }
}
