/*
 * Draws results for a jackpot spinner. Each SpinItem gives one index two weights, and Initialize
 * builds two weighted tables from them on first use. Spins shown along the way are drawn from the
 * visual table, and only the final spin comes from the real table, so it alone decides the
 * outcome. Spin plays the sequence over time, waiting an eased delay before each step and passing
 * (step, total, item index) to the callback.
 */
using System;
using System.Collections;
using UnityEngine;

namespace BrivaVia
{
    /// <summary>
    /// Weights for one item; its position in spinItems is the index that the draws return.
    /// </summary>
    [Serializable]
    public class SpinItem
    {
        public float realWeight;
        public float visualWeight;
    }

    public class JackpotSpin : MonoBehaviour
    {
        public SpinItem[] spinItems;

        private WeightedRandom<int> realWR;
        private WeightedRandom<int> visualWR;

        public EaserEase easeType = EaserEase.OutSine;
        public float lastDelay = 1;

        public int SpinItemsCount {
            get { return spinItems.Length; }
        }

        private bool initialized;

        private void Initialize() {
            if (!initialized) {
                realWR = new WeightedRandom<int>();
                visualWR = new WeightedRandom<int>();

                for (int i = 0; i < spinItems.Length; i++) {
                    realWR.AddWeight(i, spinItems[i].realWeight);
                    visualWR.AddWeight(i, spinItems[i].visualWeight);
                }

                initialized = true;
            }
        }

        private void Start() {
            Initialize();
        }

        /// <summary>
        /// Only the last entry uses real weights; the earlier ones are for show. With 5 spins,
        /// indices 0–3 use visual weights and 4 uses real ones.
        /// </summary>
        public int[] GetSpins(int numberOfSpins) {
            Initialize();
            // A count of 0 yields an empty array, and a count of 1 draws only from the real table.
            int[] spins = new int[numberOfSpins];

            for (int i = 0; i < numberOfSpins; i++) {
                WeightedRandom<int> currentWR = i < numberOfSpins - 1 ? visualWR : realWR;

                spins[i] = currentWR.Next();
            }

            return spins;
        }

        public void Spin(int numberOfSpins, Action<int, int, int> OnSpinAction) {
            Initialize();
            // The coroutine draws its own values, so its results do not depend on any earlier
            // GetSpins call.
            StartCoroutine(GetSpinsCoroutine(numberOfSpins, OnSpinAction));
        }

        private IEnumerator GetSpinsCoroutine(int numberOfSpins, Action<int, int, int> OnSpinAction) {

            for (int i = 0; i < numberOfSpins; i++) {
                // The ratio (i + 1) / numberOfSpins is eased between 0 and lastDelay; for 4 spins
                // it takes the values 0.25, 0.5, 0.75 and 1.0 in turn.
                yield return new WaitForSeconds(
                    GetNextDelay((i + 1) / (float)numberOfSpins)
                );

                WeightedRandom<int> currentWR = i < numberOfSpins - 1 ? visualWR : realWR;

                OnSpinAction(i, numberOfSpins, currentWR.Next());
            }
        }

        private float GetNextDelay(float ratio) {
            return Easer.Ease(
                easeType,
                0.0f,
                lastDelay,
                ratio
            );
        }
    }
}
