using JalvaTor.EAV.models;

namespace JalvaTor.EAV.Forms.reference
{
    /// <summary>
    /// Countries to choose from.
    /// </summary>
    public class FrmAcod : FrmReference<Acod>
    {
        public FrmAcod()
            : base("Справочник стран", "Title:Наименование", "Code:Код")
        {
        }
    }
}
