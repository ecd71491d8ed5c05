namespace JalvaTor.EAV.models
{
    /// <summary>
    /// The form of a certificate: EAV (EAEU-Viet Nam) or СТ-3 (EAEU-Iran).
    /// </summary>
    public enum CertificateType
    {
        EAV = 10,
        CT_3 = 11
    }
}
