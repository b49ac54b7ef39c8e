using System.Collections.Generic;
using UnityEngine;

namespace BrivaVia
{
    /// <summary>
    /// Picks an item with probability weight / total weight; an item of weight 0 is never picked.
    /// </summary>
    public class WeightedRandom<T>
    {
        private List<T> items = new List<T>();
        private List<float> weights = new List<float>();
        private float totalWeight;

        public void AddWeight(T item, float weight) {
            items.Add(item);
            weights.Add(weight);
            totalWeight += weight;
        }

        public T Next() {
            float value = Random.Range(0.0f, totalWeight);
            T last = default(T);

            for (int i = 0; i < items.Count; i++) {
                if (weights[i] > 0) {
                    if (value < weights[i]) {
                        return items[i];
                    }
                    value -= weights[i];
                    last = items[i];
                }
            }

            // Random.Range can return totalWeight itself: that edge belongs to the last weighted item.
            return last;
        }
    }
}
