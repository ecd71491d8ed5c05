using System;

namespace JalvaTor.EAV.Forms.events
{
    /// <summary>
    /// The element chosen in a reference window.
    /// </summary>
    public class ChooseEventArgs<T> : EventArgs
    {
        public ChooseEventArgs(T choosenModel)
        {
            ChoosenModel = choosenModel;
        }

        public T ChoosenModel { get; private set; }
    }
}
