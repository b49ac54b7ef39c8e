/*
 * Exposes the casino's jackpot spinner as a single Inspector reference.
 */
using UnityEngine;

namespace BrivaVia
{
    public class Casino : MonoBehaviour
    {
        public JackpotSpin Jackpot;
    }
}
