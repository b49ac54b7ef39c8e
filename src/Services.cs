/*
 * Static registry for the game time service. Passing null installs a service that reports zero
 * time, and GameTime stays null until Initialize or a registration runs.
 */
using PathologicalGames;
using UnityEngine;

public class Services
{
    static private ITimeService gameTime;

    private Services() { /* static */ }

    public static void Initialize()
    {
        Services.RegisterGameTime(null);
    }

    public static ITimeService GameTime
    {
        get { return gameTime; }
    }

    public static void RegisterGameTime(ITimeService service)
    {
        if (service == null)
        {
            gameTime = TimeServiceNull.Create();
        }
        else
        {
            gameTime = service;
        }
    }
}
