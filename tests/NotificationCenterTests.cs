/*
 * Tests NotificationCenter. An observer registered by GameObject and notification name has the
 * method of that name called with the Notification. Destroyed observers are skipped, and a removal
 * can be postponed by one frame.
 */
using UnityEngine;
using Xunit;

public class NotificationCenterTests : SceneTest
{
    /// <summary>
    /// Score is private and is never called directly; the center reaches it only by name.
    /// </summary>
    private class Listener : MonoBehaviour
    {
        public int heard;
        public string lastName;

        private void Score(NotificationCenter.Notification n)
        {
            heard++;
            lastName = n.Name;
        }
    }

    [Fact]
    public void PostReachesObserversAndDropsDestroyedOnes()
    {
        GameObject scene = Obj("Scene");
        NotificationCenter center = Obj("Center", scene).AddComponent<NotificationCenter>();
        Listener a = Obj("A", scene).AddComponent<Listener>();
        Listener b = Obj("B", scene).AddComponent<Listener>();
        scene.SetActive(true);
        // A second center is created and destroyed. Observers added through DefaultCenter are
        // still reached by posts through the first center.
        Object.Destroy(Obj("Second", scene).AddComponent<NotificationCenter>());
        Frames(1);

        NotificationCenter.DefaultCenter.AddObserver(a.gameObject, "Score");
        NotificationCenter.DefaultCenter.AddObserver(b.gameObject, "Score");
        center.PostNotification(scene, "Score");
        Assert.Equal((1, 1), (a.heard, b.heard));
        Assert.Equal("Score", a.lastName);

        // Once b's object is destroyed and a frame has passed, posts reach only a.
        Object.Destroy(b.gameObject);
        Frames(1);
        center.PostNotification(scene, "Score");
        Assert.Equal(2, a.heard);
        Assert.Equal(1, b.heard);
    }

    [Fact]
    public void RemovalIsImmediateOrPostponedOneFrame()
    {
        GameObject scene = Obj("Scene");
        NotificationCenter center = Obj("Center", scene).AddComponent<NotificationCenter>();
        Listener a = Obj("A", scene).AddComponent<Listener>();
        scene.SetActive(true);
        center.AddObserver(a.gameObject, "Score");

        // Passing true postpones the removal. A post in the same frame still reaches a. After one
        // frame the name has no list left, and PostNotification logs that.
        center.RemoveObserver(a.gameObject, "Score", true);
        center.PostNotification(scene, "Score");
        Assert.Equal(1, a.heard);
        Frames(1);
        center.PostNotification(scene, "Score");
        Assert.Equal(1, a.heard);
        Assert.Contains("Notify list not found in PostNotification - Score", Log);
    }
}
