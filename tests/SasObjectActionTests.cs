/*
 * Tests the single-step SAS actions that change objects, send messages or notifications, log, and
 * spawn and destroy copies. Action puts each action on its own child object and counts its OnDone
 * in done, so one assertion checks that every launched action finished.
 */
using UnityEngine;
using Xunit;

public class SasObjectActionTests : SceneTest
{
    private class Receiver : MonoBehaviour
    {
        public int calls;

        private void Ping() => calls++;
    }

    /// <summary>
    /// xUnit creates a new instance of the class for each test, so done starts at 0 in every test.
    /// </summary>
    private int done;

    private T Action<T>(GameObject scene) where T : Abstract_SAS_ScriptAction
    {
        T a = Obj(typeof(T).Name, scene).AddComponent<T>();
        a.OnDone += _ => done++;
        return a;
    }

    [Fact]
    public void ObjectActionsApplyAndFinishOnLaunch()
    {
        GameObject scene = Obj("Scene");
        GameObject door = Obj("Door", scene);
        var enable = Action<SAS_EnableObject>(scene);
        enable.objectToEnable = door;
        enable.shouldEnable = false;
        var collider = Action<SAS_EnableCollider>(scene);
        collider.colliderToEnable = door.AddComponent<Collider>();
        collider.shouldEnable = false;
        // SAS_SetPosition moves its own transform to targetPosition, as the assertion on
        // move.transform shows.
        var move = Action<SAS_SetPosition>(scene);
        move.targetPosition = Obj("Target", scene).transform;
        move.targetPosition.position = new Vector3(1, 2, 3);
        var sprite = Action<SAS_SetSprite>(scene);
        sprite.spriteRenderer = door.AddComponent<SpriteRenderer>();
        sprite.spriteToSet = new Sprite();
        var mecanim = Action<SAS_Mecanim_SetBool>(scene);
        mecanim.animator = door.AddComponent<Animator>();
        mecanim.boolName = "Open";
        mecanim.value = true;
        var fire = Action<SAS_FireAnimation>(scene);
        fire.anim = door.AddComponent<Animation>();
        fire.clip = new AnimationClip { name = "Swing" };
        fire.anim.AddClip(fire.clip, "Swing");
        fire.wrapMode = WrapMode.PingPong;
        fire.animSpeed = 2;
        scene.SetActive(true);

        foreach (var a in new Abstract_SAS_ScriptAction[] { collider, move, sprite, mecanim, fire, enable }) a.Launch();
        // All six actions finish inside their Launch calls, with no frame in between.
        Assert.Equal(6, done);
        Assert.False(door.activeSelf);
        Assert.False(collider.colliderToEnable.enabled);
        Assert.True(move.transform.position == new Vector3(1, 2, 3));
        Assert.Same(sprite.spriteToSet, sprite.spriteRenderer.sprite);
        Assert.True(mecanim.animator.GetBool("Open"));
        Assert.True(fire.anim.IsPlaying("Swing"));
        // The clip plays at the set speed of 2, and the Animation takes the PingPong wrap mode.
        Assert.Equal((2f, WrapMode.PingPong), (fire.anim["Swing"].speed, fire.anim.wrapMode));
    }

    [Fact]
    public void MessageNotificationAndDebugActions()
    {
        GameObject scene = Obj("Scene");
        Obj("Center", scene).AddComponent<NotificationCenter>();
        Receiver receiver = Obj("Receiver", scene).AddComponent<Receiver>();
        var send = Action<SAS_SendMessage>(scene);
        send.target = receiver.gameObject;
        send.methodName = "Ping";
        // lost has no target, so its send logs an error and reaches no receiver.
        var lost = Action<SAS_SendMessage>(scene);
        lost.methodName = "Ping";
        var post = Action<SAS_PostNotification>(scene);
        post.notificationName = "Ping";
        var debug = Action<SAS_Debug>(scene);
        scene.SetActive(true);
        NotificationCenter.DefaultCenter.AddObserver(receiver.gameObject, "Ping");

        send.Launch();
        lost.Launch();
        post.Launch();
        // One call comes from the direct message and one from the notification, because the
        // receiver observes Ping.
        Assert.Equal(2, receiver.calls);
        Assert.Contains("Error: SendMessage Ping has no receiver!", Log);
        // Walks the levels from INFO to ERROR. In the last three log lines, INFO appears without a
        // prefix and the other two carry Warning and Error prefixes.
        for (var level = SAS_Debug.DEBUG_LEVEL.INFO; level <= SAS_Debug.DEBUG_LEVEL.ERROR; level++)
        {
            debug.level = level;
            debug.message = "say " + level;
            debug.Launch();
        }
        // Three send and post launches plus three debug launches make 6.
        Assert.Equal(6, done);
        Assert.Equal(new[] { "say INFO", "Warning: say WARNING", "Error: say ERROR" }, Log.Trim().Split('\n')[^3..]);
    }

    [Fact]
    public void InstantiatedCopyGoesUnderItsParentUntilDestroyed()
    {
        GameObject prefab = EngineHost.Prefab("Coin");
        GameObject scene = Obj("Scene");
        Transform parent = Obj("Holder", scene).transform;
        parent.position = new Vector3(10, 0, 0);
        var destroy = Action<SAS_DestroyObject>(scene);
        var spawn = Action<SAS_InstantiateObject>(scene);
        spawn.prefab = prefab;
        spawn.parent = parent;
        spawn.destroyer = destroy;
        // With spawnAsChildUnderParent set, the position is an offset from the parent: with the
        // parent at (10,0,0), the copy lands at (11,2,0).
        spawn.position = new Vector3(1, 2, 0);
        scene.SetActive(true);

        spawn.Launch();
        // The spawn hands its copy to the destroyer, which is how the test gets hold of it.
        GameObject copy = destroy.inst;
        Assert.Same(parent, copy.transform.parent);
        Assert.True(copy.transform.position == new Vector3(11, 2, 0));
        // Destruction is deferred, so the copy still exists until the next frame.
        destroy.Launch();
        Assert.True(copy);
        Frames(1);
        Assert.True(copy == null);

        // When not spawned as a child, the copy is placed at the parent's position and the offset
        // is not added.
        spawn.spawnAsChildUnderParent = false;
        spawn.Launch();
        Assert.True(destroy.inst.transform.position == parent.position);
        // Asking for a child when no parent is set logs an error.
        spawn.parent = null;
        spawn.spawnAsChildUnderParent = true;
        spawn.Launch();
        Assert.Contains("Error: Can not spawn as child under parent and no parent set!", Log);
    }
}
