/*
 * Holds the sign-up reward path as an Inspector reference.
 */
using UnityEngine;

namespace BrivaVia
{
    public class SignUp : MonoBehaviour
    {
        public RewardPath RewardPath;

        private void Save() {

        }

        private void Load() {

        }
    }
}
