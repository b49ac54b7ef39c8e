/*
 * Stores single int, float, string and bool values in Unity's PlayerPrefs, under keys made of
 * saveTag, an underscore and the caller's tag. Bools are written as the ints 1 and 0. Any other
 * type, and every list, dictionary or delete call, only logs a warning. Reading a missing key
 * returns the PlayerPrefs default, such as 0 or an empty string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrivaVia
{
    /// <summary>
    /// Saver using the Unity Saving mechanism PlayerPrefs.
    /// Due to the name prefix problems, we would like to let the user choose the save tag.
    /// </summary>
    public class SaverPlayerPrefs : AbstractSaver
    {
        /// <summary>
        /// Key prefix: with "Lantelin", the tag Currency.Gold.amount is stored as
        /// Lantelin_Currency.Gold.amount.
        /// </summary>
        public string saveTag = "Lantelin";

        public override void Save<T>(T item, string tag) {
            // The type is tested on the runtime value, so a long reaches the final branch and
            // nothing is written.
            if (item is int) {
                PlayerPrefs.SetInt(FilenamePath + tag, Convert.ToInt32(item));
            } else if (item is float) {
                // Going through double and back to float leaves a float value unchanged.
                PlayerPrefs.SetFloat(FilenamePath + tag, (float)Convert.ToDouble(item));
            } else if (item is string) {
                PlayerPrefs.SetString(FilenamePath + tag, Convert.ToString(item));
            } else if (item is bool) {
                PlayerPrefs.SetInt(FilenamePath + tag, Convert.ToBoolean(item) ? 1 : 0);
            } else {
                Debug.LogWarning("Unsupported type by SaverPlayerPrefs");
            }
        }

        public override T Load<T>(string tag) {
            Type t = typeof(T);

            if (t == typeof(int)) {
                // ChangeType boxes the PlayerPrefs result as an object so it can be cast back to
                // the generic T.
                return (T)Convert.ChangeType(PlayerPrefs.GetInt(FilenamePath + tag), typeof(T));
            } else if (t == typeof(float)) {
                return (T)Convert.ChangeType(PlayerPrefs.GetFloat(FilenamePath + tag), typeof(T));
            } else if (t == typeof(string)) {
                return (T)Convert.ChangeType(PlayerPrefs.GetString(FilenamePath + tag), typeof(T));
            } else if (t == typeof(bool)) {
                // Any stored int other than 1 reads as false, including the 0 returned for a
                // missing key.
                return (T)Convert.ChangeType(PlayerPrefs.GetInt(FilenamePath + tag) == 1, typeof(T));
            } else {
                Debug.LogWarning("Unsupported type by SaverPlayerPrefs");
                // Unsupported types come back as default(T), such as 0 for long, which looks the
                // same as a stored zero.
                return default(T);
            }
        }

        public override void Save<T>(List<T> item, string tag) {
            Debug.LogWarning("Save list is not supported in SaverPlayerPrefs");
        }

        public override List<T> LoadList<T>(string tag) {
            Debug.LogWarning("LoadList is not supported in SaverPlayerPrefs");
            // Returns null here, so a caller loading a collection gets no list at all.
            return null;
        }

        public override void Save<T, K>(Dictionary<T, K> item, string tag) {
            Debug.LogWarning("Save dictionary is not supported in SaverPlayerPrefs");
        }

        public override Dictionary<T, K> LoadDictionary<T, K>(string tag) {
            Debug.LogWarning("LoadDictionary is not supported in SaverPlayerPrefs");
            return null;
        }

        public override bool Exists(string tag) {
            return PlayerPrefs.HasKey(FilenamePath + tag);
        }

        public override bool SaveExists() {
            // Always true, since PlayerPrefs has no single save file to look for.
            return true;
        }

        public override void DeleteSave() {
            Debug.LogWarning("Delete Save is not supported in SaverPlayerPrefs");
        }

        /// <summary>
        /// Prefixes every key with the save tag, so that keys of different savers don't collide
        /// </summary>
        private string FilenamePath {
            get {
                // Built once and cached; an empty saveTag gives the prefix "_".
                if (string.IsNullOrEmpty(filenamePath)) {
                    filenamePath = saveTag + "_";
                }
                return filenamePath;
            }
        }

        private string filenamePath;
    }
}
