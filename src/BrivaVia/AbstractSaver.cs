/*
 * Declares the storage contract the game's savers implement: typed single values, lists and
 * dictionaries, each saved and read under a string tag, plus checks for one tag or a whole save,
 * and deleting that save.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BrivaVia
{
    public abstract class AbstractSaver : MonoBehaviour
    {
        public abstract void Save<T>(T item, string tag);

        public abstract T Load<T>(string tag);

        public abstract void Save<T>(List<T> item, string tag);

        public abstract List<T> LoadList<T>(string tag);

        public abstract void Save<T, K>(Dictionary<T, K> item, string tag);

        public abstract Dictionary<T, K> LoadDictionary<T, K>(string tag);

        public abstract bool Exists(string tag);

        public abstract bool SaveExists();

        public abstract void DeleteSave();
    }
}
