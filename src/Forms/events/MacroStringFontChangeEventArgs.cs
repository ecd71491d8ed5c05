using System;

namespace JalvaTor.EAV.Forms.events
{
    /// <summary>
    /// The font size chosen on one goods row, for every row.
    /// </summary>
    public class MacroStringFontChangeEventArgs : EventArgs
    {
        public MacroStringFontChangeEventArgs(float newFontSize)
        {
            NewFontSize = newFontSize;
        }

        public float NewFontSize { get; private set; }
    }
}
