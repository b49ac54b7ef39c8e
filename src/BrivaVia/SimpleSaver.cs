/*
 * Implements AbstractSaver on top of the ES2 library, storing every value, list and dictionary as
 * one tagged entry in a single file. Each key is the filename, then "?tag=", then the caller's
 * tag. With the default filename, Energy.Food.currentAmount becomes
 * LantelinSave.txt?tag=Energy.Food.currentAmount.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BrivaVia
{
    public class SimpleSaver : AbstractSaver
    {
        public string filename = "LantelinSave.txt";

        public override void Save<T>(T item, string tag) {
            ES2.Save<T>(item, FilenamePath + tag);
        }

        public override T Load<T>(string tag) {
            return ES2.Load<T>(FilenamePath + tag);
        }

        public override void Save<T>(List<T> item, string tag) {
            ES2.Save<T>(item, FilenamePath + tag);
        }

        public override List<T> LoadList<T>(string tag) {
            return ES2.LoadList<T>(FilenamePath + tag);
        }

        public override void Save<T, K>(Dictionary<T, K> item, string tag) {
            ES2.Save<T, K>(item, FilenamePath + tag);
        }

        public override Dictionary<T, K> LoadDictionary<T, K>(string tag) {
            return ES2.LoadDictionary<T, K>(FilenamePath + tag);
        }

        public override bool Exists(string tag) {
            return ES2.Exists(FilenamePath + tag);
        }

        public override bool SaveExists() {
            // Uses the bare filename, so it asks about the file as a whole rather than any one
            // tagged entry.
            return ES2.Exists(filename);
        }

        public override void DeleteSave() {
            // Deletes the whole file, and with it every tag saved through this saver.
            ES2.Delete(filename);
        }

        /// <summary>
        /// ES2 seems to require the tag to be filename as well. We are adding the actual tag by ? char
        /// </summary>
        private string FilenamePath {
            get {
                if (string.IsNullOrEmpty(filenamePath)) {
                    filenamePath = filename + "?tag=";
                }
                return filenamePath;
            }
        }

        private string filenamePath;
    }
}
