/*
 * Checks whether an element title already exists, passing no type to the shared title check.
 */
using JalvaTor.EAV.models;

namespace JalvaTor.EAV.manager {

    public class CodEManager : AbstractReferenceManager<Ecod>, ICodEManager {

        public bool IsElementByTitleExists(string title) {
            return IsTitleExists(title, null);
        }
    }
}
