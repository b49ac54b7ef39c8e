/*
 * Holds the scene's achievements as one array set in the Inspector.
 */
using UnityEngine;

namespace BrivaVia
{
    public class AchievementManager : MonoBehaviour
    {
        public AbstractAchievement[] Achievements;
    }
}
