using UnityEngine;

namespace BrivaVia
{
    /// <summary>
    /// This class was created only for better organizing the Inspector.
    /// </summary>
    public class EnergyManager : MonoBehaviour
    {
        public Energy Food;
    }
}
