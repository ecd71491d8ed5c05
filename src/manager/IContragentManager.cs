/*
 * Manages contragent entries: insert by value and numeric type, list filling, clearing and title
 * existence checks.
 */
using JalvaTor.EAV.models;
using JalvaTor.Framework.manager;


namespace JalvaTor.EAV.manager {
    public interface IContragentManager : IModelManager<Contragent> {

        Contragent InsertNew(string value, uint type);

        void FillContragentList();

        void Clear();

        bool IsElementByTitleExists(string title, uint type);
    }
}
