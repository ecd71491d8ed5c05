namespace JalvaTor.Framework.settings {

    /// <summary>
    /// Settings of a form.
    /// </summary>
    public class FormSettings {
    }
}
