/*
 * Manages the Acod reference list: bulk insert, refresh from a received reference file, clearing,
 * and lookups by code, title or title mask.
 */
using System.Collections.Generic;
using JalvaTor.EAV.models;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.events.InternetSyncEventArgs;
using JalvaTor.Framework.model;


namespace JalvaTor.EAV.manager {
    public interface ICodAManager : IModelManager<Acod> {

        void InsertNewData(IList<Acod> list);

        /// <summary>
        /// Найти код страны по переводу.
        /// </summary>
        string GetCodeByTitle(string title);

        IList<Acod> GetAcodByTitleMask(string title);

        /// <summary>
        /// Callers in the list action treat a null result as not found and use an empty title.
        /// </summary>
        Acod GetAcodByCode(string code);

        void UpdateReference(Arm arm, ReferenceFileRecieveEventArgs e);

        void ClearReference();
    }
}
