using System;
using JalvaTor.EAV.action;
using JalvaTor.EAV.models;
using JalvaTor.EAV.util.helper;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;
using JalvaTor.Framework.security;

namespace JalvaTor.Tests {

    /// <summary>
    /// A logged-in expert of workstation 3 (chamber 7) with no certificates yet, EAV numbers
    /// 100-200 and СТ-3 numbers 500-600.
    /// </summary>
    public abstract class CertificateTestBase {

        protected readonly Arm arm;
        protected readonly CertificateListAction action;
        protected readonly string year = (DateTime.Now.Year % 10).ToString();

        protected CertificateTestBase() {
            arm = DatabaseFixture.Reset("CERTIFICATE_ITEM", "CERTIFICATE", "CERTIFICATE_SEARCH", "CONTRAGENT", "USERPROFILE");
            Authenticator.Instance.Authenticate("expert", "pw", arm, true);
            ArmSettingsHelper.Eav_ReferenceNrStart = 100;
            ArmSettingsHelper.Eav_ReferenceNrEnd = 200;
            ArmSettingsHelper.Ct3_ReferenceNrStart = 500;
            ArmSettingsHelper.Ct3_ReferenceNrEnd = 600;
            ArmManager.Instance.SaveArmSettings(arm);
            action = new CertificateListAction();
        }

        /// <summary>
        /// A new certificate as the editor saves it: every required box filled, one goods line per title.
        /// </summary>
        protected Certificate Save(CertificateType type, string sender, params string[] titles) {
            Certificate certificate = action.GetNewModel(type == CertificateType.EAV ? "VN" : "IR", type);
            certificate.Sender = sender;
            certificate.Recipient = "Importer Co";
            certificate.DeclaratorCity = "Minsk";
            certificate.BelmevelCity = "Minsk";
            foreach (string title in titles) {
                certificate.AddCertificateItem().Title = title;
            }
            action.SaveCertificateFromEditor(certificate);
            return certificate;
        }
    }
}
