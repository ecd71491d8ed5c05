/*
 * Event data carrying one Certificate, supplied by the constructor and readable or replaceable
 * afterwards through the Document property.
 */
using System;
using System.Windows.Forms;
using JalvaTor.Framework;

using JalvaTor.EAV.models;


namespace JalvaTor.EAV.Forms.events
{
    public class SimDownloadDocumentEventArgs : EventArgs
    {
        private Certificate document;

        public Certificate Document
        {
            get { return document; }
            set { document = value; }
        }

        /// <summary>
        /// Stores the given certificate unchanged, including null, since nothing here checks it.
        /// </summary>
        public SimDownloadDocumentEventArgs(Certificate document)
        {

            this.document = document;
        }
    }
}
