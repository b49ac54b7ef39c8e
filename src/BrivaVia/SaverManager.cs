using UnityEngine;

namespace BrivaVia
{
    /// <summary>
    /// This class was created only for better organizing the Inspector.
    /// </summary>
    public class SaverManager : MonoBehaviour
    {
        /// <summary>
        /// Saver for the Brivavia systems (currency, energy, ..).
        /// </summary>
        public AbstractSaver Lantelin;
        /// <summary>
        /// Saver specific for game needs.
        /// </summary>
        public AbstractSaver Game;
    }
}
