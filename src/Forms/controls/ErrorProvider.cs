/*
 * Keeps, beside the base error icons, the set of controls that currently hold a non-empty error
 * text, so HasErrors can answer without asking each control. SetError and ClearErrors keep that
 * set and the icons in step.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace JalvaTor.EAV.Forms.controls
{
    /// <summary>
    /// An ErrorProvider that knows whether any control holds an error.
    /// </summary>
    public class ErrorProvider : System.Windows.Forms.ErrorProvider
    {
        private readonly HashSet<Control> withErrors = new HashSet<Control>();

        public ErrorProvider(IContainer container) : base(container)
        {
        }

        /// <summary>
        /// SetError hides the base method rather than overriding it, so calls made through a
        /// System.Windows.Forms.ErrorProvider reference skip the tracking.
        /// </summary>
        public new void SetError(Control control, string value)
        {
            base.SetError(control, value);
            if (string.IsNullOrEmpty(value))
            {
                withErrors.Remove(control);
            }
            else
            {
                withErrors.Add(control);
            }
        }

        public bool HasErrors
        {
            get { return withErrors.Count > 0; }
        }

        public void ClearErrors()
        {
            // Use this rather than Clear, which empties only the icons and leaves HasErrors true.
            Clear();
            withErrors.Clear();
        }
    }
}
