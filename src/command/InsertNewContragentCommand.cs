using JalvaTor.EAV.manager;
using JalvaTor.Framework.exception;

namespace JalvaTor.EAV.command {

    /// <summary>
    /// Adds an exporter (type 0) or importer (type 1) to the reference; a title already there
    /// throws AppAddNewReferenceElement.
    /// </summary>
    public class InsertNewContragentCommand {

        private readonly string title;
        private readonly uint type;

        public InsertNewContragentCommand(string title, uint type) {
            this.title = title;
            this.type = type;
        }

        public void Execute() {
            IContragentManager manager = new ContragentManager();
            if (manager.IsElementByTitleExists(title, type)) {
                throw new AppAddNewReferenceElement("warning_contragent_exists");
            }
            manager.InsertNew(title, type);
        }
    }
}
