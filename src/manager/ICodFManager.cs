/*
 * Manages the Fcod reference list: bulk insert, refresh from a received file, clearing, and a
 * title existence check per numeric type.
 */
using System.Collections.Generic;
using JalvaTor.EAV.models;
using JalvaTor.Framework.events.InternetSyncEventArgs;
using JalvaTor.Framework.manager;
using JalvaTor.Framework.model;

namespace JalvaTor.EAV.manager {
    public interface ICodFManager : IModelManager<Fcod> {

        void InsertNewData(IList<Fcod> list);

        void UpdateReference(Arm arm, ReferenceFileRecieveEventArgs e);

        void ClearReference();

        bool IsElementByTitleExists(string title, uint type);
    }
}
