using System.Collections.Generic;
using JalvaTor.EAV.models;
using JalvaTor.Framework.events.InternetSyncEventArgs;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;

namespace JalvaTor.EAV.manager {
    /// <summary>
    /// Manager for the package type reference list, refreshed from received files.
    /// </summary>
    public interface ICodEManager : IModelManager<Ecod> {

        void InsertNewData(IList<Ecod> list);

        void UpdateReference(Arm arm, ReferenceFileRecieveEventArgs e);

        void ClearReference();

        bool IsElementByTitleExists(string title);
    }
}
