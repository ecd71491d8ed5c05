/*
 * Checks whether an organisation title exists, passing the given type on to the shared title
 * check.
 */
using JalvaTor.EAV.models;

namespace JalvaTor.EAV.manager {

    public class CodFManager : AbstractReferenceManager<Fcod>, ICodFManager {

        public bool IsElementByTitleExists(string title, uint type) {
            return IsTitleExists(title, type);
        }
    }
}
