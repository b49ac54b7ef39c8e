/*
 * On Awake, sets up Services and then registers standard game time at speed 1.
 */
using UnityEngine;

public class ServicesInitializer : MonoBehaviour
{
    void Awake()
    {
        Services.Initialize();
        Services.RegisterGameTime(TimeServiceStandard.FromSpeed(1.0f));
    }
}
