using JalvaTor.EAV.models;

namespace JalvaTor.EAV.Forms.reference
{
    /// <summary>
    /// Exporters (type 0) or importers (type 1) to choose from; the callers all pass mode 1.
    /// </summary>
    public class FrmContragents : FrmReference<Contragent>
    {
        public FrmContragents(int mode, uint type)
            : base(type == 0 ? "Справочник экспортёров" : "Справочник импортёров", "Title:Наименование")
        {
            action.getExpression("Type").ExpValue = type;
        }
    }
}
