using JalvaTor.EAV.models;

namespace JalvaTor.EAV.Forms.reference
{
    /// <summary>
    /// Organisations or service marks (type 2) to choose from.
    /// </summary>
    public class FrmChooseFcod : FrmReference<Fcod>
    {
        public FrmChooseFcod(uint type)
            : base(type == 2 ? "Справочник служебных отметок" : "Справочник организаций", "Title:Наименование", "Description:Описание")
        {
            action.getExpression("Type").ExpValue = type;
        }
    }
}
