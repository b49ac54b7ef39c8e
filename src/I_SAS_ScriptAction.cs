/*
 * Declares a launchable, stoppable action that raises events on launch, stop and completion.
 */
using System;

public interface I_SAS_ScriptAction
{
    void Launch();
    void Stop();
    event Action<I_SAS_ScriptAction> OnLaunched;
    event Action<I_SAS_ScriptAction> OnStopped;
    event Action<I_SAS_ScriptAction> OnDone;
}
