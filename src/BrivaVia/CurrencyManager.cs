using UnityEngine;

namespace BrivaVia
{
    /// <summary>
    /// This class was created only for better organizing the Inspector.
    /// </summary>
    public class CurrencyManager : MonoBehaviour
    {
        public Currency Gold;
        public Currency Gems;
    }
}
